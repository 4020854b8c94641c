// Stand-in for Unity's legacy Animation: named clips with a length. A clip in WrapMode.Once
// stops once its length has passed; a Loop clip plays until it is stopped.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum WrapMode { Once, Loop }

	public class AnimationState {

		public float length;

		public WrapMode wrapMode;

		public float startTime=-1;

		public bool playing {
			get { return startTime>=0&&(wrapMode!=WrapMode.Once||Time.time-startTime<length); }
		}
	}

	public class Animation : Component {

		public Dictionary<string,AnimationState> states=new Dictionary<string,AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		// Sets the wrap mode of every state.
		public WrapMode wrapMode {
			set {
				foreach(AnimationState state in states.Values)
					state.wrapMode=value;
			}
		}

		public bool isPlaying { get { return states.Values.Any(state => state.playing); } }

		public void AddClip(string name,float length){
			states[name]=new AnimationState{length=length};
		}

		public void Play(string name){
			Stop();
			states[name].startTime=Time.time;
		}

		// No blending here: the clip simply takes over.
		public void CrossFade(string name){
			Play(name);
		}

		public void Stop(){
			foreach(AnimationState state in states.Values)
				state.startTime=-1;
		}

		public bool IsPlaying(string name){
			return states[name].playing;
		}
	}
}
