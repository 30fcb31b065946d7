/*
 * The game's door to its plugins: ads, games services, analytics and sharing. The plugins keep
 * their own state; AdsOn is kept in GD.ads_on and saved.
 */
using UnityEngine;

public class AllSDK : MonoBehaviour {

	public Ads u_admob = Ads.Instance;
	public GamesServices u_gpg = GamesServices.Instance;
	public Analytics u_analytics = Analytics.Instance;

	public static bool AdsOn {
		get {
			return GD.Instance ().ads_on;
		}
		set {
			GD.Instance ().ads_on = value;
			GD.Instance ().Save ();
		}
	}

	void Awake(){
		if (!AdsOn)
			AdsAllHide ();
	}

	public void AdsAllHide(){
		u_admob.HideAll ();
	}

	public static void ShareText(string text){
		ShareSheet.Instance.Share (text);
	}
}
