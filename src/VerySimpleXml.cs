/*
 * String helpers for writing tab-indented XML tags and for reading the text between a tag pair on
 * a single line; no escaping or attribute handling is done.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class VerySimpleXml {
	public VerySimpleXml () {
	}
	
	/// <summary>
	/// Returns level tabs, but always at least one: Indent(0) and Indent(1) both give "\t", Indent(3)
	/// gives "\t\t\t".
	/// </summary>
	public static string Indent (int level) {
		string s = "\t";
		
		for (int i = 0; i < level-1; i++)
			s += "\t";
		
		return s;
	}
	
	public static string StartNode (string nodeName) {
		return "<" + nodeName + ">";
	}
	
	public static string StartNode (string nodeName, int indent) {
		return Indent (indent) + StartNode (nodeName);
	}
	
	public static string EndNode (string nodeName) {
		return "</" + nodeName + ">";
	}
	public static string EndNode (string nodeName, int indent) {
		return Indent(indent) + EndNode (nodeName);
	}
	
	public static string NodeValue (string line, string nodeName) {
		string startNodeString = StartNode (nodeName);
		string endNodeString = EndNode (nodeName);

		// For "\t<Name>abc</Name>", i0 is 1 + 6 = 7 and i1 is 10, giving "abc". A missing end tag
		// makes the length negative, and Substring throws.
		int i0 = line.IndexOf (startNodeString) + startNodeString.Length;
		int i1 = line.IndexOf(endNodeString);
		
		return line.Substring (i0, i1 - i0);
	}
}
