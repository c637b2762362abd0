using UnityEngine;

namespace z4g0Lib.GUI3D
{
	/// <summary>
	/// A text mesh made from a prefab of Prefabs/Text, anchored on its pivot as the prefab says.
	/// </summary>
	public class GUI3DTextPrefab : GUI3DGadget
	{
		protected string _prefabName;
		protected string _text;

		public static GUI3DTextPrefab CreateTextPrefab(string name, string prefabName, Vector3 position, Vector3 rotation, Vector3 scale, GUI3DGadget parent, string text)
		{
			GUI3DTextPrefab tp = Place(new GUI3DTextPrefab(), InstantiateText(name, prefabName), position, rotation, scale, parent);
			tp._prefabName = prefabName;
			tp._text = text;
			return tp;
		}

		internal static GameObject InstantiateText(string name, string prefabName)
		{
			GameObject go = (GameObject)Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Text/" + prefabName));
			go.name = name;
			return go;
		}

		/// <summary>
		/// Builds the text mesh with the text.
		/// </summary>
		public void Initialize()
		{
			GameObject.GetComponent<TextMesh>().text = _text;
		}

		/// <summary>
		/// An outline: four black copies of the text, one screen pixel off to each side, drawn just
		/// before it.
		/// </summary>
		public void MakeBorders()
		{
			Renderer textRenderer = GameObject.renderer;
			float pixel = SCREEN3D.scaleFactor.x / GameObject.transform.localScale.x;
			Vector3[] offsets = { new Vector3(-pixel, 0.0f, 0.0f), new Vector3(pixel, 0.0f, 0.0f),
								new Vector3(0.0f, -pixel, 0.0f), new Vector3(0.0f, pixel, 0.0f) };
			foreach (Vector3 offset in offsets)
			{
				GameObject border = InstantiateText("Border", _prefabName);
				border.GetComponent<TextMesh>().text = GameObject.GetComponent<TextMesh>().text;
				border.renderer.material.color = Color.black;
				border.renderer.material.renderQueue = textRenderer.material.renderQueue - 1;
				border.transform.parent = GameObject.transform;
				border.transform.localPosition = offset;
				border.transform.localRotation = Quaternion.identity;
				border.transform.localScale = Vector3.one;
			}
		}
	}
}
