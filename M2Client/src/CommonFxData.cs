/*
 * Inspector settings for skill effects: each entry names an effect with start and end points on a
 * 0 to 100 scale.
 */
using UnityEngine;
using System.Collections.Generic;
using HeavyDutyInspector;

public class CommonFxData : MonoBehaviour 
{
    [System.Serializable]
    public class FxData
    {
        [Range(0f, 100f)]
        public float Start;

        public string FxName;

        [Range(0f, 100f)]
        public float End = 100f;
    }

    public bool EnableSkillFxCamera;

    [ReorderableList(true)]
    public List<FxData> FxList;
}
