/*
 * Describes one palette-reduction preset (ramp textures, target resolution, mono-ramp weight and
 * luminosity) and installs it on a camera. SetCamera clears earlier reduction effects and adds a
 * ColorReductionEffect only when the preset has a resolution and a loaded ramp. It then makes sure
 * the camera carries a PostEffectsOnOffViaQuality component.
 */
using UnityEngine;

namespace SyderRetro
{
	public class GFXStyle
	{
		public Texture2D ramp, monoRamp;
		public Vector2 resolution;
		public float luminosity;
		public float useMonoRamp;
		public string name=string.Empty;
		
		public GFXStyle (string rampTextureFile, string monoRampTextureFile, float useMonoRamp, Vector2 size, float Luminosity)
		{
			this.ramp = ResourcesManager.Self.LoadRampTexture(rampTextureFile);
			// The mono ramp is loaded only for a non-empty file name; otherwise it stays null.
			if(monoRampTextureFile!=string.Empty)this.monoRamp = ResourcesManager.Self.LoadRampTexture(monoRampTextureFile);
			this.resolution=size;
			this.luminosity=Luminosity;
			this.useMonoRamp=useMonoRamp;
			
		}
		
		public void SetCamera(Camera camera){
			// The effect of the style chosen before goes, so only this style's effect (or none, as
			// for MODERN) reduces the image.
			foreach(ColorReductionEffect old in camera.transform.gameObject.GetComponents<ColorReductionEffect>())
				Object.DestroyImmediate(old);
			if(resolution!=Vector2.zero)
			if(this.ramp!=null||this.monoRamp!=null)
			{
				ColorReductionEffect cre=camera.transform.gameObject.AddComponent<ColorReductionEffect>();
				cre.reductionShader=Shader.Find("JALVAVO/ColorReducer");
				cre.textureRamp=ramp;
				cre.monoRampTex=monoRamp;
				cre.useMonoRamp=useMonoRamp;
				// Resolution is truncated to whole pixels, so 320x200 gives wid 320 and hei 200.
				cre.wid=(int)resolution.x;
				cre.hei=(int)resolution.y;
				cre.luminosity=luminosity;
			}
			GameObject.Destroy(GameObject.Find("_GUICamera"));
			// Checked first so repeated calls on the same camera never stack a second component.
			if(camera.transform.GetComponent<PostEffectsOnOffViaQuality>()==null)
			{
				camera.transform.gameObject.AddComponent("PostEffectsOnOffViaQuality");
			}
		}
	}
}
