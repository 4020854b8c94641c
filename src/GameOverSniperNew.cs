/*
 * Runs the end-of-round panel, which Start hides. A showGameOver message marks the game over, sets
 * the result text and shows the panel. Its shop button hides the panel, closes the HUD and opens
 * the store in shop state.
 */
using UnityEngine;

public class GameOverSniperNew : MonoBehaviour {

	public GameObject gameOverObj;

	public UILabel result;

	// Use this for initialization
	void Start () {
		Messenger<bool>.AddListener("showGameOver",showGameOver);
		Messenger<string>.AddListener("ResponseGameOverBtn",ResponseGameOverBtn);

		gameOverObj.SetActiveRecursively(false);
	}

	public void showGameOver(bool bWin){
		GameData.gameState=GameState.GAMEOVER;
		result.text=bWin?"MISSION COMPLETE":"MISSION FAILED";
		gameOverObj.SetActiveRecursively(true);
	}

	public void ResponseGameOverBtn(string btnname){
		// Only the shop button is handled here.
		if("ShopBtn".Equals(btnname)){
			gameOverObj.SetActiveRecursively(false);
			Messenger<bool>.Broadcast("ShowPlay",false);
			Messenger<GameState>.Broadcast("ShowStore",GameState.GAMESHOP);
		}
	}
}
