/*
 * Keeps a single ad, bonus and promotion object alive across scene loads: the first instance to
 * wake becomes instance, and later copies destroy themselves. Waking requests an interstitial, a
 * banner and a rewarded video, and each closed interstitial or video requests the next one.
 * ShowInterstitial carries a numeric code for what the caller does next, which runs when the ad
 * closes, or at once when none is loaded. The daily bonus is a due time in ticks kept in
 * PlayerPrefs. APIcalling, a coroutine, stores the promotion list in PlayerPrefs and files before
 * MainGameScript builds the list.
 */
using System;
using System.Collections;
using System.IO;
using GoogleMobileAds.Api;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The ads, the daily bonus, sign-in and the promotion list. One instance lives across scenes.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript instance;

	public string InterstitialId = "interstitial";
	public string BannerId = "banner";
	public string RewardedId = "rewarded";

	public bool BonusAvailable;
	public bool BannerAds_flag;
	public bool Join;
	// False tells WaitForVideo that the last rewarded video failed to load.
	public bool Load = true;

	public RewardBasedVideoAd rewardBasedVideo;
	InterstitialAd interstitial;
	BannerView bannerView;
	/// <summary>
	/// The code of the interstitial on show, kept for its close handler; a second ShowInterstitial
	/// before it closes overwrites it.
	/// </summary>
	int interstitialCode;

	void Awake ()
	{
		// A later copy destroys itself and returns before subscribing, so the events are never
		// handled twice.
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);

		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdFailedToLoad += (sender, args) => Load = false;
		// Each closed video requests the next, so one can be ready for the following Show.
		rewardBasedVideo.OnAdClosed += (sender, args) => RequestRewardBasedVideo ();
		RequestInterstitial ();
		RequestBanner ();
		RequestRewardBasedVideo ();

		// A first start counts as due.
		long next;
		// With nothing saved, the default "0" is parsed and the current ticks are past it, so the
		// bonus is due; a value that does not parse also counts as due. After SetDailyNotification
		// it is due again 24 hours later.
		BonusAvailable = !long.TryParse (PlayerPrefs.GetString ("NextBonus", "0"), out next) || DateTime.Now.Ticks >= next;
	}

	void RequestInterstitial ()
	{
		interstitial = new InterstitialAd (InterstitialId);
		// Each interstitial is used once: closing it runs the saved action and loads a fresh one.
		interstitial.OnAdClosed += (sender, args) => {
			AfterInterstitial (interstitialCode);
			RequestInterstitial ();
		};
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	void RequestBanner ()
	{
		bannerView = new BannerView (BannerId, AdSize.Banner, AdPosition.Bottom);
		bannerView.OnAdLoaded += (sender, args) => BannerAds_flag = true;
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void RequestRewardBasedVideo ()
	{
		rewardBasedVideo.LoadAd (new AdRequest.Builder ().Build (), RewardedId);
	}

	/// <summary>
	/// Shows the interstitial; when it closes, or when none is loaded, does what the caller does
	/// without ads: 4 the menu's information screen, 1 the table's, 6 the table scene, 7 the menu.
	/// </summary>
	public void ShowInterstitial (int code)
	{
		if (interstitial.IsLoaded ()) {
			interstitialCode = code;
			interstitial.Show ();
		} else {
			// With no interstitial loaded, the action runs at once, so the player is not held up.
			AfterInterstitial (code);
		}
	}

	void AfterInterstitial (int code)
	{
		if (code == 4) {
			MainGameScript.instance.InformationScreen.GetComponent<Animator> ().enabled = true;
			MainGameScript.instance.InformationScreen.GetComponent<Animator> ().Play ("InfoScreenEnable", -1, 0);
		} else if (code == 1) {
			NetworkHundler table = FindObjectOfType<NetworkHundler> ();
			table.InforMationScreen.GetComponent<Animator> ().enabled = true;
			table.InforMationScreen.GetComponent<Animator> ().Play ("InfoScreenEnable", -1, 0f);
			table.ExitPanel.GetComponent<Animator> ().Play ("PopScreenDisable", -1, 0f);
			table.PopScreenDisable.gameObject.SetActive (false);
		} else if (code == 6) {
			// Scene 3 is the table (Scenes.TableIndex in the host).
			SceneManager.LoadSceneAsync (3);
		} else if (code == 7) {
			FindObjectOfType<NetworkHundler> ().GoBack ();
		}
	}

	public void ShowBannerAds ()
	{
		bannerView.Show ();
	}

	public void HideBannerAds ()
	{
		bannerView.Hide ();
	}

	public void ShowRewardBasedVideo ()
	{
		if (rewardBasedVideo.IsLoaded ()) {
			rewardBasedVideo.Show ();
		}
	}

	void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		// Adds 1000 coins to the saved total, starting from 5000 when none is saved; the menu
		// label is updated only while the menu exists.
		int coin = PlayerPrefs.GetInt ("Coins", 5000) + 1000;
		PlayerPrefs.SetInt ("Coins", coin);
		if (MainGameScript.instance != null) {
			MainGameScript.instance.coin = coin;
			MainGameScript.instance.ShowCoinText.text = coin.ToString ();
		}
	}

	/// <summary>The next daily bonus is due a day from now.</summary>
	public void SetDailyNotification ()
	{
		PlayerPrefs.SetString ("NextBonus", DateTime.Now.AddDays (1).Ticks.ToString ());
	}

	public void AuthenticateToGameCenter ()
	{
		Social.localUser.Authenticate (success => print ("Authentication :- " + success));
	}

	public static bool IsAppInstalled (string bundleID)
	{
		// Off Android this is always false; on Android, a launch intent found for the bundle id
		// means the app is installed.
		if (Application.platform != RuntimePlatform.Android) {
			return false;
		}
		AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject> ("getPackageManager");
		return packageManager.Call<AndroidJavaObject> ("getLaunchIntentForPackage", bundleID) != null;
	}

	/// <summary>
	/// Fetches the promotion list, saves each app's link, name, icon and offline ad image, and the
	/// more-games links, then builds the list on the menu.
	/// </summary>
	public IEnumerator APIcalling ()
	{
		WWW www = new WWW (MainGameScript.instance.More_game_url);
		yield return www;
		// On a failed request nothing is saved, and the panel keeps its loading state.
		if (www.error != null) {
			print ("Api error :- " + www.error);
			yield break;
		}
		JsonData data = JsonMapper.ToObject (www.text);
		JsonData apps = data ["apps"];
		// Downloads run one after another; a failed icon or banner only skips its file, while the
		// app's link and name are still saved.
		for (int i = 0; i < apps.Count; i++) {
			PlayerPrefs.SetString ("Applink" + i, (string)apps [i] ["link"]);
			PlayerPrefs.SetString ("AppName" + i, (string)apps [i] ["name"]);
			WWW icon = new WWW ((string)apps [i] ["icon"]);
			yield return icon;
			if (icon.error == null) {
				File.WriteAllBytes (Application.persistentDataPath + "/Appicon" + i, icon.bytes);
			}
			WWW banner = new WWW ((string)apps [i] ["banner"]);
			yield return banner;
			if (banner.error == null) {
				File.WriteAllBytes (Application.persistentDataPath + "/texture" + i, banner.bytes);
			}
		}
		JsonData links = data ["more_applinks"];
		for (int i = 0; i < links.Count; i++) {
			PlayerPrefs.SetString ("MoreAppLink" + i, (string)links [i]);
		}
		// These counts tell readers how many indexed keys exist.
		PlayerPrefs.SetInt ("more_applinks_len", links.Count);
		PlayerPrefs.SetString ("Status", (string)data ["status"]);
		PlayerPrefs.SetString ("MoreGames", (string)data ["more_games"]);
		PlayerPrefs.SetInt ("totalcount", apps.Count);
		PlayerPrefs.SetString ("HaveAd", "1");
		// Children 1 and 2 are the panel's loading state.
		MainGameScript.instance.MoreGamesPannel.transform.GetChild (1).gameObject.SetActive (false);
		MainGameScript.instance.MoreGamesPannel.transform.GetChild (2).gameObject.SetActive (false);
		MainGameScript.instance.setApp ();
	}
}
