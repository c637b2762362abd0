/*
 * Each frame, runs the attached bullet's Update unless the game is paused.
 */
using UnityEngine;
using SyderRetro;

public class BulletUpdater : MonoBehaviour {

	public Bullet bullet;
	public int chunkID;

	private void Update ()
	{
		if (SyderRetroGame.current.paused)
		{
			return;
		}
		
		bullet.Update();
	}
}
