// Stand-in of the ad service (Google Mobile Ads demo script): it shows no ad and never pays.
public class GoogleMobileAdsDemoScript {
	public static void onClick() { }
}
