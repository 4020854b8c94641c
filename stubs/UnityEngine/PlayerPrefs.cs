// Stand-in for Unity's PlayerPrefs: keeps its values in PlayerPrefs.txt in the working folder,
// written at each change, so that what the game saves is there at the next start.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {

		const string file="PlayerPrefs.txt";

		static Dictionary<string,string> values;

		static Dictionary<string,string> Values(){
			if(values==null){
				values=new Dictionary<string,string>();
				if(File.Exists(file))
					foreach(string line in File.ReadAllLines(file)){
						int i=line.IndexOf('=');
						values[line.Substring(0,i)]=line.Substring(i+1);
					}
			}
			return values;
		}

		public static int GetInt(string key,int defaultValue){
			string value;
			return Values().TryGetValue(key,out value)?int.Parse(value,CultureInfo.InvariantCulture):defaultValue;
		}

		public static float GetFloat(string key,float defaultValue){
			string value;
			return Values().TryGetValue(key,out value)?float.Parse(value,CultureInfo.InvariantCulture):defaultValue;
		}

		public static void SetInt(string key,int value){
			Set(key,value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key,float value){
			Set(key,value.ToString(CultureInfo.InvariantCulture));
		}

		static void Set(string key,string value){
			Values()[key]=value;
			File.WriteAllLines(file,values.Select(pair => pair.Key+"="+pair.Value));
		}

		public static void DeleteAll(){
			values=new Dictionary<string,string>();
			File.Delete(file);
		}
	}
}
