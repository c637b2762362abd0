/*
 * Each instance is a screen rectangle that registers itself with GUI2DTouchAreaManager when built
 * and receives touch and mouse callbacks from it. A press that begins inside stores its finger id
 * or mouse button in _touchUniqueID. After that, only events carrying the same id reach Pressed
 * and Up, so one pointer owns the area until it is released. Subclasses override Down, Pressed and
 * Up. OnUp is raised only when a touch is lifted inside the area. Destroy must be called to
 * unregister.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SyderRetro
{
	public class GUI2DTouchArea
	{
		/// <summary>
		/// Hit-tested against points whose y the manager has flipped to a top-left origin.
		/// </summary>
		protected Rect _rectangle;
		/// <summary>
		/// Holds the finger id or mouse button that owns the current press, and -1 when none does.
		/// </summary>
		protected int _touchUniqueID = -1;
		
		public GUI2DTouchArea(Rect rectangle)
		{
			_rectangle = rectangle;
			GUI2DTouchAreaManager.Self.Add(this);
		}
		
		public int inputID{get{return _touchUniqueID;}}
		
		public virtual void Update()
		{
			
		}
		
		public virtual void Destroy()
		{
			GUI2DTouchAreaManager.Self.Remove(this);
		}
		public bool Contains(Vector2 point)
		{
			return _rectangle.Contains(point);
		}
		
		//TouchAreaInput_1 definitions
		public virtual void TouchDownIn(Touch touch)
		{
			// A new press inside takes ownership even if another finger already held the area.
			_touchUniqueID = touch.fingerId;
			// Down gets touch.position as Unity reports it, not the y-flipped point that Contains
			// tested.
			Down(touch.position);
		}
		
		public virtual void TouchDownOut(Touch touch)
		{
		}
		
		public virtual void TouchUpIn(Touch touch)
		{
			if(touch.fingerId == _touchUniqueID)
			{
				_touchUniqueID = -1;
				Up (touch.position);
				if(OnUp != null)
				{
					OnUp();
				}
			}
		}
		
		/// <summary>
		/// Releasing outside still clears ownership and calls Up, but does not raise OnUp.
		/// </summary>
		public virtual void TouchUpOut(Touch touch)
		{
			if(touch.fingerId == _touchUniqueID)
			{
				_touchUniqueID = -1;
				Up (touch.position);
			}
		}
		
		public virtual void TouchStayOrMoved(Touch touch)
		{
			if(touch.fingerId == _touchUniqueID)
			{
				Pressed (touch.position);	
			}
		}
		
		//TouchAreaInput_2 definitions
		
		public virtual void MouseDownIn(int mouseButton)
		{
			// Mouse button numbers share this field with finger ids.
			_touchUniqueID = mouseButton;
			Down(Input.mousePosition);
		}
		
		public virtual void MouseDownOut(int mouseButton)
		{
		}
		
		public virtual void MouseUpIn(int mouseButton)
		{
			if(mouseButton == _touchUniqueID)
			{
				_touchUniqueID = -1;
				// FixInputPosition returns the position unchanged.
				Up(GUI2DTouchAreaManager.FixInputPosition(Input.mousePosition));
			}
		}
		
		public virtual void MouseUpOut(int mouseButton)
		{
			if(mouseButton == _touchUniqueID)
			{
				_touchUniqueID = -1;
				Up(GUI2DTouchAreaManager.FixInputPosition(Input.mousePosition));
			}
		}
		
		public virtual void MouseStayOrMoved(int mouseButton)
		{
			if(mouseButton == _touchUniqueID)
			{
				Pressed(GUI2DTouchAreaManager.FixInputPosition(Input.mousePosition));	
			}
		}
		
		public virtual void Down(Vector2 position)
		{
		}
		
		public virtual void Up(Vector2 position)
		{
		}
		
		public virtual void Pressed(Vector2 position)
		{
		}
		
		public delegate void AreaEvent();
		
		public event AreaEvent OnUp;
	}
}
