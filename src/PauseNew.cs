/*
 * Runs the pause panel. Showing it freezes game time and records the current game state, and
 * closing it restores both. Its "Menu" button leaves gameplay: it restores time, saves ammo,
 * removes the gangster objects, hides the play UI, and then opens either the weapon store or the
 * map.
 */
using UnityEngine;

public class PauseNew : MonoBehaviour {
	
	public GameObject pauseObj;
	
	private GameState preState;
	
	public static PauseNew pauseNewScript = null;
	// Use this for initialization
	void Start () {
		pauseObj.SetActive (false);
		
		pauseNewScript = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void ShowPauseNew(bool bShow)
	{
		
		if(bShow)
		{
			// With timeScale at 0, scaled time stops, and preState holds the state to return to on
			// close.
			Time.timeScale = 0;
			preState = GameData.gameState;
			GameData.gameState = GameState.GAMEPAUSE;
			
			pauseObj.SetActive(true);
		}else{
			Time.timeScale = 1;
			GameData.gameState = preState;
			
			pauseObj.SetActive(false);
		}
	}
	
	public void ResponsePauseNewBtn(string btnStr)
	{
		switch(btnStr)
		{
		case "Close":
			ShowPauseNew(false);
			break;
		case "Menu":
			// This path does not call ShowPauseNew(false), so timeScale is reset here by hand.
			// Without it, the screens that follow would stay frozen.
			Time.timeScale = 1;
			pauseObj.SetActive(false);
			
			GameData.saveGunBullets();
			
			GameObject[] gangs = GameObject.FindGameObjectsWithTag("GangstersDeath");
			foreach(GameObject gang in gangs)
				Destroy(gang);
			
			gangs = GameObject.FindGameObjectsWithTag("Gangsters");
			foreach(GameObject gang in gangs)
				Destroy(gang);
			
			GameData.saveGunBullets();
			Messenger<bool>.Broadcast("ShowPlay",false);
			// Random.Range with int bounds excludes the upper bound, so this picks 0 or 1, giving
			// an even chance of the weapon-switch store or the map.
			if(Random.Range(0,2) == 0)
			{
				Messenger<GameState>.Broadcast("ShowStore",GameState.GAMESWITCHWEAPONS);
			}else{
				MapSN.mapScript.ShowMap(true);
			}
			Ads.ads.displayAdmob();
			break;
		case "Rate":
			
			U3dCallAndroid.rateGame();
			
			break;
		}
	}
	
	public void DelayShowAds()
	{
		Ads.ads.showAllAds();
	}
}
