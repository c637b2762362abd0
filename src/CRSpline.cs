/*
 * Evaluates a uniform Catmull-Rom spline through a copied point array. Interp maps t in 0..1
 * across pts.Length-3 sections, each built from four consecutive points, and Velocity gives the
 * matching derivative. GizmoDraw uses both to preview the curve and its direction.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CRSpline {
	public Vector3[] pts;

	public CRSpline(params Vector3[] pts) {
		this.pts = new Vector3[pts.Length];
		Array.Copy(pts,this.pts,pts.Length);
	}

	public Vector3 Interp(float t) {
		int numSections = pts.Length - 3;
		// With 6 points there are 3 sections: t=0.5 gives currPt 1 and u 0.5, using pts[1..4]. t=1
		// is clamped to currPt 2 with u 1, landing on pts[4], so the first and last points only
		// shape the ends.
		int currPt = Mathf.Min (Mathf.FloorToInt(t*numSections),  numSections -1);
		float u = t * (float)numSections - (float)currPt;

		Vector3 a = pts[currPt];
		Vector3 b = pts[currPt + 1];
		Vector3 c = pts[currPt + 2];
		Vector3 d = pts[currPt + 3];
		
		return .5f*(
			     (-a + 3f*b - 3f*c + d) * (u*u*u)
			     + (2f*a - 5f*b + 4f*c - d) * (u*u)
			     + (-a + c) * u
			     + 2f*b
				   );
	}

	public Vector3 Velocity(float t)
	{
		int numSections = pts.Length - 3;
		int currPt = Mathf.Min (Mathf.FloorToInt(t*numSections),  numSections -1);
		float u = t * (float)numSections - (float)currPt;

		Vector3 a = pts[currPt];
		Vector3 b = pts[currPt + 1];
		Vector3 c = pts[currPt + 2];
		Vector3 d = pts[currPt + 3];
		
		// This is the derivative with respect to the local u, not t; the derivative with respect
		// to t is numSections times this.
		return 1.5f*(-a + 3f*b - 3f*c + d)*(u*u)
			+ (2f*a - 5f*b + 4f*c - d)*u
			+ .5f*c - .5f*a;
	}

	public void GizmoDraw(float t) {
		Gizmos.color = Color.white;
		Vector3 lp = Interp(0);
		for(int i = 1; i <= 20; i++) {
			float pm = (float)i/20f;
			Vector3 p = Interp(pm);
			Gizmos.DrawLine(p,lp);
			lp = p;
		}

		Gizmos.color = Color.blue;
		Vector3 pos = Interp(t);
		Gizmos.DrawLine(pos,pos + Velocity(t));
	}



	
}
