/*
 * Passes a light direction to the material each frame, taken from the assigned transform's forward
 * axis.
 */
using UnityEngine;

[System.Serializable]
public partial class WaterShaderHelper : MonoBehaviour
{
	public Transform lightDir;
	public WaterShaderHelper(){}
	public void Update ()
	{
		Material mtrl = renderer.material;
		// An unassigned lightDir falls back to a fixed direction.
		if (lightDir)
			mtrl.SetVector ("_WorldLightDir", lightDir.forward);
		else
			mtrl.SetVector ("_WorldLightDir", new Vector3 (0.7f, 0.7f, 0));
	}

	public void Main(){}
}
