/// <summary>
/// The engine's text console behind EvilConsoleLogger: each line goes to the standard output with its
/// level. It writes directly, never through EvilLogger, which is what feeds it.
/// </summary>
public static class Console {

	public static void info(string message) {
		write(ConsoleLogLevel.Info, message);
	}

	public static void debug(string message) {
		write(ConsoleLogLevel.DebugMessage, message);
	}

	public static void warning(string message) {
		write(ConsoleLogLevel.Warning, message);
	}

	public static void error(string message) {
		write(ConsoleLogLevel.Error, message);
	}

	static void write(ConsoleLogLevel level, string message) {
		System.Console.WriteLine("[" + level + "] " + message);
	}
}
