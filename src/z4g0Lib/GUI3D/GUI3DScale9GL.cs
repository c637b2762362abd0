using System.Collections.Generic;
using UnityEngine;

namespace z4g0Lib.GUI3D
{
	/// <summary>
	/// A scale-9 frame drawn with GL in screen pixels by DrawAll, in the GUI pass; a border texel is
	/// borderFactor pixels.
	/// </summary>
	public class GUI3DScale9GL : GUI3DScale9, IGUIScale9
	{
		static List<GUI3DScale9GL> _all = new List<GUI3DScale9GL>();

		protected Rect _rect;

		public GUI3DScale9GL(Texture2D texture, Rect borders, float borderFactor)
			: base(texture, borders, borderFactor)
		{
			_all.Add(this);
		}

		/// <summary>
		/// Scales the drawn width and height.
		/// </summary>
		public Vector3 Scale
		{
			get { return GameObject.transform.localScale; }
			set { GameObject.transform.localScale = value; }
		}

		/// <summary>
		/// Draws every frame whose GameObject is alive.
		/// </summary>
		public static void DrawAll()
		{
			_all.RemoveAll(s9 => s9.GameObject == null);
			foreach (GUI3DScale9GL s9 in _all)
			{
				s9.Draw();
			}
		}

		/// <summary>
		/// The rect's x and y are the top left corner, in pixels.
		/// </summary>
		public override void Set2DRect(Rect rect)
		{
			_rect = rect;
		}

		protected void Draw()
		{
			float[] x = Columns(_rect.x, _rect.width * Scale.x);
			float[] y = Rows(_rect.y, _rect.height * Scale.y);
			float[] u = U();
			float[] v = V();
			GameObject.renderer.material.SetPass(0);
			GL.PushMatrix();
			GL.LoadPixelMatrix(0, Screen.width, Screen.height, 0);
			GL.Begin(GL.QUADS);
			for (int j = 0; j < 3; j++)
			{
				for (int i = 0; i < 3; i++)
				{
					Corner(x, y, u, v, i, j);
					Corner(x, y, u, v, i + 1, j);
					Corner(x, y, u, v, i + 1, j + 1);
					Corner(x, y, u, v, i, j + 1);
				}
			}
			GL.End();
			GL.PopMatrix();
		}

		static void Corner(float[] x, float[] y, float[] u, float[] v, int i, int j)
		{
			GL.TexCoord2(u[i], v[j]);
			GL.Vertex3(x[i], y[j], 0.0f);
		}
	}
}
