// Stand-in for the HeavyDutyInspector plug-in's ReorderableList attribute (its enums stay in the
// client): marks a list field to be drawn reorderable in the editor; at run time it only keeps
// its setting.
using UnityEngine;

namespace HeavyDutyInspector
{
    public class ReorderableListAttribute : PropertyAttribute
    {
        public bool alwaysExpanded { get; private set; }

        public ReorderableListAttribute(bool alwaysExpanded)
        {
            this.alwaysExpanded = alwaysExpanded;
        }
    }
}
