using UnityEngine;

public class PostEffectsOnOffViaQuality : MonoBehaviour
{
		
	float elapsed;
	
	int myQualityLevel = -1;
	
	
	// Use this for initialization
	void Start()
	{
		// The level is hard-coded to 5, matching setQualityLevel.
		myQualityLevel = 5;
		
		setPostEffectsViaQuality(myQualityLevel);
	}
	
	void setPostEffectsViaQuality(int _newQuality)
	{
	}

	// Update is called once per frame
	void FixedUpdate()
	{
		elapsed += Time.fixedDeltaTime;
		
		// The check runs each time the configured timer interval passes.
		if(elapsed > GameOptions.Self.timer_QualitySettingsEvaluator)
		{
			setPostEffectsViaQuality(5);
			elapsed = 0.0f;
		}
	}
}
