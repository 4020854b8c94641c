using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in, the messenger and GameData are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Each test starts from a first start's saved data in a fresh scene, built as the host program
// builds it, and gives the commands that a player would.
public abstract class GameTest {

	protected StringWriter output=new StringWriter();

	protected GameTest(){
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Scene.Build();
	}

	protected static void Run(params string[] commands){
		foreach(string command in commands)
			Scene.Run(command);
	}

	protected static T Get<T>() where T : MonoBehaviour {
		return Scene.Get<T>();
	}

	// Menu, map view, level store, then Play.
	protected static void StartRound(){
		Run("MenuBtnResponse PlayBtn","ResponseStoreBtn PlayBtn","ResponseStoreBtn PlayBtn");
	}
}
