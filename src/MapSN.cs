using UnityEngine;

public class MapSN : MonoBehaviour {

	public GameObject mapObj;

	public static MapSN mapScript=null;
	// Use this for initialization
	void Start () {
		mapScript=this;

		mapObj.SetActiveRecursively(false);
	}

	public void ShowMap(bool bShow){
		if(bShow){
			// The map view sits in the store frame, with no panel open.
			GameData.gameState=GameState.GAMESTORE;
			mapObj.SetActiveRecursively(true);
			Messenger<GameState>.Broadcast("ShowStore",GameState.GAMENONE);
		}else{
			mapObj.SetActiveRecursively(false);
		}
	}
}
