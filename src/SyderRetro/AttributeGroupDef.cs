/*
 * Holds the Attribute elements of an XML group and exposes them lazily, as a list and as a
 * name-keyed dictionary, each built on first read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

namespace SyderRetro
{
public class AttributeGroupDef {
	[XmlElementAttribute("Attribute")]
    public AttributeDef[] attributeArray;

    [XmlIgnoreAttribute]
    protected List<AttributeDef> _attributeList;
    [XmlIgnoreAttribute]
    public List<AttributeDef> attributeList{
        get {
            if (_attributeList == null)
            {
                // Copies the array once; a null array gives an empty list, and later changes to
                // attributeArray are not seen.
                _attributeList = (attributeArray == null) ? new List<AttributeDef>() : new List<AttributeDef>(attributeArray);
            }
            return _attributeList;
        }
        set { _attributeList = value; }
    }

    [XmlIgnoreAttribute]
    protected Dictionary<string, AttributeDef> _attributeByID;
    [XmlIgnoreAttribute]
    public Dictionary<string, AttributeDef> attributeByID
    {
        get
        {
            if (_attributeByID == null)
            {
                // Built once from attributeList on first read and not rebuilt afterwards, even if
                // the setter replaces the list. Duplicate names keep the last entry, and a null
                // name throws.
                _attributeByID = new Dictionary<string, AttributeDef>();
                foreach (AttributeDef attribute in attributeList)
                {
                    _attributeByID[attribute.name] = attribute;
                }
            }
            return _attributeByID;
        }
    }
}}
