// Stand-in for the AppLovin ad service: there is no ad to hide.
public static class AppLovin
{
	public static void HideAd() { }
}
