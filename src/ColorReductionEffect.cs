/*
 * Image effect that renders the camera through reductionShader into a low-resolution,
 * point-filtered RenderTexture of wid by hei pixels, then stretches that texture to the screen.
 * FixedUpdate rebuilds the texture and reshapes the camera whenever the screen size or the target
 * size changes. Update raises _redraw once per 1/fps seconds. OnRenderImage re-renders the source
 * only when the frame rate is uncapped or on a tick, and otherwise shows the last frame again.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Color Reduction (ELRARIA)")]
public class ColorReductionEffect : MonoBehaviour {
	
	public Shader reductionShader;
	
    public Texture textureRamp = null;
    public Texture monoRampTex = null;
    
    public int      wid;
    public int      hei;
    public int      fps;
    public bool     CapFPS = false;
    
    public float    luminosity;
    public float    useMonoRamp;
    
    bool            _redraw     = false;
    
    RenderTexture   pixelatedTexture;
    
    float           elapsed     = 0;
    
    Material m_Material;
    
    int             owid; 
    int             ohei;
    
    int             w;
    int             h;
    int             ow; 
    int             oh;
    

	protected void Start() {
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
		
		
		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!reductionShader || !reductionShader.isSupported)
			enabled = false;
        
        // Seeded so that the first FixedUpdate sees a change and creates pixelatedTexture, unless
        // the screen is 1 by 2 pixels.
        ow = 1;
        oh = 2;
	}
    
    void FixedUpdate(){
        w = Screen.width;
        h = Screen.height;
        
        if(w != ow || h != oh || owid != wid || ohei != hei){
            
            if(pixelatedTexture != null) pixelatedTexture.Release();
                
            pixelatedTexture          = new RenderTexture(wid,hei,0,RenderTextureFormat.ARGB32);
            
            pixelatedTexture.anisoLevel = 0;
            pixelatedTexture.filterMode = FilterMode.Point;
            pixelatedTexture.useMipMap  = false;
            pixelatedTexture.wrapMode   = TextureWrapMode.Clamp;
            
            // The camera height follows the target's aspect at full screen width. With wid 320 and
            // hei 240 the aspect is 1.333, so a 1280-wide screen gets a camera rect 960 pixels
            // high.
            float xAspect = (float)wid / hei;
            float newHeight = w / xAspect;
            
            camera.pixelRect = new Rect(0,0,w,newHeight);
            
            camera.ResetAspect();
        }
        
        ow = w;
        oh = h;

        owid = wid;
        ohei = hei;
        
        reductionMaterial.SetFloat("_Luminosity", luminosity); 
    }
    
    void Update(){
         elapsed += Time.deltaTime;
        
        // With fps 0 the threshold is infinite and _redraw stays false, so a capped effect keeps
        // showing its last frame.
        if(elapsed >= (1f/fps)){
            _redraw = true;
            elapsed = 0;
        }else{
            _redraw = false;
        }
    }

	protected Material reductionMaterial {
		get {
			if (m_Material == null) {
				m_Material = new Material(reductionShader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}
	
	protected void OnDisable() {
		if (m_Material) {
			DestroyImmediate(m_Material);
		}
		// Made again by the engine when it is next drawn to.
		if (pixelatedTexture != null) pixelatedTexture.Release();
	}
     
    // Called by camera to apply image effect
    void OnRenderImage (RenderTexture source, RenderTexture destination) {
        reductionMaterial.SetTexture("_RampTex", textureRamp);
        reductionMaterial.SetTexture("_MonoRampTex", monoRampTex);
        reductionMaterial.SetFloat("_UseMonoRamp", useMonoRamp);
        
        // When this is skipped, pixelatedTexture keeps its previous contents, and those are shown
        // again.
        if(_redraw || !CapFPS){
            Graphics.Blit(source, pixelatedTexture, reductionMaterial);
        }
        
        Graphics.Blit(pixelatedTexture, destination); 
    }
}
