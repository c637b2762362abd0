/*
 * Holds a wave's formations and ship reference, and finds a formation by ID.
 */
using System;
using System.Xml.Serialization;

namespace SyderRetro
{
	[XmlTypeAttribute("WaveInfo")]
	public class WaveInfoDef
	{
		[XmlArray("Formations")]
		[XmlArrayItem("Formation")]
		public FormationDef[] formations;
		[XmlElement("Ship")]
		public ShipRefDef shipRef;
		/// <summary>
		/// Compares IDs ignoring case and surrounding spaces and returns the first match, or null
		/// when none matches.
		/// </summary>
		public FormationDef GetFormatioByName(string fname)
		{
			foreach( FormationDef fd in formations ) {		    
				if( fd.ID.ToLower().Trim()==fname.ToLower().Trim() ) return fd;
			}
			return null;
		}
	}
}
