/*
 * Reads a skill file name's prefixes to tell player files from monster files and to find gender,
 * combat type and the length of the prefix. A name with no recognised prefix keeps the defaults:
 * monster, Common combat type, Common gender and prefix length 0.
 */
using UnityEngine;
using SytaVia;

public static class SkillFxUtility
{
    public static void CheckSkillFileType(string filename, out bool isMonster, out CombatType combatType, out Gender gender, out int prefixLen)
    {
        isMonster = true; // default
        combatType = CombatType.Common; // default
        gender = Gender.Common; // default
        prefixLen = 0; // default
        // Example: "F_Sword_ATK01" gives FEMALE, then matches "Sword_", so combat type Sword and
        // prefixLen 2 + 6 = 8.
        bool isFemale = filename.StartsWith("F_");
        bool isMale = filename.StartsWith("M_");
        if (isFemale || isMale)
        {
            isMonster = false;
            gender = isFemale ? Gender.FEMALE : Gender.MALE;
            prefixLen = 2; // M_, F_
            filename = filename.Substring(2);
        }
        // "COM_" marks a non-monster file with a Common combat type; "COM_DASH" gives prefixLen 4.
        if (filename.StartsWith("COM_"))
        {
            isMonster = false;
            combatType = CombatType.Common;
            prefixLen += "COM_".Length;
        }
        else
        {
            // Prefixes come from enum member names tried from Sword up to MAX, and the first match
            // wins.
            for (CombatType ct = CombatType.Sword; ct < CombatType.MAX; ++ct)
            {
                string prefix = ct.ToString() + "_";
                if (filename.StartsWith(prefix))
                {
                    isMonster = false;
                    combatType = ct;
                    prefixLen += prefix.Length;
                    break;
                }
            }
        }
    }

}
