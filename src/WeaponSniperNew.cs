/*
 * Runs the weapon panel: pages of three tiles over guns 0 to 10, a detail panel for one gun, and
 * ammo or unlock purchases. StoreSniperNew triggers it through the Messenger events ShowWeapons,
 * ShowWeapon and updateStoreData, and button presses arrive via ResponseWeaponsBtn. The equipped
 * gun lives in GameData.curSelectedGun and changes only to activated guns. The local
 * curSelectedGun is whichever gun is being inspected, locked or not.
 */
using UnityEngine;

public class WeaponSniperNew : MonoBehaviour {

	public GameObject[] weaponsObjs;

	int curPage=0;

	/// <summary>
	/// Four pages of three slots give twelve slots. The last slot would be index 11, beyond gun 10,
	/// and stays hidden.
	/// </summary>
	int pageCount=4;

	public UILabel curPageLable;

	int curSelectedGun=0;

	public UISprite weaponSS;

	public GameObject bulletPriceBg;
	
	public UILabel bulletPrice;

	public GameObject unlockPriceBg;

	public UILabel unlockPrice;

	public GameObject selectedKK;

	public GameObject[] dmgs;

	public GameObject[] frates;

	public UILabel[] bulletCount;

	public UILabel coins;


	public GameObject[] locks;
	// Use this for initialization
	void Start () {
		Messenger.AddListener("ShowWeapons",ShowWeapons);
		Messenger.AddListener("ShowWeapon",ShowWeapon);

		Messenger.AddListener("updateStoreData",updateStoreData);

		Messenger<string>.AddListener("ResponseWeaponsBtn",ResponseWeaponsBtn);

		curSelectedGun=GameData.curSelectedGun;
	}

	void Update () {
	}

	public void ShowWeapons(){

		for(int i=0;i<weaponsObjs.Length;i++){

			weaponsObjs[i].SetActiveRecursively(false);
		}

		curPageLable.text=""+(curPage+1);

		// The highlight shows only when the equipped gun lies on this page, e.g. page 2 covers
		// guns 6 to 8.
		if(GameData.curSelectedGun>=curPage*3&&GameData.curSelectedGun<=curPage*3+2&&GameData.curSelectedGun<=10){

			selectedKK.transform.position=weaponsObjs[GameData.curSelectedGun].transform.position;

			selectedKK.SetActiveRecursively(true);

		}else{
			selectedKK.SetActiveRecursively(false);
		}

		for(int i=0;i<3;i++){

			int index=curPage*3+i;

			// Only the last page reaches index 11. Its count and lock are hidden, and `continue`
			// skips activating its tile.
			if(index>=11){

				bulletCount[i].gameObject.SetActiveRecursively(false);

				locks[i].SetActiveRecursively(false);
				continue;
			}

			if(GameData.gunBActivate[index]){

				bulletCount[i].gameObject.SetActiveRecursively(true);
						
				bulletCount[i].text=GameData.gunsBulletsClip[index]+"/X";
				
				locks[i].SetActiveRecursively(false);

			}else{

				bulletCount[i].gameObject.SetActiveRecursively(false);
				locks[i].SetActiveRecursively(true);
			}

			
			weaponsObjs[curPage*3+i].SetActiveRecursively(true);
		}
	}

	public void ShowWeapon(){

		Debug.Log(curSelectedGun);

		// Unlike ShowWeapons, this highlights the inspected gun, which may still be locked.
		if(curSelectedGun>=curPage*3&&curSelectedGun<=curPage*3+2){

			selectedKK.transform.position=weaponsObjs[curSelectedGun].transform.position;

			selectedKK.SetActiveRecursively(true);

		}else{
			selectedKK.SetActiveRecursively(false);
		}

		

		if(GameData.gunBActivate[curSelectedGun]){
			
			bulletPriceBg.SetActiveRecursively(true);
			
			unlockPriceBg.SetActiveRecursively(false);

			unlockPrice.gameObject.SetActiveRecursively(false);

			bulletPrice.gameObject.SetActiveRecursively(true);
			
			// The displayed price is ten times the per-bullet price, matching the ten bullets
			// BuyBullet adds.
			bulletPrice.text=GameData.gunsBulletsPrice[curSelectedGun]*10+"";
			
		}else{

			bulletPriceBg.SetActiveRecursively(false);
			
			unlockPriceBg.SetActiveRecursively(true);

			bulletPrice.gameObject.SetActiveRecursively(false);
			
			unlockPrice.gameObject.SetActiveRecursively(true);
			
			unlockPrice.text=GameData.gunsPrice[curSelectedGun]+"";

		}
		// Five indicator slots each for damage and fire rate. A rating of 3 lights slots 0 to 2
		// and hides 3 and 4.
		for(int i=0;i<5;i++){

			if(i<GameData.DMGS[curSelectedGun]){

				dmgs[i].SetActiveRecursively(true);

			}else{

				dmgs[i].SetActiveRecursively(false);
			}

			if(i<GameData.FRATES[curSelectedGun]){

				frates[i].SetActiveRecursively(true);

			}else{

				frates[i].SetActiveRecursively(false);
			}
		}

		// Guns outside 0 to 10 keep this default sprite.
		string spName="JuJi_01";

		switch(curSelectedGun){

		case 0:
			spName="W1_AK47";
			break;
			
		case 1:
			spName="W1_M4A1";
			break;
			
		case 2:
			spName="W1_M3";
			break;
			
		case 3:
			spName="W1_MP5";
			break;
			
		case 4:
			spName="W1_m249";
			break;
			
		case 5:
			spName="W1_MAC10";
			break;
			
		case 6:
			spName="W1_P90";
			break;
			
		case 7:
			spName="W1_SG552";
			break;
			
		case 8:
			spName="W1_AUG";
			break;
			
		case 9:
			spName="JuJi_01";
			break;
			
		case 10:
			spName="JuJi_02";
			break;
		}

		weaponSS.spriteName=spName;
	}


	public void updateStoreData(){

		coins.text=GameData.coinCount+"";
	}

	public void ResponseWeaponsBtn(string btnname){

		// Next and Pre wrap around, so pages run 0 to 3 in a cycle.
		if("W_Next".Equals(btnname)){

			curPage++;

			if(curPage>=pageCount){

				curPage=0;
			}

		  	ShowWeapons();

		}else if("W_Pre".Equals(btnname)){

			curPage--;
			
			if(curPage<=-1){
				
				curPage=pageCount-1;
			}
			
			ShowWeapons();

		}else if(btnname.StartsWith("WeaponW")){

			// The button number is the absolute gun number, not the slot, e.g. "WeaponW3" selects
			// gun 2.
			int index=int.Parse(btnname.Replace("WeaponW",""));

			curSelectedGun=index-1;

			if(GameData.gunBActivate[curSelectedGun]){

				GameData.curSelectedGun=curSelectedGun;

				// Guns 9 and 10 are saved through saveCurSelectedAwp, every other gun through
				// saveCurSelectedJiQiang.
				if(GameData.curSelectedGun<=10&&GameData.curSelectedGun>=9){
					
					GameData.saveCurSelectedAwp(GameData.curSelectedGun);
				}else{
					GameData.saveCurSelectedJiQiang(GameData.curSelectedGun);
				}
			}


			ShowWeapon();
		}else if("BuyBullet".Equals(btnname)){

			// Any nonzero result from Buy is treated as a completed purchase and adds ten bullets.
			int result = GameData.Buy("10",GameData.gunsBulletsPrice[curSelectedGun]);

			if(result!=0){

				GameData.saveGunBulletsClip(curSelectedGun,GameData.gunsBulletsClip[curSelectedGun]+10);

				if(curSelectedGun>=curPage*3&&curSelectedGun<=curPage*3+2){
					// gun%3 equals the gun's slot on a page, since page p holds guns 3p to 3p+2.
					bulletCount[curSelectedGun%3].text=GameData.gunsBulletsClip[curSelectedGun]+"/X";
				}
				
				coins.text=GameData.coinCount+"";
			}

		}else if("UnlockBtn".Equals(btnname)){

			int result = GameData.Buy("1",GameData.gunsPrice[curSelectedGun]);

			if(result!=0){

				GameData.saveGunBActivate(curSelectedGun,true);

				coins.text=GameData.coinCount+"";
				
				GameData.curSelectedGun=curSelectedGun;

				if(GameData.curSelectedGun<=10&&GameData.curSelectedGun>=9){
					GameData.saveCurSelectedAwp(GameData.curSelectedGun);
				}else{
					GameData.saveCurSelectedJiQiang(GameData.curSelectedGun);
				}
				
				// Both views are rebuilt so the tile's lock and the detail panel's price switch to
				// the unlocked state.
				ShowWeapons();
				ShowWeapon();

			}
		}
	}


}
