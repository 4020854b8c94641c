/*
 * Checks the limits the jobs rely on: coin checks on purchases, caps and floors on health and
 * counts, presses that are ignored, page wrapping, and sliders that reopen where they were left.
 * Where a test needs a starting value, it sets GameData fields directly, then drives the scene
 * with commands or calls a component method.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : GameTest {

	[Fact]
	public void ClickBuyBuysWhatTheCoinsCoverAndNothingAtZero(){
		GameData.coinCount=23;
		// With 23 coins and both arguments 5, ClickBuy returns 4 and leaves 3 coins, because four
		// lots of 5 cost 20.
		Assert.Equal(4,Get<PlaySniperNew>().ClickBuy(5,5));
		Assert.Equal(3,GameData.coinCount);

		GameData.coinCount=0;
		// At zero coins nothing is bought, and a message is broadcast instead.
		Assert.Equal(0,Get<PlaySniperNew>().ClickBuy(5,5));
		Assert.Contains("Broadcast showMsg",output.ToString());
	}

	[Fact]
	public void BuyWithTooFewCoinsChangesNothing(){
		GameData.coinCount=100;
		Run("MenuBtnResponse ShopBtn","ResponseStoreBtn WeaponsBtn","ResponseWeaponsBtn WeaponW11","ResponseWeaponsBtn UnlockBtn");
		// With 100 coins, the eleventh gun (index 10) stays locked and no coins are taken.
		Assert.False(GameData.gunBActivate[10]);
		Assert.Equal(100,GameData.coinCount);
		// Buy returns 0 when the price of 101 is one more than the coins held.
		Assert.Equal(0,GameData.Buy("1",101));
	}

	[Fact]
	public void MedkitAddsFortyUpToAHundredAndIsNotUsedAtFullHealth(){
		StartRound();
		Player.lifeValue=80;
		Run("ResponsePlayBtn MedicalBtn");
		// 80 plus 40 would be 120, so health is capped at 100 and one medkit is used.
		Assert.Equal(100,Player.lifeValue);
		Assert.Equal(2,GameData.medicalCount);

		Run("ResponsePlayBtn MedicalBtn");
		// A press at full health leaves the medkit count at 2.
		Assert.Equal(2,GameData.medicalCount);
	}

	[Fact]
	public void CustomGangsterCountStaysWithinTwoToAHundred(){
		Run("MenuBtnResponse PlayBtn","ResponseStoreBtn PlayBtn","ResponseStoreBtn ChangeModeBtn");
		GameData.gCount_CustomMode=100;
		// TAdd at the upper bound of 100 and TReduce at the lower bound of 2 both leave the count
		// unchanged.
		Run("ResponseStoreBtn TAdd");
		Assert.Equal(100,GameData.gCount_CustomMode);

		GameData.gCount_CustomMode=2;
		Run("ResponseStoreBtn TReduce");
		Assert.Equal(2,GameData.gCount_CustomMode);
	}

	[Fact]
	public void LevelsAboveTheReachedOneAreIgnoredAndPagesStopAtZero(){
		GameData.level_DefaultMode_MAP1=2;
		Run("MenuBtnResponse PlayBtn","ResponseStoreBtn PlayBtn","ResponseStoreBtn Level1","ResponseStoreBtn Level3");
		// With level 2 reached, Level3 is ignored and Level1 stays selected.
		Assert.Equal(1,StoreSniperNew.curSelectLevel);

		Run("ResponseStoreBtn PreBtn","ResponseStoreBtn NextBtn");
		// Pre on the first page stays there, so Next moves to the second page, whose first slot
		// reads 16.
		Assert.Equal("16",Get<StoreSniperNew>().level.FindChild("Level1").FindChild("Num").GetComponent<UILabel>().text);
	}

	[Fact]
	public void WeaponPagesWrapAndALockedGunIsShownButNotEquipped(){
		Run("MenuBtnResponse ShopBtn","ResponseStoreBtn WeaponsBtn","ResponseWeaponsBtn W_Pre");
		WeaponSniperNew weapons=Get<WeaponSniperNew>();
		// Pre from page 1 wraps to page 4, and Next from page 4 wraps back to 1.
		Assert.Equal("4",weapons.curPageLable.text);
		Run("ResponseWeaponsBtn W_Next");
		Assert.Equal("1",weapons.curPageLable.text);

		Run("ResponseWeaponsBtn WeaponW3");
		// The locked third gun's sprite is shown, but the selected gun stays 0.
		Assert.Equal("W1_M3",weapons.weaponSS.spriteName);
		Assert.Equal(0,GameData.curSelectedGun);
	}

	[Fact]
	public void SwitchIsIgnoredWithinASecondAndAfterGameOver(){
		StartRound();
		// The second switch comes within a second of the first and is ignored.
		Run("wait 1.1","ResponsePlayBtn SwitchBtn","ResponsePlayBtn SwitchBtn");
		Assert.Equal(9,GameData.curSelectedGun);

		Player.bGameOver=true;
		// Once bGameOver is set, switching is ignored even after the delay has passed.
		Run("wait 1.1","ResponsePlayBtn SwitchBtn");
		Assert.Equal(9,GameData.curSelectedGun);
	}

	[Fact]
	public void GrenadeFirstPressOnlySelectsIt(){
		StartRound();
		Run("ResponsePlayBtn GenageBtn");
		// The first grenade press selects slot 11 with its 2 grenades and spends no coins; the
		// second press adds one grenade.
		Assert.Equal(11,GameData.curSelectedGun);
		Assert.Equal(2,GameData.gunsBulletsClip[11]);
		Assert.Equal(1000,GameData.coinCount);

		Run("ResponsePlayBtn GenageBtn");
		Assert.Equal(3,GameData.gunsBulletsClip[11]);
	}

	[Fact]
	public void SlidersRoundTripThroughTheirPanels(){
		Run("MenuBtnResponse SettingBtn","sensitivity 0.5","key Escape","MenuBtnResponse SettingBtn");
		Assert.Equal(0.5f,Get<StoreSniperNew>().sensitivity.sliderValue,4);

		Run("ResponseStoreBtn PlayBtn","intelligentUISlider 0.3","key Escape","MenuBtnResponse PlayBtn","ResponseStoreBtn PlayBtn");
		// Intelligent slider position 0.3 stores 31, and both sliders reopen at the positions they
		// were left at.
		Assert.Equal(31,GameData.terroristsIntelligent);
		Assert.Equal(0.3f,Get<StoreSniperNew>().intelligentUISlider.sliderValue,4);

		// The stored defaults 0.53 and 50 reopen on their own steps; NGUI notifies on a set value.
		PlayerPrefs.DeleteAll();
		GameData.Load();
		Run("ResponseStoreBtn SettingsBtn");
		Assert.Equal(0.5f,Get<StoreSniperNew>().sensitivity.sliderValue,4);
		Run("ResponseStoreBtn PlayBtn");
		// Calling OnIntelligent directly writes the reopened slider back into the setting, which
		// after the prefs are cleared gives the default of 50.
		Get<StoreSniperNew>().OnIntelligent();
		Assert.Equal(50,GameData.terroristsIntelligent);
	}
}
