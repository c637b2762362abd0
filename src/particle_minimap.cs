using UnityEngine;
using System.Collections.Generic;


//Emette per traccia assoluta non Interpolata grazie a Local Space INSPECTOR

public class particle_minimap : MonoBehaviour {

	float elapsedCam;
	float elapsedPart;

	public GUIText debugText;
	

	public float scaleW;
	public float scaleH=1;
	public Camera myCam;
	public Transform myCamTransform;


	ParticleSystem myPS;
	ParticleSystem.Particle[] part;

	public int maxPart=300; //*****TENERE SINCONIZZATO CON LA PARTICELLA IN SISTEMA

	List<int> aliveIDList;
	List<int> idleIDList;

	Vector3 restPosition = new Vector3(-1000,0,0);

	Vector3 camWorldBL;
	Vector3 camWorldTR;
	float levelWidth;//-->Per gioco Classico 2000~
	float levelHeight;//->Per gioco Classico 800~
	
	Vector3 HUDTopLeft01MainCamera;
	Vector3 HUDBottomRight01MainCamera;
	Vector3 HUDBLWorldMyCam;
	Vector3 HUDTRWorldMyCam;

	Vector3 HUDTLMyCam;
	Vector3 HUDBRMyCam;
	Vector3 oldCamPos;
	Vector3 curCamPos;

	public bool _____DEBUG_____;


	public float Hborder;
	public float Vborder;
	public Vector3 BL;
	public Vector3 TR;

	public int parentBorder=32;

	float kx;
	float ky;
	float hudWidth;
	float hudHeight;

	int myID;
	float kWidth;
	float kHeight;

	public float parentWconsideringBorder;//Dimensione dell' HUD del genitore che state ricevendo ora da codice
	public float parentHconsideringBorder;

	public float xProp;//Proporzione delle x fra frame del genitore e i pixel della particella attuale.. Peer la posizione!
	public float yProp;

	void Start () {
		// Pool size is forced to 300 here, overriding the inspector, and must match the particle
		// system's max particles or the emitted count falls short.
		maxPart=300;
		myPS=particleSystem;
		myPS.Emit(maxPart);
		part = new ParticleSystem.Particle[maxPart];
		myPS.GetParticles(part);

		aliveIDList = new List<int>(maxPart);
		idleIDList = new List<int>(maxPart);

		for(int i=0;i<part.Length;i++){
			part[i].position = restPosition;
			idleIDList.Add(i);
		}
		myCamTransform = myCam.transform;

		//Sono gli angoli dell' RENDER TEXTURE
		Hborder = 32;
		Vborder = 32;

		//Questi misurono lo schermo del gioco che in quel momento devo mostrare nella minimap (Gameplay area)
		levelWidth = SyderRetro.LevelView.current.gameArea.width;
		levelHeight= SyderRetro.LevelView.current.gameArea.height;


		parentWconsideringBorder = SyderRetro.HUDMiniMap.w - (parentBorder*2);
		parentHconsideringBorder = SyderRetro.HUDMiniMap.h - (parentBorder*2);

		xProp = (parentWconsideringBorder)/SyderRetro.LevelView.current.gameArea.width;
		yProp = (parentHconsideringBorder)/SyderRetro.LevelView.current.gameArea.height;
	}//End START

	///>>>>>>>>>>>>>REGISTRA
	public int registerMe(int _instanceCounter){
		if(idleIDList.Count<1){Debug.Log(@"------OUT OF MINIMAP PARTICLES-----"); return -1;}
		int myID = idleIDList[0];
		idleIDList.RemoveAt(0);
		aliveIDList.Add(myID);
		return myID;
	}

	///>>>>>>>>>>>>>DEREGISTRA
	public void deregisterME(int _instanceCounter, int _myID){
		if(_myID<0) return;
		idleIDList.Add(_myID);
		aliveIDList.Remove(_myID);
		part[_myID].position = restPosition;
	}

	///>>>>>>>>>>>>>MOVE

	public void moveMe(int _myID,Vector3 _Pos){
		//Test di invalidità
		if(part==null || _myID<0) return;

		// Scales level position to HUD size and offsets from the HUD corner; z is further shifted
		// down by half the HUD height.
		float ax = (_Pos.x/kWidth) + HUDTLMyCam.x;
		float az = (_Pos.z/kHeight)+ HUDTLMyCam.z-(hudHeight/2);

		part[_myID].position = new Vector3(ax,0,az);
	}

	public void FixedUpdate(){

		elapsedCam+=Time.fixedDeltaTime;
		elapsedCam=0;

		// Projection values are recomputed only when the minimap camera moves, so a HUD frame
		// change without camera motion is not picked up.
		if(curCamPos!=myCamTransform.position){
			oldCamPos = curCamPos;
			curCamPos = myCamTransform.position;
			//Tengo dal punto di vista di MY Camera
			camWorldBL = myCam.ViewportToWorldPoint(new Vector3(0,0,myCam.nearClipPlane));
			camWorldTR = myCam.ViewportToWorldPoint(new Vector3(1,1,myCam.nearClipPlane));


			BL = new Vector3(SyderRetro.HUDMiniMap.frame.x+Hborder,SyderRetro.HUDMiniMap.frame.y+Vborder,1);
			TR = new Vector3(BL.x+SyderRetro.HUDMiniMap.frame.w-(Hborder*2),BL.y+SyderRetro.HUDMiniMap.frame.h-(Vborder*2),1);
			HUDTopLeft01MainCamera = myCam.ScreenToViewportPoint(BL);
			HUDBottomRight01MainCamera = myCam.ScreenToViewportPoint(TR);
		
			//Serve per sapere la proporzione dell' hud nel mondo dal punto di vista di somma Camera
			HUDTLMyCam = myCam.ViewportToWorldPoint(new Vector3(HUDTopLeft01MainCamera.x,HUDTopLeft01MainCamera.y,myCam.nearClipPlane));
			HUDBRMyCam = myCam.ViewportToWorldPoint(new Vector3(HUDBottomRight01MainCamera.x,HUDBottomRight01MainCamera.y,myCam.nearClipPlane));
			
			// z is negated so that top minus bottom gives a positive height.
			HUDTLMyCam = new Vector3(HUDTLMyCam.x,HUDTLMyCam.y,-HUDTLMyCam.z);
			HUDBRMyCam = new Vector3(HUDBRMyCam.x,HUDBRMyCam.y,-HUDBRMyCam.z);
			kx = (HUDTLMyCam.x-HUDBRMyCam.x)/levelWidth;
			ky = (HUDBRMyCam.z-HUDBRMyCam.z)/levelHeight;//2000/1000
			hudWidth = HUDBRMyCam.x-HUDTLMyCam.x;
			hudHeight = HUDTLMyCam.z-HUDBRMyCam.z; //hudWidth = x2 - x1  Larghezza HUD=(4-(-4))
													//hudHeight = z1 - z2 Altezza HUD=0-(-4)

			kWidth = levelWidth / hudWidth;//2000/8
			// Level units per HUD unit, e.g. 2000 wide over an 8-wide HUD gives 250.
			kHeight = levelHeight / hudHeight;
		}
	}//End FixedUpdate

	void LateUpdate(){
		if(part==null){myPS.GetParticles(part);return;}
		// Particle positions are written back every frame after all moveMe calls, replacing
		// whatever the system simulated.
		myPS.SetParticles(part,maxPart);//appare dopo
	}

}//End Class
