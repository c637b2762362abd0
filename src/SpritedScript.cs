using UnityEngine;

/// <summary>
/// Plays frames from a square sprite sheet by feeding the material the per-frame offsets in
/// myRects; non-looped runs turn themselves off, looped runs restart at loopFrameStart.
/// </summary>
public class SpritedScript : MonoBehaviour {

	public float spritesPerSide;

	float spritesNum;

	public float animDuration;


	public Rect[] myRects;

	Material myMaterial;
	Renderer myRenderer;

	float dTime;		//Tempo di permanenza del singolo sprite


	float totalElapsed;
	float partialElapsed;

	public int currentSprite;

	bool active;	//Serve a bloccare la funzione LIVING

	public float myYAtGeneration;

	//-------Feature-------
	public bool _____DEBUG_____;
	public bool keepAliveLooped;	//When true uses the interval betweem loopFrameStart and loopFrameEnd to loop forever.
	public int loopFrameStart;		//The start sprite IMPORTANT IS CALCULATED AT FIRST FRAME!
	public int loopFrameEnd;		//The End sprite IMPORTANT IS CALCULATED AT FIRST FRAME!
	public bool randomize;

	void Awake () {

		// Frame count of the sheet, e.g. 4 per side gives 16 frames; 1 means a single still sprite
		// shown for animDuration.
		spritesNum = spritesPerSide*spritesPerSide;

		myRenderer = renderer;
		myMaterial = myRenderer.material;
		myMaterial.SetFloat(@"_SpritesPerSide",spritesPerSide);
		myRenderer.enabled=false;
	}

	void Start () {
		myRenderer.enabled=true;

		//Monosprite
		if(spritesNum==1){return;}

		//NOT LOOPED --NOT LOOPED --NOT LOOPED --NOT LOOPED --NOT LOOPED --
		if(keepAliveLooped==false){
			animDuration *= Random.Range(0.8f,1.2f);	//Anim speed variability
		}

		//LOOPED --LOOPED --LOOPED --LOOPED --LOOPED --LOOPED --LOOPED --LOOPED --LOOPED --LOOPED --
		int loopFrameCount = loopFrameEnd-loopFrameStart;
		if(loopFrameCount>0){
			// Frame time spreads animDuration over the loop range when one is set, else over the
			// whole sheet, e.g. 2s over 16 frames is 0.125s each.
			dTime = animDuration / loopFrameCount;
		}else{
			dTime = animDuration/spritesNum;				//Avanza di un frame ogni dTime
		}


		currentSprite=Random.Range(loopFrameStart,loopFrameEnd);
		mySetSprite();

		if(myYAtGeneration!=0){
			// Scale is inversely proportional to spawn height: a y of -35 gives -70/-35*2 = 4.
			float scale = -70/myYAtGeneration;
			scale*=2;
			transform.localScale = new Vector3(scale,scale,scale);
		}

		// Zero end frame means the full sheet, but this runs after the start frame was picked, so
		// that pick used the unadjusted range.
		if(loopFrameEnd==0){loopFrameEnd=(int)spritesNum;}

		active = true;

		//Make scale variation only for non looped scripts
		if(keepAliveLooped==false){
			transform.localScale*=Random.Range(0.75f,1.25f);// grandezza random
			//flip casuali!
			if(Random.Range(0,2)==1){
				transform.localScale = new Vector3(-transform.localScale.x,transform.localScale.y,transform.localScale.z);
			}
			if(Random.Range(0,2)==1){
				transform.localScale = new Vector3(transform.localScale.x,-transform.localScale.y,transform.localScale.z);
			}
		}

	}//End Start()

	void Update () {

		if(active==false){return;}

		if(spritesNum==1){
			if(totalElapsed>animDuration){
				myRenderer.enabled=false;
				//Se il parent e' un ParticleInstance+
				PoolInstanceScript instanceOfPool = transform.parent.parent.gameObject.GetComponent<PoolInstanceScript>();
				if(instanceOfPool!=null){
					instanceOfPool.Off();
				}
				active=false;
			}
		}else if(	((currentSprite>=spritesNum)||(currentSprite>=loopFrameEnd))	){

			//Non loopate..
			if(keepAliveLooped==false){
				myRenderer.enabled=false;
				//Se il parent e' un ParticleInstance+
				PoolInstanceScript instanceOfPool = transform.parent.parent.gameObject.GetComponent<PoolInstanceScript>();
				if(instanceOfPool!=null){
					instanceOfPool.Off();
				}
				active=false;
			}else{//Loopate.
				totalElapsed=0;
				currentSprite=loopFrameStart;
			}

			return;
		}

		totalElapsed+=Time.deltaTime;
		// Frames are derived from total elapsed time rather than stepped, so a long frame skips
		// sprites instead of slowing the animation.
		currentSprite = (int)(totalElapsed/dTime) + loopFrameStart;
		if(spritesNum!=1&&currentSprite<spritesNum&&currentSprite<loopFrameEnd)
			mySetSprite();

	}//END UPDATE

	void mySetSprite(){
		myMaterial.SetFloat(@"_T",myRects[currentSprite].x);
		myMaterial.SetFloat(@"_L",myRects[currentSprite].y);
	}

	//New Pooling Methodology some fields must be resetted before the update

	public void On(){
		totalElapsed=0;
		currentSprite=loopFrameStart;
		myRenderer.enabled=true;
		active=true;
	}

	public void Off(){
		active=false;
		myRenderer.enabled=false;
	}
}//END CLASS
