// Stand-in for the small Unity types that the scripts use: time, input, maths, colours, the
// camera, light and skybox, and the application.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		/// <summary>
		/// Here Time.time is a plain field that the frame step advances; in Unity it is read-only.
		/// </summary>
		public static float time;
		public static float timeScale=1;
	}

	public enum KeyCode { Escape }

	public static class Input {

		// The keys given in this frame; the frame step empties it.
		public static HashSet<KeyCode> keysDown=new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key){
			return keysDown.Contains(key);
		}
	}

	public static class Random {

		static System.Random random=new System.Random();

		public static int Range(int min,int max){
			return random.Next(min,max);
		}
	}

	public static class Mathf {
		public static float Abs(float f){
			return Math.Abs(f);
		}
		public static int RoundToInt(float f){
			return (int)Math.Round(f);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public record struct Color(float r,float g,float b,float a) {
		public static Color white { get { return new Color(1,1,1,1); } }
		public static Color red { get { return new Color(1,0,0,1); } }
		public override string ToString(){
			return "RGBA("+r+", "+g+", "+b+", "+a+")";
		}
	}

	public record struct Vector3(float x,float y,float z) {
		public override string ToString(){
			return "("+x+", "+y+", "+z+")";
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds){
			this.seconds=seconds;
		}
	}

	public class Light : Component {
		public float intensity=1;
	}

	public class Material : Object {
	}

	public static class RenderSettings {
		public static Material skybox;
	}

	public class Camera : Component {
		public static Camera mainCamera;
		public float fov=60;
	}

	public static class Application {
		public static void Quit(){
			Debug.Log("Application.Quit");
			// This ends the process at once, in the middle of a command, whereas Unity's Quit
			// returns and the player closes later.
			Environment.Exit(0);
		}
	}
}
