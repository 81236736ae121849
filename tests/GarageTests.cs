/*
 * Checks the garage's browsing, buying and selecting through button presses and waits, with each
 * test loading its scene first. Results are read from the Price and Coin texts and from the Coin,
 * Buy and Bicycle keys in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Play {

	static int Shown () {
		return Get<BuyBicycleScript> ().BicycleNumber;
	}

	[Fact]
	public void BrowsingShowsOneBicycleWithItsButton () {
		Load (1);
		Assert.False (On ("Buy"));
		Assert.False (On ("Select"));
		Press ("Next");
		Wait (Frame);
		Assert.True (On ("Bicycle1"));
		Assert.False (On ("Bicycle0"));
		Assert.True (On ("Buy"));
		Assert.Equal ("5000", Text ("Price"));
		Assert.False (On ("Select"));
		// Marking bicycle 2 as owned makes the next bicycle show Select instead of Buy.
		PlayerPrefs.SetInt ("Buy2", 1);
		Press ("Next");
		Assert.False (On ("Buy"));
		Assert.True (On ("Select"));
	}

	[Fact]
	public void NextAndPreviousWrapAtBothEnds () {
		Load (1);
		// Previous from bicycle 0 wraps to 4, priced 28000, and Next from 4 wraps back to 0.
		Press ("Previous");
		Assert.Equal (4, Shown ());
		Assert.Equal ("28000", Text ("Price"));
		Press ("Next");
		Assert.Equal (0, Shown ());
	}

	[Fact]
	public void BuyingAtExactlyThePriceAsksThenTakesIt () {
		Load (1);
		// This is exactly bicycle 1's price of 5000, so the purchase goes through and leaves 0
		// coins.
		PlayerPrefs.SetInt ("Coin", 5000);
		Press ("Next");
		Press ("Buy");
		Assert.True (On ("PurchaseWarning"));
		Press ("No");
		Assert.False (On ("PurchaseWarning"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Buy1"));
		Press ("Buy");
		Assert.Contains ("AudioSource Purchase plays", Printed (() => Press ("Yes")));
		Assert.False (On ("PurchaseWarning"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Buy1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Coin"));
		Assert.False (On ("Buy"));
		Assert.True (On ("Select"));
	}

	[Fact]
	public void OneCoinShortWarnsForAMomentAndBuysNothing () {
		Load (1);
		PlayerPrefs.SetInt ("Coin", 11999);
		Press ("Next");
		Press ("Next");
		Press ("Buy");
		Assert.True (On ("Warning"));
		Assert.False (On ("PurchaseWarning"));
		// The warning is still on after 1.4 s and off by 1.6 s.
		Wait (1.4f);
		Assert.True (On ("Warning"));
		Wait (0.2f);
		Assert.False (On ("Warning"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Buy2"));
		Assert.Equal (11999, PlayerPrefs.GetInt ("Coin"));
	}

	[Fact]
	public void SelectedBicycleStartsTheNextLevel () {
		Load (1);
		Press ("Next");
		Press ("Next");
		Press ("Select");
		Assert.Equal (2, PlayerPrefs.GetInt ("Bicycle"));
		Press ("Back");
		Wait (Frame);
		Assert.Equal (0, Application.loadedLevel);
		// After LevelPress and one frame, the game's player is the bicycle saved under Bicycle.
		Press ("LevelPress", 0);
		Wait (Frame);
		Assert.Equal ("Bicycle2", Get<GameManager> ().player.name);
		Assert.True (On ("Bicycle2"));
	}

	[Fact]
	public void DevSwitchGivesCoins () {
		Load (0);
		Press ("Cars");
		Wait (Frame);
		// Turning Dev on gives 100000 coins within two frames, and the Coin text shows them too.
		Get<BuyBicycleScript> ().Dev = true;
		Wait (2 * Frame);
		Assert.Equal (100000, PlayerPrefs.GetInt ("Coin"));
		Assert.Equal ("100000", Text ("Coin"));
	}
}
