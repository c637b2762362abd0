/*
 * Keeps one shared registry of game definitions loaded from XML text assets under a definitions
 * folder in Resources. Constructing it registers the new object as the shared instance, selects
 * the mobile folder and, when SyderRetroGame.PRELOAD_DEFS is set, parses whole folders of bullets,
 * weapons, ships, waves, power-ups, shields and intros into per-type dictionaries. The Get methods
 * key those dictionaries by trimmed, lowercased name and load a missing file on first request, so
 * preloaded and lazily loaded entries share one cache. Levels are cached by full path including
 * the level folder, and level names are kept per folder in insertion order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZallaDex.Utils;

namespace SyderRetro {
	/// <summary>
	/// Pool entry whose element text is the class name and whose instance count stays a string.
	/// </summary>
	public class PoolDef {
		[XmlText]
		public string className;
		[XmlAttribute]
		public string NumberOfInstance;
	}

	/// <summary>
	/// One difficulty level from the configuration; when an element is absent,
	/// PlayerDamageMultiplier and EnemyShootingFrequencyModifier default to 1 and the other numbers
	/// to 0.
	/// </summary>
	public class DifficultyLevelDef {
		[XmlElement("ID")]
		public string ID;
		[XmlElement("Name")]
		public string Name;
		[XmlElement("DamageMultiplier")]
		public float DamageMultiplier;
		[XmlElement("PlayerDamageMultiplier")]
		public float PlayerDamageMultiplier = 1f;		
		[XmlElement("BadgeMultiplier")]
		public float BadgeMultiplier;
		[XmlElement("EnemyShootingFrequencyModifier")]
		public float EnemyShootingFrequencyModifier = 1f;		
		[XmlElement("LifeUpPointsNumberTrigger")]
		public float LifeUpPointsNumberTrigger;
		[XmlElement("ResetPowerUps")]
		public bool ResetPowerUps;
		[XmlElement("RespawnMode")]
		public int RespawnMode;
	}
    
	[XmlRoot]
	public class SyderRetroDef
    {

        private static string _DefsFolderFull="DefsFull/";
        private static string _DefsFolderMobile = "DefsMobile/";

        private static SyderRetroDef _instance;
        private static string _currentDefs;
        private static bool debug=false;

        /// <summary>
        /// Field initializers run before this body, so the dictionaries and loader already exist
        /// when PreloadDefs fills them; any new instance, not just the one made by Self, replaces
        /// the shared one.
        /// </summary>
        public SyderRetroDef()
        {
            _instance = this;
            _currentDefs = _DefsFolderMobile;
            PreloadDefs();
        }

        /// <summary>
        /// Creates the instance on first access, which also runs the preload.
        /// </summary>
        public static SyderRetroDef Self
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SyderRetroDef();
                }
                return _instance;
            }
        }




		
		protected SyderRetroConfig _config;
		/// <summary>
		/// Loaded once from the definitions file of the current folder.
		/// </summary>
		public SyderRetroConfig Config
		{
			get {
				if( _config==null ) {
					_config = xmlLoader.Load<SyderRetroConfig>( _currentDefs+"definitions" );
				}
				return _config;
			}
		}
        
		public void PreloadDefs()
		{
            if (debug) EvilLogger.log("SDERRETRODEF.PRELOAD");

			// When preloading is off, every definition is loaded file by file on its first Get
			// call instead.
			if( SyderRetroGame.PRELOAD_DEFS ) {
				Preload_Bullet( PreloadText(_currentDefs+"Bullets" ));
				Preload_Weapon( PreloadText(_currentDefs+"Weapons" ));
				Preload_Ship( PreloadText(_currentDefs+"Ships" ));			
				Preload_Wave( PreloadText(_currentDefs+"Waves" ));
				Preload_PowerUp( PreloadText(_currentDefs+"PowerUps" ));
				Preload_Shield( PreloadText(_currentDefs+"Shields" ));
				Preload_Intros( PreloadText(_currentDefs+"Intros" ));
			}
		}

		/// <summary>
		/// Each asset is stored under its lowercased name; a file that fails to parse is logged and
		/// skipped, leaving no entry, so a later GetBulletDef tries loading it again.
		/// </summary>
		public void Preload_Bullet( List<XMLTextAsset> xtas ) {
            if (debug) Debug.Log("PRELOAD BULLET");
			foreach ( XMLTextAsset xta in xtas ) {
				try {
					_bulletsByID[xta.key] = xmlLoader.LoadFromString<BulletDef>( xta.xmlString,xta.key);				
				} catch {
                    Debug.Log("FUCKED BULLET PRELOAD");
				}
			}
		}
		public void Preload_Weapon( List<XMLTextAsset> xtas ) {
            if (debug) Debug.Log("PRELOAD WEAPON");
			foreach ( XMLTextAsset xta in xtas ) {
				try {
					_weaponsByID[xta.key] = xmlLoader.LoadFromString<WeaponDef>( xta.xmlString,xta.key);
				} catch {
                    Debug.Log("FUCKED WEAPON PRELOAD");
				}
			}
		}
		/// <summary>
		/// Initialize runs after the entry is stored, so a failure there would leave a
		/// half-initialized def in the cache; removing the key makes GetShipDef load it again
		/// later.
		/// </summary>
		public void Preload_Ship( List<XMLTextAsset> xtas ) {
            if (debug) Debug.Log("PRELOAD SHIP");
			foreach ( XMLTextAsset xta in xtas ) {
				try {
					_shipsByID[xta.key] = xmlLoader.LoadFromString<GenericShipDef>( xta.xmlString,xta.key);
					_shipsByID[xta.key].Initialize();				
				} catch {
					_shipsByID.Remove(xta.key);
                    Debug.LogError("FUCKED SHIP PRELOAD: "+ xta.key);
				}
			}
		}
		/// <summary>
		/// Same removal as for ships, so a wave that fails Initialize is not served from the cache.
		/// </summary>
		public void Preload_Wave( List<XMLTextAsset> xtas ) {
            if (debug) Debug.Log("PRELOAD WAVE");
			foreach ( XMLTextAsset xta in xtas ) {
				try {
					_wavesByID[xta.key] = xmlLoader.LoadFromString<WaveDef>( xta.xmlString,xta.key);
					_wavesByID[xta.key].Initialize();
				} catch {
					_wavesByID.Remove(xta.key);
                    Debug.LogError("FUCKED WAVE PRELOAD:"+ xta.key);
				}
			}
		}
		public void Preload_PowerUp( List<XMLTextAsset> xtas ) {
            if (debug) Debug.Log("PRELOAD POWERUP");
			foreach ( XMLTextAsset xta in xtas ) {
				try {
					_powerUpsByID[xta.key] = xmlLoader.LoadFromString<PowerUpDef>( xta.xmlString,xta.key);
				} catch {
                    Debug.LogError("FUCKED POWERUP PRELOAD:"+ xta.key);
				}
			}
		}
		public void Preload_Shield( List<XMLTextAsset> xtas ) {
            if (debug) Debug.Log("PRELOAD SHIELD");
			foreach ( XMLTextAsset xta in xtas ) {
				try {
					_shieldsByID[xta.key] = xmlLoader.LoadFromString<ShieldDef>( xta.xmlString,xta.key);
				} catch {
                    Debug.LogError("FUCKED SHIELD PRELOAD");
				}
			}
		}
		public void Preload_Intros( List<XMLTextAsset> xtas ) {
            // Unlike the other preload methods, this logs whether or not debug is set.
            Debug.Log("PRELOAD INTROS");
			foreach ( XMLTextAsset xta in xtas ) {
				try {
					_introsByID[xta.key] = xmlLoader.LoadFromString<IntroDef>( xta.xmlString,xta.key);
				} catch {
                    Debug.LogError("FUCKED INTRO PRELOAD");
				}
			}
		}
		
		/// <summary>
		/// Loads every TextAsset in a Resources folder and wraps each as an XMLTextAsset keyed by
		/// its lowercased name, with the folder path kept alongside.
		/// </summary>
		public List<XMLTextAsset> PreloadText( string path ) {
            
			Debug.Log("PRELOADTEXT: "+path);
			List<XMLTextAsset> textAssets = new List<XMLTextAsset>();
			UnityEngine.Object[] loadedAssets=null;
			try {
				loadedAssets = Resources.LoadAll( path, typeof( TextAsset ) );
            }catch( Exception e ) {
                Debug.Log( e.Message );
            }
			foreach (UnityEngine.Object o in loadedAssets) {
				TextAsset ta =(TextAsset)o;
				XMLTextAsset xta = new XMLTextAsset( ta.name.ToLower(),path,ta.text );                
				textAssets.Add( xta );
			}
			return textAssets;
		}
		






		
		
		protected Dictionary<string,WeaponDef> _weaponsByID = new Dictionary<string,WeaponDef>();
		/// <summary>
		/// The name is trimmed and lowercased for the key, but the file is loaded by the name as
		/// given; the same pattern holds for bullets, ships, waves, power-ups, shields, intros and
		/// achievements.
		/// </summary>
		public WeaponDef GetWeaponDef( string weaponDefFile ) {
			string key = weaponDefFile.Trim().ToLower();
			if( !_weaponsByID.ContainsKey( key ) ) {
				WeaponDef weaponDef = xmlLoader.Load<WeaponDef>( _currentDefs+"Weapons/"+weaponDefFile );
				_weaponsByID[key] = weaponDef;				
			}
			return _weaponsByID[key];
		}
		protected Dictionary<string,BulletDef> _bulletsByID = new Dictionary<string,BulletDef>();
		public BulletDef GetBulletDef( string bulletDefFile ) {
			string key = bulletDefFile.Trim().ToLower();
			if( !_bulletsByID.ContainsKey( key ) ){
				BulletDef bulletDef = xmlLoader.Load<BulletDef>( _currentDefs+"Bullets/"+bulletDefFile );
				_bulletsByID[key] = bulletDef;
			}
			return _bulletsByID[key];
		}

		
		
		protected XMLLoader xmlLoader = new XMLLoader();
		protected Dictionary<string,GenericShipDef> _shipsByID = new Dictionary<string,GenericShipDef>();
		/// <summary>
		/// Ships are initialized before being cached, so every cached ship has been initialized.
		/// </summary>
		public GenericShipDef GetShipDef( string shipDefFile ) {
			string key = shipDefFile.Trim().ToLower();
			if( !_shipsByID.ContainsKey( key ) ) {
				GenericShipDef shipDef = xmlLoader.Load<GenericShipDef>( _currentDefs+"Ships/"+shipDefFile );
				shipDef.Initialize();
				_shipsByID[key] = shipDef;
			}
			return _shipsByID[key];
		}
		
		protected Dictionary<string,LevelDef> _levelsByID = new Dictionary<string,LevelDef>();
		
		protected Dictionary<string,WaveDef> _wavesByID = new Dictionary<string,WaveDef>();
		/// <summary>
		/// Initialized before caching, as with ships.
		/// </summary>
		public WaveDef GetWaveDef( string waveDefFile ) {
			string key = waveDefFile.Trim().ToLower();
			if( !_wavesByID.ContainsKey( key ) ) {
				WaveDef waveDef = xmlLoader.Load<WaveDef>( _currentDefs+"Waves/"+waveDefFile );
				waveDef.Initialize();
				_wavesByID[key] = waveDef;
			}
			return _wavesByID[key];
		}
		
		protected Dictionary<string,PowerUpDef> _powerUpsByID = new Dictionary<string,PowerUpDef>();
		public PowerUpDef GetPowerUpDef( string powerupDefFile ) {
			string key = powerupDefFile.Trim().ToLower();
			if( !_powerUpsByID.ContainsKey( key ) ) {
				PowerUpDef powerUpDef = xmlLoader.Load<PowerUpDef>( _currentDefs+"PowerUps/"+powerupDefFile );
				_powerUpsByID[key] = powerUpDef;
			}
			return _powerUpsByID[key];
		}
		
		protected Dictionary<string,ShieldDef> _shieldsByID = new Dictionary<string,ShieldDef>();
		public ShieldDef GetShieldDef( string shieldDefFile ) {
			string key = shieldDefFile.Trim().ToLower();
			if( !_shieldsByID.ContainsKey( key ) ) {
				ShieldDef shieldDef = xmlLoader.Load<ShieldDef>( _currentDefs+"Shields/"+shieldDefFile );
				_shieldsByID[key] = shieldDef;
			}
			return _shieldsByID[key];
		}

		protected Dictionary<string,IntroDef> _introsByID = new Dictionary<string,IntroDef>();		
		public IntroDef GetIntroDef( string introDefFile ) {
			// An empty name returns a new, uncached placeholder with one step holding a fixed
			// image name and a notice text.
			if( string.IsNullOrEmpty( introDefFile ) ) {
				
				IntroDef placeholder = new IntroDef();
				placeholder.steps = new IntroStep[1];
				placeholder.steps[0] = new IntroStep();
				placeholder.steps[0].Image="beenzza";
				placeholder.steps[0].Text="/!\\ Con il nuovo sistema di INTRO nella definizione del livello non serve piÃ¹ l'attributo 'Descriptions' e va sostituito con l'attributo 'Intro' valorizzato con il nome di un file di definizione di un intro (vedi sotto Defs/Intros/)";
				return placeholder;
			}
			string key = introDefFile.Trim().ToLower();
			
			if( !_introsByID.ContainsKey( key ) ) {
				IntroDef introDef = xmlLoader.Load<IntroDef>( _currentDefs+"Intros/"+introDefFile );
				_introsByID[key] = introDef;
			}
			return _introsByID[key];
		}
		
		protected Dictionary<string,AchievementDef> _achievementsByID = new Dictionary<string,AchievementDef>();
		public AchievementDef GetAchievementDef( string achievementDefFile ) {
			string key = achievementDefFile.Trim().ToLower();
			if( !_achievementsByID.ContainsKey( key ) ) {
				AchievementDef achievementDef = xmlLoader.Load<AchievementDef>( _currentDefs+"Achievements/"+achievementDefFile );
				_achievementsByID[key] = achievementDef;
			}
			return _achievementsByID[key];
		}

		/// <summary>
		/// The key is the full resource path, not lowercased, and includes the current level
		/// folder, so changing folders with SetLevelFolder loads fresh entries while the old ones
		/// stay cached.
		/// </summary>
		public LevelDef GetLevelDef( string levelDefFile ) {		
            string key = _currentDefs+"Levels/" + GetLevelFolder()+"/"+levelDefFile;
			if( !_levelsByID.ContainsKey( key ) ) {
				LevelDef levelDef = xmlLoader.Load<LevelDef>( key);
				levelDef.Initialize();
				_levelsByID[key] = levelDef;
			}
			return _levelsByID[key];
		}

		protected Dictionary<string,string> _levelsPlainTextByID = new Dictionary<string,string>();
		/// <summary>
		/// Caches the raw XML text of a level under the same key as GetLevelDef, separately from
		/// the parsed def; GetLevelTitle can read a title from it.
		/// </summary>
		public string GetLevelPlainTextAsset( string levelDefFile ) {
			string key = _currentDefs+"Levels/" + GetLevelFolder()+"/"+levelDefFile;
			if( !_levelsPlainTextByID.ContainsKey( key ) ) {
				string levelDefXMLAsString =  xmlLoader.LoadPlainText( key);
				_levelsPlainTextByID[key] = levelDefXMLAsString;
			}
			return _levelsPlainTextByID[key];		
		}
		
		
		
		/// <summary>
		/// Level names per folder, in the order they were first added and without duplicates.
		/// </summary>
		protected Dictionary<string,List<string>> _levelsNameByFolder = new Dictionary<string,List<string>>();
		
		public void AddLevelNameOfFolder( string folderName, string name ) {
			if( !_levelsNameByFolder.ContainsKey( folderName ) ) {
				_levelsNameByFolder[folderName] = new List<string>();
			} 
			if( !_levelsNameByFolder[folderName].Contains( name ) ) {
				_levelsNameByFolder[folderName].Add( name );
			}
		}
		
		/// <summary>
		/// The level names of a folder of Levels, in file order; each is added with
		/// AddLevelNameOfFolder.
		/// </summary>
		public List<string> GetLevelNamesOfFolder( string folderName ) {
			// Names already present keep their place and new ones are appended after them.
			foreach( UnityEngine.Object o in Resources.LoadAll( _currentDefs+"Levels/"+folderName, typeof( TextAsset ) ) ) {
				AddLevelNameOfFolder( folderName, o.name );
			}
			if( !_levelsNameByFolder.ContainsKey( folderName ) ) {
				return new List<string>();
			}
			// Returns a copy, so callers cannot change the stored list.
			return new List<string>( _levelsNameByFolder[folderName] );
		}

		/// <summary>
		/// Returns the name added right after the given one. An unknown name gives index -1, so the
		/// first name of the folder comes back; past the last name it is empty.
		/// </summary>
		public string GetNextLevelName( string folderName, string name ) {
			
			// An unknown folder gets an empty list, so IndexOf gives -1 and 0 < 0 fails, returning
			// an empty string. Example: for a, b, c, name b gives index 1 and returns c; name c
			// gives index 2 and 3 < 3 returns empty.
			if( !_levelsNameByFolder.ContainsKey( folderName ) ) {
				_levelsNameByFolder[folderName] = new List<string>();
			} 
			
			int index = _levelsNameByFolder[folderName].IndexOf( name );
			return index+1 < _levelsNameByFolder[folderName].Count ? _levelsNameByFolder[folderName][index+1] : string.Empty;
			
		}

		protected string _levelFolder;
		/// <summary>
		/// Read once from the Levels/LevelFolder text asset and trimmed; SetLevelFolder overrides
		/// it, and setting it empty makes the next call read the asset again.
		/// </summary>
		public string GetLevelFolder() {
			if( string.IsNullOrEmpty( _levelFolder ) ) {
				TextAsset ta = Resources.Load( _currentDefs+"Levels/LevelFolder" ) as TextAsset;			
				_levelFolder = ta.text.Trim();
			}
            return _levelFolder; 
		}
		public void SetLevelFolder( string levelFolder ) {
			_levelFolder = levelFolder;
		}
		/// <summary>
		/// Finds the first Title=" in the raw text and returns what follows up to the next quote;
		/// for &lt;Level Title="Sky"&gt; that is Sky. Null text, a match at position 0, no closing
		/// quote or an empty title all give defaultTitle.
		/// </summary>
		public string GetLevelTitle( string levelTextAssetString ,string defaultTitle) {
			string xmltitle = levelTextAssetString;
			if( xmltitle !=null ) {
				string tofind ="Title=\"";
				int titleStart = xmltitle.IndexOf(tofind );
				if( titleStart > 0 ) {
					titleStart+= tofind.Length;
					xmltitle= xmltitle.Substring(titleStart);
					int titleEnd = xmltitle.IndexOf("\"");
					if( titleEnd > 0 ) {
						return xmltitle.Substring(0,titleEnd);
					}
				}
			}
			return defaultTitle;
		}
    }

	/// <summary>
	/// One text asset ready to parse: its lookup key, the folder it came from and its XML text.
	/// </summary>
	public class XMLTextAsset {
		public string key;
		public string path;
		public string xmlString;

		public XMLTextAsset(  string key_, string path_, string xmlString_ ) {
			key = key_;
			path=path_;
			xmlString = xmlString_;
		}
	}
}
