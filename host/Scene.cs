// Does what Unity and the game's scene would: creates the scripts on their objects, fills their
// public fields with blank placeholders, starts them, runs frames and delivers a player's commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene {

	public const float frameTime=0.1f;

	public static List<MonoBehaviour> scripts=new List<MonoBehaviour>();

	static Dictionary<string,int> arrayLengths=new Dictionary<string,int>{
		{"mapss",4},{"maps",4},{"weaponsObjs",11},{"dmgs",5},{"frates",5},{"bulletCount",3},{"locks",3}};

	// The handler that each slider notifies.
	static Dictionary<string,string> sliderHandlers=new Dictionary<string,string>{
		{"sensitivity","OnSensitivity"},{"intelligentUISlider","OnIntelligent"},{"cameraFovS","DoCameraFovS"}};

	// Player first, so that the HUD sees a sight toggle in the same frame.
	static Type[] scriptTypes={typeof(Player),typeof(MenuSniperNew),typeof(StoreSniperNew),typeof(WeaponSniperNew),typeof(PlaySniperNew),
		typeof(PauseNew),typeof(RateNew),typeof(MapSN),typeof(ExitSniperNew),typeof(GameOverSniperNew)};

	static GameObject prefabs;

	// A new scene from the saved game data, with Start run on every script.
	public static void Build(){
		Engine.Clear();
		Messenger.Cleanup();
		GameData.Load();
		scripts.Clear();
		Camera.mainCamera=new GameObject("Main Camera").AddComponent<Camera>();
		// Prefabs wait in an inactive folder, out of the tag searches.
		prefabs=new GameObject("Prefabs");
		prefabs.active=false;
		foreach(Type type in scriptTypes)
			scripts.Add((MonoBehaviour)new GameObject(type==typeof(Player)?"_Player":type.Name).AddComponent(type));

		GameObject gangster=new GameObject("Gangster");
		gangster.tag="Gangsters";
		Animation animation=gangster.AddComponent<Animation>();
		animation.AddClip("stand_aim",1);
		animation.AddClip("stand_shoot",0.5f);
		animation.AddClip("stand_reload",2);
		animation.AddClip("die1",1.5f);
		scripts.Add(gangster.AddComponent<GangsterAnimNew>());

		foreach(MonoBehaviour script in scripts)
			foreach(FieldInfo field in script.GetType().GetFields(BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly))
				if(field.Name!="guiObjs"&&typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType.GetElementType()??field.FieldType))
					field.SetValue(script,Fill(field.FieldType,field.Name,script.transform));
		MenuSniperNew menu=Get<MenuSniperNew>();
		menu.guiObjs=new GameObject[]{Get<StoreSniperNew>().storeObj,Get<PlaySniperNew>().playObj,Get<PauseNew>().pauseObj,
			Get<RateNew>().rateObj,Get<MapSN>().mapObj,Get<ExitSniperNew>().exitObj,Get<GameOverSniperNew>().gameOverObj};
		Engine.Frame(frameTime);
	}

	public static T Get<T>() where T : MonoBehaviour {
		return (T)scripts.First(script => script is T);
	}

	static object Fill(Type type,string name,Transform parent){
		if(!type.IsArray)
			return Placeholder(type,name,parent);
		Array array=Array.CreateInstance(type.GetElementType(),arrayLengths[name]);
		for(int i=0;i<array.Length;i++){
			object element=Placeholder(type.GetElementType(),name+i,name=="maps"?prefabs.transform:parent);
			GameObject go=element as GameObject??((Component)element).gameObject;
			go.transform.position=new Vector3(i,0,0);
			if(name=="maps")
				go.tag="MAP";
			array.SetValue(element,i);
		}
		return array;
	}

	static object Placeholder(Type type,string name,Transform parent){
		if(type==typeof(Material))
			return new Material();
		// The HUD's time and level labels sit each inside a frame of its own.
		if(type==typeof(UILabel)&&(name=="limitTime"||name=="level"))
			parent=((Transform)Placeholder(typeof(Transform),name+"Frame",parent));
		GameObject go=new GameObject(name);
		go.transform.parent=parent;
		// The level grid: Level1..Level15, each with a number and a background.
		if(type==typeof(Transform)&&name=="level")
			for(int i=1;i<=15;i++){
				Transform slot=(Transform)Placeholder(typeof(Transform),"Level"+i,go.transform);
				Placeholder(typeof(UILabel),"Num",slot);
				Placeholder(typeof(UISprite),"Background",slot);
			}
		if(type==typeof(GameObject))
			return go;
		return type==typeof(Transform)?go.transform:go.AddComponent(type);
	}

	// One command: a handler and its argument (Script.Handler where two scripts have it), a key,
	// a slider and its value, or a wait; each but the wait is followed by one frame.
	public static void Run(string command){
		string[] words=command.Split(' ',StringSplitOptions.RemoveEmptyEntries);
		if(words.Length==0)
			return;
		string arg=words.Length>1?words[1]:null;
		if(words[0]=="wait"){
			for(int i=(int)Math.Round(float.Parse(arg,CultureInfo.InvariantCulture)/frameTime);i>0;i--)
				Engine.Frame(frameTime);
			return;
		}
		if(words[0]=="key"){
			Input.keysDown.Add(Enum.Parse<KeyCode>(arg));
		}else if(sliderHandlers.ContainsKey(words[0])){
			MonoBehaviour script=scripts.First(s => s.GetType().GetField(words[0])?.FieldType==typeof(UISlider));
			((UISlider)script.GetType().GetField(words[0]).GetValue(script)).sliderValue=float.Parse(arg,CultureInfo.InvariantCulture);
			Engine.Call(script,sliderHandlers[words[0]]);
		}else{
			string[] names=words[0].Split('.');
			string method=names[names.Length-1];
			List<MonoBehaviour> targets=scripts.Where(s => Engine.behaviours.Contains(s)&&(names.Length==1||s.GetType().Name==names[0])
				&&s.GetType().GetMethod(method,BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly)!=null).ToList();
			if(targets.Count!=1)
				throw new ArgumentException(targets.Count==0?"no script has "+words[0]:
					string.Join(" and ",targets.Select(s => s.GetType().Name+"."+method))+" both exist: name one");
			MethodInfo handler=targets[0].GetType().GetMethod(method);
			ParameterInfo[] parameters=handler.GetParameters();
			object[] args=parameters.Length==0?null:new object[]{Argument(arg,parameters[0].ParameterType)};
			handler.Invoke(targets[0],args);
		}
		Engine.Frame(frameTime);
	}

	static object Argument(string arg,Type type){
		if(arg==null)
			throw new ArgumentException("this command takes a value");
		return type.IsEnum?Enum.Parse(type,arg):Convert.ChangeType(arg,type,CultureInfo.InvariantCulture);
	}

	// What the screen shows: each object's visibility and position, and what its widgets hold.
	public static Dictionary<string,string> Snapshot(){
		Dictionary<string,string> view=new Dictionary<string,string>();
		foreach(GameObject go in Engine.objects){
			string path=Path(go.transform);
			view[path+"| is"]=go.activeInHierarchy?"shown":"hidden";
			view[path+"|.position = "]=go.transform.position.ToString();
			foreach(Component c in go.components){
				if(c is UILabel)
					view[path+"|.text = "]="\""+((UILabel)c).text+"\"";
				if(c is UISlider)
					view[path+"|.sliderValue = "]=((UISlider)c).sliderValue.ToString(CultureInfo.InvariantCulture);
				if(c is UISprite){
					view[path+"|.spriteName = "]=((UISprite)c).spriteName;
					view[path+"|.color = "]=((UISprite)c).color.ToString();
				}
				if(c is Camera)
					view[path+"|.fov = "]=((Camera)c).fov.ToString(CultureInfo.InvariantCulture);
				if(c is Animation)
					view[path+"|.playing = "]=string.Join(",",((Animation)c).states.Where(s => s.Value.playing).Select(s => s.Key));
			}
		}
		return view;
	}

	static string Path(Transform t){
		return t.parent==null?t.gameObject.name:Path(t.parent)+"/"+t.gameObject.name;
	}

	// The changes between two snapshots: an object's visibility only where its parent's did not
	// change with it, and no widgets of a new object.
	public static List<string> Changes(Dictionary<string,string> before,Dictionary<string,string> after){
		List<string> lines=new List<string>();
		foreach(KeyValuePair<string,string> entry in after){
			string path=entry.Key.Substring(0,entry.Key.IndexOf('|'));
			bool visibility=entry.Key.EndsWith("| is");
			if(before.GetValueOrDefault(entry.Key)==entry.Value||(visibility?Changed(before,after,Parent(path)):!before.ContainsKey(path+"| is")))
				continue;
			lines.Add(entry.Key.Replace("|","")+(visibility?" ":"")+entry.Value);
		}
		foreach(string key in before.Keys)
			if(key.EndsWith("| is")&&!after.ContainsKey(key)&&after.ContainsKey(Parent(key)+"| is"))
				lines.Add(key.Replace("|","")+" gone");
		return lines;
	}

	static string Parent(string path){
		return path.Contains('/')?path.Substring(0,path.LastIndexOf('/')):"";
	}

	static bool Changed(Dictionary<string,string> before,Dictionary<string,string> after,string path){
		string key=path+"| is";
		return after.ContainsKey(key)&&before.GetValueOrDefault(key)!=after[key];
	}
}
