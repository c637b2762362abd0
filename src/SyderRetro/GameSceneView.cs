using System;
using System.Collections.Generic;
using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// The level's scene: the prefab that the level file names (Prefabs/ViewLevels), with one chunk
	/// a copy of its Chunk child laid out along x as its LevelEditorHelper says. Only the chunks
	/// around the scroll are active.
	/// </summary>
	public class GameSceneView
	{
		/// <summary>
		/// Chunks this many before and after the scroll's chunk stay active.
		/// </summary>
		public const int ACTIVE_CHUNKS_AROUND = 2;

		protected LevelLogic _level;
		protected GameObject _levelGO;
		protected List<ChunkColliderScript> _chunks = new List<ChunkColliderScript>();

		public GameObject gameObject { get { return _levelGO; } }

		public static GameSceneView Create() {
			return new GameSceneView();
		}

		/// <summary>
		/// Loads the level's scene (the one kept from the last play of the same scene comes back)
		/// and lays out the level's chunks.
		/// </summary>
		public void InitializeViewFromLevelLogic( LevelLogic level ) {
			_level = level;
			_levelGO = ResourcesManager.Self.LoadViewLevelPreafab( level.def.SceneName );
			if( _levelGO == null )
				throw new InvalidOperationException( "Level " + level.name + ": no scene prefab " + level.def.SceneName );
			_levelGO.SetActiveRecursively( true );
			_levelGO.transform.position = Vector3.zero;

			LevelEditorHelper helper = _levelGO.GetComponent<LevelEditorHelper>();
			helper.numberOfChunks = level.def.Length;
			BuildChunks( helper );

			LevelView.current = new LevelView( level, _levelGO );
			Update();
		}

		/// <summary>
		/// One chunk object a chunk, "Chunk 0" at the level's start, each with its trigger box; the
		/// Chunk child of the prefab is the model and stays hidden.
		/// </summary>
		protected void BuildChunks( LevelEditorHelper helper ) {
			GameObject model = null;
			foreach( Transform child in Children( _levelGO.transform ) ) {
				if( child.gameObject.name == "Chunk" )
					model = child.gameObject;
				else if( child.gameObject.name.StartsWith( "Chunk " ) )
					GameObject.DestroyImmediate( child.gameObject );
			}
			_chunks.Clear();
			for( int i = 0; i < helper.numberOfChunks; i++ ) {
				GameObject chunk = model != null ? (GameObject)UnityEngine.Object.Instantiate( model ) : new GameObject();
				chunk.name = "Chunk " + i;
				chunk.transform.parent = _levelGO.transform;
				chunk.transform.localPosition = new Vector3( helper.chunkWidth * i + helper.chunkWidth / 2f, 0f, 0f );
				BoxCollider box = chunk.AddComponent<BoxCollider>();
				box.size = new Vector3( helper.chunkWidth, 10f, helper.chunkHeight );
				ChunkColliderScript script = chunk.AddComponent<ChunkColliderScript>();
				script.index = i;
				script.width = helper.chunkWidth;
				_chunks.Add( script );
			}
			if( model != null )
				model.SetActiveRecursively( false );
		}

		static Transform[] Children( Transform parent ) {
			Transform[] children = new Transform[parent.childCount];
			for( int i = 0; i < children.Length; i++ )
				children[i] = parent.GetChild( i );
			return children;
		}

		/// <summary>
		/// Keeps active the chunks around the scroll's chunk and no others.
		/// </summary>
		public void Update() {
			if( _levelGO == null || _level == null )
				return;
			int current = _level.currentChunk;
			foreach( ChunkColliderScript chunk in _chunks ) {
				bool near = Math.Abs( chunk.index - current ) <= ACTIVE_CHUNKS_AROUND;
				if( chunk.gameObject.active != near )
					chunk.gameObject.SetActiveRecursively( near );
			}
		}

		/// <summary>
		/// The scene is hidden, not destroyed: a replay of the same scene takes it back, and the
		/// next scene loaded or the ship selection removes it.
		/// </summary>
		public void Destroy() {
			if( _levelGO != null )
				_levelGO.SetActiveRecursively( false );
			_levelGO = null;
			_chunks.Clear();
			LevelView.current = null;
		}
	}
}
