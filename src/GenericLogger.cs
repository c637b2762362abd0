/*
 * The base logger holds one enable flag per LogMode and does nothing on Init, TearDown or log. The
 * subclasses override log to write to Unity's console, the Console class, a file, an on-screen
 * window or a TCP socket. EvilLogger calls Init once when it collects these components, then
 * checks canILog before each log call.
 */
using UnityEngine;
using System.Collections.Generic;

public class GenericLogger : MonoBehaviour 
{
	public bool logInfo;
	public bool logDebug;
	public bool logWarning;
	public bool logError;

	//empty general constructor
	public virtual void Init()
	{
	}
	
	// tearDown logger function
	public virtual void TearDown()
	{
	}

	// Check if this logger "wants" this type of logmode
	public bool canILog(LogMode _mode)
	{
		// A mode is accepted only when its own flag is set, so with all four flags off the logger
		// stays silent.
		if(logInfo   && _mode==LogMode.info)		return true;
		if(logDebug  && _mode==LogMode.debug)		return true;
		if(logWarning&& _mode==LogMode.warning)		return true;
		if(logError  && _mode==LogMode.error)		return true;
		return false;
	}

	public virtual void log(object _toLog,LogMode _mode)
	{
	}
}


public class ConsoleLogger : GenericLogger 
{
	public override void log(object _toLog,LogMode _mode)
	{
		// Info and debug both go to Debug.Log, so they look the same in Unity's console.
		switch(_mode)
		{
			case LogMode.info:
				Debug.Log(_toLog.ToString());
				break;
			case LogMode.debug:
				Debug.Log(_toLog.ToString());
				break;
			case LogMode.warning:
				Debug.LogWarning(_toLog.ToString());
				break;
			case LogMode.error:
				Debug.LogError(_toLog.ToString());
				break;
		}
	}
}

public class EvilConsoleLogger : GenericLogger 
{	
	public void Start()
	{
	}

	public override void log(object _toLog,LogMode _mode)
	{
		switch(_mode)
		{
		case LogMode.info:
			Console.info(_toLog.ToString());
			break;
		case LogMode.debug:
			Console.debug(_toLog.ToString());
			break;
		case LogMode.warning:
			Console.warning(_toLog.ToString());
			break;
		case LogMode.error:
			Console.error(_toLog.ToString());
			break;
		}
	}
}

public class FileLogger : GenericLogger 
{	
	public string fileName="game.log";
	System.IO.StreamWriter file;

	public void Start()
	{
	}
	
	public void checkFile()
	{
		// Opens lazily in append mode, so lines from earlier runs are kept. The relative fileName
		// resolves against the process working directory.
		if(file==null)
			file=new System.IO.StreamWriter(fileName,true);
	}

	public override void Init()
	{
		checkFile();
	}

	public override void log(object _toLog,LogMode _mode)
	{
		checkFile();
		string _prefix=string.Empty;
		switch(_mode)
		{
			case LogMode.info:
				_prefix="[INFO]\t\t";
				break;
			case LogMode.debug:
				_prefix="[DEBUG]\t\t";
				break;
			case LogMode.warning:
				_prefix="[WARNING]\t\t";
				break;
			case LogMode.error:
				_prefix="[ERROR]\t\t";
				break;
		}
		file.WriteLine(_prefix+_toLog.ToString());
		// Flushing after every line keeps the file current even if the game stops before OnDestroy
		// closes it.
		file.Flush();
	}

	void OnDestroy()
	{
		if(file!=null)
			file.Close();
	}
}

public class OnScreenLogger : GenericLogger
{
	protected class LogLine
	{
		public string text;
		public LogMode mode;
		public LogLine(string _text,LogMode _mode)
		{
			text=_text;
			mode=_mode;
		}
	}
	
	protected List<LogLine> logLines;
	public int lineBuffer=100;

	public Rect windowPosition=new Rect(100,100,500,300);
	Vector2 scrollPos;
	
	public void checkLines()
	{
		if(logLines==null)
			logLines=new List<LogLine>();
	}

	public override void log(object _toLog,LogMode _mode)
	{
		checkLines();
		// Trims before adding, so the list peaks at lineBuffer+1. With 100, the 102nd line drops
		// the oldest and the count stays at 101.
		if(logLines.Count>lineBuffer)
			logLines.RemoveAt(0);
		logLines.Add(new LogLine(_toLog.ToString(),_mode));
		// A y offset far past any content height makes the next draw scroll to the newest line.
		scrollPos=new Vector2(0,1000000);
	}

	void OnGUI()
	{
		checkLines();
		// Window id 10000 keeps this window apart from other GUILayout windows, such as the test
		// window with id 1.
		windowPosition=GUILayout.Window(10000,windowPosition,windowHandler,"Log");		
	}

	void windowHandler(int windowID)
	{
		scrollPos=GUILayout.BeginScrollView(scrollPos);
		GUILayout.BeginVertical();

		foreach(LogLine l in logLines)
		{
			// Copies the label style for each line, so setting its colour leaves the shared skin
			// untouched.
			GUIStyle _style=new GUIStyle(GUI.skin.label);

			switch(l.mode)
			{
				case LogMode.error:
					_style.normal.textColor=Color.red;
					break;
				case LogMode.debug:
					_style.normal.textColor=Color.cyan;
					break;
				case LogMode.warning:
					_style.normal.textColor=Color.yellow;
					break;
				case LogMode.info:
					_style.normal.textColor=Color.white;
					break;
			}

			GUILayout.Label(l.text,_style);
		}

		GUILayout.EndVertical();
		GUILayout.EndScrollView();

		// Make the windows be draggable.
		GUI.DragWindow();
	}
}

public class SocketLogger : GenericLogger
{
	// IP AND PORT
	public string ipAddress;
	public int port;

	bool initialized;

	// socket logging
	System.Net.Sockets.TcpClient myClient;
	System.IO.Stream st = null;
	System.IO.StreamWriter sw = null;

	// coloring codes
	string myRed;
	string myYellow;
	string myCyan;
	string myWhiteB;
	string myWhiteN;

	// end codes
	string esc = "\x1b[";
	string bri = "1";
	string nor = "0";
	string fgColor = "31";
	string bgColor = "40";
	string end = "m";
	string EOL = "|!&";


	public override void Init()
	{
		// Builds ANSI escape sequences. For example, myRed is ESC[1;31;40m, bright red text on a
		// black background, and myWhiteN uses 0 for normal intensity.
		myRed = esc+bri+";31;"+bgColor+end;
		myYellow = esc+bri+";33;"+bgColor+end;
		myCyan = esc+bri+";36;"+bgColor+end;
		myWhiteB = esc+bri+";37;"+bgColor+end;
		myWhiteN = esc+nor+";37;"+bgColor+end;

		try
		{
			// If connecting fails, sw stays null and every later send ends in the catch in mySend.
			myClient = new System.Net.Sockets.TcpClient(ipAddress,port);
			st = myClient.GetStream();
			sw = new System.IO.StreamWriter(st);
			sw.AutoFlush = true;
			// These four calls go straight to this log method and skip canILog, so the banner is
			// sent whatever the flags are.
			log("Evil",LogMode.error);
			log("Socket",LogMode.warning);
			log("Logger",LogMode.info);
			log("-START-",LogMode.debug);
		}
		catch(System.Exception e)
		{
			Debug.LogError("Socket Logger: can't connect to "+ipAddress+":"+port);
		}

	}

	// send over network function
	private void mySend(string _str)
	{
		try{
			// Each message ends by resetting to normal white, then the EOL marker, which separates
			// consecutive messages in the stream.
			sw.Write(_str+myWhiteN+EOL);
		}
		catch(System.Exception e)
		{
			Debug.LogError("Socket Logger: send error");
		}
	}


	// we log
	public override void log(object _toLog,LogMode _mode)
	{
		switch(_mode)
		{
			case LogMode.info:
				mySend(myWhiteB+_toLog.ToString());
				break;
			case LogMode.debug:
				mySend(myCyan+_toLog.ToString());
				break;
			case LogMode.warning:
				mySend (myYellow+_toLog.ToString());
				break;
			case LogMode.error:
				mySend(myRed+_toLog.ToString());
				break;
		}
	}
	
	public void OnDestroy()
	{
		// There is nothing to stop when Init never created a client. The stream and client are
		// closed only if the stream was obtained.
		if(myClient == null) return;
		mySend("EvilSocketLogger -STOP-");
		if(st!=null)
		{
			st.Close();
			myClient.Close();
		}
	}
}
