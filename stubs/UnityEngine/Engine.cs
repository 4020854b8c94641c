// Stand-in for Unity's player loop: the host program calls Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public float at;
			public bool stopped;
		}

		public static List<GameObject> objects=new List<GameObject>();

		public static List<MonoBehaviour> behaviours=new List<MonoBehaviour>();

		public static List<Routine> routines=new List<Routine>();

		static HashSet<MonoBehaviour> started=new HashSet<MonoBehaviour>();

		// Empties the scene for a new one.
		public static void Clear(){
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			started.Clear();
			Time.time=0;
			Time.timeScale=1;
		}

		// Start once on each new behaviour, then the frame: time moves on, Update runs on each
		// behaviour of an active object, then the Invokes and coroutines that are due.
		public static void Frame(float deltaTime){
			foreach(MonoBehaviour b in behaviours.ToArray())
				if(started.Add(b))
					Call(b,"Start");
			Time.time+=deltaTime*Time.timeScale;
			foreach(MonoBehaviour b in behaviours.ToArray())
				if(behaviours.Contains(b)&&b.gameObject.activeInHierarchy)
					Call(b,"Update");
			foreach(Routine r in routines.ToArray())
				if(!r.stopped&&r.at<=Time.time)
					Step(r);
			Input.keysDown.Clear();
		}

		public static void StartRoutine(MonoBehaviour owner,string name,IEnumerator steps){
			Routine r=new Routine{owner=owner,name=name,steps=steps};
			routines.Add(r);
			Step(r);
		}

		// Runs a coroutine to its next yield; WaitForSeconds puts off the next step.
		static void Step(Routine r){
			if(!behaviours.Contains(r.owner)||!r.steps.MoveNext()||r.stopped){
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait=r.steps.Current as WaitForSeconds;
			r.at=Time.time+(wait==null?0:wait.seconds);
		}

		// The target's method without arguments by that name, public or not; null when it has none.
		public static MethodInfo Method(object target,string methodName){
			return target.GetType().GetMethod(methodName,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic,Type.EmptyTypes);
		}

		// Calls that method; false when the target has none.
		public static bool Call(object target,string methodName){
			MethodInfo method=Method(target,methodName);
			if(method==null)
				return false;
			method.Invoke(target,null);
			return true;
		}
	}
}
