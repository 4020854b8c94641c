// Starts the game on the Unity stand-in and reads a player's commands, one a line, from standard
// input; after each it prints what changed on screen.
using System;
using System.Collections.Generic;

Scene.Build();
Console.WriteLine("The main menu is shown. Commands: see README.md.");
Dictionary<string,string> view=Scene.Snapshot();
string line;
while((line=Console.ReadLine())!=null){
	Console.WriteLine("> "+line);
	try{
		Scene.Run(line);
	}catch(Exception e){
		Console.WriteLine("error: "+(e.InnerException??e).Message);
	}
	Dictionary<string,string> next=Scene.Snapshot();
	foreach(string change in Scene.Changes(view,next))
		Console.WriteLine("  "+change);
	view=next;
}
