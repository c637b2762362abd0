/*
 * Pulses an object's scale: each axis of an offset moves at its own speed between scaleMin and
 * scaleMax, bouncing at the limits, and is added to the starting scale. Updates pause while the
 * first renderer on the object or its children isn't visible.
 */
using UnityEngine;

public class Wobbler:MonoBehaviour
{
	public Vector3 rotSpeed;

	public Vector3 scaleMin;
	public Vector3 scaleMax;
	public Vector3 scaleSpeed;
	protected Vector3 baseScale;
	protected Vector3 actualScale;
	protected Transform myTrans;
	protected Renderer myRenderer;

	void Start()
	{
		baseScale = transform.localScale;
		actualScale = scaleMin;
		myTrans = transform;
		myTrans.localScale = baseScale + actualScale;
		myRenderer = transform.GetComponentInChildren<Renderer>();
	}

	void Update()
	{
		// A Renderer must exist on the object or a child, or this throws.
		if(!myRenderer.isVisible) return;

		actualScale += scaleSpeed * Time.deltaTime;
		if(actualScale.x > scaleMax.x)
		{
			actualScale.x = scaleMax.x;
			// Flipping the speed reverses that axis: with base 1, min 0, max 0.5 and speed 1, x
			// scale climbs from 1 to 1.5 in half a second, then falls back.
			scaleSpeed.x = -scaleSpeed.x;
		}
		else if (actualScale.x < scaleMin.x)
		{
			actualScale.x = scaleMin.x;
			scaleSpeed.x = -scaleSpeed.x;
		}

		if(actualScale.y > scaleMax.y)
		{
			actualScale.y = scaleMax.y;
			scaleSpeed.y = -scaleSpeed.y;
		}
		else if (actualScale.y < scaleMin.y)
		{
			actualScale.y = scaleMin.y;
			scaleSpeed.y = -scaleSpeed.y;
		}
		if(actualScale.z > scaleMax.z)
		{
			actualScale.z = scaleMax.z;
			scaleSpeed.z = -scaleSpeed.z;
		}
		else if (actualScale.z < scaleMin.z)
		{
			actualScale.z = scaleMin.z;
			scaleSpeed.z = -scaleSpeed.z;
		}

		myTrans.localScale = baseScale + actualScale;
	}
}
