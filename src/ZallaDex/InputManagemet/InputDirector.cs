/*
 * Keeps a stack of focus names so only the newest owner receives input. getFocus pushes,
 * releaseFocus pops only when the name matches the top, and the get wrappers pass Unity input
 * through checkAndReturn, which gives default values to everyone else.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ZallaDex.InputManagemet
{
	public class InputDirector 
	{
		public static List<string> focus;

		public static void getFocus(string _focus)
		{
			if(focus==null)
				focus=new List<string>();
			focus.Add(_focus);
		}


		public static void releaseFocus(string _focus)
		{
			if(focus==null || focus.Count==0)
			{
				Console.error("Unbalanced InputDirector Stack, stack is empty");
				return;
			}

			if(focus[focus.Count-1]!=_focus)
			{
				Console.error("Unbalanced InputDirector Stack.\nYou are trying to release ["+_focus+"] but ["+focus[focus.Count-1]+"] is the current one");
				return;
			}

			focus.RemoveAt(focus.Count-1);
		}

		/// <summary>
		/// With focus [Game, Pause], getKey("Game", …) returns false and getKey("Pause", …) returns
		/// the real state; "All" always passes.
		/// </summary>
		public static T checkAndReturn<T>( string _focus, T _value)
		{
			if(_focus=="All")
				return _value;

			// Before the first getFocus the list is null and every query other than "All" gets
			// default, whereas an emptied list lets every query through.
			if(focus==null)
				return default(T);

			if(focus.Count==0 || focus[focus.Count-1]==_focus)
			{
				return _value;
			}
			return default(T);
		}

		public static bool getKeyDown(string _focus,KeyCode _code) { return checkAndReturn(_focus,Input.GetKeyDown(_code)); }
		public static bool getKeyUp(string _focus,KeyCode _code) { return checkAndReturn(_focus,Input.GetKeyUp(_code)); }
		public static bool getKey(string _focus,KeyCode _code) { return checkAndReturn(_focus,Input.GetKey(_code)); }
		/// <summary>
		/// Blocked callers get null here, not an empty string.
		/// </summary>
		public static string getInputString(string _focus)	{ return checkAndReturn(_focus,Input.inputString); }
	}
}
