/*
 * Moves the object forward along its local axis at Speed units per second.
 */
using UnityEngine;

[System.Serializable]
public partial class CameraFlyScript : MonoBehaviour
{
	public float Speed;
	public CameraFlyScript() {Speed = 2;}
	public void Update(){this.transform.Translate(Vector3.forward*Time.deltaTime*Speed);}
	public void Main(){}
}
