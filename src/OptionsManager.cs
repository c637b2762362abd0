/*
 * Keeps game options in public static fields backed by EvilPlayerPrefs keys. saveOptions writes
 * the keys, and loadOptions reads them back, applying quality and, on request, resolution, and
 * keeping the static values wherever a key is missing. The two getAvailable methods return
 * filtered lists of resolutions and quality names and record the position of the current one as
 * startingRes or startingQuality, so those indexes are only meaningful after the lists are built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using SyderRetro;
public class OptionsManager
{
	/// <summary>
	/// Stays -1 until getAvailableResolutions finds the current screen size among the listed
	/// resolutions.
	/// </summary>
	public static int startingRes = -1;
	public static int startingQuality = 5;
	public static int musicVolume = 5;
	public static int sfxVolume = 5;
	public static int difficulty = 1;
	public static bool startingFullScreen = true;





	public static void saveOptions(Resolution res, bool fullScreen, int quality, int music, int sfx)
	{
		EvilLogger.log("OptionsManagger.saveOptions(start)");

		EvilPlayerPrefs.SetInt("QualityLevel" , quality);
		EvilPlayerPrefs.SetInt("ScreenW", res.width);
		EvilPlayerPrefs.SetInt("ScreenH", res.height);
		EvilPlayerPrefs.SetInt("FullScreen", fullScreen ? 1:0);
		EvilPlayerPrefs.SetInt("MusicVolume", music);
		EvilPlayerPrefs.SetInt("SfxVolume", sfx);
		// Difficulty is not a parameter; the current static value is stored.
		EvilPlayerPrefs.SetInt("Difficulty", difficulty);

		musicVolume = music;
		sfxVolume = sfx;
		
		EvilLogger.log("OptionsManagger.saveOptions(end)");
	}



	public static SyderPlatform getPlatform()
	{
		// Uses the presence of a scene object with this name as the platform marker;
		// GameObject.Find returns null when it is absent.
		if(GameObject.Find("___build.OSXAPPSTORE"))
			return SyderPlatform.OsxAppStore;
		
		return SyderPlatform.NotIdentified;
	}

	public static List<Resolution> getAvailableResolutions()
	{
		List<Resolution> retval = new List<Resolution>();
		
		
		int i = 0;
		foreach(Resolution res in Screen.resolutions)
		{
		
			
			// Only sizes of at least 1024x720 are listed, and i counts only those, so startingRes
			// indexes the returned list: from 800x600, 1024x768 and 1920x1080 on a 1920x1080
			// screen, the list has two entries and startingRes is 1.
			if(res.width >= 1024 && res.height >=720)
			{
				if(res.width == Screen.width && res.height == Screen.height)
					startingRes = i;
				
				retval.Add(res);
				i++;
			}
		}

		return retval;
	}
	
	public static List<string> getAvailableQualities()
	{
		List<string> retval = new List<string>();
		
		
		int i = 0;
		foreach(string q in QualitySettings.names)
		{
			// Names starting with "m_" are hidden, and the index counts only visible names.
			if(!q.StartsWith("m_"))
			{
				// If the active level is hidden, startingQuality keeps its previous value.
				if(q==QualitySettings.names[QualitySettings.GetQualityLevel()])
					startingQuality = i;
				
				retval.Add(q);
				
				i++;
			}
		}
		
		return retval;
	}
	
	
	public static void loadOptions(bool changeRes)
	{


		//QUALITY
		int quality = getSelectedQualityLevel();
		setQualityLevel(quality);
		
		//WINDOW
		bool fullscreen = startingFullScreen;
		EvilLogger.log("loadOptions: fullscreen");
		// Without a saved key, fullscreen falls back to startingFullScreen.
		if(EvilPlayerPrefs.HasKey("FullScreen"))
		{
			fullscreen = EvilPlayerPrefs.GetInt("FullScreen")==1 
				? true: false;
			
		}
			
			
		//RESOLUTION
		EvilLogger.log("loadOptions: resolution");
		Resolution res = getSelectedResolution();
		// Resolution and fullscreen are applied together, and only when changeRes is true.
		if(changeRes)
			setResolution(res.width, res.height, fullscreen);


		//MUSIC VOLUME
		EvilLogger.log("loadOptions: musicvolume");
		if(EvilPlayerPrefs.HasKey("MusicVolume"))
		{
			musicVolume = EvilPlayerPrefs.GetInt("MusicVolume");
		}		
		
		
		//SFX VOLUME
		EvilLogger.log("loadOptions: sfxvolume");
		if(EvilPlayerPrefs.HasKey("SfxVolume"))
		{
			sfxVolume = EvilPlayerPrefs.GetInt("SfxVolume");
		}
		
		
		//DIFFICULTY
		EvilLogger.log("loadOptions: difficulty", LogMode.error);
		if(EvilPlayerPrefs.HasKey("Difficulty"))
		{
			difficulty = EvilPlayerPrefs.GetInt("Difficulty");
		}
		else
		{
			// With no saved difficulty, the config default replaces the static value.
			difficulty = SyderRetro.SyderRetroDef.Self.Config.DifficultyDefault;
		}
		EvilLogger.log("loadOptions: end; DIFFICULTY=" + difficulty , LogMode.error);
	}


	public static void setResolution(int w, int h, bool fullScreen)
	{
		Screen.SetResolution(w, h, fullScreen);
	}

	public static void setQualityLevel(int quality)
	{


		Trace.Log("OptionsManagaer: Quality = 5");
		quality = 5;
		QualitySettings.SetQualityLevel(quality);
		Shader.globalMaximumLOD = 200;
		Trace.Log("Shader global LOD = " + Shader.globalMaximumLOD);

	}

	public static Resolution getSelectedResolution()
	{
		Resolution retval = new Resolution();

		EvilLogger.log("getSelectedResolution");

		// Assumes ScreenH was saved along with ScreenW, as saveOptions does.
		if(EvilPlayerPrefs.HasKey("ScreenW"))
		{
			EvilLogger.log("getSelectedResolution: screenw");

			retval.width = EvilPlayerPrefs.GetInt("ScreenW");
			retval.height = EvilPlayerPrefs.GetInt("ScreenH");
		}
		else{
			EvilLogger.log("getSelectedResolution: no screenw");
			// Falls back to the first listed resolution, which also updates startingRes; if none
			// qualify, width and height stay 0.
			List<Resolution> availResValues = getAvailableResolutions();
			

			if(availResValues != null && availResValues.Count>0)
			{
				retval.width = availResValues[0].width;
				retval.height = availResValues[0].height;
			}
		}
		
		return retval;
	}


	public static int getSelectedQualityLevel()
	{
		EvilLogger.log("getSelectedQualityLevel: start");

		int retval = startingQuality;

		// Returns startingQuality when nothing is saved, which is 5 until getAvailableQualities
		// changes it.
		if(EvilPlayerPrefs.HasKey("QualityLevel"))
			retval = EvilPlayerPrefs.GetInt("QualityLevel");
		EvilLogger.log("getSelectedQualityLevel: end");
		return retval;
	}
	
	public static string getPlayerName()
	{
		EvilLogger.log("getPlayerName: start");

		if(EvilPlayerPrefs.HasKey("PlayerName"))
		{
			EvilLogger.log("getPlayerName: has playername");
			return EvilPlayerPrefs.GetString("PlayerName");
		}
		else
		{
			EvilLogger.log("not has playernam");
			// An empty string means no name has been saved.
			return string.Empty;
		}
	}

	public static void setPlayerName(string name)
	{
		EvilLogger.log("setPlayerName: start");
		EvilPlayerPrefs.SetString("PlayerName", name);
		EvilLogger.log("setPlayerName: end");
	}
}
