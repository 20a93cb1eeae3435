// Stand-in for NGUI's UIFont: the font asset component that labels share; holds its dynamic font.
using UnityEngine;

public class UIFont : MonoBehaviour
{
    [SerializeField] Font mDynamicFont;

    public Font dynamicFont
    {
        get { return mDynamicFont; }
        set { mDynamicFont = value; }
    }
}
