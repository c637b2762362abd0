// Stand-in for GooglePlayDownloader (the Android expansion-file helper, global namespace) that
// AssetBundleLoader and OBBEasyDownloader call. Compile-only declarations so far.
using System;

public static class GooglePlayDownloader
{
	public static string GetExpansionFilePath() {
		throw new NotImplementedException("issue 3");
	}

	public static string GetMainOBBPath(string expansionFilePath) {
		throw new NotImplementedException("issue 3");
	}

	public static bool OBBExists(string expansionFilePath) {
		throw new NotImplementedException("issue 3");
	}

	public static void FetchOBB() {
		throw new NotImplementedException("issue 14");
	}
}
