namespace SyderRetro
{
	/// <summary>
	/// The game's trace lines, written through EvilLogger at the matching level.
	/// </summary>
	public static class Trace
	{
		public static void Log(string message) {
			EvilLogger.log(message, LogMode.info);
		}

		public static void LogWarning(string message) {
			EvilLogger.log(message, LogMode.warning);
		}

		public static void LogError(string message) {
			EvilLogger.log(message, LogMode.error);
		}
	}
}
