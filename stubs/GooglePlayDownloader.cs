// Stand-in for the store's expansion-file plugin (a device, not that plugin): the host's
// --android and --obb-dir say whether this is Android and where the expansion folder is.
using System.IO;

public class GooglePlayDownloader
{
	public static bool runningOnAndroid;
	/// <summary>The expansion folder; null when the device has no storage.</summary>
	public static string expansionFilePath;

	public static bool RunningOnAndroid()
	{
		return runningOnAndroid;
	}

	public static string GetExpansionFilePath()
	{
		return expansionFilePath;
	}

	/// <summary>The main .obb file in the folder, or null when there is none.</summary>
	public static string GetMainOBBPath(string expPath)
	{
		if (expPath == null || !Directory.Exists(expPath)) return null;
		string[] found = Directory.GetFiles(expPath, "main.*.obb");
		return found.Length > 0 ? found[0] : null;
	}
}
