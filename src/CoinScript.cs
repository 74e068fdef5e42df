using UnityEngine;

/// <summary>
/// The player's coin balance, kept in PlayerPrefs under "coins".
/// </summary>
public class CoinScript
{
	// Granted once, on the first launch.
	public const int POST_INSTALL_COINS = 500;

	// A negative fee adds to the balance.
	public static void payMatchFee(int fee){
		addCoins(-fee);
	}

	public static void awardMatchWinnerPurse(int purse){
		addCoins(purse);
	}

	public static void awardCoinsPostInstall(){
		addCoins(POST_INSTALL_COINS);
	}

	private static void addCoins(int coins){
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")+coins);
	}
}
