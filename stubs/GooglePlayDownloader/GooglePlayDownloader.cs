// Stand-in for the store's expansion-file downloader, a device and store service that can't be had
// here: it answers from the folder that expansionFolder names (the host's setting) and cannot
// download anything.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	public static string expansionFolder = "";

	public static string GetExpansionFilePath()
	{
		return expansionFolder;
	}

	// The main expansion file is named main.<version>.<package>.obb.
	public static string GetMainOBBPath(string expansionFilePath)
	{
		if (!Directory.Exists(expansionFilePath))
			return null;
		string[] found = Directory.GetFiles(expansionFilePath, "main.*.obb");
		return found.Length > 0 ? found[0] : null;
	}

	public static bool OBBExists(string expansionFilePath)
	{
		return GetMainOBBPath(expansionFilePath) != null;
	}

	public static void FetchOBB()
	{
		Debug.Log("GooglePlayDownloader: no store here, the expansion file can't be downloaded");
	}
}
