/*
 * A persistent component on the app-stats prefab that talks to the global statistics server at
 * url. The set methods add to local counts waiting to be sent; sendTheAppStatsData takes them into
 * a query, sets them to 0 and marks the totals held as stale.
 * initializeTheAppStatsData fetches the server's 13 totals, which getTheAppStatsDataValue hands out
 * as strings in the first 13 of the statistics screen's 14 slots, in the order it shows them: total
 * points, app run time, lives lost, maps played, maps unlocked, waves played, money gained, money
 * spent, coins gained, coins spent, enemies killed, towers built and shop upgrades bought.
 */
using UnityEngine;
using System.Collections;

public class AppStatsManager : MonoBehaviour
{
	public string url = "http://127.0.0.1:8765/";

	static AppStatsManager instance = null;

	private static int appRunTime;
	private static int coinsSpent;
	private static int mapsUnlocked;
	private static int mapsPlayed;
	private static int shopUpgradesBought;

	private static bool sending = false;
	private static bool dataRead = false;
	private static bool dataError = false;
	private static string[] appStatsData = new string[14];
	private static Coroutine getDataCoroutine;

	void Awake()
	{
		if (instance)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this);
	}

	public static void setAppRunTime(int seconds)
	{
		appRunTime += seconds;
	}

	public static void setCoinsSpent(int coins)
	{
		coinsSpent += coins;
	}

	public static void setNumberOfMapsUnlocked(int maps)
	{
		mapsUnlocked += maps;
	}

	public static void setNumberOfMapsPlayed(int maps)
	{
		mapsPlayed += maps;
	}

	public static void setShopUpgradesBought(int upgrades)
	{
		shopUpgradesBought += upgrades;
	}

	public static bool isThereInternet()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public static void sendTheAppStatsData()
	{
		dataRead = false;
		instance.StartCoroutine(sendTheAppStatsDataCoroutine());
	}

	static IEnumerator sendTheAppStatsDataCoroutine()
	{
		sending = true;
		WWW www = new WWW(instance.url + "?appRunTime=" + appRunTime + "&mapsPlayed=" + mapsPlayed + "&mapsUnlocked=" + mapsUnlocked + "&coinsSpent=" + coinsSpent + "&shopUpgradesBought=" + shopUpgradesBought);
		appRunTime = 0;
		coinsSpent = 0;
		mapsUnlocked = 0;
		mapsPlayed = 0;
		shopUpgradesBought = 0;
		yield return www;
		sending = false;
	}

	public static void initializeTheAppStatsData()
	{
		dataRead = false;
		dataError = false;
		getDataCoroutine = instance.StartCoroutine(getTheAppStatsDataCoroutine());
	}

	static IEnumerator getTheAppStatsDataCoroutine()
	{
		// A send still on its way is waited for, so the totals include it.
		while (sending)
		{
			yield return null;
		}
		WWW www = new WWW(instance.url);
		yield return www;
		string[] values = www.error == null ? www.text.Trim().Split(',') : new string[0];
		if (values.Length == appStatsData.Length - 1)
		{
			values.CopyTo(appStatsData, 0);
		}
		else
		{
			dataError = true;
		}
		dataRead = true;
	}

	public static void CancelGetAppStatsDataCoroutine()
	{
		instance.StopCoroutine(getDataCoroutine);
	}

	public static bool isTheAppStatsDataRead()
	{
		return dataRead;
	}

	public static bool doWeHaveAnError()
	{
		return dataError;
	}

	public static string[] getTheAppStatsDataValue()
	{
		return (string[])appStatsData.Clone();
	}
}
