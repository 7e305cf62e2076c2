/*
 * Runs the in-app purchase shop. Enabling this object plays a fade that opens the Shop panel and
 * then hides this object. The buy buttons start a purchase with this script as the callback
 * target, and PurchaseSuccessful grants content by SKU through GameManager.UnlockAll and the
 * Character4 and Character5 PlayerPrefs flags.
 */
using UnityEngine;


public class ShopScript : MonoBehaviour,IGSSInAppPurchases {

	public GameObject Shop;
	public string BuyAllID;
	public string BuyAccesoriesID;
	public string BuyCharactersID;

	void OnEnable()
	{
		ShowShop ();
	}


	public void ShowShop()
	{	
		// Fades in over 0.3 s, then shows Shop, then fades this overlay out over 0.3 s and
		// deactivates it; the nested callbacks keep that order.
		LeanTween.alpha(GetComponent<RectTransform>(), 1, 0.3f).setOnComplete(()=>
			{
				Shop.SetActive(true);
				LeanTween.alpha(GetComponent<RectTransform>(), 0.0f, 0.3f).setOnComplete(()=>
					{
						this.gameObject.SetActive(false);
					});

			});
	}

	public void CloseShop()
	{
		MusicManager.instance.PlayMusic (MusicManager.instance.clickButton);
		Shop.SetActive (false);
	}

	public void BuyAll()
	{
		MusicManager.instance.PlayMusic (MusicManager.instance.clickButton);
		GSSInAppPurchases.PurchaseItem (BuyAllID, this);
		ConsoliGSSUtills.logScreen ("Buy Button Clicked" + BuyAllID);
	}

	public void BuyAssesories()
	{
		MusicManager.instance.PlayMusic (MusicManager.instance.clickButton);
		GSSInAppPurchases.PurchaseItem (BuyAccesoriesID, this);
		ConsoliGSSUtills.logScreen ("Buy Button Clicked" + BuyAccesoriesID);
	}

	public void BuyAllCharacters()
	{
		MusicManager.instance.PlayMusic (MusicManager.instance.clickButton);
		GSSInAppPurchases.PurchaseItem (BuyCharactersID, this);
		ConsoliGSSUtills.logScreen ("Buy Button Clicked" + BuyCharactersID);
	}


	public void PurchaseSuccessful (string sku)
	{
		// BuyAllID grants both the unlock and the two character flags, while the other IDs grant
		// one of them each; an unmatched SKU grants nothing.
		if (sku.Equals (BuyAllID)) {
			GameManager.instance.UnlockAll ();
			PlayerPrefs.SetInt ("Character4", 1);
			PlayerPrefs.SetInt ("Character5", 1);
			ConsoliGSSUtills.logScreen ("Purchased " + BuyAllID);
		} else if (sku.Equals (BuyCharactersID)) {
			PlayerPrefs.SetInt ("Character4", 1);
			PlayerPrefs.SetInt ("Character5", 1);
			ConsoliGSSUtills.logScreen ("Purchased " + BuyCharactersID);
		} else if (sku.Equals (BuyAccesoriesID)) {
			ConsoliGSSUtills.logScreen ("Purchased " + BuyAccesoriesID);
			GameManager.instance.UnlockAll ();
		}
	}

	public void PurchaseCanceled (string sku)
	{
		ConsoliGSSUtills.logScreen ("Purchased Canceled");
	}

	public void PurchaseFailed (string sku)
	{

	}

}
