/*
 * Describes one formation of a wave as read from XML: its ID, the template it uses with a
 * parameter string, its movement and options for position, direction and scroll locking. The
 * constants are the parameter key names, covering ship placement, spacing, offsets, randomness and
 * scaling.
 */
using UnityEngine;
using System.Xml.Serialization;
using ZallaDex.Utils;

namespace SyderRetro
{
	public class FormationDef
	{				
		public const string PARAM_CAPITALSHIPNAME = "CapitalGameObjectName";				
		public const string PARAM_PARENTGAMEOBJECTNAME = "ParentGameObjectName";				
		public const string PARAM_PLACEHOLDERPREFIX = "PlaceHolderName";
		public const string PARAM_VERTICAL_POSITION = "VerticalPosition";
		public const string PARAM_CIRCLE_RADIUS = "CircleRadius";
		public const string PARAM_CIRCLE_DEGREE = "CircleDegree";
		public const string PARAM_CIRCLE_ANGLE = "CircleAngle";
		public const string PARAM_CIRCLE_DIRECTION = "CircleDirection";
		public const string PARAM_FORMATION_DISTANCE = "FormationDistance";
		public const string PARAM_FORMATION_DX = "FormationDX";
		public const string PARAM_FORMATION_DY = "FormationDY";
		public const string PARAM_FORMATION_COLSIZE = "FormationColSize";
		public const string PARAM_FORMATION_OFFSET = "FormationOffset";
		public const string PARAM_FORMATION_OFFSETX = "FormationOffsetX";
		public const string PARAM_FORMATION_OFFSETY = "FormationOffsetY";

		public const string PARAM_FORMATION_RANDOM_DX = "FormationRandomDX";
		public const string PARAM_FORMATION_RANDOM_DY = "FormationRandomDY";
		
		public const string PARAM_FORMATION_SCALEMIN="ScaleMin";
		public const string PARAM_FORMATION_SCALEMAX="ScaleMax";
		public const string PARAM_FORMATION_SCALEHEALTH="ScaleHealth";

		
		/// <summary>
		/// Matched by WaveInfoDef.GetFormatioByName ignoring case and surrounding spaces.
		/// </summary>
		[XmlAttribute("ID")]
		public string ID;
		
		[XmlAttribute("Template")]
		public string TemplateName;
		
		[XmlElement("Attributes")]
		public AttributeGroupDef attributes;
		
		/// <summary>
		/// Empty rather than null when the attribute is missing.
		/// </summary>
		[XmlAttribute("TemplateParams")]
		public string TemplateParamsString=string.Empty;
		
		/// <summary>
		/// Defaults to true when the attribute is missing.
		/// </summary>
		[XmlAttribute("ForcePosition")]
		public bool ForcePosition = true;
		
		[XmlAttribute("Movement")]
		public string MovementName;
		
		[XmlAttribute("ForceDirection")]
		public string ForceDirection;

		[XmlAttribute("LockScroll")]
		public string LockScroll;
		
	}
}
