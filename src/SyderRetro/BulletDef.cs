/*
 * Describes a bullet as read from XML: prefab, view and sound names come straight from attributes,
 * while the wobble vectors, color and scale are kept as strings and parsed into cached values the
 * first time their properties are read. Modifier groups arrive as an array, are copied into a list
 * on demand, and that list is indexed by group ID for lookups.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using ZallaDex.Utils;

namespace SyderRetro
{
	[XmlTypeAttribute("BulletDef")]
	public class BulletDef
	{
		[XmlAttribute("Name")]
		public string name;
        [XmlAttribute("BulletPrefab")]
        public string bulletPrefab;
		[XmlAttribute("Color")]
		public string ColorString;
		[XmlAttribute("Scale")]
		public string ScaleString;
		[XmlAttribute("Rotation")]
		public string RotationString;
		[XmlAttribute("ViewClass")]
		public string viewClassName;
		[XmlAttribute("Hittable")]
		public string hittable;
		[XmlAttribute("DestroyOutScreen")]
		public bool destroyOutScreen;
		
		[XmlAttribute("MuzzlePrefab")]
		public string MuzzlePrefabName;
		
		[XmlAttribute("HitGfx")]
		public string HitGfx;
		
		[XmlAttribute("Sfx")]
		public string Sfx;
		[XmlAttribute("ExplosionSfx")]
		public string ExplosionSfx;
					
		[XmlElement("Attributes")]
		public AttributeGroupDef attributes;
		
		[XmlElement("AttributeModifiers")]
		public AttributeModifierGroupDef[] attributeModifierArray;
		
		
		[XmlIgnore]
		protected List<AttributeModifierGroupDef> _attributeModifierGroupList;
		[XmlIgnore]
		public List<AttributeModifierGroupDef> attributeModifierGroupList {
			get {
				if( _attributeModifierGroupList==null) 
					_attributeModifierGroupList=attributeModifierArray==null  ? new List<AttributeModifierGroupDef>():new List<AttributeModifierGroupDef>(attributeModifierArray);							
				
				return _attributeModifierGroupList; 				
			}
			set {
				_attributeModifierGroupList = value;
			}
		}
				
		protected Dictionary<string,AttributeModifierGroupDef> _attributeModifiersGroups;
		/// <summary>
		/// Builds the ID index from attributeModifierGroupList on the first call only, so groups
		/// added afterwards are not found; with duplicate IDs the last one wins, and an unknown ID
		/// returns null.
		/// </summary>
		public AttributeModifierGroupDef GetAttributeModifiersGroupByID(string groupID ) {

			if( _attributeModifiersGroups==null ) {				
				_attributeModifiersGroups = new Dictionary<string, AttributeModifierGroupDef>();
				foreach ( AttributeModifierGroupDef amg in attributeModifierGroupList ) {
					_attributeModifiersGroups[amg.ID]=amg;
				}
			}
			return _attributeModifiersGroups.ContainsKey(groupID) ?_attributeModifiersGroups[groupID]:null ;
		}

		[XmlAttribute("WobbleScaleMin")]
		public string wobbleScaleMin;				
		[XmlAttribute("WobbleScaleMax")]
		public string wobbleScaleMax;		
		[XmlAttribute("WobbleScaleSpeed")]
		public string wobbleScaleSpeed;

		/// <summary>
		/// An x of 64000 marks the vector as not yet parsed; the getter parses the string once and
		/// caches it, unless the parsed x is itself 64000, in which case it parses again on every
		/// read.
		/// </summary>
		protected Vector3 _wobbleScaleMin = new Vector3(64000,0,0);
		public Vector3 wobbleScaleMinVect {
			get {
				if( _wobbleScaleMin.x!=64000) return _wobbleScaleMin;
				_wobbleScaleMin=StringUtils.stringToVector3( wobbleScaleMin ); 
				return _wobbleScaleMin;			
			}
		}

		protected Vector3 _wobbleScaleMax = new Vector3(64000,0,0);
		public Vector3 wobbleScaleMaxVect {
			get {
				if( _wobbleScaleMax.x!=64000) return _wobbleScaleMax;
				_wobbleScaleMax = StringUtils.stringToVector3( wobbleScaleMax ); 
				return _wobbleScaleMax;			
			}
		}
		
		protected Vector3 _wobbleScaleSpeed = new Vector3(64000,0,0);
		public Vector3 wobbleScaleSpeedVect {
			get {
				if( _wobbleScaleSpeed.x!=64000) return _wobbleScaleSpeed;
				_wobbleScaleSpeed = StringUtils.stringToVector3( wobbleScaleSpeed ); 
				return _wobbleScaleSpeed;			
			}
		}

		protected Color _color = Color.black;
		/// <summary>
		/// Black doubles as the "not parsed" marker: an empty string returns black, and a string
		/// that parses to black is parsed again on every read.
		/// </summary>
		public Color color {
			get {
				if( String.IsNullOrEmpty(ColorString) ) return _color;
				if( _color== Color.black ) 
					_color = CommonUtils.GetColorFromCSV( ColorString );
				return _color;				
			}
		}

		protected Vector3 _scale = Vector3.one;
		/// <summary>
		/// Works like color with Vector3.one as the marker, so a missing string gives unit scale.
		/// </summary>
		public Vector3 scale {
			get {
				if( String.IsNullOrEmpty(ScaleString) ) return _scale;
				if( _scale== Vector3.one) 
					_scale = CommonUtils.GetVector3FromCSV( ScaleString );
				return _scale;			
			}
		}


        [XmlAttribute("IgnoreShieldCollision")]
        public bool ignoreShieldCollision;
	}
}
