/*
 * Static helpers keep the player's coins and shop upgrades in PlayerPrefs. Each of the five
 * upgrades is stored as the percent it gives; buying one raises it by upgradeStep percent at a
 * price of upgradePrice coins times the level it is bought at, so every upgrade costs more than the
 * last. Upgrades are "on" until toggled off.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour
{
	/// <summary>
	/// Each purchase adds upgradeStep percent. The price grows by upgradePrice for each step
	/// already owned.
	/// </summary>
	private static int upgradeStep = 5;
	private static int upgradePrice = 10;

	public static int getCurrentCoins()
	{
		return PlayerPrefs.GetInt("currentCoins", 0);
	}

	public static void removeCurrentCoints(int amount)
	{
		PlayerPrefs.SetInt("currentCoins", getCurrentCoins() - amount);
	}

	public static string getCurrentUpgradeStatus()
	{
		// "on" when the key has never been written.
		return PlayerPrefs.GetString("areUpgradesOn", "on");
	}

	public static void toggleUpgradesOnOrOff()
	{
		// Any stored value other than "on" switches to "on".
		if (getCurrentUpgradeStatus() == "on") {
			PlayerPrefs.SetString("areUpgradesOn", "off");
		} else {
			PlayerPrefs.SetString("areUpgradesOn", "on");
		}
	}

	/// <summary>
	/// The key is the upgrade's name plus "Upgrade", such as "TowerRangeUpgrade". It is 0 until
	/// something is stored.
	/// </summary>
	private static int getUpgrade(string upgrade)
	{
		return PlayerPrefs.GetInt(upgrade + "Upgrade", 0);
	}

	private static int getNextUpgrade(string upgrade)
	{
		return getUpgrade(upgrade) + upgradeStep;
	}

	/// <summary>
	/// The level is the percent divided by the step, using integer division. At 0% the price is 10
	/// × (0 + 1) = 10, and at 15% it is 10 × (3 + 1) = 40. A stored 7 gives 10 × (1 + 1) = 20.
	/// </summary>
	private static int getNextPrice(string upgrade)
	{
		return upgradePrice * (getUpgrade(upgrade) / upgradeStep + 1);
	}

	/// <summary>
	/// Stores the percent as given; nothing here checks that it is a multiple of upgradeStep.
	/// </summary>
	private static void setUpgrade(string upgrade, int percent)
	{
		PlayerPrefs.SetInt(upgrade + "Upgrade", percent);
	}

	/// <summary>
	/// Each public group fixes the key for one of the five upgrades and passes it to the private
	/// helpers above.
	/// </summary>
	public static int getCurrentStartingMoneyUpgrade()
	{
		return getUpgrade("StartingMoney");
	}

	public static int getNextStartingMoneyUpgrade()
	{
		return getNextUpgrade("StartingMoney");
	}

	public static int getNextStartingMoneyPrice()
	{
		return getNextPrice("StartingMoney");
	}

	public static void setCurrentStartingMoneyUpgrade(int percent)
	{
		setUpgrade("StartingMoney", percent);
	}

	public static int getCurrentTowerRangeUpgrade()
	{
		return getUpgrade("TowerRange");
	}

	public static int getNextTowerRangeUpgrade()
	{
		return getNextUpgrade("TowerRange");
	}

	public static int getNextTowerRangePrice()
	{
		return getNextPrice("TowerRange");
	}

	public static void setCurrentTowerRangeUpgrade(int percent)
	{
		setUpgrade("TowerRange", percent);
	}

	public static int getCurrentTowerDamageUpgrade()
	{
		return getUpgrade("TowerDamage");
	}

	public static int getNextTowerDamageUpgrade()
	{
		return getNextUpgrade("TowerDamage");
	}

	public static int getNextTowerDamagePrice()
	{
		return getNextPrice("TowerDamage");
	}

	public static void setCurrentTowerDamageUpgrade(int percent)
	{
		setUpgrade("TowerDamage", percent);
	}

	public static int getCurrentHealthUpgrade()
	{
		return getUpgrade("Health");
	}

	public static int getNextHealthUpgrade()
	{
		return getNextUpgrade("Health");
	}

	public static int getNextHealthPrice()
	{
		return getNextPrice("Health");
	}

	public static void setCurrentHealthUpgrade(int percent)
	{
		setUpgrade("Health", percent);
	}

	public static int getCurrentCriticalHitUpgrade()
	{
		return getUpgrade("CriticalHit");
	}

	public static int getNextCriticalHitUpgrade()
	{
		return getNextUpgrade("CriticalHit");
	}

	public static int getNextCriticalHitPrice()
	{
		return getNextPrice("CriticalHit");
	}

	public static void setCurrentCriticalHitUpgrade(int percent)
	{
		setUpgrade("CriticalHit", percent);
	}
}
