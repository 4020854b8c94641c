// Plain stand-ins for the ad, offer-wall, Chartboost and Android services: each prints the
// request with its values and does nothing else.
using System;

public class Ads {

	public static Ads ads=new Ads();

	public void showAllAds(){
		Console.WriteLine("Ads.showAllAds");
	}

	public void displayAdmob(){
		Console.WriteLine("Ads.displayAdmob");
	}

	public void hideAdmob(){
		Console.WriteLine("Ads.hideAdmob");
	}
}

public class TapjoyAds {

	public static TapjoyAds tapJoyAds=new TapjoyAds();

	public void ShowOffer(){
		Console.WriteLine("TapjoyAds.ShowOffer");
	}
}

namespace ChartboostSDK {

	public enum CBLocation { Default }

	public static class Chartboost {

		// Nothing is ever cached here.
		public static bool hasMoreApps(CBLocation location){
			return false;
		}

		/// <summary>
		/// This only prints the request, whereas the Chartboost SDK would display its More Apps
		/// screen for that location.
		/// </summary>
		public static void showMoreApps(CBLocation location){
			Console.WriteLine("Chartboost.showMoreApps("+location+")");
		}
	}
}

public static class U3dCallAndroid {

	public static void rateGame(){
		Console.WriteLine("U3dCallAndroid.rateGame");
	}

	public static void ShareOther(){
		Console.WriteLine("U3dCallAndroid.ShareOther");
	}

	public static void OpenDownload(string package){
		Console.WriteLine("U3dCallAndroid.OpenDownload("+package+")");
	}

	public static void showQuests(int kills){
		Console.WriteLine("U3dCallAndroid.showQuests("+kills+")");
	}

	public static void ShowLeaderboardsRequested(int score,int board){
		Console.WriteLine("U3dCallAndroid.ShowLeaderboardsRequested("+score+", "+board+")");
	}

	public static void ShowAchievementsRequested(int level){
		Console.WriteLine("U3dCallAndroid.ShowAchievementsRequested("+level+")");
	}
}
