/*
 * A wave definition read from XML, built on the state-script definition base, with its formations
 * and ships in WaveInfo plus duration and rail options. Other definitions named by this one are
 * resolved through the shared registry, so a name resolves to the wave cached there.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace SyderRetro
{
	public class WaveDef:StateScriptableObjectDef
	{		
		[XmlElement("WaveInfo")]
		public WaveInfoDef info;
		
		[XmlAttribute("CheckLifetimeFromPlayerContact")]
		public bool durationCheckOnlyIfAlreadyViewed;
		
		[XmlAttribute("Duration")]
		public string duration;
		
		[XmlAttribute("IgnoreInWavesCount")]
		public bool ignoreInWavesCount;
		
		[XmlAttribute("IgnoreRails")]
		public string ignoreRailsString=string.Empty;
		
		[XmlIgnore]
		protected List<string> _ignoreRails;
		[XmlIgnore]
		public List<string> ignoreRails {
			get {
				if( _ignoreRails==null) {
					_ignoreRails = new List<string>(ignoreRailsString.Split(new char[] {','}));
					if( ignoreRailsString.Trim()=="*") ignoreAllRails = true;
				}
				return _ignoreRails;
			}
		}

		[XmlIgnore]
		public bool ignoreAllRails;

		public static string WAVEDEFNAME="wave";
		public static string ABSOLUTECHUNK="absoluteChunk";
		public static string RELATIVECHUNK="relativeChunk";
		public static string POWERUP="powerUp";
		public static string DIRECTION="direction";
		public static string FIRSTSTATE="firstState";
		public static string PING="ping";
		public static string PINGSHIP="pingShipIndex";

		public static string ISTARGET="target";
		public static string ISTARGETSHIP="targetShipIndex";
		public static string TARGETNAME="targetName";

		#region implemented abstract members of ScriptableObjectDef

		protected override StateScriptableObjectDef GetDefOfSameType (string defName)
		{			
			return SyderRetroDef.Self.GetWaveDef(defName);
		}
		#endregion
	}
}
