using SytaVia;
using UnityEngine;

//---------------------------------------------
/// UISetIconBundleData.cs
/// 설   명 :
/// 1.캐릭터 장비 세트 효과 아이콘 번들 데이터
//---------------------------------------------
public class UISetIconBundleData : MonoBehaviour
{
    public UITexture Icon;
    public UIEventListener Listener;

    public void SetData(Item_Set_Data data)
    {
        Icon.mainTexture = ResourceMgr.LoadTexture(data.ICON);
    }
}
