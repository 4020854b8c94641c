/*
 * Runs the in-game HUD. It listens for "ShowPlay", "updatePlayData" and "ResponsePlayBtn". Each
 * frame during GAMEPLAY it swaps the zoom slider with the switch and back buttons as the scope
 * turns on or off, and blinks empty-stock icons. Button presses set Player flags, switch weapons
 * through the "switchWeapon" message, or spend coins through ClickBuy, then refresh the labels
 * with updatePlayData. ShowPlay prepares each round, and the ShowTime coroutine counts down the
 * time limit until it broadcasts game over.
 */
using UnityEngine;
using System.Collections;

public class PlaySniperNew : MonoBehaviour {
	
	public GameObject playObj;
	
	
	public UISlider cameraFovS;
	private float preCameraFovSV;
	
	public GameObject backObj;
	
	public GameObject switchObj;
	
	public GameObject hideObj;
	public GameObject nohideObj;
	
	public GameObject descObj;
	
	public UILabel gunClip;
	
	public UILabel medicalCount;
	
	public UILabel coinsCount;
	
	public UISlider bloodValue;
	public UILabel bloodV;
	
	public UILabel gCount;
	
	public UILabel killCount;
	
	private Player playerScript;
	
	public UISprite medicalSS;
	public UISprite clipSS;
	public UISprite gSS;
	
	// Use this for initialization
	void Start () {
		Messenger<bool>.AddListener("ShowPlay", ShowPlay);
		Messenger.AddListener("updatePlayData",updatePlayData);
		Messenger<string>.AddListener("ResponsePlayBtn",ResponsePlayBtn);
		
		preCameraFovSV = cameraFovS.sliderValue;
		// The slider value (0 to 1) is mapped linearly onto the range from fovmin to fovmax. For
		// example, with a min of 20 and a max of 60, a value of 0.5 gives 40.
		GameData.fov = cameraFovS.sliderValue*(GameData.fovmax-GameData.fovmin)+GameData.fovmin;
	}
	private float timeS = 0;
	private float timeClip = 0;
	private float switchWTime;
	// Update is called once per frame
	void Update () {
		
		
		if(GameData.gameState != GameState.GAMEPLAY)
			return ;
		
		// The active checks make these calls run only when the scope state changes, not on every
		// frame.
		if(Player.bSight && !cameraFovS.gameObject.active)
		{
			cameraFovS.gameObject.SetActiveRecursively(true);
			switchObj.SetActiveRecursively(false);
			backObj.SetActiveRecursively(false);
		}else if(!Player.bSight && cameraFovS.gameObject.active)
		{
			cameraFovS.gameObject.SetActiveRecursively(false);
			switchObj.SetActiveRecursively(true);
			backObj.SetActiveRecursively(true);
		}
		
		SSColor(medicalSS,GameData.medicalCount,ref timeS);
		// Gun 11 keeps its stock on the gSS icon, while every other gun uses clipSS. Both share
		// the timeClip timer.
		if(GameData.curSelectedGun == 11)
			SSColor(gSS,GameData.gunsBulletsClip[GameData.curSelectedGun],ref timeClip);
		else
			SSColor(clipSS,GameData.gunsBulletsClip[GameData.curSelectedGun],ref timeClip);
	}
	
	/// <summary>
	/// Blinks a sprite while count is zero or below. Every 0.5 seconds of Time.time it flips
	/// between white and red, and the timer passed by ref keeps each icon's phase separate. Once
	/// count is positive again and the timer has been used, the sprite is set back to white.
	/// </summary>
	public void SSColor(UISprite ss,int count,ref float timeS)
	{
		if(count <=0)
		{
			if(Time.time - timeS > 0.5f)
			{
				timeS = Time.time;
				if(ss.color == Color.white)
				{
					ss.color = Color.red;
				}else{
					ss.color = Color.white;
				}
			}
		}else{
			if(timeS != 0){
				ss.color = Color.white;
			}
		}
	}
	
	public void ResponsePlayBtn(string btnname)
	{
		if("ReloadBtn".Equals(btnname))
		{
			Player.bPressedReloadBtn = true;
		}else if("JumpBtn".Equals(btnname))
		{
			Player.bPressedJumpBtn = true;
		}else if("SlightBtn".Equals(btnname))
		{
			Player.bPressedSightBtn = true;
			// Only guns 8 and 9 show the hide controls. While scoped, the visible control depends
			// on whether the player is squatting.
			if(GameData.curSelectedGun <= 9 && 
				GameData.curSelectedGun >= 8)
			{
				if(Player.bSight)
				{
					// The Player component is looked up once, by the object name "_Player", and
					// then kept in playerScript for later presses.
					if(!playerScript)
						playerScript = GameObject.Find("_Player").GetComponent<Player>();
					
					if(playerScript.bSquat)
					{
						hideObj.SetActiveRecursively(true);
						nohideObj.SetActiveRecursively(false);
					}else{
						hideObj.SetActiveRecursively(false);
						nohideObj.SetActiveRecursively(true);
					}
					
				}else{
					hideObj.SetActiveRecursively(false);
					nohideObj.SetActiveRecursively(false);
				}
			}

		}else if("BackBtn".Equals(btnname))
		{
			PauseNew.pauseNewScript.ShowPauseNew(true);
			Ads.ads.showAllAds();
		}else if("HideBtn".Equals(btnname))
		{
			hideObj.SetActiveRecursively(false);
			nohideObj.SetActiveRecursively(true);
			if(!playerScript)
				playerScript = GameObject.Find("_Player").GetComponent<Player>();
			if(playerScript){
				playerScript.DoNoHide();
			}
		}else if("ShootBtn".Equals(btnname))
		{
			hideObj.SetActiveRecursively(true);
			nohideObj.SetActiveRecursively(false);
			if(!playerScript)
				playerScript = GameObject.Find("_Player").GetComponent<Player>();
			if(playerScript){
				playerScript.DoHide();
			}
		}else if("SwitchBtn".Equals(btnname))
		{
			// Presses less than 1 second after the last switch, or after game over, are ignored.
			if(Time.time - switchWTime <=1 || Player.bGameOver) return ;
			switchWTime = Time.time;
			
			hideObj.SetActiveRecursively(false);
			nohideObj.SetActiveRecursively(true);
			// Weapon cycling: guns 8–9 go to 12, guns 0–7 go to curSelectedAwp (8 is already
			// caught above), 12 goes to 11, and anything else (for example 10 or 11) goes to
			// curSelectedJiQiang.
			if(GameData.curSelectedGun <= 9 && 
				GameData.curSelectedGun >= 8)
			{
				Messenger<int>.Broadcast("switchWeapon",12);
			}else if( GameData.curSelectedGun >= 0 && 
				GameData.curSelectedGun <= 8)
			{
				Messenger<int>.Broadcast("switchWeapon",GameData.curSelectedAwp);
			}else if(GameData.curSelectedGun == 12)
			{
				Messenger<int>.Broadcast("switchWeapon",11);
			}else{
				Messenger<int>.Broadcast("switchWeapon",GameData.curSelectedJiQiang);
			}
			updatePlayData();
		}else if("ClipBtn".Equals(btnname))
		{
			// Buys up to 5 clips for the current gun at that gun's price. A partial purchase still
			// adds whatever ClickBuy returns.
			int bought = ClickBuy(5,GameData
				.gunsBulletsPrice[GameData.curSelectedGun]);
			if(bought != 0)
			{
				GameData.saveGunBulletsClip(GameData.curSelectedGun, GameData.gunsBulletsClip[GameData.curSelectedGun]+bought);
				updatePlayData();
			}
		}else if("MedicalBtn".Equals(btnname))
		{
			if(GameData.medicalCount >0)
			{
				// At full health a press does nothing, and the early return also skips
				// updatePlayData.
				if(Player.lifeValue >= 100) return ;
				Messenger.Broadcast("DrinkMedkitSound");
				// Heals 40 and caps the result at 100. For example, 80 becomes 120 and is clamped
				// to 100. One medkit is then used up and saved.
				Player.lifeValue+=40;
				if(Player.lifeValue > 100)
				{
					Player.lifeValue = 100;
				}
				GameData.saveMedical(--GameData.medicalCount);
			}else{
				int bought = ClickBuy(5,GameData.medicalPrice);
				if(bought != 0){
					GameData.saveMedical(GameData.medicalCount+bought);
				}
			}
			updatePlayData();
		}else if("GenageBtn".Equals(btnname))
		{
			// The first press selects gun 11. Only a press made while gun 11 is already selected
			// buys one more clip of it.
			if(GameData.curSelectedGun != 11)
			{
				Messenger<int>.Broadcast("switchWeapon",11);
			}else{ 
				int bought = ClickBuy(1,GameData.gunsBulletsPrice[11]);
				if(bought != 0){
					GameData.saveGunBulletsClip(11, GameData.gunsBulletsClip[11]+bought);
					updatePlayData();
				}
			}
		}
	}
	public void updatePlayData(){
		if(GameData.curSelectedGun == 11)
		{
			gunClip.text = "0";
		}else{
			// Shows loose bullets and spare clips as "bullets/clips". Gun 11 shows "0" here
			// instead, because its stock appears in gCount.
			gunClip.text = string.Empty+GameData.gunBullets[GameData.curSelectedGun]+"/"+GameData.gunsBulletsClip[GameData.curSelectedGun];
		}
		
		medicalCount.text = string.Empty+GameData.medicalCount;
		
		coinsCount.text = string.Empty+GameData.coinCount;
		
		// The cast to float keeps the division from truncating. For example, life 40 gives 0.4
		// rather than 0.
		bloodValue.sliderValue = (float)Player.lifeValue/100;
		bloodV.text = string.Empty+Player.lifeValue+"/100";
		
		// Grenade total is clips times bullets per clip plus loose bullets. For example, 2 clips
		// of 1 plus 1 loose gives 3.
		gCount.text = string.Empty+(GameData.gunsBulletsClip[11]*GameData.gunsBulletsPerClip[11]+GameData.gunBullets[11]);
		killCount.text = string.Empty+(GameData.needKillCount-GameData.gCountKilled_DefaultMode)+"/"+GameData.needKillCount;
	}
	
	public void ShowPlay(bool bShow)
	{
		if(bShow)
		{
			GameData.saveSensitivityValue(GameData.sensitivityValue);
			GameData.saveTerroristsIntelligent(GameData.terroristsIntelligent);
			
			GameData.gameState = GameState.GAMEPLAY;
			
			playObj.SetActiveRecursively(true);
			
			hideObj.SetActiveRecursively(false);
			
			nohideObj.SetActiveRecursively(true);
			
			if(GameData.curMode == GameMode.Custom)
			{
				limitTime.transform.parent.gameObject.SetActive(false);
			}else{
				limitTime.transform.parent.gameObject.SetActive(true);
				StartShowTime();
			}
			
			// The help panel appears on the first three rounds (descCount 0, 1 and 2) and is
			// hidden after 6 seconds through Invoke by name.
			if(GameData.descCount <=2)
			{
				GameData.saveDescCount(GameData.descCount+1);
				descObj.SetActiveRecursively(true);
				Invoke("HideDescObj",6);
			}else{
				descObj.SetActiveRecursively(false);
			}
			
			if(GameData.curMode == GameMode.Level)
			{
				
				level.transform.parent.gameObject.SetActive(true);
				// Map numbers outside 1–4 leave the level text unchanged.
				switch(GameData.curMap)
				{
				case 1:
					level.text = "L:"+GameData.level_DefaultMode_MAP1;
					break;
				case 2:
					level.text = "L:"+GameData.level_DefaultMode_MAP2;
					break;
				case 3:
					level.text = "L:"+GameData.level_DefaultMode_MAP3;
					break;
				case 4:
					level.text = "L:"+GameData.level_DefaultMode_MAP4;
					break;
				}
			}else{
				level.transform.parent.gameObject.SetActive(false);
			}
		}else{
			playObj.SetActiveRecursively(false);
		}
	}
	
	public void DoCameraFovS()
	{
		// The new field of view is applied only after the slider has moved at least 0.05 from the
		// last applied value.
		if(Mathf.Abs(preCameraFovSV - cameraFovS.sliderValue) >= 0.05f)
		{
			GameData.fov = cameraFovS.sliderValue*(GameData.fovmax-GameData.fovmin)+GameData.fovmin;
			preCameraFovSV = cameraFovS.sliderValue;
			Camera.mainCamera.fov = GameData.fov;
		}
	}
	
	/// <summary>
	/// Buys count units at price each and returns how many were bought. If the full cost is too
	/// high, it buys as many as the coins allow. For example, count 5, price 10 and 30 coins gives
	/// a cost of 50, so it buys 3, spends 30 and returns 3. If not even one unit is affordable, it
	/// shows the no-coins message and returns 0.
	/// </summary>
	public int ClickBuy(int count,int price)
	{
		int cost = count * price;
		if(GameData.coinCount >= cost)
		{
			GameData.saveCoinCount(GameData.coinCount-cost);
			Messenger<string>.Broadcast("showKillEnemyMsg","+"+count+"/-"+cost+" coins");
			return count;
		}else{
			int affordable = GameData.coinCount/price;
			if(affordable >0)
			{
				GameData.saveCoinCount(GameData.coinCount-(affordable*price));
				Messenger<string>.Broadcast("showKillEnemyMsg","+"+affordable+"/-"+(affordable*price)+" coins");
				return affordable;
			}else{
				Messenger<string>.Broadcast("showMsg",GameData.noCoins+"Price:"+price);
				return 0;
			}
		}
	}
	
	public void HideDescObj()
	{
		descObj.SetActiveRecursively(false);
	}
	
	public UILabel limitTime;
	public UILabel level;
	private float playTime;
	public void StartShowTime()
	{
		playTime = Time.time;
		// Stopping by name before starting keeps a single countdown running when a new round
		// begins.
		StopCoroutine("ShowTime");
		StartCoroutine("ShowTime");
	}
	
	IEnumerator ShowTime()
	{
		// Starts at 1 so the loop body runs at least once.
		int secondsLeft = 1;
		while(secondsLeft >=0)
		{
			if(GameData.gameState != GameState.GAMEPLAY)
			{
				StopCoroutine("ShowTime");
				break;
			}
			// The cast truncates toward zero. For example, with a limit of 60 and 59.4 seconds
			// elapsed, the count is 0, which ends the round. The loop exits once the state leaves
			// GAMEPLAY or a negative count has been shown.
			secondsLeft = (int)(GameData.limitTime-(Time.time-playTime));
			limitTime.text = string.Empty+secondsLeft;
			if(secondsLeft <=0)
			{
				Player.bGameOver = true;
				Messenger<bool>.Broadcast("showGameOver",false);
			}
			yield return new WaitForSeconds(1);
		}
	}
}
