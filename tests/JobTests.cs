/*
 * Each test drives one player-facing job through the scene with command strings, then reads panel
 * visibility, GameData fields, label texts and console output to check the result. Commands run in
 * the order given, so each one acts on the screen the earlier ones left open. GameData and the
 * scene start fresh in each test's constructor. The last test rebuilds the scene partway through
 * to read back what was saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job.
public class JobTests : GameTest {

	[Fact]
	public void MenuButtonsOpenTheirScreensAndTheBackKeyReturns(){
		// The free-coins button is checked only through the offer call it writes to the console.
		Run("MenuBtnResponse ShopBtn","ResponseStoreBtn FreeCoinsBtn");
		Assert.True(Get<StoreSniperNew>().shopObj.active);
		Assert.False(Get<MenuSniperNew>().menuObj.active);
		Assert.Contains("TapjoyAds.ShowOffer",output.ToString());

		// Escape from the shop returns to the menu and sets the game state back to GAMEMENU.
		Run("key Escape");
		Assert.True(Get<MenuSniperNew>().menuObj.active);
		Assert.False(Get<StoreSniperNew>().storeObj.active);
		Assert.Equal(GameState.GAMEMENU,GameData.gameState);
	}

	[Fact]
	public void PlayOpensTheMapViewInTheStoreFrame(){
		// Play shows the map view inside the store frame, with the level panel still hidden.
		Run("MenuBtnResponse PlayBtn");
		Assert.True(Get<MapSN>().mapObj.active);
		Assert.True(Get<StoreSniperNew>().storeObj.active);
		Assert.False(Get<StoreSniperNew>().levelObj.active);
		Assert.Equal(GameState.GAMESTORE,GameData.gameState);

		Run("key Escape");
		Assert.False(Get<MapSN>().mapObj.active);
		Assert.True(Get<MenuSniperNew>().menuObj.active);
	}

	[Fact]
	public void LevelSelectThenPlayStartsARoundOnTheChosenMap(){
		// Map2Btn on the level panel switches the level boxes to the Level_Box2 sprite.
		Run("MenuBtnResponse PlayBtn","ResponseStoreBtn PlayBtn","ResponseStoreBtn Map2Btn");
		StoreSniperNew store=Get<StoreSniperNew>();
		Assert.True(store.levelObj.active);
		Assert.Equal("Level_Box2",store.level.FindChild("Level1").FindChild("Background").GetComponent<UISprite>().spriteName);

		Run("ResponseStoreBtn PlayBtn");
		// Single throws unless exactly one object tagged MAP exists after Play, and that object
		// must be maps1(Clone).
		Assert.Equal("maps1(Clone)",GameObject.FindGameObjectsWithTag("MAP").Single().name);
		Assert.Equal(GameState.GAMEPLAY,GameData.gameState);
		PlaySniperNew play=Get<PlaySniperNew>();
		Assert.True(play.playObj.active);
		Assert.False(store.storeObj.active);
		// A fresh round starts on level 1 with a limit of 120.
		Assert.Equal("120",play.limitTime.text);
		Assert.Equal("L:1",play.level.text);
		Assert.True(play.level.gameObject.activeInHierarchy);
		Assert.True(play.descObj.active);
	}

	[Fact]
	public void SensitivitySliderSetsTheSetting(){
		Run("MenuBtnResponse SettingBtn","sensitivity 0.5");
		Assert.True(Get<StoreSniperNew>().settingObj.active);
		// Slider position 0.5 stores 0.53 as the setting, and the label shows the same number.
		Assert.Equal(0.53f,GameData.sensitivityValue,4);
		Assert.Equal("Adjust Sensitivity:0.53",Get<StoreSniperNew>().sensitivityLabel.text);
	}

	[Fact]
	public void RankPanelShowsLevelsAndSendsItsRequests(){
		// This is set before the panel opens, so the reached level 3 appears in the label and in
		// both logged requests.
		GameData.level_DefaultMode_MAP3=3;
		Run("MenuBtnResponse PlayBtn","ResponseStoreBtn RankBtn","ResponseStoreBtn Map1LevelBtn","ResponseStoreBtn CJBtn");
		Assert.True(Get<StoreSniperNew>().rankObj.active);
		Assert.Equal("3",Get<StoreSniperNew>().map1LevelMode.text);
		Assert.Contains("ShowLeaderboardsRequested(3, 1)",output.ToString());
		Assert.Contains("ShowAchievementsRequested(3)",output.ToString());
	}

	[Fact]
	public void WeaponShopUnlocksEquipsAndSellsBullets(){
		// From the starting 1000 coins, unlocking the second gun costs 800 and a bullet purchase
		// costs another 20, which leaves 180.
		Run("MenuBtnResponse ShopBtn","ResponseStoreBtn WeaponsBtn","ResponseWeaponsBtn WeaponW2");
		WeaponSniperNew weapons=Get<WeaponSniperNew>();
		Assert.True(Get<StoreSniperNew>().weaponObj.active);
		Assert.Equal("800",weapons.unlockPrice.text);

		Run("ResponseWeaponsBtn UnlockBtn","ResponseWeaponsBtn BuyBullet");
		// Unlocking also equips the gun: index 1 is both activated and selected, with a clip of
		// 13.
		Assert.True(GameData.gunBActivate[1]);
		Assert.Equal(1,GameData.curSelectedGun);
		Assert.Equal(13,GameData.gunsBulletsClip[1]);
		Assert.Equal("180",weapons.coins.text);
	}

	[Fact]
	public void HudButtonsSwitchBuyHideAndAim(){
		StartRound();
		// The 1.1 second wait clears the switch delay, so switching picks gun 9, whose HUD label
		// then reads 5/8; the shoot button leaves the player squatting.
		Run("wait 1.1","ResponsePlayBtn SwitchBtn","ResponsePlayBtn ClipBtn","ResponsePlayBtn ShootBtn");
		Assert.Equal(9,GameData.curSelectedGun);
		Assert.Equal(8,GameData.gunsBulletsClip[9]);
		Assert.Equal("5/8",Get<PlaySniperNew>().gunClip.text);
		Assert.True(Get<Player>().bSquat);

		Run("ResponsePlayBtn SlightBtn","cameraFovS 0.5");
		PlaySniperNew play=Get<PlaySniperNew>();
		Assert.True(play.cameraFovS.gameObject.active);
		Assert.False(play.switchObj.active);
		// The FOV slider at 0.5 sets the main camera's field of view to 41.5.
		Assert.Equal(41.5f,Camera.mainCamera.fov,3);

		Run("ResponsePlayBtn BackBtn");
		Assert.True(Get<PauseNew>().pauseObj.active);
	}

	[Fact]
	public void CountdownEndsTheRoundOnTheGameOverScreen(){
		StartRound();
		// The round is lost one second after its 120 second limit runs out.
		Run("wait 121");
		Assert.True(Get<GameOverSniperNew>().gameOverObj.active);
		Assert.Equal("MISSION FAILED",Get<GameOverSniperNew>().result.text);
		Assert.Equal(GameState.GAMEOVER,GameData.gameState);

		// Escape on the game-over screen leaves the round for the shop, not the menu.
		Run("key Escape");
		Assert.False(Get<GameOverSniperNew>().gameOverObj.active);
		Assert.False(Get<PlaySniperNew>().playObj.active);
		Assert.True(Get<StoreSniperNew>().shopObj.active);
	}

	[Fact]
	public void PauseFreezesTimeAndLeavesForTheMenu(){
		StartRound();
		Run("key Escape");
		Assert.True(Get<PauseNew>().pauseObj.active);
		// Pausing stops the game clock by setting timeScale to 0, and Close restores it to 1.
		Assert.Equal(0,Time.timeScale);

		Run("ResponsePauseNewBtn Close");
		Assert.Equal(GameState.GAMEPLAY,GameData.gameState);
		Assert.Equal(1,Time.timeScale);

		Run("key Escape","ResponsePauseNewBtn Menu");
		Assert.Null(GameObject.Find("Gangster"));
		Assert.False(Get<PlaySniperNew>().playObj.active);
		// Either of these states is accepted after leaving a paused round for the menu.
		Assert.Contains(GameData.gameState,new[]{GameState.GAMESWITCHWEAPONS,GameState.GAMESTORE});
	}

	[Fact]
	public void RateDialogOpensRatesAndRestoresTheState(){
		// The rate dialog is opened directly by a command, and closing it returns to the menu
		// state it was opened from.
		Run("RateNew.ShowPauseNew true","ResponseRateNewBtn Rate");
		Assert.True(Get<RateNew>().rateObj.active);
		Assert.Equal(GameState.GAMERATE,GameData.gameState);
		Assert.Contains("U3dCallAndroid.rateGame",output.ToString());

		Run("ResponseRateNewBtn Close");
		Assert.False(Get<RateNew>().rateObj.active);
		Assert.Equal(GameState.GAMEMENU,GameData.gameState);
	}

	[Fact]
	public void ExitDialogShowsItsQuitButtonOnlyFromTheBackKey(){
		// The exit dialog shows its quit button only when Escape opens it; the More button opens
		// it without that button.
		Run("key Escape","wait 0.5");
		ExitSniperNew exit=Get<ExitSniperNew>();
		Assert.True(exit.exitObj.active);
		Assert.True(exit.exitBtn.active);
		Assert.Contains("Ads.showAllAds",output.ToString());

		Run("ResponseExitBtn Close","MenuBtnResponse MoreBtn");
		Assert.True(exit.exitObj.active);
		Assert.False(exit.exitBtn.active);
	}

	[Fact]
	public void GangsterReloadsOnceAndAimsInALoop(){
		// The enemy is found by its object name, Gangster, in the built scene.
		Animation animation=GameObject.Find("Gangster").GetComponent<Animation>();
		Run("playAnimByName stand_reload");
		Assert.True(animation.IsPlaying("stand_reload"));

		Run("wait 2");
		// stand_reload plays once and has stopped within 2 seconds. Its end sends ReloadComplete,
		// and because nothing in the scene receives it, the engine logs the missing receiver.
		Assert.False(animation.isPlaying);
		Assert.Contains("SendMessage ReloadComplete has no receiver!",output.ToString());

		Run("playAnimByName stand_aim","wait 3");
		// stand_aim is still playing after 3 seconds because it loops.
		Assert.True(animation.IsPlaying("stand_aim"));
	}

	[Fact]
	public void CoinsAndUnlocksAreThereAtTheNextStart(){
		Run("MenuBtnResponse ShopBtn","ResponseStoreBtn WeaponsBtn","ResponseWeaponsBtn WeaponW2","ResponseWeaponsBtn UnlockBtn");
		// Rebuilding the scene without clearing PlayerPrefs acts as the next start: the 1000
		// starting coins less the 800 unlock leave 200.
		Scene.Build();
		Assert.True(GameData.gunBActivate[1]);
		Assert.Equal(200,GameData.coinCount);
	}
}
