/*
 * Runs the bicycle shop: Next and Previous move BicycleNumber around the Bicycles array, Update
 * shows only that model and refreshes the coin label and buttons every frame, and ownCar decides
 * between the buy and select buttons from the PlayerPrefs keys "Bicycle" and "Buy1" to "Buy4". A
 * purchase takes two steps: Buy checks the balance and stores buyKey and buyPrice while the
 * confirmation panel is open, then Yes charges those stored values and No only closes the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BuyBicycleScript : MonoBehaviour {

	public GameObject[] Bicycles;
	public AudioSource Purchase;
	public AudioSource click;
	public int BicycleNumber;
	public Text buyText;
	public GameObject buyBtn;
	public GameObject selectBtn;
	public Text cointext;
	public GameObject warning;
	public GameObject purchasewarning;
	public bool Dev;

    string buyKey;
    int buyPrice;

	void Start () {

		Time.timeScale = 1;
		cointext.text = PlayerPrefs.GetInt ("Coin").ToString ();
		// -1 is SleepTimeout.NeverSleep, so the screen stays on while the player is browsing.
		Screen.sleepTimeout = -1;

		buyBtn.SetActive (false);
		warning.SetActive (false);
		purchasewarning.SetActive (false);

		// This runs after the coin label is set, so the Dev balance of 100000 appears on the next
		// Update.
		if (Dev) {
			PlayerPrefs.SetInt ("Coin", 100000);
		}

	}

	void Update () {
		cointext.text = PlayerPrefs.GetInt ("Coin").ToString ();
		ownCar ();
		// Only the entry at BicycleNumber stays active, so the shop shows exactly one model at a
		// time.
		for (int i = 0; i < Bicycles.Length; i++) {

			if (i == BicycleNumber) {
				Bicycles [i].SetActive (true);
			} else {
				Bicycles [i].SetActive (false);
			}

		}

	}

	public void Next () {
		click.Play ();
		buyBtn.SetActive (false);
		// Wraps around at both ends: with 5 bicycles, Next from index 4 goes to 0, and Previous
		// from 0 goes to 4.
		if (BicycleNumber < Bicycles.Length - 1) {
			BicycleNumber++;
		} else {
			BicycleNumber = 0;
		}
		ownCar ();

	}

	public void Previous () {
		click.Play ();
		buyBtn.SetActive (false);
		if (BicycleNumber > 0) {
			BicycleNumber--;
		} else {
			BicycleNumber = Bicycles.Length - 1;
		}
		ownCar ();
	}

	public void ownCar () {

        // The bicycle that is already chosen gets neither button; any other model gets the select
        // button.
        if (PlayerPrefs.GetInt("Bicycle") == BicycleNumber) {

			buyBtn.SetActive (false);
			selectBtn.SetActive (false);

        }else{
            
			buyBtn.SetActive (false);
			selectBtn.SetActive (true);

        }

		// Index 0 has no price branch, so it is always free. For models 1 to 4 that are not yet
		// bought, the price is shown and select is hidden while the buy button is active.
		if (BicycleNumber == 1 && PlayerPrefs.GetInt ("Buy1") == 0) {
			buyText.text = "5000";
			buyBtn.SetActive (true);
			selectBtn.SetActive (!buyBtn.activeInHierarchy);
		} else if (BicycleNumber == 2 && PlayerPrefs.GetInt ("Buy2") == 0) {
			buyText.text = "12000";
			buyBtn.SetActive (true);
			selectBtn.SetActive (!buyBtn.activeInHierarchy);
		} else if (BicycleNumber == 3 && PlayerPrefs.GetInt ("Buy3") == 0) {
			buyText.text = "20000";
			buyBtn.SetActive (true);
			selectBtn.SetActive (!buyBtn.activeInHierarchy);
		} else if (BicycleNumber == 4 && PlayerPrefs.GetInt ("Buy4") == 0) {
			buyText.text = "28000";
			buyBtn.SetActive (true);
			selectBtn.SetActive (!buyBtn.activeInHierarchy);
		}


	}

	public void Buy () { 

		if (BicycleNumber == 1) {
			// The balance must reach the price, so exactly 5000 coins buys it and fewer shows the
			// warning instead.
			if (PlayerPrefs.GetInt ("Coin") >= 5000) {
				// Nothing is charged here. The key and price wait in fields until Yes confirms
				// them.
				purchasewarning.SetActive (true);
				click.Play ();
				buyKey = "Buy1";
				buyPrice = 5000;
			} else {
				StartCoroutine (wait ());
			}
		} else if (BicycleNumber == 2) {
			if (PlayerPrefs.GetInt ("Coin") >= 12000) {
				purchasewarning.SetActive (true);
				click.Play ();
				buyKey = "Buy2";
				buyPrice = 12000;
			} else {
				StartCoroutine (wait ());
			}
		} else if (BicycleNumber == 3) {
			if (PlayerPrefs.GetInt ("Coin") >= 20000) {
				purchasewarning.SetActive (true);
				click.Play ();
				buyKey = "Buy3";
				buyPrice = 20000;
			} else {
				StartCoroutine (wait ());
			}
		} else if (BicycleNumber == 4) {
			if (PlayerPrefs.GetInt ("Coin") >= 28000) {
				purchasewarning.SetActive (true);
				click.Play ();
				buyKey = "Buy4";
				buyPrice = 28000;
			} else {
				StartCoroutine (wait ());
			}

		}
	}
	/// <summary>
	/// Shows the "not enough coins" warning for 1.5 seconds and then hides it again.
	/// </summary>
	IEnumerator wait () {
		warning.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		warning.SetActive (false);
	}

	public void Select () {
		click.Play ();
		PlayerPrefs.SetInt ("Bicycle", BicycleNumber);

	}

	public void Yes (){
		// Marks the model as owned first, then subtracts the price that Buy stored. Buy already
		// checked that the balance covers it.
		PlayerPrefs.SetInt(buyKey , 1);
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") - buyPrice);
		buyBtn.SetActive (false);
		selectBtn.SetActive (!buyBtn.activeInHierarchy);
		Purchase.Play ();
		No ();
	}

	public void No () {
		purchasewarning.SetActive (false);
	}

	public void Back () {
		click.Play ();
		Application.LoadLevelAsync (0);
	}
}
