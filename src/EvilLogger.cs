/*
 * Routes messages to every GenericLogger component on the loggingProfile object, and each of those
 * filters by LogMode. The scene's EvilLogger is found lazily on first use of Self, which also runs
 * Init on those loggers once. With DebugLogRedirection set, Unity's own log output is fed through
 * the same path.
 */
using UnityEngine;

public class EvilLogger : MonoBehaviour 
{

	protected GenericLogger[] loggers;
	protected static EvilLogger logger;
		
	public Transform loggingProfile;
	public bool DebugLogRedirection;

	public static EvilLogger Self
	{
		get
		{
			if(logger == null)
			{
				logger=FindObjectOfType(typeof(EvilLogger)) as EvilLogger;
				if(logger.loggingProfile!=null)
				{
					logger.loggers=logger.loggingProfile.gameObject.GetComponents<GenericLogger>();
					foreach(GenericLogger l in logger.loggers)
					{
						l.Init ();
					}
				}
			}
			return logger;
		}
	}

	public void Awake()
	{
		// catch default logs
		if(DebugLogRedirection)
			Application.RegisterLogCallback(new Application.LogCallback(HandleLog));
	}

	// redirect default logs
	public void HandleLog( string logString, string stackTrace, LogType type ) 
	{
		// Unmapped log types fall back to info, and exceptions get their stack trace appended on a
		// new line.
		LogMode _mode=LogMode.info;
		switch(type)
		{
			case LogType.Log:
				_mode=LogMode.info;
				break;
			case LogType.Assert:
				_mode=LogMode.debug;
				break;
			case LogType.Warning:
				_mode=LogMode.warning;
				break;
			case LogType.Exception:
				logString+="\n"+stackTrace;
				_mode=LogMode.error;
				break;
			case LogType.Error:
				_mode=LogMode.error;
				break;
		}
		log(logString,_mode);
	}

	public static void log(object _toLog,LogMode _mode)
	{
		foreach(GenericLogger l in Self.loggers)
		{
			// Each logger decides on its own, so one message can reach several outputs or none.
			if(l.canILog(_mode))
				l.log(_toLog,_mode); 
		}
	}

	public static void log(object _toLog)
	{
		log(_toLog,LogMode.info);
	}

	/// <summary>
	/// Gathers hardware and graphics capabilities into one multi-line message logged at info level.
	/// </summary>
	public static void logSystemInfo()
	{
		string _info=
			"Platform: "+SystemInfo.operatingSystem+"\n" +
			"Memory: "+SystemInfo.systemMemorySize+"\n" +
			"VRAM: "+SystemInfo.graphicsMemorySize+"\n" +
			"Shader Level: "+SystemInfo.graphicsShaderLevel+"\n" +
			"Shadows: "+(SystemInfo.supportsShadows?"YES":"NO")+"\n" +
			"RenderTextures: "+(SystemInfo.supportsRenderTextures?"YES":"NO")+"\n" +
			"ImageEffects: "+(SystemInfo.supportsImageEffects?"YES":"NO")+"\n" +
			"FillRate: "+SystemInfo.graphicsPixelFillrate+"\n" +
			"RenderTargets: "+SystemInfo.supportedRenderTargetCount;

		log(_info);
	}
}
