/*
 * Sets up Unity IAP with five consumable coin packs and one non-consumable on Start, unless a
 * controller is already held. Every Buy method goes through BuyProductID, which starts a purchase
 * only after initialization and for an available product, and otherwise opens MainGameScript's
 * failure panel. Initialization caches each localized price in PlayerPrefs. A completed purchase
 * sets the Ads flag, or adds the pack's coins to the saved total, to MainGameScript and to the
 * coin label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

namespace CompleteProject
{
	/// <summary>
	/// The store: five coin packs and "remove ads". MainGameScript hands it the price labels and
	/// wires its buttons to the Buy methods.
	/// </summary>
	public class Purchaser : MonoBehaviour, IStoreListener
	{
		/// <summary>
		/// Null until OnInitialized, and BuyProductID refuses while it is null.
		/// </summary>
		private IStoreController m_StoreController;

		public static string kProductIDConsumable = "coins_5000";
		public static string kProductIDConsumable1 = "coins_10000";
		public static string kProductIDConsumable2 = "coins_20000";
		public static string kProductIDConsumable3 = "coins_50000";
		public static string kProductIDConsumable4 = "coins_100000";
		public static string kProductIDNonConsumable = "remove_ads";

		public Text _5000Coin, _10000Coin, _20000Coin, _50000Coin, _100000Coin, RemoveAds, ShowCoinText;

		void Start ()
		{
			if (m_StoreController == null) {
				InitializePurchasing ();
			}
		}

		public void InitializePurchasing ()
		{
			var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
			builder.AddProduct (kProductIDConsumable, ProductType.Consumable);
			builder.AddProduct (kProductIDConsumable1, ProductType.Consumable);
			builder.AddProduct (kProductIDConsumable2, ProductType.Consumable);
			builder.AddProduct (kProductIDConsumable3, ProductType.Consumable);
			builder.AddProduct (kProductIDConsumable4, ProductType.Consumable);
			builder.AddProduct (kProductIDNonConsumable, ProductType.NonConsumable);
			UnityPurchasing.Initialize (this, builder);
		}

		public void BuyConsumable ()
		{
			BuyProductID (kProductIDConsumable);
		}
		public void BuyConsumable1 ()
		{
			BuyProductID (kProductIDConsumable1);
		}
		public void BuyConsumable2 ()
		{
			BuyProductID (kProductIDConsumable2);
		}
		public void BuyConsumable3 ()
		{
			BuyProductID (kProductIDConsumable3);
		}
		public void BuyConsumable4 ()
		{
			BuyProductID (kProductIDConsumable4);
		}
		public void BuyNonConsumable ()
		{
			BuyProductID (kProductIDNonConsumable);
		}

		void BuyProductID (string productId)
		{
			if (m_StoreController != null) {
				Product product = m_StoreController.products.WithID (productId);
				if (product != null && product.availableToPurchase) {
					print ("Purchasing product :- " + product.definition.id);
					m_StoreController.InitiatePurchase (product);
					return;
				}
			}
			// Also reached for an unknown or unavailable product, with the same message.
			ShowFailure ("BuyProductID FAIL. Not initialized.");
		}

		public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
		{
			m_StoreController = controller;
			// The prices the store gives are cached for the labels of the next start.
			string[] ids = { kProductIDConsumable, kProductIDConsumable1, kProductIDConsumable2, kProductIDConsumable3, kProductIDConsumable4, kProductIDNonConsumable };
			for (int i = 0; i < ids.Length; i++) {
				// Keys are 1-based in the order of ids: coins_5000 is price1 and remove_ads is
				// price6.
				PlayerPrefs.SetString ("price" + (i + 1), controller.products.WithID (ids [i]).metadata.localizedPriceString);
			}
		}

		public void OnInitializeFailed (InitializationFailureReason error)
		{
			print ("OnInitializeFailed InitializationFailureReason:" + error);
		}

		public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
		{
			string id = args.purchasedProduct.definition.id;
			if (id == kProductIDNonConsumable) {
				PlayerPrefs.SetInt ("Ads", 1);
			} else {
				int[] packs = { 5000, 10000, 20000, 50000, 100000 };
				string[] ids = { kProductIDConsumable, kProductIDConsumable1, kProductIDConsumable2, kProductIDConsumable3, kProductIDConsumable4 };
				// The pack is found by the id's position: coins_20000 is index 2, worth 20000
				// coins, so with nothing saved the total becomes 5000 + 20000 = 25000.
				int coin = PlayerPrefs.GetInt ("Coins", 5000) + packs [Array.IndexOf (ids, id)];
				PlayerPrefs.SetInt ("Coins", coin);
				MainGameScript.instance.coin = coin;
				ShowCoinText.text = coin.ToString ();
			}
			// Complete tells the store that the purchase is delivered, so it is not sent again.
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
		{
			ShowFailure ("Purchase failed: " + failureReason);
		}

		void ShowFailure (string message)
		{
			MainGameScript.instance.Message.text = message;
			// The panel and its dismiss button open together, and close_restore_faild_panel hides
			// both.
			MainGameScript.instance.Restore_failed_panel.SetActive (true);
			MainGameScript.instance.DisableRestore_failed_btn.SetActive (true);
		}

		public void close_restore_faild_panel ()
		{
			MainGameScript.instance.Restore_failed_panel.SetActive (false);
			MainGameScript.instance.DisableRestore_failed_btn.SetActive (false);
		}
	}
}
