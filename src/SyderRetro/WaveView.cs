using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using z4g0Lib.Processes;

namespace SyderRetro
{
	/// <summary>
	/// A wave as shown, a process: one EnemyViewShip a ship of the wave, placed and moved by the
	/// wave's formation (a FormationDef of its WaveInfo) and riding the level's scroll.
	/// The formation's Template places each ship by its slot (its index in the wave, Empty slots
	/// included) and the template parameters (TemplateParams, "Name=value;..."): Line puts the ships
	/// in columns of FormationColSize, FormationDX apart along the wave's way and FormationDY apart
	/// across it, each column FormationOffset further across; Circle puts them round a circle of
	/// CircleRadius, from CircleAngle (0 the point ahead) over CircleDegree degrees, CircleDirection 1
	/// or -1 the way round. Then FormationOffsetX/Y move them, FormationRandomDX/DY by up to that at
	/// random, and with ScaleMin (and ScaleMax) a ship's size is drawn between them, its Health too
	/// with ScaleHealth=1. The wave comes in FormationDistance beyond the edge of the screen opposite
	/// its direction, at VerticalPosition (0 the bottom of the level, 1 the top, 0.5 by default).
	/// The formation's Movement takes the wave along its direction at the formation's Speed: Straight,
	/// or Sine, each ship swaying Amplitude across at Frequency a second, Phase radians after the slot
	/// before; with none it holds its place on the screen.
	/// A ship that has flown past the far edge of the screen goes, and so does a ship destroyed; the
	/// last ship of the wave to go leaves the wave's power-up where it was.
	/// </summary>
	public class WaveView : IProcess
	{
		public const string TEMPLATE_LINE = "Line";
		public const string TEMPLATE_CIRCLE = "Circle";
		public const string MOVEMENT_STRAIGHT = "Straight";
		public const string MOVEMENT_SINE = "Sine";

		/// <summary>
		/// How far past the far edge of the screen a ship flies before it goes, in world units.
		/// </summary>
		public const float LEAVE_MARGIN = 1f;

		/// <summary>
		/// Set once a ship of the wave has been on the screen.
		/// </summary>
		public bool viewedFromPlayer;

		/// <summary>
		/// What the wave's last ship leaves behind; null for nothing.
		/// </summary>
		public PowerUpDef powerUp;

		protected WaveLogic _wave;
		protected int _direction;
		protected List<EnemyViewShip> _ships = new List<EnemyViewShip>();
		protected FormationDef _formation;
		protected AttributesGroupLogic _formationAttributes;
		protected Vector3 _anchor;
		protected float _lastScroll;
		protected float _time;
		protected float _blendTime;

		public WaveView( WaveLogic wave, int direction ) {
			_wave = wave;
			_direction = direction;
		}

		public bool ignorePause { get { return false; } }

		/// <summary>
		/// 1 while the wave flies along +x, -1 along -x.
		/// </summary>
		public int direction { get { return _direction; } }

		public List<EnemyViewShip> ships { get { return _ships; } }

		/// <summary>
		/// A wave entry's direction: "right" flies along +x, in from the left of the screen; "left",
		/// or none, along -x, in from the right.
		/// </summary>
		public static int Direction( string direction ) {
			return string.Equals( direction.Trim(), "right", StringComparison.OrdinalIgnoreCase ) ? 1 : -1;
		}

		/// <summary>
		/// One view a ship of the wave; SetFormation places them.
		/// </summary>
		public void Initialize() {
			foreach( GenericLogicShip logic in _wave.shipLogics ) {
				_ships.Add( EnemyViewShip.CreateFromLogic( logic ) );
				logic.OnDestroy += hShipDestroyed;
			}
			_lastScroll = LevelLogic.current.scroll;
		}

		public void SetFormation( string formationName ) {
			SetFormationWithSpeed( formationName, "0" );
		}

		/// <summary>
		/// The ships go over to the formation of that name, each from where it is to its new slot in
		/// blendTime seconds. The wave's first formation places them at once at the wave's start.
		/// </summary>
		public void SetFormationWithSpeed( string formationName, string blendTime ) {
			FormationDef formation = _wave.waveDef.info.GetFormatioByName( formationName );
			if( formation == null )
				throw new InvalidOperationException( "Wave: no formation " + formationName );
			_wave.myTemplateParams = formation.TemplateParamsString;
			_wave.ResetTemplateParamsByID();
			_formationAttributes = AttributesGroupLogic.CreateFromDef( formation.attributes );
			if( !string.IsNullOrEmpty( formation.ForceDirection ) )
				_direction = Direction( formation.ForceDirection );
			bool first = _formation == null;
			_formation = formation;
			_time = 0;
			_blendTime = first ? 0 : float.Parse( blendTime, CultureInfo.InvariantCulture );
			if( first )
				_anchor = StartAnchor();
			int slots = _wave.GetNumberOfShips();
			foreach( EnemyViewShip ship in _ships ) {
				ship.slot = Slot( ship.logic.index, slots );
				ship.blendFrom = first ? ship.slot : ship.position - _anchor;
				ship.SetDirection( _direction );
				Scale( ship );
			}
			Place();
		}

		/// <summary>
		/// The formation's reference point when the wave comes in: FormationDistance beyond the edge
		/// of the screen that the wave flies from, at VerticalPosition across the level.
		/// </summary>
		protected Vector3 StartAnchor() {
			float edge = LevelLogic.current.viewCentre - _direction * PlayerViewShip.ViewWidth / 2f;
			Rect area = LevelView.current.gameArea;
			return new Vector3( edge - _direction * Param( FormationDef.PARAM_FORMATION_DISTANCE, 0f ), 0f,
				area.yMin + area.height * Param( FormationDef.PARAM_VERTICAL_POSITION, 0.5f ) );
		}

		/// <summary>
		/// The place of the slot of that index among slots, from the formation's reference point.
		/// </summary>
		protected Vector3 Slot( int index, int slots ) {
			float back = -_direction;
			Vector3 slot;
			switch( _formation.TemplateName ) {
				case TEMPLATE_LINE:
					int colSize = (int)Param( FormationDef.PARAM_FORMATION_COLSIZE, 1f );
					int col = index / colSize;
					int rows = Mathf.Min( colSize, slots );
					slot = new Vector3( back * col * Param( FormationDef.PARAM_FORMATION_DX, 0f ), 0f,
						( index % colSize - ( rows - 1 ) / 2f ) * Param( FormationDef.PARAM_FORMATION_DY, 0f ) + col * Param( FormationDef.PARAM_FORMATION_OFFSET, 0f ) );
					break;
				case TEMPLATE_CIRCLE:
					float radius = Param( FormationDef.PARAM_CIRCLE_RADIUS, 0f );
					float angle = ( Param( FormationDef.PARAM_CIRCLE_ANGLE, 0f ) + Param( FormationDef.PARAM_CIRCLE_DIRECTION, 1f ) * index * Param( FormationDef.PARAM_CIRCLE_DEGREE, 360f ) / slots ) * Mathf.Deg2Rad;
					slot = new Vector3( back * radius * ( 1f - Mathf.Cos( angle ) ), 0f, radius * Mathf.Sin( angle ) );
					break;
				default:
					throw new InvalidOperationException( "Formation " + _formation.ID + ": no template " + _formation.TemplateName );
			}
			float randomX = Param( FormationDef.PARAM_FORMATION_RANDOM_DX, 0f );
			float randomY = Param( FormationDef.PARAM_FORMATION_RANDOM_DY, 0f );
			slot.x += back * ( Param( FormationDef.PARAM_FORMATION_OFFSETX, 0f ) + UnityEngine.Random.Range( -randomX, randomX ) );
			slot.z += Param( FormationDef.PARAM_FORMATION_OFFSETY, 0f ) + UnityEngine.Random.Range( -randomY, randomY );
			return slot;
		}

		protected void Scale( EnemyViewShip ship ) {
			if( !_wave.TemplateParams.ContainsKey( FormationDef.PARAM_FORMATION_SCALEMIN ) )
				return;
			float min = Param( FormationDef.PARAM_FORMATION_SCALEMIN, 1f );
			float scale = UnityEngine.Random.Range( min, Param( FormationDef.PARAM_FORMATION_SCALEMAX, min ) );
			ship.gameObject.transform.localScale = Vector3.one * scale;
			if( Param( FormationDef.PARAM_FORMATION_SCALEHEALTH, 0f ) != 0f ) {
				AttributeLogic health = ship.logic.attributes.GetAttribute( AttributeDef.HEALTH );
				health.floatValue = health.originalFloatValue * scale;
			}
		}

		protected float Param( string name, float fallback ) {
			string value;
			return _wave.TemplateParams.TryGetValue( name, out value ) ? float.Parse( value, CultureInfo.InvariantCulture ) : fallback;
		}

		public void Update() {
			float scroll = LevelLogic.current.scroll;
			_anchor.x += scroll - _lastScroll;
			_lastScroll = scroll;
			_time += Time.deltaTime;
			if( _formation.MovementName == MOVEMENT_STRAIGHT || _formation.MovementName == MOVEMENT_SINE )
				_anchor.x += _direction * _formationAttributes.GetFloat( AttributeDef.SPEED, 0f ) * Time.deltaTime;
			Place();
			foreach( EnemyViewShip ship in _ships )
				ship.Update();
			float far = LevelLogic.current.viewCentre + _direction * ( PlayerViewShip.ViewWidth / 2f + LEAVE_MARGIN );
			foreach( EnemyViewShip ship in _ships.ToArray() )
				if( ( ship.position.x - far ) * _direction > 0f )
					RemoveShip( ship );
			if( IsOnScreen() )
				viewedFromPlayer = true;
		}

		/// <summary>
		/// Each ship at its slot (on its way from blendFrom while the wave blends), swaying across
		/// if the movement is Sine.
		/// </summary>
		protected void Place() {
			float blend = _blendTime > 0f ? Mathf.Clamp01( _time / _blendTime ) : 1f;
			bool sine = _formation.MovementName == MOVEMENT_SINE;
			float amplitude = _formationAttributes.GetFloat( AttributeDef.AMPLITUDE, 0f );
			float frequency = _formationAttributes.GetFloat( AttributeDef.FREQUENCY, 0f );
			float phase = _formationAttributes.GetFloat( AttributeDef.PHASE, 0f );
			foreach( EnemyViewShip ship in _ships ) {
				Vector3 p = _anchor + Vector3.Lerp( ship.blendFrom, ship.slot, blend );
				if( sine )
					p.z += amplitude * Mathf.Sin( 2f * Mathf.PI * frequency * _time + phase * ship.logic.index );
				ship.position = p;
			}
		}

		/// <summary>
		/// Whether a ship of the wave is on the screen.
		/// </summary>
		public bool IsOnScreen() {
			Rect area = GameCameraView.VisibleArea();
			foreach( EnemyViewShip ship in _ships )
				if( area.Contains( new Vector2( ship.position.x, ship.position.z ) ) )
					return true;
			return false;
		}

		/// <summary>
		/// The ship goes, its view and its logic, and its wave hears of it; the last one to go leaves
		/// the power-up.
		/// </summary>
		protected void RemoveShip( EnemyViewShip ship ) {
			Vector3 at = ship.position;
			_ships.Remove( ship );
			_wave.OnShipViewDestroyed( ship );
			ApplicationManager.Stop( ship.logic );
			ship.Destroy();
			if( _ships.Count == 0 && powerUp != null ) {
				PowerUpView.Create( powerUp, at );
				powerUp = null;
			}
		}

		protected void hShipDestroyed( GenericLogicShip logic ) {
			RemoveShip( (EnemyViewShip)logic.view );
		}

		/// <summary>
		/// The ships still shown go with the wave.
		/// </summary>
		public void Destroy() {
			foreach( EnemyViewShip ship in _ships.ToArray() )
				RemoveShip( ship );
		}
	}
}
