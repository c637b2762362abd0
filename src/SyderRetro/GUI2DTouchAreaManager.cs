/*
 * A singleton process that each frame routes Unity touches to every registered GUI2DTouchArea.
 * Self creates the instance on first use, and the constructor hands it to ApplicationManager so
 * Update runs regularly. For each touch and each area it flips y, tests containment and calls the
 * down, stay/move or up handler for the touch's phase. Afterwards every area's own Update is
 * called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using z4g0Lib.Processes;

namespace SyderRetro
{
	public class GUI2DTouchAreaManager: IProcess
	{
		protected static GUI2DTouchAreaManager _instance;
		
		public GUI2DTouchAreaManager()
		{
			ApplicationManager.Run(this);
		}
		
		public static GUI2DTouchAreaManager Self
		{
			get
			{
				if(_instance == null)
				{
					_instance = new GUI2DTouchAreaManager();
				}
				return _instance;
			}
		}
		
		protected List<GUI2DTouchArea> _areas = new List<GUI2DTouchArea>();
		
		public static Vector3 FixInputPosition(Vector2 position)
		{
			return position;
		}
		
		public bool ignorePause{get{return false;}}
		
		public void Initialize()
		{
		}
		
		public void Update()
		{
			foreach(Touch touch in Input.touches)
			{
				// Flips y to a top-left origin: on an 800 px tall screen, a touch at y 700 becomes
				// 100.
				Vector2 pos = new Vector2(touch.position.x, Screen.height - touch.position.y);
				foreach(GUI2DTouchArea area in _areas)
				{
					bool isin = area.Contains(pos);
					// Every area hears a Began touch, inside or out. Later phases act only in the
					// area whose stored id matches.
					if(touch.phase == TouchPhase.Began)
					{
						if(isin)
						{
							area.TouchDownIn(touch);
						}
						else
						{
							area.TouchDownOut(touch);
						}
					}
					
					if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
					{
						area.TouchStayOrMoved(touch);	
					}
					
					// A touch the system cancels ends as if lifted.
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						if(isin)
						{
							area.TouchUpIn(touch);
						}
						else
						{
							area.TouchUpOut(touch);
						}
					}
				}
			}
			
			foreach(GUI2DTouchArea area in _areas)
			{
				area.Update();
			}
		}
		
		public void Destroy()
		{
			
		}
		
		/// <summary>
		/// Duplicates are not checked, so an area added twice gets each callback twice. Adding or
		/// removing from inside a touch callback would change _areas while Update enumerates it,
		/// and List throws on that.
		/// </summary>
		public void Add(GUI2DTouchArea area)
		{
			_areas.Add(area);
		}
		
		public void Remove(GUI2DTouchArea area)
		{
			_areas.Remove(area);
		}
	}
}
