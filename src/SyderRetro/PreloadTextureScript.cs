using UnityEngine;
using System.Collections.Generic;

namespace SyderRetro
{
	/// <summary>
	/// Keeps the textures of preloaded objects referenced, so they stay loaded after the objects go.
	/// </summary>
	public static class PreloadTextureScript
	{
		static List<Texture> _textures = new List<Texture>();

		public static void AddTextureToPreloadFromGameObject( GameObject go ) {
			foreach( Renderer r in go.GetComponentsInChildren<Renderer>() ) {
				if( r.material.mainTexture != null && !_textures.Contains( r.material.mainTexture ) )
					_textures.Add( r.material.mainTexture );
			}
		}
	}
}
