using UnityEngine;

/// <summary>
/// A path and how to run it, handed to Easing.easeController: target goes through the waypoints
/// at speed units per second, on a Catmull-Rom curve (SplinePath) or on straight lines (Linear),
/// once, over and over (Loop) or back and forth (PingPong), facing its way when align is set.
/// </summary>
public class PathController : MonoBehaviour
{
	public Transform target;
	public Transform[] waypoints;
	public float speed;
	public EasingType type = EasingType.SplinePath;
	public EasingLoopType loopType;
	public bool align;
}
