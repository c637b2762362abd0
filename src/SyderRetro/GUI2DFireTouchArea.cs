using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// Fires while a touch that began inside it is held.
	/// </summary>
	public class GUI2DFireTouchArea : GUI2DTouchArea
	{
		protected bool _pressed = false;

		public GUI2DFireTouchArea(Rect r) : base(r) {
		}

		public bool IsPressed {
			get { return _pressed; }
		}

		public override void Down(Vector2 position) {
			_pressed = true;
		}

		public override void Up(Vector2 position) {
			_pressed = false;
		}
	}
}
