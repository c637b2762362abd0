using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// A quad just in front of the main camera that fades from color at maxAlpha to clear, then
	/// goes; its material's _Color carries the colour and alpha of the frame.
	/// </summary>
	public class QuadFaderScript : MonoBehaviour
	{
		public Color color = Color.black;
		public float maxAlpha = 1f;
		public float duration = 1.5f;

		protected float _time;

		public static QuadFaderScript CreateFadeIn() {
			GameObject go = new GameObject("QuadFader");
			go.AddComponent<Renderer>();
			if (Camera.main != null) {
				go.transform.parent = Camera.main.transform;
				go.transform.localPosition = new Vector3(0f, 0f, Camera.main.nearClipPlane + 0.01f);
			}
			QuadFaderScript fader = go.AddComponent<QuadFaderScript>();
			fader.Apply();
			return fader;
		}

		public float alpha {
			get { return maxAlpha * Mathf.Clamp01(1f - _time / duration); }
		}

		void Update() {
			_time += Time.deltaTime;
			Apply();
			if (_time >= duration)
				Destroy(gameObject);
		}

		protected void Apply() {
			renderer.material.SetColor("_Color", new Color(color.r, color.g, color.b, alpha));
		}
	}
}
