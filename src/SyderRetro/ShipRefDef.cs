/*
 * Names a wave's ships as a comma-separated list, with a quantity that scales with difficulty
 * inside a range.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace SyderRetro
{
	public class ShipRefDef
	{
		[XmlAttribute("Ref")]
		public string shipName;
		[XmlElement("Qty")]
		public ShipAttribute qty;

		[XmlIgnore]
		public string[] ships {
			get {
				// Splits on commas only; spaces around names are kept.
				return shipName.Split(new char[]{','});
			}
		}
	}
	
	public class ShipAttribute
	{
		[XmlAttribute("Min")]
		public float min; 
        [XmlAttribute("Max")]
		public float max;
		[XmlAttribute("DifficultyFactor")]
		public float difficultyFactor; 

		public float GetCurrentValue(){
			// min times difficultyFactor, clamped to [min, max]: min 2, max 5, factor 3 gives 6,
			// then 5; any factor below 1 gives min.
			float res = min;
			res *= difficultyFactor;
			res = Mathf.Clamp(res,min,max);
			return res;
		}
	}
}
