/*
 * XML-mapped definition of one named attribute, together with the string names used for
 * attributes. Each record reads its name and type from the Name and Type attributes, its value
 * from the element text, and an optional Min and Max range. AttributeGroupDef collects these
 * records and indexes them by name.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

namespace SyderRetro{
public class AttributeDef
{
    /// <summary>
    /// What counts is the text on the right, not the identifier: that text is what would appear in
    /// an XML Name attribute and as a key in AttributeGroupDef.attributeByID. Several identifiers
    /// below differ from their text.
    /// </summary>
    public const string IGNORE = "Ignore";

    //standard attributes
    public const string SPEED = "Speed";

    //PLAYER
    public const string HYPERSPEEDMAX = "HyperSpeedMax";
    public const string HYPERSPEEDSTARTTIME = "HyperSpeedStartTime";
    public const string HYPERSPEEDACCELERATION = "HyperSpeedAcceleration";
    public const string HYPERSPEEDDECELERATION = "HyperSpeedDeceleration";

    public const string ACCELERATION = "Acceleration";
    public const string HEALTH = "Health";

    public const string FREQUENCY = "Frequency";
    public const string AMPLITUDE = "Amplitude";
    public const string PHASE = "Phase";

    public const string DAMAGE = "Damage";
    public const string BULLETDURATION = "BulletDuration";
    /// <summary>
    /// The identifier says HIT, but the text is BulletNumberOfHitsBeforeDestroy, with Hits in the
    /// plural.
    /// </summary>
    public const string BULLETNUMBEROFHITBEFOREDESTROY = "BulletNumberOfHitsBeforeDestroy";
    public const string DAMAGEREDUCTION = "DamageReduction";
    public const string POINTSONDESTROY = "PointsOnDestroy";
    public const string POINTSONHIT = "PointsOnHit";
    public const string LIFEUP_CHARGE = "LifeUpCharge";

    /// <summary>
    /// FX_flash and FX_white keep lower-case suffixes in their text, and dictionary keys are
    /// case-sensitive by default, so lookups must match that case.
    /// </summary>
    public const string POINTSMULTIPLIER = "PointsMultiplier";
    public const string POINTS = "Points";
    public const string LASTPOINTS = "LastPoints";
    public const string ACCURACYMULTIPLIER = "AccuracyMultiplier";
    public const string HITNUMBER = "HitNumber";
    public const string FX_FLASH = "FX_flash";
    public const string FX_WHITE = "FX_white";

    //CUSTOM
    public const string BOMBCHARGE = "BombCharge";

    /// <summary>
    /// BOMBQTY and LIFEQTY map to BombNumber and LifeNumber, not to text ending in Qty.
    /// </summary>
    public const string BOMBQTY = "BombNumber";
    public const string LIFEQTY = "LifeNumber";

    /// <summary>
    /// The text ShooterRandomDelay sits here under CUSTOM, apart from the other SHOOTER_ constants.
    /// </summary>
    public const string SHOOTER_RANDOMDELAY = "ShooterRandomDelay";

    //TRIGGER
    public const string DISTANCEFROMPLAYER = "DistanceFromPlayer";

    /// <summary>
    /// DeltaX and DeltaY are bare names with no group prefix.
    /// </summary>
    public const string DELTAX = "DeltaX";
    public const string DELTAY = "DeltaY";
    public const string CUSTOMBOUNCEDISTANCE = "CustomBounceDistance";

    //BEHAVIOUR
    public const string SEEKERROTATIONSPEED = "SeekerRotateSpeed";
    public const string SEEKERMAXDISTANCE = "SeekerMaxDistance";
    public const string SEEKERMINDISTANCE = "SeekerMinDistance";
    /// <summary>
    /// SEEKERMINSPEEDMUL and SEEKERMAXSPEEDMUL spell out Multiplier in full in their text.
    /// </summary>
    public const string SEEKERMINSPEEDMUL = "SeekerMinSpeedMultiplier";
    public const string SEEKERMAXSPEEDMUL = "SeekerMaxSpeedMultiplier";
    public const string SEEKERINERTIALDUMP = "SeekerInertialDump";

    public const string SEEKERTARGETAREARADIUS = "SeekerTargetAreaRadius";
    /// <summary>
    /// These identifiers are shortened: DIRDEGREE maps to DirectionDegree and RANDOMSP to
    /// RandomSpread.
    /// </summary>
    public const string SEEKERTARGETAREADIRDEGREE = "SeekerTargetAreaDirectionDegree";
    public const string SEEKERTARGETAREADX = "SeekerTargetAreaDX";
    public const string SEEKERTARGETAREADY = "SeekerTargetAreaDY";
    public const string SEEKERTARGETAREARANDOMSP = "SeekerTargetAreaRandomSpread";
    public const string SEEKERKEYFRAMES = "SeekerKeyFrames";
    public const string SEEKERTARGETAREADELAY = "SeekerTargetAreaDelay";

    /// <summary>
    /// Some identifiers drop words that the text keeps; for example, SEEKERPINGPONG maps to
    /// SeekerKeyFrameModePingPong.
    /// </summary>
    public const string SEEKERKEYDELTADISTANCE = "SeekerKeyFrameDeltaDistance";
    public const string SEEKERPINGPONG = "SeekerKeyFrameModePingPong";
    public const string SEEKERKEYFRAMENAME = "SeekerKeyFrameName";

    public const string SEEKERALIGNWITHSPEED = "SeekerAlignWithSpeed";
    public const string SEEKERUNALIGNED = "SeekerUnaligned";

    public const string STORMMINDISTANCE = "StormMinDistance";
    public const string STORMMAXDISTANCE = "StormMaxDistance";
    public const string STORMSPEEDMULTIPLIER = "StormSpeedMultiplier";

    public const string PILLAR_UPDOWNTIME = "PillarUpDownTime";

    public const string TRIGGERDISTANCE = "TriggerDistance";
    public const string ACTIVATEEFFECT = "ActivateEffect";
    public const string TRIGGERTIME = "TriggerTime";

    public const string FOLLOWSPEED = "FollowSpeed";
    public const string MOVEIFOUTOFRANGE = "MoveIfOutOfRange";

    /// <summary>
    /// DIRECTIONDEGREE and RANDOMSPREAD are unprefixed counterparts of the SeekerTargetArea
    /// direction and spread names.
    /// </summary>
    public const string DIRECTIONDEGREE = "DirectionDegree";
    public const string RANDOMSPREAD = "RandomSpread";
    public const string RANDOMSPEED = "RandomSpeed";

    public const string DODGECHECKFREQUENCY = "DodgeCheckFrequency";
    public const string DODGERAYDISTANCE = "DodgeRayDistance";
    public const string DODGERAYSIZE = "DodgeRaySize";
    public const string DODGEFORCE = "DodgeForce";
    public const string DODGEDRAG = "DodgeDrag";

    public const string NAVPATH = "NavPath";
    public const string STARTMODE = "StartMode";
    public const string MOVETOPLAYER = "MoveToPlayer";

    //SHOOTER
    public const string SHOOTER_DIRECTIONERROR = "DirectionError";
    /// <summary>
    /// Like SHOOTER_DIRECTIONERROR above, these shooter identifiers carry a SHOOTER_ prefix that
    /// their text drops: FrequencyError, ScatterDegrees, RotationConstraint and RotationSpeed.
    /// </summary>
    public const string SHOOTER_FREQUENCYERROR = "FrequencyError";
    public const string SHOOTER_SCATTER = "ScatterDegrees";

    public const string SHOOTER_ROTATIONCONSTRAINT = "RotationConstraint";
    public const string SHOOTER_ROTATIONSPEED = "RotationSpeed";

    public const string MASS = "Mass";
    public const string TURNSPEED = "TurnSpeed";
    public const string DRIVETIME = "DriveTime";

    /// <summary>
    /// Each player statistic carries the Player prefix in its text; PLAYER_POWERUPSPICKED keeps the
    /// mixed-case PowerUPs.
    /// </summary>
    public const string PLAYER_HITSCOUNT = "PlayerHitsCount";
    public const string PLAYER_FIRSTHITTIME = "PlayerFirstHitTime";
    public const string PLAYER_MAXKILLMULTIPLIER = "PlayerMaxKillMultiplier";
    public const string PLAYER_KILLS = "PlayerKills";
    public const string PLAYER_ABSORBEDBULLETS = "PlayerAbsorbedBullets";
    public const string PLAYER_BULLETSFRAGGED = "PlayerBulletsFragged";
    public const string PLAYER_POWERUPSPICKED = "PlayerPowerUPsPicked";
    public const string PLAYER_BODYKILLS = "PlayerBodyKills";
    public const string PLAYER_BODYHITS = "PlayerBodyHits";

    public const string PLAYER_BULLETSFIRED = "PlayerBulletsFired";
    public const string PLAYER_BULLETSHITS = "PlayerBulletsHits";
    public const string PLAYER_BULLETSKILLS = "PlayerBulletsKills";
    public const string PLAYER_BOMBSFIRED = "PlayerBombsFired";
    public const string PLAYER_BOMBSHITS = "PlayerBombsHits";
    public const string PLAYER_BOMBSKILLS = "PlayerBombsKills";
    public const string PLAYER_BOMBSCHARGED = "PlayerBombsCharged";

    public const string PLAYER_ODOMETERX = "PlayerOdometerX";
    public const string PLAYER_ODOMETERY = "PlayerOdometerY";
    /// <summary>
    /// PLAYER_MAXSPEEDX maps to PlayerMaxSpeed, without the X.
    /// </summary>
    public const string PLAYER_MAXSPEEDX = "PlayerMaxSpeed";
    public const string PLAYER_FLIPCOUNT = "PlayerFlipCount";

    public const string RETROSTYLE = "RetroStyle";

    /// <summary>
    /// AttributeGroupDef.attributeByID keys on this name; when records share a name, only the last
    /// one stays in that index.
    /// </summary>
    [XmlAttributeAttribute("Name")]
    public string name;
    /// <summary>
    /// Kept as raw text; nothing in this class interprets it.
    /// </summary>
    [XmlAttributeAttribute("Type")]
    public string typeString;
    /// <summary>
    /// The element's text, stored unparsed whatever Type says.
    /// </summary>
    [XmlTextAttribute]
    public string valueString;
    /// <summary>
    /// When the XML omits Min or Max, the bound stays at the float extreme, so the range is
    /// effectively unbounded.
    /// </summary>
    [XmlAttributeAttribute("Min")]
    public float minFloatValue = float.MinValue;
    [XmlAttributeAttribute("Max")]
    public float maxFloatValue = float.MaxValue;
}}
