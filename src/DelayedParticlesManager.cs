/*
 * Fires each listed ParticleEmitter once, as a single Emit burst, when its delayTime in seconds
 * has passed since start. Start switches off continuous emission and clears every done flag.
 * Calling start alone restarts the clock without clearing the flags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class PStep{
    public float delayTime;
    public ParticleEmitter emitter;
    public bool done;
}

public class DelayedParticlesManager : MonoBehaviour {

    public List<PStep> emitters;
    
    protected bool started=false;
    protected float elapsed = 0;
    
	// Use this for initialization
	void Start () {
        try{
            if(emitters != null){
                foreach(PStep em in emitters){
                    if(em.emitter != null){
                        em.emitter.emit=false;
                    }
                }
            }
            resetAndStart();
        }catch(Exception e){Debug.LogError (e);}
        
	}
	
	// Update is called once per frame
	void Update () {
        if(started){
            elapsed += Time.deltaTime;
            for(int i = 0; i < emitters.Count;i++){
                PStep st = emitters[i];
                if(st != null && st.emitter != null){
                    
                    // With delays 0.5 and 2, the steps fire on the first frames where elapsed
                    // reaches 0.5 and 2; done keeps each step from firing again.
                    if(!st.done && st.delayTime <= elapsed){
                        st.emitter.Emit ();
                        st.done = true;
                    }
                }
            }
        }
	}
    
    
    protected void resetAndStart(){
        try{
            // A null emitters list throws here and the exception is swallowed, so start is never
            // called.
            foreach(PStep st in emitters){
                st.done = false;
            }
            start ();
        }catch(Exception){}
    }
    
    public void start (){
        elapsed = 0;
        started = true;
    }
}
