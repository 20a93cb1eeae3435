/*
 * XML-serialized catalogue of skill effect files: a SkillFxList root with repeated Skill elements
 * whose attributes give combat type, gender, monster flag, name, folder and filename; Filename
 * holds the list's base name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SytaVia;

[XmlRoot]
public class SkillFxList
{
    public static readonly string Filename = "SkillFxList";

    [XmlElement("Skill")]
    public List<Skill> Skills;

    #region Inner Classes

    public class Skill
    {
        [XmlAttribute]
        public CombatType CombatType;

        [XmlAttribute]
        public Gender Gender;

        [XmlAttribute]
        public bool IsMonster;

        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public string FolderName;

        [XmlAttribute]
        public string Filename;
    }

    #endregion
}
