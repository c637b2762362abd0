using System.Collections.Generic;
using UnityEngine;

namespace z4g0Lib.Accessibiliy
{
	/// <summary>
	/// Keyboard and pad navigation: the registered buttons, one of them selected; left and right move
	/// the selection in registration order, OK presses the selected one.
	/// </summary>
	public class AccessibilityManager
	{
		public static readonly KeyboardNavigation currentKeyb = new KeyboardNavigation();

		static AccessibilityManager _self;
		public static AccessibilityManager Self
		{
			get
			{
				if (_self == null)
				{
					_self = new AccessibilityManager();
				}
				return _self;
			}
		}

		protected List<AccessibleButton> _buttons = new List<AccessibleButton>();
		protected AccessibleButton _selected;
		protected int _checkedFrame = -1;

		public AccessibleButton Selected
		{
			get { return _selected; }
		}

		public void Clear()
		{
			_buttons.Clear();
			_selected = null;
		}

		/// <summary>
		/// The first button added, or one added as selected, takes the selection.
		/// </summary>
		public void Add(AccessibleButton button, bool selected)
		{
			_buttons.Add(button);
			if (selected || _selected == null)
			{
				select(button);
			}
		}

		/// <summary>
		/// The keys of this frame; called by every registered button, it runs once a frame.
		/// </summary>
		public void Update()
		{
			if (_checkedFrame == Time.frameCount)
			{
				return;
			}
			_checkedFrame = Time.frameCount;
			_buttons.RemoveAll(b => b == null);
			if (_buttons.Count == 0)
			{
				return;
			}
			int index = _buttons.IndexOf(_selected);
			if (index < 0)
			{
				select(_buttons[0]);
				index = 0;
			}
			if (currentKeyb.OnLeft() && index > 0)
			{
				select(_buttons[index - 1]);
			}
			else if (currentKeyb.OnRight() && index < _buttons.Count - 1)
			{
				select(_buttons[index + 1]);
			}
			else if (currentKeyb.OnOk())
			{
				_selected.press();
			}
		}

		void select(AccessibleButton button)
		{
			if (_selected != null)
			{
				_selected.select(false);
			}
			_selected = button;
			_selected.select(true);
		}
	}

	/// <summary>
	/// Navigation keys, true in the frame they are pressed: OK is Return or the Fire binding, left and
	/// right the arrows.
	/// </summary>
	public class KeyboardNavigation
	{
		public bool OnOk()
		{
			return Input.GetKeyDown(KeyCode.Return) || InputProfileManager.Self.getButtonDown("Fire");
		}

		public bool OnLeft()
		{
			return Input.GetKeyDown(KeyCode.LeftArrow);
		}

		public bool OnRight()
		{
			return Input.GetKeyDown(KeyCode.RightArrow);
		}
	}
}
