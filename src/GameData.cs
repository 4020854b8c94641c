/*
 * Holds the game's shared state and settings in static fields that the scripts read and write
 * directly. Load resets the session values and reads the saved ones back from PlayerPrefs, with
 * first-start defaults, so it has to run before any script uses them. Most save methods set their
 * field and write the same value under a key named after that field, which is where the next Load
 * looks for it. gunBullets is the exception: callers change the array in memory, and
 * saveGunBullets writes all of it at once. The per-gun tables are indexed by gun number, from 0 to
 * 12.
 */
using UnityEngine;

public class GameData {

	public static GameState gameState;

	public static GameMode curMode;

	public static int curMap;

	public static int coinCount;

	public static string noCoins="Not enough coins! ";

	public static int medicalCount;

	public static int medicalPrice=50;

	// Guns 0-8 are the rifles, 9-10 the sniper rifles, 11 the grenade and 12 the weapon the HUD
	// switches to from 8 and 9.
	public static int[] gunsPrice={0,800,1000,1200,1500,1800,2000,2500,3000,0,5000,0,0};

	public static int[] gunsBulletsPrice={2,2,3,2,3,2,2,3,3,10,15,50,3};

	public static int[] gunsBulletsPerClip={30,30,8,30,100,30,50,30,30,5,10,1,30};

	public static int[] DMGS={3,3,4,2,4,2,2,3,3,5,5,5,3};

	public static int[] FRATES={4,4,1,5,5,5,5,4,4,1,1,1,4};

	public static int[] gunBullets=new int[13];

	public static int[] gunsBulletsClip=new int[13];

	public static bool[] gunBActivate=new bool[13];

	public static int curSelectedGun;

	public static int curSelectedJiQiang;

	public static int curSelectedAwp;

	public static int level_DefaultMode_MAP1;

	public static int level_DefaultMode_MAP2;

	public static int level_DefaultMode_MAP3;

	public static int level_DefaultMode_MAP4;

	public static int scoreMap1;

	public static int scoreMap2;

	public static int scoreMap3;

	public static int scoreMap4;

	public static int totalKillCount;

	public static int needKillCount=10;

	public static int gCountKilled_DefaultMode;

	public static int gCount_CustomMode;

	public static float limitTime=120;

	public static float sensitivityValue;

	public static int terroristsIntelligent;

	public static int descCount;

	// The zoom slider maps 0..1 onto fovmin..fovmax.
	public static float fovmin=23;

	public static float fovmax=60;

	/// <summary>
	/// Starts at fovmax, the widest view, and is neither saved nor loaded here.
	/// </summary>
	public static float fov=60;

	// Reads the saved values, with the first start's defaults.
	public static void Load(){
		gameState=GameState.GAMEMENU;
		curMode=GameMode.Level;
		curMap=1;
		coinCount=PlayerPrefs.GetInt("coinCount",1000);
		medicalCount=PlayerPrefs.GetInt("medicalCount",3);
		for(int i=0;i<13;i++){
			// With no saved value, each gun starts with one full clip from gunsBulletsPerClip; for
			// example, gun 4 gets 100 and gun 9 gets 5.
			gunBullets[i]=PlayerPrefs.GetInt("gunBullets"+i,gunsBulletsPerClip[i]);
			// The clip count defaults to 3 for every gun except the grenade, which gets 2.
			gunsBulletsClip[i]=PlayerPrefs.GetInt("gunsBulletsClip"+i,i==11?2:3);
			// Ownership is stored as 1 or 0. Only guns 0 and 9 are owned at first start, and both
			// cost 0 in gunsPrice.
			gunBActivate[i]=PlayerPrefs.GetInt("gunBActivate"+i,i==0||i==9?1:0)==1;
		}
		curSelectedJiQiang=PlayerPrefs.GetInt("curSelectedJiQiang",0);
		curSelectedAwp=PlayerPrefs.GetInt("curSelectedAwp",9);
		// curSelectedGun is not saved, so each Load starts on the saved rifle rather than on the
		// last gun used.
		curSelectedGun=curSelectedJiQiang;
		level_DefaultMode_MAP1=PlayerPrefs.GetInt("level_DefaultMode_MAP1",1);
		level_DefaultMode_MAP2=PlayerPrefs.GetInt("level_DefaultMode_MAP2",1);
		level_DefaultMode_MAP3=PlayerPrefs.GetInt("level_DefaultMode_MAP3",1);
		level_DefaultMode_MAP4=PlayerPrefs.GetInt("level_DefaultMode_MAP4",1);
		gCount_CustomMode=PlayerPrefs.GetInt("gCount_CustomMode",10);
		sensitivityValue=PlayerPrefs.GetFloat("sensitivityValue",0.53f);
		terroristsIntelligent=PlayerPrefs.GetInt("terroristsIntelligent",50);
		descCount=PlayerPrefs.GetInt("descCount",0);
	}

	// Takes count*price coins when the player has them and returns the count; otherwise 0.
	public static int Buy(string count,int price){
		// count arrives as text. A non-numeric string throws FormatException here, before any
		// coins are touched.
		int n=int.Parse(count);
		// For example, Buy("2",50) with 120 coins costs 100, leaves 20 and returns 2; with 80
		// coins it only broadcasts the message and returns 0.
		if(coinCount>=n*price){
			saveCoinCount(coinCount-n*price);
			return n;
		}
		Messenger<string>.Broadcast("showMsg",noCoins);
		return 0;
	}

	public static void saveCoinCount(int value){
		coinCount=value;
		PlayerPrefs.SetInt("coinCount",value);
	}

	public static void saveMedical(int value){
		medicalCount=value;
		PlayerPrefs.SetInt("medicalCount",value);
	}

	public static void saveGunBulletsClip(int gun,int value){
		gunsBulletsClip[gun]=value;
		PlayerPrefs.SetInt("gunsBulletsClip"+gun,value);
	}

	public static void saveGunBullets(){
		// This only writes out the values already in gunBullets and never changes them.
		for(int i=0;i<13;i++)
			PlayerPrefs.SetInt("gunBullets"+i,gunBullets[i]);
	}

	public static void saveGunBActivate(int gun,bool value){
		gunBActivate[gun]=value;
		PlayerPrefs.SetInt("gunBActivate"+gun,value?1:0);
	}

	public static void saveCurSelectedJiQiang(int value){
		curSelectedJiQiang=value;
		PlayerPrefs.SetInt("curSelectedJiQiang",value);
	}

	public static void saveCurSelectedAwp(int value){
		curSelectedAwp=value;
		PlayerPrefs.SetInt("curSelectedAwp",value);
	}

	public static void saveGCount(int value){
		gCount_CustomMode=value;
		PlayerPrefs.SetInt("gCount_CustomMode",value);
	}

	public static void saveSensitivityValue(float value){
		sensitivityValue=value;
		PlayerPrefs.SetFloat("sensitivityValue",value);
	}

	public static void saveTerroristsIntelligent(int value){
		terroristsIntelligent=value;
		PlayerPrefs.SetInt("terroristsIntelligent",value);
	}

	public static void saveDescCount(int value){
		descCount=value;
		PlayerPrefs.SetInt("descCount",value);
	}
}
