// Stand-in for the ad service: an interstitial is asked for, and nothing is shown.
using UnityEngine;

public static class AdmobLauncherInterstitial
{
	public static void RequestIntesticial() { Engine.Print("interstitial ad requested (none shown)"); }
}
