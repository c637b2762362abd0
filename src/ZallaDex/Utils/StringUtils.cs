/*
 * Converts between strings and values: a comma-separated Vector3 parser and a pair of
 * XmlSerializer helpers for writing objects to XML text and reading them back.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

namespace ZallaDex.Utils
{
	public class StringUtils
	{
		public static Vector3 stringToVector3(string v)
		{
			if(v==null || v==String.Empty) return Vector3.zero;

			string[] splitted = v.Split(new char[] { ',' });
			// Anything but exactly three parts gives zero, and a part that isn't a number makes
			// float.Parse throw; invariant culture means "1.5,2,3" reads the same in every locale.
			if(splitted.Length != 3) return Vector3.zero;
			return new Vector3(
				float.Parse(splitted[0], System.Globalization.CultureInfo.InvariantCulture),
				float.Parse(splitted[1], System.Globalization.CultureInfo.InvariantCulture),
				float.Parse(splitted[2], System.Globalization.CultureInfo.InvariantCulture));
		}
		
		public static string objectToXML<T>(T inputObject)
		{
			// Uses the runtime type, so a derived object keeps its own members.
			XmlSerializer serializer = new XmlSerializer(inputObject.GetType());
			StringWriter writer = new StringWriter();
			serializer.Serialize(writer, inputObject);
			return writer.ToString();
		}
		
		
		public static T XMLToObject<T>(string inputString)
		{
			StringReader stringReader = new StringReader(inputString);
			XmlTextReader xmlReader = new XmlTextReader(stringReader);
			// With no resolver, external resources referenced by the document are not fetched.
			xmlReader.XmlResolver = null;
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			return (T)serializer.Deserialize(xmlReader);
		}
		
	}
}
