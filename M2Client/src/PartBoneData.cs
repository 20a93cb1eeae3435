/*
 * Converts a root bone name and a bone name list to text and back: a root name line, a count line,
 * then one name per line.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PartBoneData
{
    public string RootBoneName;
    public string[] BoneNames;

    public static string WritePartData( string p_RootBoneName, string[] p_BoneNames )
    {
        if (p_RootBoneName == null || p_BoneNames == null)
            return string.Empty;

        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.AppendLine(p_RootBoneName);

        builder.AppendLine(p_BoneNames.Length.ToString());
        foreach(var boneName in p_BoneNames)
        {
            builder.AppendLine( boneName );
        }
    
        return builder.ToString();
    }

    public static PartBoneData LoadPartData(string p_SaveData)
    {
        if (p_SaveData == null)
            return null;

        PartBoneData returnData = new PartBoneData();

        // AppendLine may end lines with \r\n, so carriage returns are removed before splitting on
        // \n.
        p_SaveData = p_SaveData.Replace("\r", string.Empty);
        string[] splitData = p_SaveData.Split('\n');

        returnData.RootBoneName = splitData[0];

        int boneCount = int.Parse(splitData[1]);
        returnData.BoneNames = new string[boneCount];

        // Text written for zero bones still splits into three parts (root, "0", empty), while a
        // count above the names present throws when indexing.
        if (splitData.Length >= 3)
        {
            for( int i = 0; i < boneCount; i++ )
            {
                returnData.BoneNames[i] = splitData[i + 2];
            }
        }

        return returnData;
    }
}
