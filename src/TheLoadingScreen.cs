/*
 * Keeps one loading screen alive across scene loads, showing a random picture and the Android
 * spinner while a level loads. It also passes analytics and banner-ad requests to a native Java
 * class after short delays. Load starts the sequence, and StopLoading must be called afterwards to
 * hide the picture and spinner.
 */
using UnityEngine;
using System.Collections;

public class TheLoadingScreen : MonoBehaviour
{
	public Texture2D[] texture;
	public static AndroidJavaClass AdClass;
	public static bool oneShot;
	public static bool oneShot2;
	
	static TheLoadingScreen instance = null;

	void Awake()
	{
		if (instance)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;

		// The GUITexture starts hidden, and its position is in viewport units, so 0.5, 0.5 centres
		// it.
		gameObject.AddComponent<GUITexture>().enabled = false;
		transform.position = new Vector3(0.5f, 0.5f, -1);

		// Keeping this object across the level change keeps the coroutine and AdClass running.
		DontDestroyOnLoad(this);
		
		AdClass = new AndroidJavaClass("com.teltaria.towerdefense.Ads");
	}
	
	public static void Load(string name)
	{
		instance.StartCoroutine(MyCoroutine(name));
		// The coroutine has already chosen the picture up to its first yield, and memory is freed
		// before the level loads.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	
	static bool NoInstance()
	{
		if (!instance) Debug.LogError("Loading Screen is not existing in scene.");
		return instance;
	}
	
	public static IEnumerator MyCoroutine(string mapName)
	{
		instance.guiTexture.texture = instance.texture[Random.Range(0, instance.texture.Length)];

		yield return null;

		GUI.depth = 100;
		instance.guiTexture.enabled = true;
		
		// Waiting 25 frames lets the picture be drawn before LoadLevel replaces the scene.
		for (int i = 0; i < 25; i++) yield return null;

		Application.LoadLevel(mapName);

		yield return new WaitForSeconds(0.5f);
	}
	
	public static void StopLoading()
	{
		Handheld.StopActivityIndicator();
		instance.guiTexture.enabled = false;
	}
	
	public static void activateAnalytics()
	{
		// The flags are static and never reset, so analytics start and stop at most once per run.
		if(!oneShot)
		{
			oneShot = true;
			instance.StartCoroutine(activateAnalyticsCoroutine());
		}
	}

	public static void stopAnalytics()
	{
		if(!oneShot2)
		{
			oneShot2 = true;
			instance.StartCoroutine(stopAnalyticsCoroutine());
		}
	}

	public static void turnOnAds()
	{
		instance.StartCoroutine(turnOnAdsCoroutine());
	}
	public static void turnOffAds()
	{
		instance.StartCoroutine(turnOffAdsCoroutine());
	}
	
	public static IEnumerator activateAnalyticsCoroutine()
	{
		yield return new WaitForSeconds(0.5f);
		AdClass.CallStatic("startMenuAnalytics");
		yield return null;
		yield return null;
	}
	
	public static IEnumerator stopAnalyticsCoroutine()
	{
		yield return new WaitForSeconds(0.5f);
		AdClass.CallStatic("stopAnalytics");
		yield return null;
		yield return null;
	}
	
	public static IEnumerator turnOnAdsCoroutine()
	{
		yield return new WaitForSeconds(1f);
		AdClass.CallStatic("setupAdsTopBannerStatic");
		yield return null;
	}
	
	public static IEnumerator turnOffAdsCoroutine()
	{
		// Removal calls the native side at once, while turning ads on waits one second.
		AdClass.CallStatic("RemoveAdMobview");
		yield return null;
	}
}
