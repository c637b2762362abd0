/*
 * Singleton helpers: a sine table precomputed at tenth-degree steps, and a size fit that keeps a
 * logical aspect ratio inside the screen.
 */
using System;
using UnityEngine;

public class EvilLib
{
	public static readonly EvilLib instance = new EvilLib();
	static EvilLib Instance {
		get { return instance; }
	}

	private float[] sin360;

	private EvilLib()
	{
		sin360 = new float[3600];
		float radiansPerDegree = Mathf.PI / 180f;
		for (int i = 0; i < 3600; i++)
		{
			sin360[i] = (float)Math.Sin((i / 10f) * radiansPerDegree);
		}
	}
	
	public float Math_Sin360(float _in)
    {
		_in = _in % 360;
		// For 370.25: 370.25 % 360 = 10.25, and times 10 truncates to index 102, the sine of 10.2
		// degrees.
		int _index = (int)Math.Truncate((_in * 10));
		return sin360[_index];
    }

	public static Vector2 fitScreen(int lw, int lh, float proportion) {
		return fitSize(Screen.width,Screen.height,lw,lh,proportion);
	}

	public static Vector2 fitSize(int sx,int sy, int lw, int lh, float proportion) { 
        int x = sx, y = sy;
        float logicAR = (float)lw / (float)lh;
        float screenAR = (float)sx / (float)sy;

        // true original values
        int newHeight = 0; int newWidth = 0;
        // The two tests are complementary, so exactly one runs: a wider logical ratio fills
        // proportion of the width, otherwise proportion of the height. Screen 1920x1080 with 4:3
        // logic and 0.5 gives height 540 and width 720.
        if (logicAR > screenAR)
        {
            newWidth = Mathf.RoundToInt(x * proportion);
            newHeight = Mathf.RoundToInt(newWidth / logicAR);
        }
        if (logicAR <= screenAR)
        {
            newHeight = Mathf.RoundToInt(y * proportion);
            newWidth = Mathf.RoundToInt(newHeight * logicAR);
        }

		return new Vector2 (newWidth, newHeight);
	}

}
