/*
 * Sets this camera's viewport and black background, then builds a hidden flare-shaded GUI3D image
 * plane that carries _guiTexture, is parented to the current GUI layer and has its collider
 * removed. LateUpdate is empty, so all the work happens once in Start.
 */
using UnityEngine;
using z4g0Lib.GUI3D;
using SyderRetro;


public class CameraMotionFxScript : MonoBehaviour {
	
	
	public Texture _guiTexture;
    protected Rect      screenRect;
	
	// Use this for initialization
	void Start () {
		
		// Viewport height is screen height over screen width, in viewport units: 1280x720 gives
		// 0.5625. Adding 0f forces float division.
		camera.rect = new Rect(0f, 0f, 1f, (0f + Screen.height) / (0f + Screen.width));
            
        screenRect = new Rect(0f,0f,Screen.width,Screen.height); 
           
        camera.backgroundColor = new Color(0,0,0,1);
            
        //flare background
        GUI3DImage f_uiTexture = GUI3DGadget.CreateImage ("MotionPlane", ResourcesManager.Self.LoadGUITexture("empty"), Vector3.zero, Vector3.zero, Vector3.one, null );
        f_uiTexture.GameObject.renderer.material.shader 		    = Shader.Find( "FX/Flare" );
        f_uiTexture.GameObject.renderer.material.mainTexture 		= _guiTexture;
        // Scale (1,-1) with offset (0,1) flips the texture vertically while keeping it inside the
        // 0..1 range.
        f_uiTexture.GameObject.renderer.material.mainTextureScale  	= new Vector2(1,-1);
        f_uiTexture.GameObject.renderer.material.mainTextureOffset  = new Vector2(0,1);							
        
        f_uiTexture.GameObject.transform.parent                     = GUI3DGadget.CURRENT_GUI_LAYER.transform;
        f_uiTexture.GameObject.transform.localPosition              = Vector3.one;
        f_uiTexture.GameObject.transform.localRotation              = Quaternion.Euler(Vector3.zero);
        f_uiTexture.GameObject.transform.localScale                 = Vector3.one;
                
        f_uiTexture.Set2DRect(new Rect(Screen.width/2f, Screen.height/2f,Screen.width, Screen.height));
                
        f_uiTexture.GameObject.layer 								= 0;
        f_uiTexture.GameObject.renderer.enabled                     = false; 
        
        
        
        // Without its collider the plane takes no part in physics or raycasts.
        GameObject.Destroy(f_uiTexture.GameObject.collider);
	}
     
    void LateUpdate(){
        
    }
}
