/*
 * XML-mapped achievement definition holding an attribute group; lookups of same-type defs by name
 * go through SyderRetroDef.Self.GetAchievementDef.
 */
using UnityEngine;
using System.Xml.Serialization;


namespace SyderRetro{
[XmlTypeAttribute("AchievementsDef")]
public class AchievementDef : StateScriptableObjectDef
{
    [XmlElementAttribute("Attributes")]
    public AttributeGroupDef attributes;
    	
    protected override StateScriptableObjectDef GetDefOfSameType (string defName)
    {
        return SyderRetroDef.Self.GetAchievementDef(defName);
    }
}
}
