/*
 * Shows and hides the exit dialog and answers its buttons by quitting or closing it; Start
 * publishes the instance in exitScript and hides the dialog.
 */
using UnityEngine;

public class ExitSniperNew : MonoBehaviour {

	public GameObject exitObj;

	public GameObject exitBtn;

	public static ExitSniperNew exitScript=null;
	// Use this for initialization
	void Start () {
		exitScript=this;

		exitObj.SetActiveRecursively(false);
	}

	// The quit button shows only when bExit.
	public void ShowExit(bool bShow,bool bExit){
		exitObj.SetActiveRecursively(bShow);
		exitBtn.SetActiveRecursively(bShow&&bExit);
	}

	public void ResponseExitBtn(string btnStr){
		// Any other button name does nothing.
		switch(btnStr){
		case "Exit":
			Application.Quit();
			break;
		case "Close":
			ShowExit(false,false);
			break;
		}
	}
}
