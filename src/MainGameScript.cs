/*
 * Runs the main menu of a card game. Start reads the settings, coin balance, player name and win
 * statistics from PlayerPrefs, hands the store buttons and labels to a Purchaser found in the
 * scene, and restores the saved table price. The Escape key is routed through BackButtonEvent, a
 * delegate that each panel's open and close handler reassigns, so that the key undoes whatever the
 * last handler opened; BackBtnEvent is a string tag set alongside it. The chosen table price, deck
 * count, player count and game mode are written to static Global fields and PlayerPrefs for the
 * next scene. Other flows cover rewarded-video chips behind an internet check, a cross-promotion
 * grid built from icon files cached on disk, sharing through an Android intent, and a daily bonus
 * signalled by GoogleMobileAdsDemoScript.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System.IO;
using System;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using CompleteProject;


/// <summary>
/// A single menu controller whose public fields are assigned in the Inspector; the methods are
/// mostly UI button callbacks that toggle panels by enabling their Animator and playing a named
/// state from time 0.
/// </summary>
public class MainGameScript : MonoBehaviour {

	/// <summary>
	/// String tag naming the current screen state, such as "ExitScreenOpen", "OfflineAd" or a deck
	/// number. This class only assigns it; back navigation here goes through BackButtonEvent
	/// instead.
	/// </summary>
	public string BackBtnEvent = "ExitScreenOpen";
	/// <summary>
	/// Compared with "SettingScreenOpen" when the info screen closes; nothing in this class assigns
	/// it besides this initializer.
	/// </summary>
	public string settingScreenEvent = string.Empty;

	/// <summary>
	/// Signature of a back handler; Update calls the current one when Escape is pressed.
	/// </summary>
	public  delegate void BackButtonDelegate();
	/// <summary>
	/// Invoked without a null check, so it must hold a handler from Start onward.
	/// ClickOnPannelDissableButton sets it to an empty lambda so Escape does nothing while a close
	/// animation plays.
	/// </summary>
	public BackButtonDelegate  BackButtonEvent;

	public int TotalPlayer;
	//CNP
	public GameObject TableInformationPannel;
	public Text  TotalPlayerText;
	public Text  GameModeText;
	public Text TotalDeck;
	public Text TablePricetext;
	public Button TableInformationPannelDissable;
	public GameObject NotEnoughCoinPanel;
	public GameObject DisableNotEnoughCoinPanelBtn;
	public Button PannelDissableButton;
	/// <summary>
	/// Animator state name played on GameModePannel when a deck was chosen; the close handlers
	/// reverse the animation only while the animator is still in this state.
	/// </summary>
	public string CurrentAnimation;
	//
	public Button Dock1;
	public Button Dock2;
	public Button Dock3;

	public Button KatteMode;
	public Button HideMode;
	public GameObject GameModePannel;

	/// <summary>
	/// 1, 2 or 3 for the deck button last chosen; selects which reverse animation the close
	/// handlers play.
	/// </summary>
	public int Click;



	//NCP
	public Text TablePrice;
	/// <summary>
	/// Prices indexed in parallel with tablePriceButton, so both arrays need the same length.
	/// SetTheTablePannel steps down one index at a time when a price is unaffordable, which only
	/// reaches an affordable table if lower indices hold lower prices.
	/// </summary>
	public int[] tablePrice;
	/// <summary>
	/// Price of the current table, mirrored to Global.Table_Price and the "TableValue" pref.
	/// </summary>
	public int SelectedTable;
	/// <summary>
	/// Index of the current table, persisted as "SelectedTablePrice".
	/// </summary>
	public int tableIndex;

	/// <summary>
	/// Child 2 of each button is used as the selection marker and child 3 as the overlay shown when
	/// the player cannot afford that table.
	/// </summary>
	public Button[] tablePriceButton;
	public GameObject SelectTablePannel;
	public Button TablePannelDisable;
	//
	public GameObject FirstScreen;
	public GameObject SecoundScreen;
	//

	//REstore
	public GameObject Restore_failed_panel;
	public GameObject DisableRestore_failed_btn;
	public Text Message;
	/// <summary>
	/// Assigned in Start, so it is only set once this component's Start has run.
	/// </summary>
	public static MainGameScript instance;

	//Purchase pannel

	public GameObject _5000CoinBtn;
	public GameObject _10000CoinBtn;
	public GameObject _20000CoinBtn;
	public GameObject _50000CoinBtn;
	public GameObject _100000CoinBtn;
	public GameObject RemoveAdsBtn;
	public GameObject CloseBtn_PurChasePanel;
	public GameObject CloseBtn_Restore_Failed_PurChasePanel;


	/// <summary>
	/// Passed to the Purchaser in Start so that it can write the price labels.
	/// </summary>
	public Text _5000Coin,_10000Coin,_20000Coin,_50000Coin,_100000Coin,RemoveAds;


	//CNP

	public Image CreateJoinPannel;
	public Button CreateJoinPannelDissable;


	/// <summary>
	/// Set to true by CancelToCheckInternetConnection; a pending checkInternetConnection that
	/// finishes afterwards then skips opening the panel and resets the flag to false.
	/// </summary>
	public bool rewardedPanel_Flag=false;
	int single_i;
	public GameObject ComingSoonPanel;
	public GameObject DisableComingSoonPanelbtn;
	int show_ads;

	//loading Screen
	public GameObject Loading_Screen;
	AsyncOperation async;

	//HUD Panel
	public GameObject HUD_panel;

	//Reward Video
	public GameObject RewardedVideoAdsPanel;
	public Text RewardeVideoAvailableText;
	public GameObject WatchRewardedAdsBtn;
	public Button DisableRewardedVideoAdsBtn;


	public Canvas MainCanvas;
	public Image CoinCircle;
	public Image SettingImage;

	public GameObject PLayerProfilePannel;
	public Text ShowCoinText;
	public Image ProfilePick;
	public Image MainProfile;
	public Button[]  GamePlayButton;

	public Image[]  Star;
	/// <summary>
	/// Index of the star that blinked last, so the next random pick is a different star.
	/// </summary>
	int previousno = 0;

	public Text UpperPlayerText;
	public Text ProfilePlayerText;
	public InputField Name;

	public Button ProfileDisableButton;

	public GameObject InformationScreen;
	public GameObject SettingPannel;
	public Button DisableSettingPannel;
	public Image SoundSwitch;
	public Image VibrateSwitch;

	public Sprite Switchon;
	public Sprite SwitchOff;

	public int sound;
	public int vibrate;
	public bool allowtoRotate=false;

	public GameObject Store;
	public Text TotalGamePlayed;
	public Text TotalGameWon;
	public Text WinningRatio;

	public AudioSource ButtonClick;
	public GameObject ExitPannel;
	public GameObject DarkExitPannel;

	public Sprite Soundon;
	public Sprite Soundof;
	public Button SoundButton;
	Purchaser Pur_Obj;

	public GameObject DailyRewardPannel;
	public GameObject DailyRewardDissablePannel;
	/// <summary>
	/// In-memory copy of the "Coins" pref. ClickonCollectDailyBonus writes it back, and
	/// ClickonBackToLobby reloads it from the pref.
	/// </summary>
	public int coin;

	public Button MoreGames;



	string shareText="Mindi is a fun trick taking card game hailing from India, where it is quite popular. It is a mind blowing Indian card game. Card games are very popular everywhere. Download, Play, Enjoy and give us a review\nhttps://play.google.com/store/apps/details?id=com.mindi.cote.online.multiplayer";
	string url="https://play.google.com/store/apps/details?id=com.mindi.card.games.multiplayer.solitaire.freecell";

	public string More_game_url="http://admin.ralletro.com/art_work/api/AdvertiseNewApplications/15/com.mindi.cote.online.multiplayer";
	/// <summary>
	/// Index of the next promotion image, persisted as "App_ID". Both ShowOfflineAds and setApp
	/// advance it and wrap it at the "totalcount" pref.
	/// </summary>
	public int  z=0;
	/// <summary>
	/// Index that ShowOfflineAds displayed last; ClickonDownloadButton opens the "Applink" pref
	/// with the same index.
	/// </summary>
	public int currentindex;
	/// <summary>
	/// Counts consecutive indices without an image file during one ShowOfflineAds chain, so the
	/// recursion stops after one pass over all indices.
	/// </summary>
	int missedOfflineAds;
	public Image adImage;

//	CROSS PROMOTION ANDROID



	public GameObject NotAuthanticateWithLeaderboardPannel;
	public Button DissableAuthanticatePannel;
	public bool isLoaded=false;

	public GameObject AppData;
	public GameObject MoreContent;

	/// <summary>
	/// Rotating index into the "MoreAppLink" prefs, persisted as "Moreappsindex" and wrapped at
	/// "more_applinks_len".
	/// </summary>
	public int currentmoreapps;


    // CROSS PROMOTION IOS


    public GameObject MoreGamesPannel;

//	***************************CROSS PROMOTION*********************


	public GameObject AppAlreadyInstallAlert;
	public Button DissaleAlreadyInstallApp;
	public Button DissableMoreAppsPannel;
	/// <summary>
	/// Set once a connection check succeeds, so later ClickOnMoreGames calls do not start another
	/// check and API call.
	/// </summary>
	public bool StartCallApi;

	public GameObject InstallApplicationPannel;
	public Button DissbleInstallApplicationPannel;
	/// <summary>
	/// Package id of the tapped promotion, taken from its "Applink" pref with the store URL prefix
	/// removed.
	/// </summary>
	public string bundleid;

	/// <summary>
	/// Promotion index of the tapped grid entry, recovered from the entry's GameObject name.
	/// </summary>
	public int AppId;

	// Use this for initialization
	void Start () {
		// WaitForSeconds runs on scaled time, so at a time scale of 0 every delayed coroutine in
		// this menu would stall; forcing 1 keeps them running.
		Time.timeScale = 1f;
		// Default back handler: with nothing else open, Escape shows the exit dialog.
		BackButtonEvent=new BackButtonDelegate(PopExitScreen);

		currentmoreapps=PlayerPrefs.GetInt("Moreappsindex",0);

		z = PlayerPrefs.GetInt ("App_ID", 0);
		// "HaveAd" of "1" means promotion data is cached, so the grid is built now rather than
		// when the more-games panel opens.
		if(PlayerPrefs.GetString("HaveAd","0")=="1"){
			setApp();
		}

		instance=this;
		// Looks the Purchaser up by the GameObject name "Purchase"; if no such object exists, Find
		// returns null and the next line throws.
		Pur_Obj = GameObject.Find ("Purchase").GetComponent<Purchaser> ();


	    // Hands these Text references to the Purchaser so it can update the price labels and the
	    // coin display itself.
	    Pur_Obj._5000Coin=_5000Coin;
		Pur_Obj._10000Coin = _10000Coin;
		Pur_Obj._20000Coin = _20000Coin;
		Pur_Obj._50000Coin = _50000Coin;
		Pur_Obj._100000Coin = _100000Coin;
		Pur_Obj.RemoveAds = RemoveAds;
		Pur_Obj.ShowCoinText = ShowCoinText;

		// Price strings saved under "price1" to "price6"; the hard-coded defaults are shown until
		// a value has been saved.
		Pur_Obj._5000Coin.text=PlayerPrefs.GetString("price1","INR. 80/-");
		Pur_Obj._10000Coin.text=PlayerPrefs.GetString ("price2", "INR. 140/-");
		Pur_Obj._20000Coin.text=PlayerPrefs.GetString ("price3", "INR. 200/-");
		Pur_Obj._50000Coin.text=PlayerPrefs.GetString ("price4", "INR. 250/-");
		Pur_Obj._100000Coin.text=PlayerPrefs.GetString ("price5", "INR. 300/-");
		Pur_Obj.RemoveAds.text=PlayerPrefs.GetString ("price6", "INR. 250/-");


		// Listeners are added in Start, which runs once per component instance, so each button
		// gets one listener per scene load.
		_5000CoinBtn.GetComponent<Button> ().onClick.AddListener (Pur_Obj.BuyConsumable);
		_10000CoinBtn.GetComponent<Button> ().onClick.AddListener (Pur_Obj.BuyConsumable1);
		_20000CoinBtn.GetComponent<Button> ().onClick.AddListener (Pur_Obj.BuyConsumable2);
		_50000CoinBtn.GetComponent<Button> ().onClick.AddListener (Pur_Obj.BuyConsumable3);
		_100000CoinBtn.GetComponent<Button> ().onClick.AddListener (Pur_Obj.BuyConsumable4);
		RemoveAdsBtn.GetComponent<Button> ().onClick.AddListener (Pur_Obj.BuyNonConsumable);

		CloseBtn_PurChasePanel.GetComponent<Button> ().onClick.AddListener (PurchasePannelDissable);
		CloseBtn_Restore_Failed_PurChasePanel.GetComponent<Button> ().onClick.AddListener (Pur_Obj.close_restore_faild_panel);
		DisableRestore_failed_btn.GetComponent<Button> ().onClick.AddListener (Pur_Obj.close_restore_faild_panel);
		// Caps the player name at 8 characters, the only length limit applied before
		// ChangePlayerName saves it.
		Name.characterLimit = 8;
		single_i=PlayerPrefs.GetInt ("current",0);
		show_ads = PlayerPrefs.GetInt ("Ads", 0);


		sound = PlayerPrefs.GetInt ("Sound", 1);
		vibrate = PlayerPrefs.GetInt ("Vibrate", 1);

		MainCanvas = GameObject.Find ("Canvas").GetComponent<Canvas> ();

		// Defaults to 5000 coins on first run and writes the value back, so the "Coins" key exists
		// from then on.
		coin=	PlayerPrefs.GetInt("Coins",5000);
		PlayerPrefs.SetInt ("Coins", coin);
		ShowCoinText.text=coin.ToString ();

		// A "ProfilePick" value of 1 marks that a profile picture was saved to disk.
		if (PlayerPrefs.GetInt ("ProfilePick", 0) == 1) {
			SetThePlayerProfileImage ();
		}
		UpperPlayerText.text = PlayerPrefs.GetString ("PlayerName", "Guest");
		ProfilePlayerText.text = PlayerPrefs.GetString ("PlayerName", "Guest");
		// Both animation coroutines start here. PickRandomAndPlayAnimaton keeps restarting itself
		// for as long as this object lives.
		StartCoroutine (PickRandomAndPlayAnimaton (Star));
		StartCoroutine(StartButtonAnimation());

		SetTheSwitch ();
		TotalGamePlayed.text = "Total Game Played = " + PlayerPrefs.GetInt ("TotalGamePlayed", 0).ToString ();
		TotalGameWon.text = "Total Game Won = " + PlayerPrefs.GetInt ("TotalGameWon", 0).ToString ();
		// Integer percentage with a guard against dividing by zero games. Example: 7 wins out of 9
		// games gives 700 / 9 = 77, so "77%" is shown, with the fraction truncated.
		if (PlayerPrefs.GetInt("TotalGamePlayed", 0) != 0) {
			WinningRatio.text = "Winning Ratio = " + (PlayerPrefs.GetInt ("TotalGameWon", 0) * 100) / PlayerPrefs.GetInt ("TotalGamePlayed", 0)+"%";
		} else {
			WinningRatio.text = "Winning Ratio = 0%";
		}

		if (sound == 0) {
			SoundButton.transform.GetChild (0).GetComponent<Image> ().sprite = Soundof;
		} else {
			coin = PlayerPrefs.GetInt ("Coins", 5000);
			SoundButton.transform.GetChild (0).GetComponent<Image> ().sprite = Soundon;
		}



		// Restores the saved table index; SetTheTablePannel then lowers it if the current balance
		// no longer covers that price.
		tableIndex = PlayerPrefs.GetInt ("SelectedTablePrice", 0);
		SetTheTablePannel ();
	}

	/// <summary>
	/// Applies tableIndex, and if that price is above coin, steps down one index and recurses.
	/// Example: prices {100, 500, 1000}, index 2, coin 600. 1000 &gt; 600 moves the index to 1, and
	/// the recursive call finds 500 &lt;= 600, marks and saves index 1. The outer call then resumes
	/// with the field already at 1 and marks and saves it again. At index 0 an unaffordable price
	/// is kept, because there is no lower table.
	/// </summary>
	public void SetTheTablePannel(){
		tablePriceButton [tableIndex].transform.GetChild (2).gameObject.SetActive (false);
		SelectedTable = tablePrice [tableIndex];
		TablePrice.text = SelectedTable.ToString ();
		TablePricetext.text="table price = "+SelectedTable;
		Global.Table_Price = SelectedTable;
		if (SelectedTable > coin) {
			if (tableIndex != 0) {
				tableIndex--;
				SetTheTablePannel ();
			} else {
				SelectedTable = tablePrice [tableIndex];
			}


		}
		tablePriceButton [tableIndex].transform.GetChild (2).gameObject.SetActive (true);
		PlayerPrefs.SetInt ("SelectedTablePrice", tableIndex);
		PlayerPrefs.SetInt ("TableValue", SelectedTable);
		EnableTheTableButton ();
	}

	/// <summary>
	/// Turns each table button on or off by price: a price equal to the balance still counts as
	/// affordable. Disabling the Button component stops clicks and shows the child 3 overlay.
	/// </summary>
	public void EnableTheTableButton(){
	
		for (int i = 0; i < tablePrice.Length; i++) {
			if (tablePrice [i] <= coin) {
				tablePriceButton [i].enabled = true;
				tablePriceButton [i].transform.GetChild (3).gameObject.SetActive (false);
			} else {
				tablePriceButton [i].enabled = false;
				tablePriceButton [i].transform.GetChild (3).gameObject.SetActive (true);
			}
		}
	}


	/// <summary>
	/// Opens the platform leaderboard through the Social API when the local user is signed in.
	/// Otherwise it shows a sign-in prompt panel and points the back handler at closing that panel.
	/// </summary>
	public void LeaderBoard(){
		if (sound == 1)
		{
			ButtonClick.Play ();
		}
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		} else {
			BackButtonEvent = new BackButtonDelegate (ClickonDissableAuthanticatePannel);
			NotAuthanticateWithLeaderboardPannel.GetComponent<Animator> ().enabled = true;
			NotAuthanticateWithLeaderboardPannel.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
			DissableAuthanticatePannel.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Hides the sign-in prompt and returns the back handler to the exit dialog.
	/// </summary>
	public void ClickonDissableAuthanticatePannel(){
		NotAuthanticateWithLeaderboardPannel.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
		DissableAuthanticatePannel.gameObject.SetActive (false);
		BackButtonEvent = new BackButtonDelegate (PopExitScreen);
	}
	/// <summary>
	/// Asks GoogleMobileAdsDemoScript to start authentication, then plays the sign-in prompt's
	/// close animation.
	/// </summary>
	public void ClickonSignIn(){
	GoogleMobileAdsDemoScript.instance.AuthenticateToGameCenter();

		NotAuthanticateWithLeaderboardPannel.GetComponent<Animator> ().enabled = true;
		NotAuthanticateWithLeaderboardPannel.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
		DissableAuthanticatePannel.gameObject.SetActive (false);
	}


	/// <summary>
	/// Hides the full-screen promotion image shown by ShowOfflineAds.
	/// </summary>
	public void ClickonCloseButton(){
		BackBtnEvent="ExitScreenOpen";
		adImage.gameObject.SetActive (false);
	}

	public Button CloseButton;
	/// <summary>
	/// Opens the link for the promotion last shown; if no link is saved for that index, the pref
	/// default "0" is passed to OpenURL.
	/// </summary>
	public void ClickonDownloadButton(){
		Application.OpenURL (PlayerPrefs.GetString ("Applink" + currentindex, "0"));
	}

	/// <summary>
	/// Shows the stored promotion image for index z, then advances z with wrap-around and saves it,
	/// so the next call shows the next image. If the file for z is missing, it moves on and tries
	/// the next index, until each index has been tried once.
	/// </summary>
	public void ShowOfflineAds(){
		BackBtnEvent="OfflineAd";
		currentindex = z;
		// A 1x1 placeholder texture; LoadImage resizes it to the decoded image, so tx.width and
		// tx.height are read only after loading.
		Texture2D tx = new Texture2D (1, 1);
		if (System.IO.File.Exists(Application.persistentDataPath+"/texture"+z)) {
			
			tx.LoadImage (File.ReadAllBytes (Application.persistentDataPath + "/texture" + z));
			Sprite s = Sprite.Create (tx, new Rect (0, 0, tx.width, tx.height), new Vector2 (0, 0));
			adImage.sprite = s;
				adImage.gameObject.SetActive (true);

				// Example: with "totalcount" 3 and z 2, the image for 2 is shown and z becomes 3,
				// which equals the count, so 0 is saved for the next call.
				z++;
				if (z == PlayerPrefs.GetInt("totalcount",0)) {
					z = 0;
				}
				PlayerPrefs.SetInt ("App_ID", z);
		} 
		else{
			// No file for this index: advance with wrap-around and retry. With "totalcount" 0, z
			// wraps straight to 0 and the count check stops the recursion at once.
			z++;
			if (z >= PlayerPrefs.GetInt("totalcount",0)) {
				z = 0;
			}
			// Stops once every index was tried without an image.
			if (++missedOfflineAds < PlayerPrefs.GetInt("totalcount",0)) {
				ShowOfflineAds ();
			}
			// Reset after the chain ends, so the next call gets a full pass again.
			missedOfflineAds = 0;
		}
	}
	/// <summary>
	/// Builds the more-games grid once. It returns early if MoreContent already has children, so
	/// repeated calls from Start and CheckConnection add no duplicates. One AppData entry is made
	/// for each index whose icon file exists, and the entry's name is set to that index so the
	/// click handler can recover it. It also advances and saves z for every entry it builds,
	/// sharing that counter with ShowOfflineAds.
	/// </summary>
	public void setApp(){
		MonoBehaviour.print ("Set the Application....");
		if (MoreContent.transform.childCount>0) {
			return;
		}
		int totalcount = PlayerPrefs.GetInt("totalcount",0);

		for (int i = 0; i <totalcount; i++) {
			Texture2D tx = new Texture2D (1, 1);
			if (System.IO.File.Exists(Application.persistentDataPath+"/Appicon"+i)) {
				GameObject Ap = Instantiate (AppData, Vector3.zero, Quaternion.identity);
				Ap.name = i.ToString ();
				// Ap is declared inside the loop body, so each lambda captures its own entry; the
				// index is read back from Ap.name rather than from the shared loop variable i.
				Ap.GetComponent<Button> ().onClick.AddListener (() => {

					BackButtonEvent=new BackButtonDelegate (HideInstallApppannel);
					bundleid =PlayerPrefs.GetString ("Applink"+int.Parse(Ap.name), "0");


					// Removing the store page prefix leaves the package id, which IsAppInstalled
					// checks and ClickOninstall saves.
					bundleid=bundleid.Replace("https://play.google.com/store/apps/details?id=",string.Empty);
					AppId = int.Parse (Ap.name);


					// Installed apps get an "already installed" alert; otherwise the install
					// prompt opens. Back from either returns to the grid.
					if(GoogleMobileAdsDemoScript.IsAppInstalled(bundleid)){
						AppAlreadyInstallAlert.SetActive(true);
						DissaleAlreadyInstallApp.gameObject.SetActive(true);
						BackBtnEvent="HideAlreadyInstall";
					}
					else{
						BackBtnEvent="DissbleInstallApplicationPannel";
						InstallApplicationPannel.SetActive(true);
						DissbleInstallApplicationPannel.gameObject.SetActive(true);
					}
				

				});

				tx.LoadImage (File.ReadAllBytes (Application.persistentDataPath + "/Appicon" + i));
				Sprite s = Sprite.Create (tx, new Rect (0, 0, tx.width, tx.height), new Vector2 (0, 0));
				Ap.GetComponent<Image> ().sprite = s;
				Ap.transform.GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetString ("AppName" + i, "New App");
				Ap.transform.SetParent (MoreContent.transform);
				Ap.transform.localScale = new Vector3 (1, 1, 1);
				z++;
				if (z == PlayerPrefs.GetInt ("totalcount", 0)) {
					z = 0;
				}
				PlayerPrefs.SetInt ("App_ID", z);
			}
		}
	}


	/// <summary>
	/// Saves the package id under "CheckId" and resets "TakeReward" to 0 before opening the store
	/// link for AppId.
	/// </summary>
	public void ClickOninstall(){
		HideInstallApppannel ();
		PlayerPrefs.SetString ("CheckId", bundleid);
		PlayerPrefs.SetInt ("TakeReward", 0);
		MonoBehaviour.print ("Bundle Id :- " +bundleid);
		MonoBehaviour.print ("App id "+AppId);
		Application.OpenURL (PlayerPrefs.GetString ("Applink" +AppId, "0"));
	}

	/// <summary>
	/// Closes the install prompt and makes back close the whole more-games panel next.
	/// </summary>
	public void HideInstallApppannel(){
		BackBtnEvent="HidethemoreappsScreen";
		BackButtonEvent=new BackButtonDelegate (DissabletheMoreGamesPannel);
		InstallApplicationPannel.SetActive (false);
		DissbleInstallApplicationPannel.gameObject.SetActive (false);
	}

	/// <summary>
	/// Closes the "already installed" alert and leaves the more-games panel open.
	/// </summary>
	public void DissabletheInstallAppDialog(){
		AppAlreadyInstallAlert.SetActive (false);
		DissaleAlreadyInstallApp.gameObject.SetActive (false);
		BackBtnEvent="HidethemoreappsScreen";
	}

	/// <summary>
	/// Sets both switches to their saved state without animation. The Animator is disabled first so
	/// it cannot write its own values over the RectTransform. "On" anchors the knob to the right
	/// edge (x 1) at offset -9; "off" anchors it to the left edge (x 0) at offset 0.
	/// </summary>
	public void SetTheSwitch(){
		if (sound == 1) {
			SoundSwitch.GetComponent<Animator> ().enabled=false;
			SoundSwitch.transform.GetComponent<Image> ().sprite = Switchon;

			SoundSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchorMax =new Vector2(1,0.5f);

			SoundSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchorMin = new Vector2(1,0.5f);
			SoundSwitch.transform.GetChild (0).GetComponent<RectTransform> ().pivot = new Vector2(1,0.5f);
			SoundSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-9, 6.6f);
		} else {

			SoundSwitch.GetComponent<Animator> ().enabled = false;
			SoundSwitch.transform.GetComponent<Image> ().sprite = SwitchOff;

			SoundSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchorMax = new Vector2 (0, 0.5f);

			SoundSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchorMin = new Vector2 (0, 0.5f);
			SoundSwitch.transform.GetChild (0).GetComponent<RectTransform> ().pivot = new Vector2 (0, 0.5f);
			SoundSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 6.6f);
		}

		if (vibrate == 1) {
			VibrateSwitch.GetComponent<Animator> ().enabled = false;
			VibrateSwitch.transform.GetComponent<Image> ().sprite = Switchon;

			VibrateSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchorMax = new Vector2 (1, 0.5f);

			VibrateSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchorMin = new Vector2 (1, 0.5f);
			VibrateSwitch.transform.GetChild (0).GetComponent<RectTransform> ().pivot = new Vector2 (1,0.5f);
			VibrateSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-9,6.6f);
		} else {
			VibrateSwitch.GetComponent<Animator> ().enabled = false;
			VibrateSwitch.transform.GetComponent<Image> ().sprite = SwitchOff;

			VibrateSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchorMax = new Vector2 (0, 0.5f);

			VibrateSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchorMin = new Vector2 (0, 0.5f);
			VibrateSwitch.transform.GetChild (0).GetComponent<RectTransform> ().pivot = new Vector2 (0, 0.5f);
			VibrateSwitch.transform.GetChild (0).GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0,6.6f);
		}
	}
	/// <summary>
	/// Blinks a random star, then starts a new copy of itself after 0.5 to 1 second. Random.Range
	/// with ints excludes its maximum, so r runs from 0 to Length-1. The array needs at least two
	/// stars: with one, r always equals previousno and the while loop never ends.
	/// </summary>
	IEnumerator PickRandomAndPlayAnimaton(Image[] Stars){
		int r = UnityEngine.Random.Range (0, Stars.Length);
		while (r == previousno) {
			r = UnityEngine.Random.Range (0, Stars.Length);
		}
			Star [r].GetComponent<Animator> ().enabled=true;
			Star [r].GetComponent<Animator> ().Play ("StarBlinkAnimation",-1,0);
		previousno = r;
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.5f, 1f));
		StartCoroutine (PickRandomAndPlayAnimaton(Star));
	}


	/// <summary>
	/// Random.Range(1, 2) with ints can only return 1, so each button's Animator is enabled exactly
	/// one second after the previous one.
	/// </summary>
	IEnumerator StartButtonAnimation(){
		yield return new WaitForSeconds (UnityEngine.Random.Range (1, 2));
		GamePlayButton [0].GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (UnityEngine.Random.Range (1, 2));
		GamePlayButton [1].GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (UnityEngine.Random.Range (1, 2));
		GamePlayButton [2].GetComponent<Animator> ().enabled = true;
	}
	/// <summary>
	/// Mirrors the input field into both name labels and saves it on every edit.
	/// </summary>
	public void ChangePlayerName(){
		UpperPlayerText.text = Name.text;
		ProfilePlayerText.text = Name.text;
		PlayerPrefs.SetString ("PlayerName",Name.text);
	}
	/// <summary>
	/// Copies the label without its spaces. If nothing is left, the name was empty or all spaces,
	/// and it is reset to "Guest" and saved.
	/// </summary>
	public void EndEditName(){
		string space = string.Empty;
		for (int i = 0; i < UpperPlayerText.text.Length; i++) {
			if (UpperPlayerText.text [i] != ' ') {
				space += UpperPlayerText.text [i];
			}
		}
		if (space == string.Empty) {
			Name.text = "Guest";
			ProfilePlayerText.text = Name.text;
			PlayerPrefs.SetString ("PlayerName",Name.text); 
		}
	}

	/// <summary>
	/// Loads the saved picture, keeps a Base64 copy in Global.PlayerImage, and crops a centered
	/// square for the sprite. Example: an 800x600 image gives a rect at x = 400 - 300 = 100 with
	/// side 600; a 600x800 image gives y = 100 instead.
	/// </summary>
	public void SetThePlayerProfileImage(){

		Texture2D texture=null;

		if (System.IO.File.Exists(Application.persistentDataPath+"/ProfileTexture")) {
			byte[] data = System.IO.File.ReadAllBytes (Application.persistentDataPath + "/ProfileTexture");
			Global.PlayerImage = System.Convert.ToBase64String (data);
			print ("Profile picture :- " + Global.PlayerImage);
			texture = new Texture2D (2, 2);
			texture.LoadImage (data);
			if (texture.width > texture.height) {
				ProfilePick.sprite = Sprite.Create (texture, new Rect (texture.width / 2 - texture.height / 2, 0, texture.height, texture.height), new Vector2 (0.5f, 0.5f));
			} else if (texture.width < texture.height) {
				ProfilePick.sprite = Sprite.Create (texture, new Rect (0, texture.height / 2 - texture.width / 2, texture.width, texture.width), new Vector2 (0.5f, 0.5f));
			} else {
				ProfilePick.sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			}
		}
	}

	/// <summary>
	/// Shows the exit dialog. PopExitScreen and DissableExitScreen set each other as the back
	/// handler, so Escape toggles the dialog.
	/// </summary>
	public void PopExitScreen(){
		BackButtonEvent=new BackButtonDelegate(DissableExitScreen);
		DarkExitPannel.SetActive (true);
		ExitPannel.GetComponent<Animator> ().enabled = true;
		ExitPannel.GetComponent<Animator> ().Play ("ProfileScrrenEnable", -1,0);
	}

	public void DissableExitScreen(){
		BackButtonEvent=new BackButtonDelegate(PopExitScreen);
		DarkExitPannel.SetActive (false);
		ExitPannel.GetComponent<Animator> ().Play ("ProfileScreenDisable", -1,0);
	}
	/// <summary>
	/// Spins both icons at 50 degrees per second, independent of frame rate.
	/// </summary>
	void Update(){
		CoinCircle.transform.Rotate (0, 0, 50 * Time.deltaTime);
		SettingImage.transform.Rotate (0, 0, 50 * Time.deltaTime);

		// Polls the bonus flag and clears it right away, so each time the ad script sets it, the
		// daily reward panel opens only once.
		if (GoogleMobileAdsDemoScript.instance.BonusAvailable) {
			GoogleMobileAdsDemoScript.instance.BonusAvailable = false;
			DailyRewardDissablePannel.SetActive (true);
			DailyRewardPannel.GetComponent<Animator> ().enabled = true;
			DailyRewardPannel.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
		}


		if(Input.GetKeyDown(KeyCode.Escape))
		{
			BackButtonEvent ();
		}
	}


	/// <summary>
	/// Adds 1000 coins, saves them, refreshes the label, then has the ad script schedule the next
	/// daily notification.
	/// </summary>
	public void ClickonCollectDailyBonus(){
		DailyRewardDissablePannel.SetActive (false);
		DailyRewardPannel.GetComponent<Animator> ().enabled = true;
		DailyRewardPannel.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
		coin += 1000;
		PlayerPrefs.SetInt ("Coins", coin);
		ShowCoinText.text=coin.ToString ();
		GoogleMobileAdsDemoScript.instance.SetDailyNotification ();
	}
	public void ClickonYes(){

		if(sound == 1)
		ButtonClick.Play ();
		Application.Quit ();
	}
	public void ClickonNo(){
		
		if(sound == 1)
		ButtonClick.Play ();
		BackBtnEvent="ExitScreenOpen";
		DarkExitPannel.SetActive (false);
		ExitPannel.GetComponent<Animator> ().Play ("ProfileScreenDisable", -1,0);
	}

	/// <summary>
	/// Button entry point for the delayed shine; like StartButtonAnimation, the integer
	/// Random.Range gives a fixed one-second wait.
	/// </summary>
	public void ApplyRandomWait(int i){
		StartCoroutine (ApplyAnimation (i));
	}

	IEnumerator ApplyAnimation(int i){
		yield return new WaitForSeconds (UnityEngine.Random.Range (1, 2));
		GamePlayButton[i].GetComponent<Animator> ().enabled=true;
		GamePlayButton [i].GetComponent<Animator> ().Play ("CardShineAnimation",-1,0);
	}

	/// <summary>
	/// Switches to the table and mode screen. Panel animators are disabled so their last pose
	/// cannot override the layout set here. GameModePannel is re-anchored to the middle of the left
	/// edge at x 260. SetTheTablePannel runs again so the selection matches the current balance.
	/// </summary>
	public void ClickOnPlayOffline(){
		if(sound == 1)
			ButtonClick.Play ();
		BackButtonEvent=new BackButtonDelegate(ClickonBackToLobby);

		FirstScreen.SetActive (false);
		SecoundScreen.SetActive (true);
		SelectTablePannel.GetComponent<Animator> ().enabled = false;
		PLayerProfilePannel.GetComponent<Animator> ().enabled = false;
		SettingPannel.GetComponent<Animator> ().enabled = false;
		InformationScreen.GetComponent<Animator> ().enabled = false;
		NotAuthanticateWithLeaderboardPannel.GetComponent<Animator> ().enabled = false;
		GameModePannel.GetComponent<RectTransform>().anchoredPosition=new Vector2(260,0);
		GameModePannel.GetComponent<RectTransform>().pivot=new Vector2(0,0.5f);
		GameModePannel.GetComponent<RectTransform>().anchorMax=new Vector2(0,0.5f);
		GameModePannel.GetComponent<RectTransform>().anchorMin=new Vector2(0,0.5f);
		GameModePannel.gameObject.GetComponent<RectTransform>().pivot=new Vector2(0,0.5f);
		SetTheTablePannel ();
	}

	/// <summary>
	/// Loads by build index, not by name, despite the parameter name.
	/// </summary>
	IEnumerator LoadALevel(int levelName){
		async = SceneManager.LoadSceneAsync (levelName);
		yield return async;
	}
	public void ClickOnPlayWithWifi(){

		if(sound == 1)
			ButtonClick.Play ();
		ComingSoonPanel.GetComponent<Animator> ().enabled = true;
		ComingSoonPanel.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
		BackButtonEvent=new BackButtonDelegate(close_comingsoon_panel);
		DisableComingSoonPanelbtn.SetActive (true);
	}
	public void  ClickOnDissableCreateJoinPannel(){
		BackBtnEvent="ExitScreenOpen";
		CreateJoinPannelDissable.gameObject.SetActive (false);
		CreateJoinPannel.gameObject.GetComponent<Animator> ().enabled = true;
		CreateJoinPannel.gameObject.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
	}
	/// <summary>
	/// Sets Join to false for create and true for join on the ad script, then loads build index 3
	/// behind the loading screen.
	/// </summary>
	public void CreateTable(){
		if(sound == 1)
			ButtonClick.Play ();
		Loading_Screen.gameObject.SetActive (true);
		GoogleMobileAdsDemoScript.instance.Join = false;
		StartCoroutine (LoadALevel (3));
	}
	public void JoinTable(){
		if(sound == 1)
			ButtonClick.Play ();
		Loading_Screen.gameObject.SetActive (true);
		GoogleMobileAdsDemoScript.instance.Join = true;
		StartCoroutine (LoadALevel (3));
	}

	/// <summary>
	/// Copies the current profile sprite into the larger profile image before the panel animates
	/// in.
	/// </summary>
	public void ClickOnPlayerProfile(){
		if(sound == 1)
			ButtonClick.Play ();
		BackButtonEvent=new BackButtonDelegate(clickOnProfilePanelDisable);
		ProfileDisableButton.gameObject.SetActive (true);
		MainProfile.sprite = ProfilePick.sprite;
		PLayerProfilePannel.GetComponent<Animator> ().enabled = true;
		PLayerProfilePannel.GetComponent<Animator> ().Play ("ProfileScrrenEnable", -1,0);
	}

	public void clickOnProfilePanelDisable(){
		if(sound == 1)
			ButtonClick.Play ();
		BackButtonEvent=new BackButtonDelegate(PopExitScreen);
		ProfileDisableButton.gameObject.SetActive (false);
		PLayerProfilePannel.GetComponent<Animator> ().enabled = true;
		PLayerProfilePannel.GetComponent<Animator> ().Play ("ProfileScreenDisable", -1,0);
	}
	public void ClickOnAchivements(){
		
	}
	/// <summary>
	/// While ads are not removed ("Ads" is 0), it shows interstitial 4 instead of animating the
	/// info screen itself.
	/// </summary>
	public void ClickOnHowToPlay(){

		if(sound == 1)
			ButtonClick.Play ();
		BackButtonEvent=new BackButtonDelegate(ClickOnInfoPannelClose);
		if (PlayerPrefs.GetInt ("Ads", 0) == 0) {
			GoogleMobileAdsDemoScript.instance.ShowInterstitial (4);
		} 
		else {InformationScreen.GetComponent<Animator> ().enabled = true;
		InformationScreen.GetComponent<Animator> ().Play ("InfoScreenEnable", -1, 0);
		}
	}
	/// <summary>
	/// The back target after closing depends on whether the settings panel's dismiss button is
	/// still active, meaning the info screen was opened over settings.
	/// </summary>
	public void ClickOnInfoPannelClose(){
		print ("Close the information pannel");
		if(sound == 1)
			ButtonClick.Play ();
		if (DisableSettingPannel.gameObject.activeSelf) {
			BackButtonEvent=new BackButtonDelegate(CloseSettingPannel);
		} else {
			BackButtonEvent=new BackButtonDelegate(PopExitScreen);
		}
		if (PlayerPrefs.GetInt ("Ads", 0) == 0 && GoogleMobileAdsDemoScript.instance.BannerAds_flag) {
			GoogleMobileAdsDemoScript.instance.HideBannerAds ();
		}
		if (settingScreenEvent == "SettingScreenOpen") {
			BackBtnEvent="SettingScreenOpen";
		}else{
			BackBtnEvent="ExitScreenOpen";
		}
		InformationScreen.GetComponent<Animator> ().enabled = true;
		InformationScreen.GetComponent<Animator> ().Play ("InfoScreenDisable", -1, 0);
	}
	public void ClickOnSetting(){
		if(sound == 1)
			ButtonClick.Play ();
		
		BackButtonEvent=new BackButtonDelegate(CloseSettingPannel);
		DisableSettingPannel.gameObject.SetActive (true);
		SettingPannel.GetComponent<Animator> ().enabled = true;
		SettingPannel.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
	}
	/// <summary>
	/// Closing settings always hands back to the exit dialog.
	/// </summary>
	public void CloseSettingPannel(){
		if(sound == 1)
			ButtonClick.Play ();
		BackButtonEvent=new BackButtonDelegate(PopExitScreen);
		DisableSettingPannel.gameObject.SetActive (false);
		SettingPannel.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
	}
	/// <summary>
	/// Toggles sound and saves it. The click sound plays only when turning sound on, because while
	/// turning it off, sound is still 1 but no play call is made.
	/// </summary>
	public void ClickOnSound(){
		if (sound == 1) {
			sound = 0;
			SoundButton.transform.GetChild (0).GetComponent<Image> ().sprite = Soundof;
			SoundSwitch.GetComponent<Animator> ().enabled = true;
			SoundSwitch.GetComponent<Animator> ().Play ("SettingSoundOff", -1, 0);
			PlayerPrefs.SetInt ("Sound", sound);
		} else {
			ButtonClick.Play ();
			sound = 1;
			SoundSwitch.GetComponent<Animator> ().enabled = true;
			SoundButton.transform.GetChild (0).GetComponent<Image> ().sprite = Soundon;
			SoundSwitch.GetComponent<Animator> ().Play ("SettingSoundOn", -1, 0);
			PlayerPrefs.SetInt ("Sound", sound);
		}
	}
	/// <summary>
	/// Toggles vibration with its animation and saves it; the click plays according to the sound
	/// setting.
	/// </summary>
	public void ClickOnVibrate(){
		if(sound == 1)
			ButtonClick.Play ();
		if (vibrate == 1) {
			vibrate = 0;
			VibrateSwitch.GetComponent<Animator> ().enabled = true;
			VibrateSwitch.GetComponent<Animator> ().Play ("SettingVibrateoff", -1, 0);
			PlayerPrefs.SetInt ("Vibrate", vibrate);
		} else {
			vibrate = 1;
			VibrateSwitch.GetComponent<Animator> ().enabled = true;
			VibrateSwitch.GetComponent<Animator> ().Play ("SettingVibrateon", -1, 0);
			PlayerPrefs.SetInt ("Vibrate", vibrate);
		}
	}

	/// <summary>
	/// Hides the "coming soon" panel that the Wi-Fi play button opens.
	/// </summary>
	public void close_comingsoon_panel(){
		if(sound == 1)
			ButtonClick.Play ();
		BackButtonEvent=new BackButtonDelegate(PopExitScreen);
		DisableComingSoonPanelbtn.gameObject.SetActive (false);
		ComingSoonPanel.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
	}

	public void ClickOnShare(){
		if(sound == 1)
			ButtonClick.Play ();
		StartCoroutine (DelayShare (shareText));

	}

	/// <summary>
	/// Waits 0.104 s before opening the share sheet.
	/// </summary>
	IEnumerator DelayShare(string shareT){
		yield return new WaitForSeconds (0.104f);
		Share (shareT,string.Empty,url,"Mindi Offline\n");
	
	}
	/// <summary>
	/// Builds an Android ACTION_SEND intent with plain text through JNI and starts it from Unity's
	/// current activity; this path only works in the Android player.
	/// </summary>
	public void Share( string shareText, string imagePath, string url,string subject = "")
	{
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");

		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "Mindi - The Multiplayer Offline Mendi");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), shareText);

		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", intentObject);


	}

	/// <summary>
	/// Opens this app's own store page, built from Application.identifier, after the same short
	/// delay.
	/// </summary>
	public void ClickOnRateUs(){
		if(sound == 1)
			ButtonClick.Play ();
		StartCoroutine (DelayMethod ("https://play.google.com/store/apps/details?id=" + Application.identifier));


	}
	/// <summary>
	/// Opens the more-games panel. If no promotion data is cached and no check has started yet, it
	/// shows the loading children 1 and 2 and checks connectivity.
	/// </summary>
	public void ClickOnMoreGames(){
		if(sound == 1)
			ButtonClick.Play ();
		MoreGamesPannel.gameObject.SetActive(true);
		DissableMoreAppsPannel.gameObject.SetActive (true);
		BackBtnEvent="HidethemoreappsScreen";
		BackButtonEvent=new BackButtonDelegate(DissabletheMoreGamesPannel);

		if (PlayerPrefs.GetString ("HaveAd", "0") == "0" && StartCallApi==false) {
			print ("Go here...");
			MoreGamesPannel.gameObject.transform.GetChild (1).gameObject.SetActive (true);
			MoreGamesPannel.gameObject.transform.GetChild (2).gameObject.SetActive (true);
			StartCoroutine (CheckConnection ());
		}

	}

	/// <summary>
	/// On a request error it swaps the loading children 1 and 2 for children 3 and 4, the retry UI.
	/// On success it marks StartCallApi, then either starts the ad script's API call or builds the
	/// grid from the cache.
	/// </summary>
	IEnumerator CheckConnection(){
		WWW www = new WWW ("https://www.google.co.in/");

		yield return www;
		if (www.error != null) {
			MoreGamesPannel.transform.GetChild (1).gameObject.SetActive (false);
			MoreGamesPannel.transform.GetChild (2).gameObject.SetActive (false);
			MoreGamesPannel.transform.GetChild (3).gameObject.SetActive (true);
			MoreGamesPannel.transform.GetChild (4).gameObject.SetActive (true);
		} else {
			StartCallApi = true;
			if (PlayerPrefs.GetString ("HaveAd", "0") == "0") {
				print ("Call the Api try again");
				StartCoroutine (GoogleMobileAdsDemoScript.instance.APIcalling());
			} else {
				setApp ();
			}
		}

	}

	/// <summary>
	/// Restarts the connection check and shows the loading children again.
	/// </summary>
	public void ClickOnTryAgain(){
		StartCoroutine (CheckConnection());
		MoreGamesPannel.transform.GetChild (1).gameObject.SetActive (true);
		MoreGamesPannel.transform.GetChild (2).gameObject.SetActive (true);
		MoreGamesPannel.transform.GetChild (3).gameObject.SetActive (false);

		MoreGamesPannel.transform.GetChild (4).gameObject.SetActive (false);
	}


	/// <summary>
	/// Closes the more-games panel and returns the back handler to the exit dialog.
	/// </summary>
	public void DissabletheMoreGamesPannel(){
		MoreGamesPannel.SetActive(false);
		DissableMoreAppsPannel.gameObject.SetActive (false);
		BackBtnEvent="ExitScreenClose";
		BackButtonEvent=new BackButtonDelegate(PopExitScreen);
	}

	IEnumerator DelayMethod(string s){

		yield return new WaitForSeconds (0.104f);
		MoreGames.interactable = true;
		Application.OpenURL(s);
	}

	/// <summary>
	/// Stores the running enumerator in internetCheck so that CancelToCheckInternetConnection can
	/// stop this same instance.
	/// </summary>
	public void ClickOnGetChips(){
		if(sound == 1)
			ButtonClick.Play ();
		rewardedPanel_Flag = false;
		BackBtnEvent="InterNetLoadingScreenOpen";
		BackButtonEvent=new BackButtonDelegate(CancelToCheckInternetConnection);
		StartCoroutine (internetCheck = checkInternetConnection ());
	}
	IEnumerator internetCheck, videoWait;
	/// <summary>
	/// Hides the loading overlay, stops the stored check and video-wait coroutines, and raises
	/// rewardedPanel_Flag. The back target depends on which menu screen is active.
	/// </summary>
	public void CancelToCheckInternetConnection(){
		HUD_panel.gameObject.SetActive (false);
		StopCoroutine (internetCheck);
		StopCoroutine (videoWait);
		rewardedPanel_Flag = true;

		if (FirstScreen.activeSelf) {
			BackButtonEvent = new BackButtonDelegate (PopExitScreen);
		} else {
			BackButtonEvent = new BackButtonDelegate (ClickonBackToLobby);
		}
	}
	/// <summary>
	/// Polls every 0.3 s, cycling the "please wait" dots. It exits when a video has loaded, showing
	/// the watch button, or when the ad script has cleared Load, in which case it sets Load back to
	/// true before stopping.
	/// </summary>
	IEnumerator WaitForVideo(){
		while (true) {
			if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded ()) {
				print ("WaitForVideo RewardedAds_flag======================>");
				RewardeVideoAvailableText.gameObject.transform.GetChild (0).GetComponent<Text> ().text = string.Empty;
				RewardeVideoAvailableText.GetComponent<Text> ().alignment = TextAnchor.UpperCenter;
				RewardeVideoAvailableText.text = "Watch Video for 1000 Chips.";
				WatchRewardedAdsBtn.gameObject.SetActive (true);
				break;
			}else {
				print ("WaitForVideo not RewardedAds_flag======================>");
				
				RewardeVideoAvailableText.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
				RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().alignment=TextAnchor.MiddleLeft;
				RewardeVideoAvailableText.gameObject.transform.GetChild (0).GetComponent<Text> ().text = "please wait.";
				yield return new WaitForSeconds (0.3f);
				if (GoogleMobileAdsDemoScript.instance.Load == false) {
					GoogleMobileAdsDemoScript.instance.Load = true;
					break;
				}

				RewardeVideoAvailableText.gameObject.transform.GetChild (0).GetComponent<Text> ().text = "please wait..";
				yield return new WaitForSeconds (0.3f);
				if (GoogleMobileAdsDemoScript.instance.Load == false) {
					GoogleMobileAdsDemoScript.instance.Load = true;
					break;
				}
				RewardeVideoAvailableText.gameObject.transform.GetChild (0).GetComponent<Text> ().text = "please wait...";
				yield return new WaitForSeconds (0.3f);
				if (GoogleMobileAdsDemoScript.instance.Load == false) {
					GoogleMobileAdsDemoScript.instance.Load = true;
					break;
				}
			}
		}
	}
	/// <summary>
	/// Closes the rewarded panel; back returns to the exit dialog or the lobby, depending on which
	/// screen is active.
	/// </summary>
	public void CloseRewardedVideoPanel(){
		if(sound == 1)
			ButtonClick.Play ();
		if (FirstScreen.activeSelf) {
			BackButtonEvent = new BackButtonDelegate (PopExitScreen);
		} else {
			BackButtonEvent = new BackButtonDelegate (ClickonBackToLobby);
		}
		DisableRewardedVideoAdsBtn.gameObject.SetActive (false);
		RewardedVideoAdsPanel.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
	}
	/// <summary>
	/// Starts the rewarded video through the ad script and closes the panel.
	/// </summary>
	public void WatchRewardedAds(){
		if(sound == 1)
			ButtonClick.Play ();
		GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo ();
		DisableRewardedVideoAdsBtn.gameObject.SetActive (false);
		RewardedVideoAdsPanel.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
	}

	public void ClickOnGetOffers(){
		if(sound == 1)
			ButtonClick.Play ();
		BackButtonEvent=new BackButtonDelegate(PurchasePannelDissable);
		Store.GetComponent<Animator> ().enabled = true;
		Store.GetComponent<Animator> ().Play ("PurchasePannelEnableAnimation", -1, 0);
	}
	/// <summary>
	/// Closes the store and picks the back target from the active screen, the same way the rewarded
	/// panel does.
	/// </summary>
	public void PurchasePannelDissable(){

		if(sound == 1)
			ButtonClick.Play ();
		BackBtnEvent="ExitScreenOpen";
		if (FirstScreen.activeSelf) {
			BackButtonEvent = new BackButtonDelegate (PopExitScreen);
		} else {
			BackButtonEvent = new BackButtonDelegate (ClickonBackToLobby);
		}
		Store.GetComponent<Animator> ().Play ("PurchasePannelDissableAnimation", -1, 0);
	}

	/// <summary>
	/// Shows the loading overlay while the request runs. If the check was not cancelled, it opens
	/// the rewarded panel with one of three states: a connection error message, a watch button when
	/// a video is loaded, or a "no video" message that requests a new video and waits for it with
	/// WaitForVideo.
	/// </summary>
	IEnumerator checkInternetConnection()
	{

		WWW www = new WWW ("http://www.google.com");
		HUD_panel.gameObject.SetActive (true);
		yield return www;
		if (rewardedPanel_Flag == false) {
			if (www.error != null) {
				BackButtonEvent = new BackButtonDelegate (CloseRewardedVideoPanel);
				HUD_panel.gameObject.SetActive (false);
				DisableRewardedVideoAdsBtn.gameObject.SetActive (true);
				RewardedVideoAdsPanel.GetComponent<Animator> ().enabled=true;
				RewardedVideoAdsPanel.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
				RewardeVideoAvailableText.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
				RewardeVideoAvailableText.gameObject.transform.GetChild (0).GetComponent<Text> ().text = string.Empty;
				RewardeVideoAvailableText.text = "Check your internet connection and try again.";
				WatchRewardedAdsBtn.gameObject.SetActive (false);
			} else {
				BackButtonEvent = new BackButtonDelegate (CloseRewardedVideoPanel);
				HUD_panel.gameObject.SetActive (false);
				DisableRewardedVideoAdsBtn.gameObject.SetActive (true);
				RewardedVideoAdsPanel.GetComponent<Animator> ().enabled=true;
				RewardedVideoAdsPanel.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);

				if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded ()) {
					RewardeVideoAvailableText.gameObject.transform.GetChild (0).GetComponent<Text> ().text = string.Empty;
					RewardeVideoAvailableText.GetComponent<Text> ().alignment = TextAnchor.UpperCenter;
					RewardeVideoAvailableText.text = "Watch full Video to get 1000 chips.";
					WatchRewardedAdsBtn.gameObject.SetActive (true);
				} else {
					RewardeVideoAvailableText.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
					RewardeVideoAvailableText.text = "No Video Ads available right now!\n";
					GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo ();
					WatchRewardedAdsBtn.gameObject.SetActive (false);
					StartCoroutine (videoWait = WaitForVideo ());
				}
			}

		} else {
			// A cancelled check ends here and clears the flag for the next attempt.
			rewardedPanel_Flag = false;
		}
	}

	/// <summary>
	/// Re-enables the MoreGames button after a short delay, then, only when the request succeeds,
	/// opens either a fixed store search (obj 0) or the next rotating link when "Status" is "1".
	/// </summary>
	IEnumerator checkInternetConnection_moregame(int obj)
	{
		yield return new WaitForSeconds (0.104f);
		MoreGames.interactable = true;

		WWW www = new WWW ("http://www.google.com");

		yield return www;
		if (www.error == null) {
			if (obj == 0) {
				print ("obj value :- " + obj);
				Application.OpenURL ("https://play.google.com/store/search?q=brisavio%20games%20studios&hl=en");

			}else{
				print ("status :- " + PlayerPrefs.GetString ("Status", "0"));
				if (PlayerPrefs.GetString ("Status", "0") == "1") {
					print ("App open :----");

					Application.OpenURL (PlayerPrefs.GetString ("MoreAppLink" + currentmoreapps));
					// Advances and wraps the rotation: with "more_applinks_len" 3, index 2 opens
					// link 2 and then resets to 0.
					currentmoreapps++;
					if (currentmoreapps == PlayerPrefs.GetInt ("more_applinks_len", 1)) {
						currentmoreapps = 0;
					}
					PlayerPrefs.SetInt ("Moreappsindex", currentmoreapps);
				}
			}
		} 
	}

	/// <summary>
	/// Opens the developer page in the store with a fixed link.
	/// </summary>
	public void MoreGame_single(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Brisavio+Game+Studios&hl=en");

	}


	/// <summary>
	/// Only acts while it is the current back handler; delegate equality compares target and
	/// method. A tap while another panel owns the back key does nothing. It resets the mode panel
	/// layout, hides the not-enough-coins panel by scaling it to 0, and reloads coins from
	/// PlayerPrefs before reapplying the table.
	/// </summary>
	public void ClickonBackToLobby (){
		if (BackButtonEvent == ClickonBackToLobby) {
			if (sound == 1)
				ButtonClick.Play ();
			BackButtonEvent=new BackButtonDelegate(PopExitScreen);
			GameModePannel.GetComponent<Animator> ().enabled = false;
			TableInformationPannel.GetComponent<Animator> ().enabled = false;
			NotEnoughCoinPanel.gameObject.GetComponent<Animator> ().enabled = false;
			NotEnoughCoinPanel.gameObject.GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			DisableNotEnoughCoinPanelBtn.gameObject.SetActive (false);
			GameModePannel.GetComponent<RectTransform>().anchoredPosition=new Vector2(260,0);
			GameModePannel.GetComponent<RectTransform>().pivot=new Vector2(0,0.5f);
			GameModePannel.GetComponent<RectTransform>().anchorMax=new Vector2(0,0.5f);
			GameModePannel.GetComponent<RectTransform>().anchorMin=new Vector2(0,0.5f);


			SetTheSwitch();

			FirstScreen.SetActive (true);
			SecoundScreen.SetActive (false);
			int temValue =PlayerPrefs.GetInt ("Coins", 5000);
			coin = temValue;
			ShowCoinText.text=coin.ToString ();
			SetTheTablePannel ();
		
		}
	}
	/// <summary>
	/// Opens the table price list; back closes it.
	/// </summary>
	public void ClickonSelectTableButton(){

		BackButtonEvent=Close_TablePricePannel;
		if(sound == 1)
			ButtonClick.Play ();
		TablePannelDisable.gameObject.SetActive (true);
		SelectTablePannel.GetComponent<Animator> ().enabled = true;
		SelectTablePannel.GetComponent<Animator> ().Play ("PopExitScreen", -1, 0);
	}

	/// <summary>
	/// A GameModePannel x scale above 0.5 is taken to mean the mode panel is still open, so back
	/// goes to closing it; otherwise back goes to the lobby.
	/// </summary>
	public void Close_TablePricePannel(){
		if(sound == 1)
			ButtonClick.Play ();
		if (GameModePannel.gameObject.transform.localScale.x > 0.5f) {
			BackButtonEvent=new BackButtonDelegate(ClickOnPannelDissableButton);	
		} else {
			BackButtonEvent=new BackButtonDelegate(ClickonBackToLobby);
		}
		TablePannelDisable.gameObject.SetActive (false);
		SelectTablePannel.GetComponent<Animator> ().Play ("PopScreenDisable", -1, 0);

	}
	/// <summary>
	/// Moves the selection marker to table i and saves it. Affordability is not checked here; it
	/// depends on EnableTheTableButton having disabled the buttons the player cannot afford.
	/// </summary>
	public void SelectTable(int i){
		if(sound == 1)
			ButtonClick.Play ();
		tablePriceButton[tableIndex].transform.GetChild (2).gameObject.SetActive (false);
		PlayerPrefs.SetInt ("SelectedTablePrice", i);
		SelectedTable = tablePrice [i];
		TablePrice.text = SelectedTable.ToString ();
		TablePricetext.text="table price = "+SelectedTable;
		PlayerPrefs.SetInt ("TableValue", SelectedTable);
		tableIndex = i;
		tablePriceButton[tableIndex].transform.GetChild (2).gameObject.SetActive (true);
		Global.Table_Price = SelectedTable;
	}

	///CNP
	public void clickonFirstDock(){
		MonoBehaviour.print("Method name :- "+BackButtonEvent);
		if(BackButtonEvent==ClickonBackToLobby){
		if(sound == 1)
			ButtonClick.Play ();
		if (coin >= SelectedTable) {
			Click = 1;
				BackButtonEvent=new BackButtonDelegate(ClickOnPannelDissableButton);
			BackBtnEvent = Click.ToString ();
			GameModePannel.GetComponent<Animator> ().enabled = true;
			GameModePannel.GetComponent<Animator> ().Play ("ClickOnFirstDeck", -1, 0);
			Dock2.GetComponent<Animator> ().Play ("DoubleRightShiftAnimation", -1, 0);
			Dock3.GetComponent<Animator> ().Play ("DoubleRightShiftAnimation", -1, 0);
			CurrentAnimation = "ClickOnFirstDeck";
			PannelDissableButton.gameObject.SetActive (true);
			StopCoroutine (PickRandomAndPlayAnimaton (Star));

			TotalDeck.text = "number of deck = 1";
			TotalPlayerText.text="total allow player = 4";
			Global.TotalPLayer = 4;
				Global.Total_Deck = 1;

		} else {
				BackButtonEvent=new BackButtonDelegate(DissableNotEnoughCoinpannel);
			DisableNotEnoughCoinPanelBtn.gameObject.SetActive (true);
			NotEnoughCoinPanel.gameObject.GetComponent<Animator> ().enabled = true;
			NotEnoughCoinPanel.gameObject.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
		}
		}
	}
	/// <summary>
	/// Same as the first deck, but for two decks and four players, with the docks shifting around
	/// the centre.
	/// </summary>
	public void clickonSecoundDock(){
		if(BackButtonEvent==ClickonBackToLobby){
		if(sound == 1)
			ButtonClick.Play ();
		if (coin >= SelectedTable) {
			Click = 2;
					BackButtonEvent=new BackButtonDelegate(ClickOnPannelDissableButton);
					BackBtnEvent = Click.ToString ();
			GameModePannel.GetComponent<Animator> ().enabled = true;
			GameModePannel.GetComponent<Animator> ().Play ("Clickon2nDeckAnimation", -1, 0);
			Dock1.GetComponent<Animator> ().Play ("LeftShiftAnimation", -1, 0);
			Dock2.GetComponent<Animator> ().Play ("LeftShiftAnimation", -1, 0);
			Dock3.GetComponent<Animator> ().Play ("RightShiftAnimation", -1, 0);
			PannelDissableButton.gameObject.SetActive (true);
			CurrentAnimation = "Clickon2nDeckAnimation";
			TotalDeck.text = "number of deck = 2";
			TotalPlayerText.text="total allow player = 4";
			Global.TotalPLayer = 4;
				Global.Total_Deck = 2;
		} else {
					BackButtonEvent=new BackButtonDelegate(DissableNotEnoughCoinpannel);
			DisableNotEnoughCoinPanelBtn.gameObject.SetActive (true);
			NotEnoughCoinPanel.gameObject.GetComponent<Animator> ().enabled = true;
			NotEnoughCoinPanel.gameObject.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
		}
		}
	}
	/// <summary>
	/// Same again for three decks and six players.
	/// </summary>
	public void clickonThirdDock(){
		if(BackButtonEvent==ClickonBackToLobby){
		if(sound == 1)
			ButtonClick.Play ();
		if (coin >= SelectedTable) {
			Click = 3;
					BackButtonEvent=new BackButtonDelegate(ClickOnPannelDissableButton);
					BackBtnEvent = Click.ToString ();
			GameModePannel.GetComponent<Animator> ().enabled = true;
			GameModePannel.GetComponent<Animator> ().Play ("ClickOnThireDeckAnimation", -1, 0);
			Dock1.GetComponent<Animator> ().Play ("DoubleLeftShiftAimation", -1, 0);
			Dock2.GetComponent<Animator> ().Play ("DoubleLeftShiftAimation", -1, 0);
			Dock3.GetComponent<Animator> ().Play ("DoubleLeftShiftAimation", -1, 0);
			PannelDissableButton.gameObject.SetActive (true);
			CurrentAnimation = "ClickOnThireDeckAnimation";
			TotalDeck.text = "number of deck = 3";
			TotalPlayerText.text="total allow player = 6";
			Global.TotalPLayer = 6;
				Global.Total_Deck = 3;
		} else {
					BackButtonEvent=new BackButtonDelegate(DissableNotEnoughCoinpannel);
			DisableNotEnoughCoinPanelBtn.gameObject.SetActive (true);
			NotEnoughCoinPanel.gameObject.GetComponent<Animator> ().enabled = true;
			NotEnoughCoinPanel.gameObject.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
		}
		}
	}

	/// <summary>
	/// Closes the not-enough-coins panel.
	/// </summary>
	public void DissableNotEnoughCoinpannel(){
		DisableNotEnoughCoinPanelBtn.gameObject.SetActive (false);
		NotEnoughCoinPanel.gameObject.GetComponent<Animator> ().enabled = true;
		NotEnoughCoinPanel.gameObject.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
	}
	/// <summary>
	/// Makes back a no-op first, so Escape cannot fire mid-animation. The reverse animation
	/// matching Click plays only while the panel is still in CurrentAnimation, and AssignBackEvent
	/// restores the lobby handler 0.5 s later.
	/// </summary>
	public void ClickOnPannelDissableButton(){
		BackButtonEvent = () => { };
		if(sound == 1)
			ButtonClick.Play ();
		if (GameModePannel.GetComponent<Animator> ().GetCurrentAnimatorStateInfo(0).IsName(CurrentAnimation)) {
				PannelDissableButton.gameObject.SetActive(false);
			if (Click == 3) {
					GameModePannel.GetComponent<Animator>().Play("RightPannelDissable", -1, 0);
					Dock1.GetComponent<Animator>().Play("DubleLeftBackAnimation", -1, 0);
					Dock2.GetComponent<Animator>().Play("DubleLeftBackAnimation", -1, 0);
					Dock3.GetComponent<Animator>().Play("DubleLeftBackAnimation", -1, 0);
			} else if (Click == 2) {
					GameModePannel.GetComponent<Animator>().Play("CentePannelDissable", -1, 0);
					Dock3.GetComponent<Animator>().Play("RightBackOriganalPosition", -1, 0);
					Dock2.GetComponent<Animator>().Play("LeftBackOriganalPosition", -1, 0);
					Dock1.GetComponent<Animator>().Play("LeftBackOriganalPosition", -1, 0);
			} else {
					GameModePannel.GetComponent<Animator>().Play("PanelDissableAnimation", -1, 0);
					Dock2.GetComponent<Animator>().Play("DoubleRightBackAnimation", -1, 0);
					Dock3.GetComponent<Animator>().Play("DoubleRightBackAnimation", -1, 0);
			}
		StartCoroutine(StartButtonAnimation());
			StartCoroutine(AssignBackEvent());
		}
	}
	/// <summary>
	/// The 0.5 s delay lets the close animation play before back is re-enabled.
	/// </summary>
	IEnumerator AssignBackEvent(){
		yield return new WaitForSeconds (0.5f);
		BackButtonEvent=new BackButtonDelegate(ClickonBackToLobby);
	}

	/// <summary>
	/// Records mode 0, opens the table info panel, and closes the mode panel with the same reverse
	/// animations as ClickOnPannelDissableButton.
	/// </summary>
	public void ClickonHideMode(){
		if(sound == 1)
			ButtonClick.Play ();
		Global.Gm_Mode = 0;
		TableInformationPannelDissable.gameObject.SetActive (true);
		GameModeText.text="game mode = hide";
		TableInformationPannel.GetComponent<Animator> ().enabled = true;
		TableInformationPannel.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
		BackBtnEvent = "TableInfoPanelOpen";

		if (GameModePannel.GetComponent<Animator> ().GetCurrentAnimatorStateInfo(0).IsName(CurrentAnimation)) {
			PannelDissableButton.gameObject.SetActive(false);
			if (Click == 3) {
				GameModePannel.GetComponent<Animator>().Play("RightPannelDissable", -1, 0);
				Dock1.GetComponent<Animator>().Play("DubleLeftBackAnimation", -1, 0);
				Dock2.GetComponent<Animator>().Play("DubleLeftBackAnimation", -1, 0);
				Dock3.GetComponent<Animator>().Play("DubleLeftBackAnimation", -1, 0);
			} else if (Click == 2) {
				GameModePannel.GetComponent<Animator>().Play("CentePannelDissable", -1, 0);
				Dock3.GetComponent<Animator>().Play("RightBackOriganalPosition", -1, 0);
				Dock2.GetComponent<Animator>().Play("LeftBackOriganalPosition", -1, 0);
				Dock1.GetComponent<Animator>().Play("LeftBackOriganalPosition", -1, 0);
			} else {

				GameModePannel.GetComponent<Animator>().Play("PanelDissableAnimation", -1, 0);
				Dock2.GetComponent<Animator>().Play("DoubleRightBackAnimation", -1, 0);
				Dock3.GetComponent<Animator>().Play("DoubleRightBackAnimation", -1, 0);
			}
			StartCoroutine(StartButtonAnimation());
		}
	}
	/// <summary>
	/// Records mode 1 and opens the table info panel, with back set to close it. It also closes the
	/// mode panel the same way as hide mode.
	/// </summary>
	public void ClickonKatteMode(){
		if(sound == 1)
			ButtonClick.Play ();
		BackButtonEvent=new BackButtonDelegate(ClickOnTableInfoDissable);

		TableInformationPannelDissable.gameObject.SetActive (true);
		GameModeText.text="game mode = katte";
		Global.Gm_Mode = 1;
		TableInformationPannel.GetComponent<Animator> ().enabled = true;
		TableInformationPannel.GetComponent<Animator> ().Play ("SettingPannelEnable", -1, 0);
		BackBtnEvent = "TableInfoPanelOpen";
		if (GameModePannel.GetComponent<Animator> ().GetCurrentAnimatorStateInfo(0).IsName(CurrentAnimation)) {
			PannelDissableButton.gameObject.SetActive(false);
			if (Click == 3) {
				GameModePannel.GetComponent<Animator>().Play("RightPannelDissable", -1, 0);
				Dock1.GetComponent<Animator>().Play("DubleLeftBackAnimation", -1, 0);
				Dock2.GetComponent<Animator>().Play("DubleLeftBackAnimation", -1, 0);
				Dock3.GetComponent<Animator>().Play("DubleLeftBackAnimation", -1, 0);
			} else if (Click == 2) {
				GameModePannel.GetComponent<Animator>().Play("CentePannelDissable", -1, 0);
				Dock3.GetComponent<Animator>().Play("RightBackOriganalPosition", -1, 0);
				Dock2.GetComponent<Animator>().Play("LeftBackOriganalPosition", -1, 0);
				Dock1.GetComponent<Animator>().Play("LeftBackOriganalPosition", -1, 0);
			} else {
				GameModePannel.GetComponent<Animator>().Play("PanelDissableAnimation", -1, 0);
				Dock2.GetComponent<Animator>().Play("DoubleRightBackAnimation", -1, 0);
				Dock3.GetComponent<Animator>().Play("DoubleRightBackAnimation", -1, 0);
			}
			StartCoroutine(StartButtonAnimation());
		}
	}
	/// <summary>
	/// Closes the table info panel and returns back to the lobby.
	/// </summary>
	public void ClickOnTableInfoDissable(){
		BackButtonEvent=new BackButtonDelegate(ClickonBackToLobby);

		if(sound == 1)
			ButtonClick.Play ();
		BackBtnEvent="GoToMainScreenOpen";
		TableInformationPannelDissable.gameObject.SetActive (false);
		TableInformationPannel.GetComponent<Animator> ().enabled = true;
		TableInformationPannel.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
	}
	/// <summary>
	/// Shows the loading screen; while ads are not removed, it also shows interstitial 6.
	/// </summary>
	public void ClickOnFindOnlineMatch(){
		Loading_Screen.SetActive (true);
		if(PlayerPrefs.GetInt("Ads",0)==0)
		GoogleMobileAdsDemoScript.instance.ShowInterstitial(6);
	}

	public void ClickOnCancelButton(){
		BackButtonEvent=new BackButtonDelegate(ClickonBackToLobby);
		TableInformationPannelDissable.gameObject.SetActive (false);
		TableInformationPannel.GetComponent<Animator> ().enabled = true;
		TableInformationPannel.GetComponent<Animator> ().Play ("SettingPannelDisable", -1, 0);
	}

	/// <summary>
	/// Requires both the "MoreGames" and "Status" prefs to be "1". Each call opens the next
	/// "MoreAppLink" entry and saves the advanced index.
	/// </summary>
	public void ClickonmoreGames(){
		if (PlayerPrefs.GetString ("MoreGames", "0") == "1"&&PlayerPrefs.GetString ("Status", "0") == "1") {

			Application.OpenURL (PlayerPrefs.GetString ("MoreAppLink" + currentmoreapps));
			currentmoreapps++;
			if (currentmoreapps == PlayerPrefs.GetInt ("more_applinks_len", 1)) {
				currentmoreapps = 0;
			}
			PlayerPrefs.SetInt ("Moreappsindex", currentmoreapps);
		}

	}
//CNP
}
