/*
 * Shows or hides the rating panel. It stores the game state while the panel is open and restores
 * it on "Close", without pausing time. "Rate" opens the platform rating call.
 */
using UnityEngine;

public class RateNew : MonoBehaviour {
	
	public GameObject rateObj;
	
	private GameState preState;
	
	public static RateNew rateNewScript = null;
	// Use this for initialization
	void Start () {
		rateObj.SetActive (false);
		
		rateNewScript = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void ShowPauseNew(bool bShow)
	{
		
		if(bShow)
		{
			// preState is restored on close, so calling show twice in a row would overwrite the
			// saved state with GAMERATE.
			preState = GameData.gameState;
			GameData.gameState = GameState.GAMERATE;
			
			rateObj.SetActive(true);
		}else{
			GameData.gameState = preState;
			
			rateObj.SetActive(false);
		}
	}
	
	public void ResponseRateNewBtn(string btnStr)
	{
		switch(btnStr)
		{
		case "Close":
			ShowPauseNew(false);
			break;
		case "Rate":
			U3dCallAndroid.rateGame();
			break;
		}
	}
	
}
