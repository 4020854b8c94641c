/*
 * Plays character animations by name, running reload and die clips once and looping all others.
 * Update is polled each frame. It sends ReloadComplete once the reload clip has stopped and halts
 * all animation at game over. While a looping request is pending, it cross-fades back to the last
 * requested clip until the component reports it playing.
 */
using UnityEngine;

public class GangsterAnimNew : MonoBehaviour {

	private string preAnimName;

	private bool bReload;

	private bool bLoopPending;
	// Use this for initialization
	
	void Start () {
		animation.Stop();
		animation.wrapMode=WrapMode.Loop;
	}
	
	AnimationState shoot;

	// Update is called once per frame
	void Update () {
		// This check runs before the game-over check, so ReloadComplete is still sent after the
		// game ends.
		if (bReload && !animation.IsPlaying("stand_reload")) {
			
			SendMessage("ReloadComplete");
			
			bReload=false;
		}
		
		
		if(Player.bGameOver){
			
			animation.Stop();
			
			return;
		}
		
		if(bLoopPending){
			
			if(!animation.isPlaying){
				
				animation.CrossFade(preAnimName);
			}else{
				bLoopPending=false;
			}
		}
	}

	public void playAnimByName(string animName){

		preAnimName = animName;
		
		
		if (animName.StartsWith ("die")||animName.Contains("reload")) {
			
			if (animName.Contains ("reload")) {
				
				animation [animName].wrapMode = WrapMode.Once;
				
				animation.CrossFade (animName);
				
				bReload = true;
				
			} else {
				
				animation [animName].wrapMode = WrapMode.Once;
				
				animation.CrossFade (animName);
			}
			bLoopPending=false;
			
		} else {
			
			animation.wrapMode=WrapMode.Loop;
			
			animation.Play (animName);
			
			bLoopPending=true;
		}
	}
}
