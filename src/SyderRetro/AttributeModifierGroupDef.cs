/*
 * XML-mapped group of attribute modifiers with an ID attribute; its AttributeModifier elements are
 * exposed as a list built lazily from the array.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

namespace SyderRetro
{
public class AttributeModifierGroupDef {
    [XmlAttributeAttribute("ID")]
    public string ID;
    [XmlElementAttribute("AttributeModifier")]
    public AttributeModifierDef[] attributeModifierArray;
    [XmlIgnoreAttribute]
    protected List<AttributeModifierDef> _attributeModifierList;
    [XmlIgnoreAttribute]
    public List<AttributeModifierDef> attributeModifierList{
        get {
            if (_attributeModifierList == null)
            {
                // Built on first read; a null array gives an empty list, and the setter replaces
                // the list outright.
                _attributeModifierList = (attributeModifierArray == null) ? new List<AttributeModifierDef>() : new List<AttributeModifierDef>(attributeModifierArray);
            }
            return _attributeModifierList;
        }
        set { _attributeModifierList = value; }
    }
}}
