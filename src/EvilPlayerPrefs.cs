using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// PlayerPrefs clone for save/restore serializable object data 
/// </summary>
public class EvilPlayerPrefs
{
	/// <summary>
	/// Name of Publisher writing in persistent path
	/// </summary>
    public static string publisherName = "JalvaVo";
    
	/// <summary>
	/// Application name writing in persistent path
	/// </summary>
	public static string applicationName = "Default";
	
	/// <summary>
	/// The data object. after Init() it is ready to use and contain saved/restored Serializable objects
	/// </summary>
    public static Dictionary<string, string> data = new Dictionary<string, string>();
	
	/// <summary>
	/// Debug prints enabling/disabling
	/// </summary>
    protected static bool debug = false;
    protected static bool alreadyRead = false;

    /// <summary>
    /// You don't need to use this function directly.
    /// Called by every Set/Get functions
    /// Only the first time it was called will load saved data
    /// After that, calls will do nothing.
    /// </summary>
    protected static void Init()
    {
        // Loads from disk only on the first call. Later calls keep the in-memory data.
        if (!alreadyRead)
        {
            if (debug)
                EvilLogger.log("EvilPlayerPrefs.Init");
            alreadyRead = true;
            Load();
        }
    }

    // SETTING

    public static void SetString(string id, string value)
    {
        if (debug)
            EvilLogger.log(".Setstring " + id + " " + value);

        Init();
        // Every set rewrites the whole file straight away.
        data[id] = value;
        Save();
    }

    // GETTING

    public static string GetString(string id)
    {
        if (debug)
            EvilLogger.log(".Getstring " + id);

        Init();
        // A missing key returns an empty string, so it cannot be told apart from a stored empty
        // value without HasKey.
        if (data.ContainsKey(id))
            return data[id];
        return string.Empty;
    }

	///////
	public static void SetInt(string id, int value)
	{
		if (debug)
			EvilLogger.log(".SetInt " + id + " " + value);
		
		Init ();
		// Stored as text using the current culture.
		data[id]=value.ToString();
		Save ();
	}
	
	public static int GetInt(string id)
	{
		if (debug)
			EvilLogger.log(".GetInt " + id,LogMode.warning);
		
		Init ();
		if(data.ContainsKey (id))
			return Convert.ToInt32(data[id]);
		return 0;
	}
	////////
	public static void SetFloat(string id,float value)
	{
		if (debug)
			EvilLogger.log(".SetFloat " + id + " "+value);
		
		Init ();
		data[id]=value.ToString();
		Save ();
	}
	
	public static float GetFloat(string id)
	{
		if (debug)
			EvilLogger.log ( ".GetFloat " + id);
		
		Init ();
		if(data.ContainsKey (id))
			return (float)Convert.ToDouble(data[id]);
		return 0;
	}

	///////
	public static bool HasKey(string id)
	{
		if (debug)
			EvilLogger.log ( ".HasKey " + id);
		
		Init ();
		return data.ContainsKey (id);
	}
	
	public static void DeleteKey(string id)
	{
		if (debug)
			EvilLogger.log ( ".DeleteKey " + id);
		
		Init ();
		if(HasKey (id))
			data.Remove(id);
		Save ();
	}
	
	public static void DeleteAll()
	{
		if (debug)
			EvilLogger.log ( ".DeleteAll");
		// Skips Init, so a later Init still loads the old file contents unless Save has already
		// overwritten them.
		data.Clear ();
		Save ();
	}


    //DISK IO

    public static void Load()
    {
        if (debug)
            EvilLogger.log("EvilPlayerPrefs.Load", LogMode.error);


        string _path = Application.persistentDataPath;
        if (debug)
            EvilLogger.log("Path: " + _path, LogMode.error);
        // The file name depends on publisherName and applicationName, so change them before the
        // first access.
        string _fname = publisherName + "_" + applicationName;
        if (debug)
            EvilLogger.log("Filename: " + _fname, LogMode.error);

        if (debug)
            EvilLogger.log("Load from: " + _path + "/" + _fname, LogMode.error);

        if (!File.Exists(_path + "/" + _fname))
        {
            EvilLogger.log("FILE DO NOT EXISTS");
            return;
        }

        if (debug)
            EvilLogger.log("Go", LogMode.error);


        StreamReader sr = new StreamReader(_path + "/" + _fname);
        if (debug)
            EvilLogger.log("Streamreader created (" + _path + "/" + _fname + ")");
        string _datatoread = sr.ReadToEnd();
        sr.Close();
        if (debug)
            EvilLogger.log("Closed");
        if (debug)
            EvilLogger.log("datatoread");
        // Replaces the whole dictionary, including anything set before loading; a file that is
        // empty or not whole JSON leaves it as it is.
        try
        {
            data = JsonMapper.ToObject<Dictionary<string, string>>(_datatoread) ?? data;
        }
        catch (JsonException)
        {
            EvilLogger.log("FILE IS NOT JSON", LogMode.error);
        }
        if (debug)
            EvilLogger.log("JSoned");
    }

	public static void Save()
	{
		if (debug)
			EvilLogger.log("EvilPlayerPrefs.Save");
		
		string _path=Application.persistentDataPath;
		string _fname=publisherName+"_"+applicationName;

		if (debug)
			EvilLogger.log ("Save from: "+_path+"/"+_fname);
		
		string _text=JsonMapper.ToJson(data);
		
		// Truncates and rewrites the whole file.
		StreamWriter sw=new StreamWriter(_path+"/"+_fname);
		sw.Write (_text);
		sw.Close ();
		
		if (debug)
			EvilLogger.log("Evilplayerprefs SAVED");
	}
}
