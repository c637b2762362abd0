/*
 * Player options read from XML, each stored as element text and converted when its Value is read,
 * plus a shortcut to the difficulty level selected in the options.
 */
using System;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

namespace SyderRetro
{
	[XmlTypeAttribute("Options")]
	public class SyderRetroOptions
	{
        [XmlElement("TextLanguageID")]
        public SyderRetroOptionAttribute_String TextLanguageID;

		[XmlElement("AutoFireAlways")]	
		public SyderRetroOptionAttribute_Bool AutoFireAlways;

		[XmlElement("AutoFireOnKeyPress")]
		public SyderRetroOptionAttribute_Bool AutoFireOnKeyPressed;
       
		
		
		/// <summary>
		/// Indexes the configuration's difficulty levels with OptionsManager.difficulty, so the
		/// index must be within that list.
		/// </summary>
		public static DifficultyLevelDef currentDifficulty
		{
			get {
				return SyderRetroDef.Self.Config.DifficultyLevelsDefs[OptionsManager.difficulty];
			}
		}
	}
	
	
	public class SyderRetroOptionAttribute {
		[XmlText]
		public string valueString;
	}
	
	public class SyderRetroOptionAttribute_Float : SyderRetroOptionAttribute {
        public SyderRetroOptionAttribute_Float()
        {
        }
		public float Value {
			get {			
				// Throws on null or malformed text.
				return Single.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
			}
		}
	}
	
	public class SyderRetroOptionAttribute_Bool : SyderRetroOptionAttribute {
        public SyderRetroOptionAttribute_Bool()
        {
        }
		public Boolean Value {
			get {
				// True only for the exact text "1"; "true", " 1" or a missing value are false.
				return valueString=="1";
			}
		}
	}
	
	public class SyderRetroOptionAttribute_String : SyderRetroOptionAttribute {
        public SyderRetroOptionAttribute_String()
        {
        }
		/// <summary>
		/// Returns the stored text unchanged, with no trimming.
		/// </summary>
		public string Value {
			get {
				return valueString;
			}
		}
	}
}
