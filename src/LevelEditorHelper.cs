/*
 * Draws editor gizmos for a row of chunks laid along +x: each chunk gets a coloured wire box and
 * its index as text, and every tenth chunk also gets a flat boundary marker.
 */
using UnityEngine;

[AddComponentMenu("Syder Arcade/LevelEditorHelper")]
public class LevelEditorHelper : MonoBehaviour {

	public float chunkWidth;
	public float chunkHeight;
	public int numberOfChunks;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnDrawGizmos()
	{
		for(int i=0; i<numberOfChunks; i++)
		{
			drawChunk(i);
		}
	}

	private void drawChunk(int index)
	{
		// Chunk 2 with chunkWidth 10 is centred at x 25; its left edge, x 20, is where the flat
		// marker box goes.
		Vector3 textPos = new Vector3(chunkWidth*index + chunkWidth/2.0f, 5.0f, 0.0f);
		Vector3 fencePos = new Vector3(chunkWidth*index, 5.0f, 0.0f);
		
		Gizmos.color = (index%2==0) ? Color.red : Color.green;
		Gizmos.DrawWireCube(textPos, new Vector3(chunkWidth,10.0f,chunkHeight));
		TextGizmo.Instance.DrawText(Camera.current, textPos, index);
		if(index%10==0)
			Gizmos.DrawWireCube(fencePos, new Vector3(0, 10.0f, chunkHeight * 1.5f));


	}




}
