using UnityEngine;

namespace z4g0Lib.GUI3D
{
	/// <summary>
	/// A screen text made from a prefab of Prefabs/Text; its position is in viewport coordinates.
	/// </summary>
	public class GUI3DTextPrefab2D : GUI3DGadget
	{
		protected string _text;

		public static GUI3DTextPrefab2D CreateTextPrefab(string name, string prefabName, Vector3 position, Vector3 rotation, Vector3 scale, GUI3DGadget parent, string text)
		{
			GUI3DTextPrefab2D tp = Place(new GUI3DTextPrefab2D(), GUI3DTextPrefab.InstantiateText(name, prefabName), position, rotation, scale, parent);
			tp._text = text;
			return tp;
		}

		public void Initialize()
		{
			GameObject.GetComponent<GUIText>().text = _text;
		}
	}
}
