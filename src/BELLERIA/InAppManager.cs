/*
 * Sells the game's in-app products through Unity IAP. Start registers four consumable crystal
 * packs and two non-consumable products, then starts initialization. OnInitialized stores the
 * controller and extension provider that every Buy method and RestorePurchases use.
 * ProcessPurchase then grants each bought product through DataManager and refreshes the matching
 * UI. Until OnInitialized has run, both fields are null, and they stay null after
 * OnInitializeFailed, so any Buy or restore call needs a successful initialization first.
 */
using UnityEngine;
using UnityEngine.Purchasing;

namespace BELLERIA
{
	/// <summary>
	/// 인앱 결제 매니저
	/// </summary>
	public class InAppManager : SingletonDestroyMonoBehaviour<InAppManager>, IStoreListener
	{
		public const string Crystal_1200 = "PRODUCT_ID_CRYSTAL_1200";
		public const string Crystal_5280 = "PRODUCT_ID_CRYSTAL_5280";
		public const string Crystal_13500 = "PRODUCT_ID_CRYSTAL_13500";
		public const string Crystal_36000 = "PRODUCT_ID_CRYSTAL_36000";
		public const string DoubleValue = "PRODUCT_ID_DOUBLE_CRYSTAL";
		public const string RemoveADS = "PRODUCT_ID_REMOVE_ADS";

		IStoreController storeController;
		IExtensionProvider extensionProvider;

		void Start()
		{
			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.AddProduct(Crystal_1200, ProductType.Consumable);
			builder.AddProduct(Crystal_5280, ProductType.Consumable);
			builder.AddProduct(Crystal_13500, ProductType.Consumable);
			builder.AddProduct(Crystal_36000, ProductType.Consumable);
			// Non-consumables are owned once and can come back through a restore, while the
			// crystal packs can be bought any number of times.
			builder.AddProduct(DoubleValue, ProductType.NonConsumable);
			builder.AddProduct(RemoveADS, ProductType.NonConsumable);
			UnityPurchasing.Initialize(this, builder);
		}

		public void BuyCrystal_1200()	{	storeController.InitiatePurchase(Crystal_1200);	}
		public void BuyCrystal_5280()	{	storeController.InitiatePurchase(Crystal_5280);	}
		public void BuyCrystal_13500()	{	storeController.InitiatePurchase(Crystal_13500);	}
		public void BuyCrystal_36000()	{	storeController.InitiatePurchase(Crystal_36000);	}
		public void BuyDoubleValue()	{	storeController.InitiatePurchase(DoubleValue);	}
		public void BuyRemoveADS()		{	storeController.InitiatePurchase(RemoveADS);	}

		/// <summary>
		/// Restored purchases arrive through ProcessPurchase and are granted there.
		/// </summary>
		public void RestorePurchases()
		{
			// The callback only logs whether the restore request succeeded.
			extensionProvider.GetExtension<IGooglePlayStoreExtensions>().RestoreTransactions((bool result) => {
				Debug.Log("구매 복원 : " + result);
			});
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			storeController = controller;
			extensionProvider = extensions;
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{	Debug.LogWarning("인앱 초기화 실패 : " + error);	}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			// An id that matches none of the constants grants nothing but still falls through to
			// Complete.
			switch (e.purchasedProduct.definition.id)
			{
			case Crystal_1200:	BuyCrystal(1200);	break;
			case Crystal_5280:	BuyCrystal(5280);	break;
			case Crystal_13500:	BuyCrystal(13500);	break;
			case Crystal_36000:	BuyCrystal(36000);	break;
			case DoubleValue:
				// Each non-consumable sets its flag in DataManager first and then refreshes the
				// screen that shows it.
				DataManager.ins.SetDoubleCrystal();
				ShopUIManager.ins.SetAddValueUI();
				break;
			case RemoveADS:
				DataManager.ins.SetRemoveADS();
				RestartUIManager.ins.SetADSButton();
				break;
			}
			// Complete tells Unity IAP the purchase is finished and need not be delivered again,
			// so each purchase is granted here once.
			return PurchaseProcessingResult.Complete;
		}

		void BuyCrystal(int count)
		{
			// Adds the pack's amount, for example 5280 for Crystal_5280, then calls
			// ShopUIManager.RefreshCrystalCount.
			DataManager.ins.BuyCrystal(count);
			ShopUIManager.ins.RefreshCrystalCount();
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{	Debug.LogWarning("구매 실패 : " + product.definition.id + " (" + reason + ")");	}
	}
}
