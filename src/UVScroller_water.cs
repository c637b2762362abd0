/*
 * Scrolls three texture layers of the object's material by an offset that grows linearly with
 * elapsed time.
 */
using UnityEngine;

[System.Serializable]
public partial class UVScroller_water : MonoBehaviour
{
	public float scrollSpeed;
	public UVScroller_water() {scrollSpeed = 0.1f;}
	public void Update ()
	{
		float offset = Time.time * scrollSpeed;
		Material mtrl = renderer.material;
		// An offset of 1 gives (0.5, 1) here and for the height layer; the foam layer gets (0.25,
		// 1).
		mtrl.SetTextureOffset ("_MainTex", new Vector2(offset*0.5f, offset*1));
		mtrl.SetTextureOffset ("_HeightTex", new Vector2(offset/2, offset));
		mtrl.SetTextureOffset ("_FoamTex", new Vector2(offset/4, offset*1));
	}

	public void Main(){}
}
