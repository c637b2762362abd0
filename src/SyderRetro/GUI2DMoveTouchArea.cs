using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// A stick under the finger: MoveVector points from where the touch began to where it is now
	/// (touch positions, y up), full length at a quarter of the area's height, zero once released.
	/// </summary>
	public class GUI2DMoveTouchArea : GUI2DTouchArea
	{
		protected bool _pressed = false;
		protected Vector2 _start;
		protected Vector2 _current;

		public GUI2DMoveTouchArea(Rect r) : base(r) {
		}

		public Vector2 MoveVector {
			get {
				if( !_pressed )
					return Vector2.zero;
				float radius = _rectangle.height / 4;
				Vector2 v = new Vector2( ( _current.x - _start.x ) / radius, ( _current.y - _start.y ) / radius );
				float length = Mathf.Sqrt( v.x * v.x + v.y * v.y );
				if( length > 1 )
					v = new Vector2( v.x / length, v.y / length );
				return v;
			}
		}

		public override void Down(Vector2 position) {
			_pressed = true;
			_start = position;
			_current = position;
		}

		public override void Pressed(Vector2 position) {
			_current = position;
		}

		public override void Up(Vector2 position) {
			_pressed = false;
		}
	}
}
