/*
 * Store screen that shows the saved coin balance and sells two fixed SKUs, ad removal and
 * unlock-all, handling their success callbacks itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreScript : MonoBehaviour,IGSSInAppPurchases {

	public Text coinsText;

	void OnEnable()
	{
		// Reads COINS with a default of 0 and refreshes it each time the store is enabled.
		coinsText.text = "Your Coins Balance : "+PlayerPrefs.GetInt("COINS",0);
	}

	public void BuyRemoveAds()
	{
		GSSInAppPurchases.PurchaseItem ("com.MelroVik.little.big.santa.remove.ads", this);
		MusicManager.instance.PlayMusic (MusicManager.instance.clickButton);
		ConsoliGSSUtills.logScreen ("Buying com.MelroVik.little.big.santa.remove.ads");
	}

	public void UnlockAll()
	{
		GSSInAppPurchases.PurchaseItem ("com.MelroVik.little.big.santa.unlock.all", this);
		MusicManager.instance.PlayMusic (MusicManager.instance.clickButton);
		ConsoliGSSUtills.logScreen ("Buying com.MelroVik.little.big.santa.unlock.all");
	}

	public void PurchaseSuccessful (string sku)
	{
		// These are separate checks, not else-if; any SKU other than these two is ignored.
		if (sku.Equals ("com.MelroVik.little.big.santa.remove.ads")) {
			ConsoliGSSUtills.removeAds ();
		}
		if (sku.Equals ("com.MelroVik.little.big.santa.unlock.all")) {
			GameManager.instance.UnlockAll ();
		}
	}

	public void PurchaseCanceled (string sku)
	{
		
	}

	public void PurchaseFailed (string sku)
	{

	}
}
