using UnityEngine;

public class Player : MonoBehaviour {

	public static bool bGameOver;

	public static bool bSight;

	public static bool bPressedReloadBtn;

	public static bool bPressedJumpBtn;

	public static bool bPressedSightBtn;

	public static int lifeValue=100;

	public bool bSquat;

	// Use this for initialization
	void Start () {
		bGameOver=false;
		bSight=false;
		lifeValue=100;

		Messenger.AddListener("startGame",startGame);
		Messenger<int>.AddListener("switchWeapon",switchWeapon);
	}

	// Update is called once per frame
	void Update () {
		// The sight button toggles aiming.
		if(bPressedSightBtn){
			bPressedSightBtn=false;
			bSight=!bSight;
		}
	}

	// Begins a round and opens the HUD.
	public void startGame(){
		bGameOver=false;
		lifeValue=100;
		Messenger<bool>.Broadcast("ShowPlay",true);
		Messenger.Broadcast("updatePlayData");
	}

	public void switchWeapon(int gun){
		GameData.curSelectedGun=gun;
		Messenger.Broadcast("updatePlayData");
	}

	public void DoHide(){
		bSquat=true;
	}

	public void DoNoHide(){
		bSquat=false;
	}
}
