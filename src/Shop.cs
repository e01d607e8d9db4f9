/*
 * Runs a three-item upgrade shop for magnet, boost and health, keeping all of its state in
 * PlayerPrefs rather than in fields. Each item's level is a float saved as "magamount",
 * "boostamount" or "healthamount", from 0 to 1 in steps of 0.1. Every frame, Update copies these
 * levels into the fill images, writes the matching duration key and puts the next price on the
 * item's button label. The Buy methods read that label back to pick the price and the next level.
 * The label therefore links the two halves, and a purchase only shows on screen in the following
 * Update.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three fill images, the three price labels, the panel and the coin label are assigned from
/// the scene, and every member dereferences them without a null check.
/// </summary>
public class Shop : MonoBehaviour {
	public Image magnettimer;
	public Image boosttimer;
	public Image healthtimer;
	public Text magbutn;
	public Text boostbutn;
	public Text healthbutn;
	/// <summary>
	/// Opened by any Buy method when the coins do not cover the current price, and closed by
	/// shopBack.
	/// </summary>
	public GameObject ShopPanel;
	public Text totalcoins;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// PlayerPrefs.GetInt and GetFloat return 0 for a missing key, so on a fresh install the
		// coin count shows 0 and every fill image is empty, which selects the first tier (price
		// 50).
		totalcoins.text = PlayerPrefs.GetInt ("totalcoins").ToString ();
		// Copying each saved level straight into fillAmount makes the image the single value that
		// the tier checks below compare against; the levels written by the Buy methods are exactly
		// 0.1f to 1f, so each frame matches one tier.
		magnettimer.fillAmount = PlayerPrefs.GetFloat ("magamount");
		boosttimer.fillAmount = PlayerPrefs.GetFloat ("boostamount");
		healthtimer.fillAmount = PlayerPrefs.GetFloat ("healthamount");

		// The magnet tiers map level to a "magnettimer" value and a price: level 0 gives 20 and
		// price 50, and each 0.1 step adds 5, up to 70 at level 1. The prices run 50, 100, 150,
		// 200, 225, 250, 275, 300, 325, 400. The PlayerPrefs write repeats every frame even when
		// nothing changed.
		if (magnettimer.fillAmount == 0) {
			PlayerPrefs.SetFloat ("magnettimer", 20f);
			magbutn.text = "50";
		}
		if (magnettimer.fillAmount == 0.1f) {
			PlayerPrefs.SetFloat ("magnettimer",25f);
			magbutn.text = "100";
		}
		if (magnettimer.fillAmount == 0.2f) {
			PlayerPrefs.SetFloat ("magnettimer",30f);
			magbutn.text = "150";
		}
		if (magnettimer.fillAmount == 0.3f) {
			PlayerPrefs.SetFloat ("magnettimer", 35f);
			magbutn.text = "200";
		}
		if (magnettimer.fillAmount == 0.4f) {
			PlayerPrefs.SetFloat ("magnettimer", 40f);
			magbutn.text = "225";
		}
		if (magnettimer.fillAmount == 0.5f) {
			PlayerPrefs.SetFloat ("magnettimer", 45f);
			magbutn.text = "250";
		}
		if (magnettimer.fillAmount == 0.6f) {
			PlayerPrefs.SetFloat ("magnettimer", 50f);
			magbutn.text = "275";
		}
		if (magnettimer.fillAmount == 0.7f) {
			PlayerPrefs.SetFloat ("magnettimer", 55f);
			magbutn.text = "300";
		}
		if (magnettimer.fillAmount == 0.8f) {
			PlayerPrefs.SetFloat ("magnettimer", 60f);
			magbutn.text = "325";
		}
		if (magnettimer.fillAmount == 0.9f) {
			PlayerPrefs.SetFloat ("magnettimer", 65f);
			magbutn.text = "400";
		}
		// At full level the label is set to an empty string, and no Buy branch matches an empty
		// label, so clicking the button at the top tier does nothing.
		if (magnettimer.fillAmount == 1) {
			PlayerPrefs.SetFloat ("magnettimer", 70f);
			magbutn.text = "";
		}

		// Boost uses the same prices as magnet, but its "boosttimer" starts at 5 for level 0 and
		// rises by 5 per tier to 55 at level 1.
		if (boosttimer.fillAmount == 0) {
			PlayerPrefs.SetFloat ("boosttimer", 5f);
			boostbutn.text = "50";
		}
		if (boosttimer.fillAmount == 0.1f) {
			PlayerPrefs.SetFloat ("boosttimer", 10f);
			boostbutn.text = "100";
		}
		if (boosttimer.fillAmount == 0.2f) {
			PlayerPrefs.SetFloat ("boosttimer", 15f);
			boostbutn.text = "150";
		}
		if (boosttimer.fillAmount == 0.3f) {
			PlayerPrefs.SetFloat ("boosttimer", 20f);
			boostbutn.text = "200";
		}
		if (boosttimer.fillAmount == 0.4f) {
			PlayerPrefs.SetFloat ("boosttimer", 25f);
			boostbutn.text = "225";
		}
		if (boosttimer.fillAmount == 0.5f) {
			PlayerPrefs.SetFloat ("boosttimer", 30f);
			boostbutn.text = "250";
		}
		if (boosttimer.fillAmount == 0.6f) {
			PlayerPrefs.SetFloat ("boosttimer", 35f);
			boostbutn.text = "275";
		}
		if (boosttimer.fillAmount == 0.7f) {
			PlayerPrefs.SetFloat ("boosttimer", 40f);
			boostbutn.text = "300";
		}
		if (boosttimer.fillAmount == 0.8f) {
			PlayerPrefs.SetFloat ("boosttimer", 45f);
			boostbutn.text = "325";
		}
		if (boosttimer.fillAmount == 0.9f) {
			PlayerPrefs.SetFloat ("boosttimer", 50f);
			boostbutn.text = "400";
		}
		if (boosttimer.fillAmount == 1) {
			PlayerPrefs.SetFloat ("boosttimer", 55f);
			boostbutn.text = "";
		}
		// Health mirrors magnet exactly: "healthtimer" runs from 20 to 70 in steps of 5 and uses
		// the same price list.
		if (healthtimer.fillAmount == 0) {
			PlayerPrefs.SetFloat ("healthtimer", 20f);
			healthbutn.text = "50";
		}
		if (healthtimer.fillAmount == 0.1f) {
			PlayerPrefs.SetFloat ("healthtimer", 25f);
			healthbutn.text = "100";
		}
		if (healthtimer.fillAmount == 0.2f) {
			PlayerPrefs.SetFloat ("healthtimer", 30f);
			healthbutn.text = "150";
		}
		if (healthtimer.fillAmount == 0.3f) {
			PlayerPrefs.SetFloat ("healthtimer", 35f);
			healthbutn.text = "200";
		}
		if (healthtimer.fillAmount == 0.4f) {
			PlayerPrefs.SetFloat ("healthtimer", 40f);
			healthbutn.text = "225";
		}
		if (healthtimer.fillAmount == 0.5f) {
			PlayerPrefs.SetFloat ("healthtimer", 45f);
			healthbutn.text = "250";
		}
		if (healthtimer.fillAmount == 0.6f) {
			PlayerPrefs.SetFloat ("healthtimer", 50f);
			healthbutn.text = "275";
		}
		if (healthtimer.fillAmount == 0.7f) {
			PlayerPrefs.SetFloat ("healthtimer", 55f);
			healthbutn.text = "300";
		}
		if (healthtimer.fillAmount == 0.8f) {
			PlayerPrefs.SetFloat ("healthtimer", 60f);
			healthbutn.text = "325";
		}
		if (healthtimer.fillAmount == 0.9f) {
			PlayerPrefs.SetFloat ("healthtimer", 65f);
			healthbutn.text = "400";
		}
		if (healthtimer.fillAmount == 1) {
			PlayerPrefs.SetFloat ("healthtimer", 70f);
			healthbutn.text = "";
		}
	}
	/// <summary>
	/// Button handler that buys the next magnet tier at the price currently shown on magbutn. The
	/// label is the source of truth, so it works correctly only after an Update has set the label
	/// for the current level. Example: with level 0.3 and 250 coins, the label reads "200". The
	/// click leaves 50 coins and saves level 0.4, and the next frame shows the label "225" and a
	/// magnet timer of 40.
	/// </summary>
	public void BuyMagnet(){
		// The checks are separate ifs, not else-ifs. That is harmless because the label changes
		// only in Update, so within one call only the branch matching the current label can run,
		// and one click never buys two tiers.
		if (magbutn.text == "50") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 50) {
				// The total is read again and written back, and the new level is saved as an
				// absolute value rather than added. A repeated click before the next frame
				// therefore buys the same tier again and charges again without raising the level
				// further.
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 50);
				PlayerPrefs.SetFloat ("magamount", 0.1f);
			} else {
				// When coins fall short, nothing is deducted and the shop panel is shown instead.
				ShopPanel.SetActive (true);
			}
		}
		if (magbutn.text == "100") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 100) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 100);
				PlayerPrefs.SetFloat ("magamount", 0.2f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (magbutn.text == "150") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 150) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 150);
				PlayerPrefs.SetFloat ("magamount", 0.3f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (magbutn.text == "200") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 200) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 200);
				PlayerPrefs.SetFloat ("magamount", 0.4f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (magbutn.text == "225") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 225) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 225);
				PlayerPrefs.SetFloat ("magamount", 0.5f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (magbutn.text == "250") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 250) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 250);
				PlayerPrefs.SetFloat ("magamount", 0.6f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (magbutn.text == "275") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 275) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 275);
				PlayerPrefs.SetFloat ("magamount", 0.7f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (magbutn.text == "300") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 300) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 300);
				PlayerPrefs.SetFloat ("magamount", 0.8f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (magbutn.text == "325") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 325) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 325);
				PlayerPrefs.SetFloat ("magamount", 0.9f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		// The top price of 400 sets the level to 1, which empties the label on the next frame and
		// ends further purchases.
		if (magbutn.text == "400") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 400) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 400);
				PlayerPrefs.SetFloat ("magamount", 1f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Same flow as BuyMagnet, driven by boostbutn and saving "boostamount", with the same
	/// price-to-level table.
	/// </summary>
	public void BuyBoost(){
		if (boostbutn.text == "50") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 50) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 50);
				PlayerPrefs.SetFloat ("boostamount", 0.1f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (boostbutn.text == "100") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 100) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 100);
				PlayerPrefs.SetFloat ("boostamount", 0.2f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (boostbutn.text == "150") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 150) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 150);
				PlayerPrefs.SetFloat ("boostamount", 0.3f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (boostbutn.text == "200") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 200) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 200);
				PlayerPrefs.SetFloat ("boostamount", 0.4f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (boostbutn.text == "225") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 225) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 225);
				PlayerPrefs.SetFloat ("boostamount", 0.5f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (boostbutn.text == "250") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 250) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 250);
				PlayerPrefs.SetFloat ("boostamount", 0.6f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (boostbutn.text == "275") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 275) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 275);
				PlayerPrefs.SetFloat ("boostamount", 0.7f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (boostbutn.text == "300") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 300) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 300);
				PlayerPrefs.SetFloat ("boostamount", 0.8f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (boostbutn.text == "325") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 325) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 325);
				PlayerPrefs.SetFloat ("boostamount", 0.9f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (boostbutn.text == "400") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 400) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 400);
				PlayerPrefs.SetFloat ("boostamount", 1f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Same flow as BuyMagnet, driven by healthbutn and saving "healthamount", with the same
	/// price-to-level table.
	/// </summary>
	public void buyhealth(){
		if (healthbutn.text == "50") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 50) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 50);
				PlayerPrefs.SetFloat ("healthamount", 0.1f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (healthbutn.text == "100") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 100) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 100);
				PlayerPrefs.SetFloat ("healthamount", 0.2f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (healthbutn.text == "150") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 150) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 150);
				PlayerPrefs.SetFloat ("healthamount", 0.3f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (healthbutn.text == "200") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 200) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 200);
				PlayerPrefs.SetFloat ("healthamount", 0.4f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (healthbutn.text == "225") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 225) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 225);
				PlayerPrefs.SetFloat ("healthamount", 0.5f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (healthbutn.text == "250") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 250) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 250);
				PlayerPrefs.SetFloat ("healthamount", 0.6f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (healthbutn.text == "275") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 275) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 275);
				PlayerPrefs.SetFloat ("healthamount", 0.7f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (healthbutn.text == "300") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 300) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 300);
				PlayerPrefs.SetFloat ("healthamount", 0.8f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (healthbutn.text == "325") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 325) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 325);
				PlayerPrefs.SetFloat ("healthamount", 0.9f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
		if (healthbutn.text == "400") {
			if (PlayerPrefs.GetInt ("totalcoins") >= 400) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 400);
				PlayerPrefs.SetFloat ("healthamount", 1f);
			} else {
				ShopPanel.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Closes the shop panel opened after a failed purchase.
	/// </summary>
	public void shopBack(){
		
		// Removes the native ad banner registered under "main" through the admob plugin before the
		// panel is hidden.
		admob.Admob.Instance().removeNativeBanner("main");
		ShopPanel.SetActive (false);
	
	}

}
