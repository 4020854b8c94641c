/*
 * Drives the pre-game store menu through Messenger events. "ShowStore" switches panels by
 * GameState and records the state in GameData.gameState. "ResponseStoreBtn" first handles buttons
 * that work on any panel, then dispatches the rest on that recorded state. The level panel pages
 * through fixed groups of level buttons and marks each as unlocked, locked or selected, using the
 * per-map unlocked level from GameData. Pressing Play twice opens the level panel, then
 * instantiates the chosen map prefab and broadcasts "startGame".
 */
using UnityEngine;

public class StoreSniperNew : MonoBehaviour {
	
	public GameObject storeObj ;

	public GameObject levelObj; 

	public GameObject weaponObj;

	public GameObject settingObj;

	public GameObject shopObj;

	public GameObject rankObj;

	public GameObject mapSelected;
	
	public UISlider sensitivity;

	public UILabel sensitivityLabel;

	public UISlider intelligentUISlider;
	
	public Light dLight;

	public UILabel intelligent;
	//Custom Mode
	public UILabel needCoins;

	public UILabel gCount;

	public Material map1Skybox;

	public UILabel coins;

	public UILabel map1LevelMode;

	public UILabel map1CustomMode;

	public UILabel map2LevelMode;

	public UILabel map2CustomMode;

	public UILabel map3LevelMode;

	public UILabel map3CustomMode;

	public UILabel map4LevelMode;

	public UILabel map4CustomMode;

	public UILabel changeMode;

	public GameObject aiCount;

	public Transform level;

	public Transform gangsterAndAiSet;

	/// <summary>
	/// Number of level buttons per page, named Level1 to Level15 under `level`. It is also the page
	/// stride when turning a button into a level number.
	/// </summary>
	int levelCount=15;

	int curPage=0;

	/// <summary>
	/// Static level choice; -1 means none. ShowLevel overwrites it on every call, and PlayBtn falls
	/// back to the map's unlocked level while it is still -1.
	/// </summary>
	public static int curSelectLevel=-1;

	/// <summary>
	/// Last level the player clicked that was unlocked. It is read only when ShowLevel is called
	/// with true.
	/// </summary>
	int selectedLevel=1;
	
	public UISprite[] mapss;

	public GameObject[] maps;
	// Use this for initialization
	void Start () {
		Messenger<GameState>.AddListener("ShowStore",ShowStore);

		Messenger<string>.AddListener("ResponseStoreBtn",ResponseStoreBtn);

		// MapSelected takes a zero-based index, so curMap 1 to 4 highlights mapss[0] to mapss[3].
		MapSelected(GameData.curMap-1);
	}

	void Update () {
	}
	
	public void ShowStore(GameState gameState){
		switch(gameState){
		case GameState.GAMEMAP:
			// Inverse of OnIntelligent: intelligence 1 to 101 maps onto slider 0 to 1, e.g. 51
			// gives 0.5.
			intelligentUISlider.sliderValue=(GameData.terroristsIntelligent-1)*0.01f;
			GameData.gameState=GameState.GAMEMAP;
			storeObj.SetActiveRecursively(true);
			levelObj.SetActiveRecursively(true);
			weaponObj.SetActiveRecursively(false);
			settingObj.SetActiveRecursively(false);
			shopObj.SetActiveRecursively(false);
			rankObj.SetActive(false);
			MapSN.mapScript.ShowMap(false);

			// Listeners such as WeaponSniperNew.updateStoreData refresh their coin labels on this
			// broadcast.
			Messenger.Broadcast("updateStoreData");

			if(GameData.curMode==GameMode.Level){

				level.gameObject.SetActive(true);
				aiCount.SetActive(false);
				ShowLevel(false);
			}else{

				level.gameObject.SetActive(false);
				aiCount.SetActive(true);
				ShowAiAndCount();
			}
			break;

		case GameState.GAMESHOP:
			GameData.gameState=GameState.GAMESHOP;
			storeObj.SetActiveRecursively(true);
			levelObj.SetActiveRecursively(false);
			weaponObj.SetActiveRecursively(false);
			settingObj.SetActiveRecursively(false);
			shopObj.SetActiveRecursively(true);
			rankObj.SetActive(false);
			MapSN.mapScript.ShowMap(false);

			Messenger.Broadcast("updateStoreData");
			break;

		case GameState.GAMESETTING:
			GameData.gameState=GameState.GAMESETTING;
			storeObj.SetActiveRecursively(true);
			levelObj.SetActiveRecursively(false);
			weaponObj.SetActiveRecursively(false);
			settingObj.SetActiveRecursively(true);
			shopObj.SetActiveRecursively(false);
			rankObj.SetActive(false);
			MapSN.mapScript.ShowMap(false);

			Messenger.Broadcast("updateStoreData");
			break;

		case GameState.GAMESWITCHWEAPONS:
			GameData.gameState=GameState.GAMESWITCHWEAPONS;
			storeObj.SetActiveRecursively(true);
			levelObj.SetActiveRecursively(false);
			weaponObj.SetActiveRecursively(true);
			settingObj.SetActiveRecursively(false);
			shopObj.SetActiveRecursively(false);
			rankObj.SetActive(false);
			MapSN.mapScript.ShowMap(false);

			// Rebuilds the page of weapon tiles first, then the detail panel for the gun under
			// inspection.
			Messenger.Broadcast("ShowWeapons");
			Messenger.Broadcast("ShowWeapon");

			Messenger.Broadcast("updateStoreData");
			break;

		case GameState.GAMERANK:

			GameData.gameState=GameState.GAMERANK;
			storeObj.SetActiveRecursively(true);
			levelObj.SetActiveRecursively(false);
			weaponObj.SetActiveRecursively(false);
			settingObj.SetActiveRecursively(false);
			shopObj.SetActiveRecursively(false);
			rankObj.SetActive(true);
			MapSN.mapScript.ShowMap(false);

			// Row 1 shows MAP3 values and row 3 shows MAP1 values. The leaderboard buttons in
			// ResponseStoreBtn use the same pairing.
			map1LevelMode.text=GameData.level_DefaultMode_MAP3+"";

			map1CustomMode.text=GameData.scoreMap3+"";

			map2LevelMode.text=GameData.level_DefaultMode_MAP2+"";

			map2CustomMode.text=GameData.scoreMap2+"";

			map3LevelMode.text=GameData.level_DefaultMode_MAP1+"";

			map3CustomMode.text=GameData.scoreMap1+"";

			map4LevelMode.text=GameData.level_DefaultMode_MAP4+"";

			map4CustomMode.text=GameData.scoreMap4+"";
			break;

		// Shows the store root with every sub-panel hidden, leaving GameData.gameState and the map
		// view unchanged.
		case GameState.GAMENONE:

			storeObj.SetActiveRecursively(true);
			levelObj.SetActiveRecursively(false);
			weaponObj.SetActiveRecursively(false);
			settingObj.SetActiveRecursively(false);
			shopObj.SetActiveRecursively(false);
			rankObj.SetActive(false);
			break;
		// Reached by GAMEPLAY from PlayBtn and GAMEMENU from BackBtn, hiding the whole store.
		default:
			
			storeObj.SetActiveRecursively(false);
			levelObj.SetActiveRecursively(false);
			weaponObj.SetActiveRecursively(false);
			settingObj.SetActiveRecursively(false);
			shopObj.SetActiveRecursively(false);
			rankObj.SetActive(false);
			MapSN.mapScript.ShowMap(false);
			break;
		}
	}

	void ShowAiAndCount(){

		changeMode.text="AI AND GANGSTER COUNT SET";

		intelligent.text="Terrorist Intelligent:"+GameData.terroristsIntelligent;

		gCount.text=GameData.gCount_CustomMode+"";
	}
	/// <summary>
	/// Each button shows level curPage*15+i+1, e.g. page 1 button 3 is level 18. Its background is
	/// Level_Box3 up to the map's unlocked level, Level_Box1 beyond it, and Level_Box2 for the
	/// current selection. In Custom mode maxLevel stays 1. With false, the selection resets to the
	/// highest unlocked level.
	/// </summary>
	void ShowLevel(bool bSelectedLevel){

		MapSelected(GameData.curMap-1);

		changeMode.text="CHOOSE LEVEL";

		for(int i=0;i<levelCount;i++){

			int level=curPage*levelCount+(i+1);


			UILabel labelLevel=this.level.FindChild("Level"+(i+1)).FindChild("Num").GetComponent<UILabel>();
			labelLevel.text=level+"";

			UISprite spbg=this.level.FindChild("Level"+(i+1)).FindChild("Background").GetComponent<UISprite>();
			int maxLevel=1;

			switch(GameData.curMode){

			case GameMode.Custom:
				break;

			case GameMode.Level:
				
				switch(GameData.curMap){
					
				case 1:
					
					maxLevel=GameData.level_DefaultMode_MAP1;
					break;

				case 2:
					
					maxLevel=GameData.level_DefaultMode_MAP2;
					break;

				case 3:
					
					maxLevel=GameData.level_DefaultMode_MAP3;
					break;
				case 4:
					
					maxLevel=GameData.level_DefaultMode_MAP4;
					break;
				}
				break;
			}
			Debug.Log("modelevelmodelevelmodelevelmodelevelmodelevel:"+maxLevel);
			if(maxLevel>=level){
				spbg.spriteName="Level_Box3";
			}else{
				spbg.spriteName="Level_Box1";
			}

			// This sits inside the loop, so it assigns the same value on every iteration.
			if(!bSelectedLevel){
				curSelectLevel=maxLevel;
			}else{
				curSelectLevel=selectedLevel;
			}
			Debug.Log("curSelectLevelcurSelectLevelcurSelectLevelcurSelectLevel:"+curSelectLevel);
			if(curSelectLevel==level){
				spbg.spriteName="Level_Box2";
			}
		}
	}

	/// <summary>
	/// Store-wide buttons are matched first and return. Anything else is interpreted according to
	/// the panel recorded in GameData.gameState.
	/// </summary>
	public void ResponseStoreBtn(string btnname){

		if("LlBtn".Equals(btnname)){
			MapSN.mapScript.ShowMap(true);
			return;
		}else if("CoinsBtn".Equals(btnname)){
			ShowStore(GameState.GAMESHOP);
			return;
		}else if("SettingsBtn".Equals(btnname)){
			// Inverse of OnSensitivity: a stored 0.53 becomes round(50)*0.01 = 0.5 on the slider.
			sensitivity.sliderValue=Mathf.RoundToInt((GameData.sensitivityValue-0.03f)*100)*0.01f;
			ShowStore(GameState.GAMESETTING);
			return;
		}else if("WeaponsBtn".Equals(btnname)){
			ShowStore(GameState.GAMESWITCHWEAPONS);
			return;
		}else if("PlayBtn".Equals(btnname)){
			// A first press from any other panel only opens the level panel. A second press, made
			// from that panel, starts the game.
			if(GameData.gameState!=GameState.GAMEMAP){
				ShowStore(GameState.GAMEMAP);
				return;
			}

			if(curSelectLevel==-1){

				switch(GameData.curMap){
				
				case 1:
					
					curSelectLevel=GameData.level_DefaultMode_MAP1;
					break;

				case 2:
					
					curSelectLevel=GameData.level_DefaultMode_MAP2;
					break;

				case 3:
					
					curSelectLevel=GameData.level_DefaultMode_MAP3;
					break;
				case 4:
					
					curSelectLevel=GameData.level_DefaultMode_MAP4;
					break;
				}
			}
			// The map is built and the state set to GAMEPLAY before "startGame" is broadcast.
			// ShowStore(GAMEPLAY) then falls to the default branch and hides the store.
			CreateMap(GameData.curMap-1);
			GameData.gameState=GameState.GAMEPLAY;
			ShowStore(GameState.GAMEPLAY);
			Messenger.Broadcast("startGame");

			Ads.ads.hideAdmob();
			return;
		}else if("BackBtn".Equals(btnname)){
			Messenger.Broadcast("ShowMenu");
			ShowStore(GameState.GAMEMENU);
			return;
		}else if("WarShootBtn".Equals(btnname)){
			U3dCallAndroid.OpenDownload("com.warshoot.ws");
			return;
		}else if("SniperTpBtn".Equals(btnname)){

			U3dCallAndroid.OpenDownload("com.ixdanex.snipertp");

			return;
		}else if("RankBtn".Equals(btnname)){

			ShowStore(GameState.GAMERANK);
			return;

		}else if("Task".Equals(btnname)){
			U3dCallAndroid.showQuests(GameData.totalKillCount);
			return;
		}

		switch(GameData.gameState){

		case GameState.GAMEMAP:

			if("Map1Btn".Equals(btnname)){
				GameData.curMap=1;
				ShowLevel(false);
			}else if("Map2Btn".Equals(btnname)){
				GameData.curMap=2;
				ShowLevel(false);
			}else if("Map3Btn".Equals(btnname)){
				GameData.curMap=3;
				ShowLevel(false);
			}else if("Map4Btn".Equals(btnname)){
				GameData.curMap=4;
				ShowLevel(false);
			}
			else if("PreBtn".Equals(btnname)){

				// Paging back stops at page 0. NextBtn has no upper limit.
				if(curPage<=0){
					return;
				}

				curPage--;
				ShowLevel(false);
			}else if("NextBtn".Equals(btnname)){
				curPage++;
				ShowLevel(false);
			}else if("ChangeModeBtn".Equals(btnname)){

				if(GameData.curMode==GameMode.Custom){
					GameData.curMode=GameMode.Level;
				}else{
					GameData.curMode=GameMode.Custom;
				}

				if(GameData.curMode==GameMode.Level){
					
					level.gameObject.SetActive(true);
					aiCount.SetActive(false);
					ShowLevel(false);
				}else{
					ShowAiAndCount();
					level.gameObject.SetActive(false);
					aiCount.SetActive(true);
				}
			}
			// A separate chain from the one above, so these names are tested even after a map or
			// paging button matched.
			if("TAdd".Equals(btnname)){
				if(GameData.gCount_CustomMode>=100){
					return;
				}
				
				
				// Pre-increment updates the static count before saving it. The guards keep it
				// between 2 and 100.
				GameData.saveGCount(++GameData.gCount_CustomMode);
				
				gCount.text=GameData.gCount_CustomMode+"";
				
				
			}else if("TReduce".Equals(btnname)){
				if(GameData.gCount_CustomMode<=2){
					return;
				}
				GameData.saveGCount(--GameData.gCount_CustomMode);
				
				gCount.text=GameData.gCount_CustomMode+"";
				
			}else if(btnname.StartsWith("Level")){
				
				// "Level7" on page 1 gives 7+15 = 22. A click on a level above the map's unlocked
				// level changes nothing.
				int clickedLevel=int.Parse(btnname.Replace("Level",""))+levelCount*curPage;
				int maxLevel=1;

				switch(GameData.curMap){
					
				case 1:
					
					maxLevel=GameData.level_DefaultMode_MAP1;
					break;
					
				case 2:
					
					maxLevel=GameData.level_DefaultMode_MAP2;
					break;
					
				case 3:
					
					maxLevel=GameData.level_DefaultMode_MAP3;
					break;

				case 4:
					
					maxLevel=GameData.level_DefaultMode_MAP4;
					break;
				}
				if(clickedLevel<=maxLevel){
					selectedLevel=clickedLevel;
					ShowLevel(true);
				}
			}
			break;

		case GameState.GAMESHOP:
			if("FreeCoinsBtn".Equals(btnname)){
				TapjoyAds.tapJoyAds.ShowOffer();
			}
			break;

		case GameState.GAMESETTING:
			break;

		case GameState.GAMERANK:
			if("Map1LevelBtn".Equals(btnname)){

				U3dCallAndroid.ShowLeaderboardsRequested(GameData.level_DefaultMode_MAP3,1);

			}else if("Map2LevelBtn".Equals(btnname)){

				U3dCallAndroid.ShowLeaderboardsRequested(GameData.level_DefaultMode_MAP2,2);
				
			}else if("Map3LevelBtn".Equals(btnname)){

				U3dCallAndroid.ShowLeaderboardsRequested(GameData.level_DefaultMode_MAP1,3);
				
			}else if("Map4LevelBtn".Equals(btnname)){
				
				U3dCallAndroid.ShowLeaderboardsRequested(GameData.level_DefaultMode_MAP4,4);
				
			}else if("Map1CustomBtn".Equals(btnname)){

				U3dCallAndroid.ShowLeaderboardsRequested(GameData.scoreMap3,5);
				
			}else if("Map2CustomBtn".Equals(btnname)){

				U3dCallAndroid.ShowLeaderboardsRequested(GameData.scoreMap2,6);
				
			}else if("Map3CustomBtn".Equals(btnname)){

				U3dCallAndroid.ShowLeaderboardsRequested(GameData.scoreMap1,7);

			}else if("Map4CustomBtn".Equals(btnname)){
				
				U3dCallAndroid.ShowLeaderboardsRequested(GameData.scoreMap4,8);

			}else if ("CJBtn".Equals(btnname)){

				// Reports the highest unlocked level among MAP3, MAP2 and MAP1.
				int maxLevel=GameData.level_DefaultMode_MAP3;

				if(GameData.level_DefaultMode_MAP2>maxLevel){
					
					maxLevel=GameData.level_DefaultMode_MAP2;
				}
				
				if(GameData.level_DefaultMode_MAP1>maxLevel){
					
					maxLevel=GameData.level_DefaultMode_MAP1;
				}
				U3dCallAndroid.ShowAchievementsRequested(maxLevel);
				return;
				
			}

			break;
		}
	}

	/// <summary>
	/// Moves the highlight onto mapss[i], with i zero-based.
	/// </summary>
	public void MapSelected(int i){

		mapSelected.transform.position=mapss[i].gameObject.transform.position;
	}

	/// <summary>
	/// Removes every object tagged MAP, then instantiates maps[index]. FindGameObjectsWithTag
	/// returns an empty array when none exist. The light intensity and skybox are set the same way
	/// for every index.
	/// </summary>
	void CreateMap(int index)
	{
		/*Destroy Old Map */
		GameObject[] old_map = GameObject.FindGameObjectsWithTag ("MAP");
		if (old_map != null) {
			foreach (GameObject g in old_map) {
				Destroy(g);
			}
		}
		Instantiate (maps [index]);

		dLight.intensity=0.3f;
		
		RenderSettings.skybox=map1Skybox;

	}

	public void OnSensitivity(){

		// Slider steps are rounded to 0.01, so sensitivity runs from 0.03 to 1.03. For example,
		// a slider value of 0.5 gives 0.53.
		GameData.sensitivityValue=0.03f+Mathf.RoundToInt(sensitivity.sliderValue*100)*0.01f;

		sensitivityLabel.text="Adjust Sensitivity:"+GameData.sensitivityValue;
	}

	/// <summary>
	/// Slider 0 to 1 maps to intelligence 1 to 101, e.g. 0.25 gives 1+25 = 26.
	/// </summary>
	public void OnIntelligent(){

		GameData.terroristsIntelligent=1+Mathf.RoundToInt(intelligentUISlider.sliderValue*100);
		intelligent.text="Terrorist Intelligent:"+GameData.terroristsIntelligent;
	}

}
