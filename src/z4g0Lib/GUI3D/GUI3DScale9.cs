using UnityEngine;

namespace z4g0Lib.GUI3D
{
	/// <summary>
	/// A frame stretched from a texture in nine parts: the borders keep their size, the middle takes the
	/// rest. borders is the texture's middle part, in texels; borderFactor the size of a border texel.
	/// </summary>
	public class GUI3DScale9 : GUI3DGadget
	{
		protected Texture2D _texture;
		protected Rect _borders;
		protected float _borderFactor;

		public GUI3DScale9(Texture2D texture, Rect borders, float borderFactor)
		{
			_texture = texture;
			_borders = borders;
			_borderFactor = borderFactor;
		}

		/// <summary>
		/// The rect's x and y are the top left corner; a border texel is borderFactor layer units.
		/// </summary>
		public virtual void Set2DRect(Rect rect)
		{
			Set2DPosition(new Vector2(rect.x, rect.y));
			Vector3 s = SCREEN3D.scaleFactor;
			float[] y = Rows(0.0f, rect.height * s.y);
			// The layer's y goes up.
			for (int j = 0; j < y.Length; j++)
			{
				y[j] = -y[j];
			}
			GameObject.GetComponent<MeshFilter>().mesh = GridMesh(Columns(0.0f, rect.width * s.x), y, U(), V());
		}

		protected float[] Columns(float start, float size)
		{
			return Lines(start, size, _borders.x * _borderFactor, (_texture.width - _borders.xMax) * _borderFactor);
		}

		// From the top down.
		protected float[] Rows(float start, float size)
		{
			return Lines(start, size, _borders.y * _borderFactor, (_texture.height - _borders.yMax) * _borderFactor);
		}

		protected float[] U()
		{
			return new float[] { 0.0f, _borders.x / _texture.width, _borders.xMax / _texture.width, 1.0f };
		}

		protected float[] V()
		{
			return new float[] { 1.0f, 1.0f - _borders.y / _texture.height, 1.0f - _borders.yMax / _texture.height, 0.0f };
		}

		// The two ends of a side and the inner edges of its borders.
		static float[] Lines(float start, float size, float first, float last)
		{
			return new float[] { start, start + first, start + size - last, start + size };
		}
	}
}
