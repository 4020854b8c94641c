// Stand-in for the string messenger that the scripts talk through: each name keeps its listeners
// in the order added, and Broadcast calls them at once. A broadcast that nobody hears prints its
// name and argument, so a run shows what the rest of the game is told.
using System;
using System.Collections.Generic;

public static class Messenger {

	static Dictionary<string,List<Delegate>> eventTable=new Dictionary<string,List<Delegate>>();

	public static void AddListener(string eventType,Action handler){
		Add(eventType,handler);
	}

	public static void Broadcast(string eventType){
		Send<Action>(eventType,handler => handler(),"");
	}

	// Drops every listener, for a new scene.
	public static void Cleanup(){
		eventTable.Clear();
	}

	public static void Add(string eventType,Delegate handler){
		if(!eventTable.ContainsKey(eventType))
			eventTable[eventType]=new List<Delegate>();
		eventTable[eventType].Add(handler);
	}

	public static void Send<T>(string eventType,Action<T> call,string arg) where T : Delegate {
		bool heard=false;
		List<Delegate> handlers;
		if(eventTable.TryGetValue(eventType,out handlers))
			foreach(Delegate handler in handlers.ToArray())
				if(handler is T){
					call((T)handler);
					heard=true;
				}
		if(!heard)
			Console.WriteLine("Broadcast "+eventType+arg);
	}
}

public static class Messenger<T> {

	public static void AddListener(string eventType,Action<T> handler){
		Messenger.Add(eventType,handler);
	}

	public static void Broadcast(string eventType,T arg){
		Messenger.Send<Action<T>>(eventType,handler => handler(arg),": "+arg);
	}
}
