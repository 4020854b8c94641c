/*
 * Runs the main menu. At start it hides the other GUI roots and shows the menu panel. It then
 * turns each button name it receives on the "MenuBtnResponse" message into a screen change or a
 * platform call, and sends the Escape key to whichever back or exit message fits the current
 * GameData.gameState. Other screens bring the menu back through the "ShowMenu" message.
 */
using UnityEngine;

public class MenuSniperNew : MonoBehaviour {
	
	public GameObject menuObj;
	
	public GameObject[] guiObjs;
	
	public static int menuCount = 0;
	
	// Use this for initialization
	public static MenuSniperNew menuSniperNew = null;
	void Start () {
		menuSniperNew = this;
		Messenger<string>.AddListener("MenuBtnResponse", MenuBtnResponse);
		
		Messenger.AddListener("ShowMenu", ShowMenu);
		
		// Every object in guiObjs is switched off before the menu is shown, so the game always
		// opens on the menu panel alone.
		foreach (GameObject go in guiObjs)
			go.SetActiveRecursively(false);
		
		menuObj.SetActiveRecursively(true);
	}
	
	float switchBannerAdsTime = 0;
	private bool bShowAdmob = true;
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape is routed by broadcasting the same message and button name that a tap on the
			// matching on-screen button would send. For example, in GAMEMENU it acts as "ExitBtn",
			// and in any store-like state it acts as that screen's "BackBtn".
			switch(GameData.gameState)
			{
			case GameState.GAMEPLAY:
				Messenger<string>.Broadcast("ResponsePlayBtn","BackBtn");
				break;
			case GameState.GAMEMENU:
				Messenger<string>.Broadcast("MenuBtnResponse","ExitBtn");
				break;
			case GameState.GAMESWITCHWEAPONS:
			case GameState.GAMESETTING:
			case GameState.GAMESHOP:
			case GameState.GAMESTORE:
			case GameState.GAMEMAP:
				Messenger<string>.Broadcast("ResponseStoreBtn","BackBtn");
				break;
			case GameState.GAMEOVER:
				Messenger<string>.Broadcast("ResponseGameOverBtn","ShopBtn");
				break;
			}
		}
	}
	
	public void MenuBtnResponse(string btnname)
	{
		if("PlayBtn".Equals(btnname))
		{
			// menuCount counts how many times Play has been pressed during this run.
			if(menuCount == 0)
			{
				MapSN.mapScript.ShowMap(true);
			}else{
				MapSN.mapScript.ShowMap(true);
			}
			menuObj.SetActiveRecursively(false);
			
			menuCount++;
		}else if("ShopBtn".Equals(btnname))
		{
			menuObj.SetActiveRecursively(false);
			Messenger<GameState>.Broadcast("ShowStore",GameState.GAMESHOP);
		}else if("SettingBtn".Equals(btnname))
		{
			menuObj.SetActiveRecursively(false);
			Messenger<GameState>.Broadcast("ShowStore",GameState.GAMESETTING);
		}else if("ShareBtn".Equals(btnname))
		{
			U3dCallAndroid.ShareOther();
		}else if("RateBtn".Equals(btnname))
		{
			U3dCallAndroid.rateGame();
		}else if("ExitBtn".Equals(btnname))
		{
			// Invoke calls showAds by its method name after half a second, so renaming showAds
			// would silently stop the call.
			Invoke("showAds",0.5f);
			ExitSniperNew.exitScript.ShowExit(true,true);
		}else if("MoreBtn".Equals(btnname))
		{
			if(ChartboostSDK.Chartboost.hasMoreApps(ChartboostSDK.CBLocation.Default))
			{
				ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
			}else{
				// When Chartboost has no more-apps content at the default location, the exit panel
				// opens instead, with false as its second argument.
				ExitSniperNew.exitScript.ShowExit(true,false);
			}
		}else if("WarShootBtn".Equals(btnname))
		{
			U3dCallAndroid.OpenDownload("com.sniper.spgw");
		}else if("SniperTpBtn".Equals(btnname))
		{
			U3dCallAndroid.OpenDownload("com.sniper.feeling");
		}
	}
	
	public void showAds(){
		Ads.ads.showAllAds();
	}
	
	
	public void ShowMenu(){
		
		// The state is set to GAMEMENU so that Escape, handled in Update, maps to the exit action
		// again.
		GameData.gameState = GameState.GAMEMENU;
		menuObj.SetActiveRecursively(true);
	}
}
