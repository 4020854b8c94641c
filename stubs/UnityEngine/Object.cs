// Stand-in for the Unity engine (it can't run here): game objects, components and behaviours,
// with only the members that the scripts and the host program call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		// Lets `if(!playerScript)` test for a missing object, as in Unity.
		public static implicit operator bool(Object obj){
			// Only null gives false here, so a destroyed object still tests true; in Unity a
			// destroyed object gives false.
			return !ReferenceEquals(obj,null);
		}

		// Takes the object and its children out of the scene, with their behaviours.
		public static void Destroy(Object obj){
			// Removal happens at once, whereas Unity waits until the end of the frame. Any
			// argument that is not a GameObject fails this cast.
			GameObject go=(GameObject)obj;
			foreach(Transform child in go.transform.children.ToArray())
				Destroy(child.gameObject);
			go.transform.parent=null;
			Engine.objects.Remove(go);
			foreach(Component c in go.components)
				Engine.behaviours.Remove(c as MonoBehaviour);
		}

		public static GameObject Instantiate(GameObject original){
			// The copy gets only the name and tag, with no components, children or position,
			// whereas Unity clones the whole object.
			GameObject copy=new GameObject(original.name+"(Clone)");
			copy.tag=original.tag;
			return copy;
		}
	}

	public class GameObject : Object {

		public string name;

		public string tag="Untagged";

		public bool active=true;

		public Transform transform;

		public List<Component> components=new List<Component>();

		public GameObject(string name){
			this.name=name;
			transform=(Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return active&&(transform.parent==null||transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			active=value;
		}

		public void SetActiveRecursively(bool value){
			active=value;
			foreach(Transform child in transform.children)
				child.gameObject.SetActiveRecursively(value);
		}

		public Component AddComponent(Type type){
			Component c=(Component)Activator.CreateInstance(type);
			c.gameObject=this;
			components.Add(c);
			if(c is MonoBehaviour)
				Engine.behaviours.Add((MonoBehaviour)c);
			return c;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method on each component that has it.
		public void SendMessage(string methodName){
			bool received=false;
			foreach(Component c in components.ToArray())
				received|=Engine.Call(c,methodName);
			if(!received)
				Debug.Log("SendMessage "+methodName+" has no receiver!");
		}

		// Find and FindGameObjectsWithTag see only active objects, as in Unity.
		public static GameObject Find(string name){
			return Engine.objects.FirstOrDefault(go => go.activeInHierarchy&&go.name==name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Engine.objects.Where(go => go.activeInHierarchy&&go.tag==tag).ToArray();
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName){
			gameObject.SendMessage(methodName);
		}
	}

	public class Transform : Component {

		public Vector3 position;

		public List<Transform> children=new List<Transform>();

		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if(parentTransform!=null)
					parentTransform.children.Remove(this);
				parentTransform=value;
				if(value!=null)
					value.children.Add(this);
			}
		}

		public Transform FindChild(string name){
			return children.FirstOrDefault(child => child.gameObject.name==name);
		}
	}

	public class MonoBehaviour : Component {

		public Animation animation { get { return GetComponent<Animation>(); } }

		public void Invoke(string methodName,float time){
			Engine.StartRoutine(this,null,Later(methodName,time));
		}

		IEnumerator Later(string methodName,float time){
			yield return new WaitForSeconds(time);
			Engine.Call(this,methodName);
		}

		public void StartCoroutine(string methodName){
			Engine.StartRoutine(this,methodName,(IEnumerator)Engine.Method(this,methodName).Invoke(this,null));
		}

		public void StopCoroutine(string methodName){
			foreach(Engine.Routine r in Engine.routines)
				if(r.owner==this&&r.name==methodName)
					r.stopped=true;
		}
	}
}
