using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using z4g0Lib.Events;
using z4g0Lib.Processes;

namespace SyderRetro{
	/// <summary>
	/// A wave owns one logic per ship of its definition and removes itself from the level once
	/// every ship is gone or its duration has run out.
	/// </summary>
	public class WaveLogic : StateScriptableObjectLogic , IProcess {

		public static string SPECIAL_EMPTY = "Empty";

		// The View Element
		public WaveView view;


		protected System.Collections.Generic.List<GenericLogicShip> _shipsLogics = new System.Collections.Generic.List<GenericLogicShip>();

		protected float _duration;
		protected bool _ignoreDuration = true;
		protected bool _toDestroy;
		protected float _lifeTime;
		
		public string myTemplateParams;
		private Dictionary<string,string> _templateParamsByID;
						
		public Dictionary<string, string> formationAttributesOverride = new Dictionary<string, string> ();

		/// <summary>
		/// Creates from XML.
		/// </summary>
		/// <returns>The from XML.</returns>
		/// <param name="xmlFilePath">Xml file path.</param>
		public static WaveLogic CreateFromXML(string xmlFilePath){
			WaveDef waveDef = SyderRetroDef.Self.GetWaveDef(xmlFilePath);		
			return CreateFromDef(waveDef);
		}
		
		/// <summary>
		/// Creates from definition.
		/// </summary>
		/// <returns>The from definition.</returns>
		/// <param name="waveDef">Wave def.</param>
		public static WaveLogic CreateFromDef( WaveDef waveDef ){

			WaveLogic waveLogic = new WaveLogic();
			
			waveLogic.Def = waveDef;
			waveLogic.Initialize();
			
			return waveLogic;
		}
		
		/// <summary>
		/// Gets a value indicating whether this <see cref="SyderRetro.WaveLogic"/> ignore pause.
		/// </summary>
		/// <value><c>true</c> if ignore pause; otherwise, <c>false</c>.</value>
		public bool ignorePause{
			get{ return false; }
		} 
		
		/// <summary>
		/// Gets the wave def.
		/// </summary>
		/// <value>The wave def.</value>
		public WaveDef waveDef{
			get{ return (WaveDef) Def; }
		}
		
		/// <summary>
		/// Gets the ship logics.
		/// </summary>
		/// <value>The ship logics.</value>
		public List<GenericLogicShip> shipLogics{
			get{ return _shipsLogics; }
		}

		/// <summary>
		/// Initialize this instance.
		/// </summary>
		public override void Initialize(){

			// Duration, if any...
			if( !string.IsNullOrEmpty( waveDef.duration ) ){			
				_ignoreDuration = false;
				_duration = float.Parse( waveDef.duration, CultureInfo.InvariantCulture );
			}
			
			// Initialize shipLogics, from the ShipRef definitions.
			ShipRefDef shipRef = waveDef.info.shipRef;
			int numberOfShips = GetNumberOfShips();
			

			string[] shipsFiles = shipRef.ships;
			// The ships list must have at least one entry, even when qty is zero, or this read
			// throws.
			string currentShip = shipsFiles [0];
			
			for (int i = 0; i < numberOfShips; i++) {
								
				// When qty is larger than the ships list, the last listed file is repeated for the
				// remaining slots; e.g. qty 5 with two files gives file0, file1, file1, file1,
				// file1.
				currentShip = (i < shipsFiles.Length) ? shipsFiles [i] : currentShip;
				
				// An "Empty" entry leaves a gap, yet later ships keep the index of their slot, so
				// index can differ from the position in _shipsLogics.
				if( currentShip == WaveLogic.SPECIAL_EMPTY ){ continue; }
				
				GenericLogicShip shipLogic = GenericLogicShip.CreateFromFile<EnemyLogicShip>( currentShip );
				shipLogic.Parent = this;
				shipLogic.index = i;

				_shipsLogics.Add(shipLogic);
								
			}

			// The ship logics exist before the base initialization and before this wave is
			// registered to run.
			base.Initialize();
			
			ApplicationManager.Run( this );
		}
		
		
		
		/// <summary>
		/// Update this instance.
		/// </summary>
		public override void Update (){
			
			base.Update ();
			
			// Destruction is requested in one Update and carried out at the start of the next, so
			// the level removes the wave outside the frame that set the flag.
			if( _toDestroy ){ 
				LevelLogic.current.DestroyWave( this ); 				
				return;
			}
			           
			// Auto Destroy if all the ships logic are destroyed.. 
			// maybe need to wait ships destroyed animations			
			if( _shipsLogics.Count == 0 ){
				_toDestroy = true;
			}								
						
			if( !_ignoreDuration ){
				UpdateLifeTime();	
			}
		}
		
		/// <summary>
		/// Destroy the instance.
		/// </summary>
		/// <remarks>
		/// This method is called by the ApplicationManager	
		/// no need to manually Stop the process.
		/// Remember that we are talking about the logic waves,
		/// have an own ViewWave to manage!
		/// </remarks>
		public override void Destroy(){
		
			// Ships still alive are stopped here; ships whose views were already destroyed have
			// left this list through OnShipViewDestroyed.
			foreach( GenericLogicShip shipLogic in _shipsLogics ){
				ApplicationManager.Stop( shipLogic );
			}
			
			ApplicationManager.Stop( view );
			
			view = null;
			
			base.Destroy();
		}
		
		/// <summary>
		/// Gets the number of ships.
		/// </summary>
		/// <returns>The number of ships.</returns>
		public int GetNumberOfShips(){
			return (int) waveDef.info.shipRef.qty.GetCurrentValue();
		}
		
		/// <summary>
		/// Ares all ship destroyed.
		/// </summary>
		/// <returns><c>true</c>, if all ship destroyed was ared, <c>false</c> otherwise.</returns>
		public bool AreAllShipDestroyed(){			
			return _shipsLogics.Count == 0;
		}
		
		/// <summary>
		/// Sets the formation.
		/// </summary>
		/// <param name="formationName">Formation name.</param>
		public void SetFormation( string formationName ){
			
			if( view == null ){ return; }
			
			view.SetFormation( formationName );
		}

		/// <summary>
		/// Sets the formation with speed.
		/// </summary>
		/// <param name="formationName">Formation name.</param>
		/// <param name="formationBlendTimeStrings">Formation blend time strings.</param>
		public void SetFormationWithSpeed( string formationName, string formationBlendTimeStrings ){
			
			if( view == null ){ return; }
			
			view.SetFormationWithSpeed(formationName, formationBlendTimeStrings );
		}
		
		/// <summary>
		/// Determines whether this instance is on screen.
		/// </summary>
		/// <returns><c>true</c> if this instance is on screen; otherwise, <c>false</c>.</returns>
		public bool IsOnScreen(){			
			if( view == null ){ return false; }			
			return view.IsOnScreen();
		}
		
		/// <summary>
		/// Determines whether this instance is out from screen.
		/// </summary>
		/// <returns><c>true</c> if this instance is out from screen; otherwise, <c>false</c>.</returns>
		public bool IsOutFromScreen(){
			if( view == null){ return true; }
			return !(view.IsOnScreen());
		}
		
		/// <summary>
		/// Updates the life time.
		/// </summary>
		protected void UpdateLifeTime(){

			// With this flag set, time only counts once the view has been seen by the player; the
			// view must not be null here.
			if( waveDef.durationCheckOnlyIfAlreadyViewed ){
				if( !view.viewedFromPlayer ){ return; }
			}
			
			// _duration is in seconds, compared against accumulated frame time; removal happens on
			// the first frame the total exceeds it.
			_lifeTime += Time.deltaTime;
			
			if( _lifeTime > _duration ){
				_toDestroy = true;
			}
		}
			
		
		/// <summary>
		/// Fires the wave event.
		/// </summary>
		/// <param name="eventName">Event name.</param>
		public void FireWaveEvent( string eventName ){			
			IEventManager eventManager = ApplicationManager.Services.Get<IEventManager>();				
			foreach(  GenericLogicShip shipLogic in _shipsLogics ){							
				eventManager.WriteEvent( shipLogic, eventName );
			}			
		}
		
		/// <summary>
		/// Raises the ship view destroyed event.
		/// </summary>
		/// <param name="viewShip">View ship.</param>
		public void OnShipViewDestroyed( GenericViewShip viewShip ){	
			// This is how the list shrinks to zero, which triggers the wave's automatic removal.
			_shipsLogics.Remove( viewShip.logic );
		}
		
		/// <summary>
		/// Ping the specified time.
		/// </summary>
		/// <param name="time">Time.</param>
		public void Ping( string time ){
			foreach( GenericLogicShip shipLogic in shipLogics ){
				shipLogic.Ping( time );
			}
		}
		
		
		/// <summary>
		/// Pings the ship.
		/// </summary>
		/// <param name="index">Index.</param>
		/// <param name="time">Time.</param>
		public void PingShip( string index, string time ){
			// The index counts live ships in the current list, so it shifts as ships are removed;
			// a non-numeric string throws FormatException.
			int idx = int.Parse( index );
			if( idx < 0 || idx >= shipLogics.Count ){ return; }
				
			GenericLogicShip shipLogic = _shipsLogics[idx];
			
			if( shipLogic != null){ shipLogic.Ping( time ); }
			
		}
		
		/// <summary>
		/// Target the specified boolString and targetName.
		/// </summary>
		/// <param name="boolString">Bool string.</param>
		/// <param name="targetName">Target name.</param>
		public void Target( string boolString, string targetName ){
			foreach( GenericLogicShip shipLogic in shipLogics ){				
				shipLogic.Target( boolString, targetName );
			}
		}
		
		/// <summary>
		/// Targets the ship.
		/// </summary>
		/// <param name="index">Index.</param>
		/// <param name="boolString">Bool string.</param>
		/// <param name="targetName">Target name.</param>
		public void TargetShip( string index, string boolString, string targetName ){
			int idx = int.Parse( index );
			if( idx < 0 || idx >= shipLogics.Count ){ return; }
				
			GenericLogicShip shipLogic = _shipsLogics[idx];
			
			if( shipLogic != null){ shipLogic.Target( boolString, targetName ); }
			
		}
		
		/// <summary>
		/// Gets the template parameters.
		/// </summary>
		/// <value>The template parameters.</value>
		public Dictionary<string, string> TemplateParams{			
			get{				
				// The CSV is parsed once and cached; call ResetTemplateParamsByID after changing
				// myTemplateParams or the old values stay.
				if( _templateParamsByID == null ){ 					
					_templateParamsByID = CommonUtils.GetKeyValueFromCSV( myTemplateParams );
				}
				
				return _templateParamsByID;
			}			
		}
		
		/// <summary>
		/// Resets the template parameters by identifier.
		/// </summary>
		public void ResetTemplateParamsByID(){
			_templateParamsByID = null;
		}
		
	
	}

}
