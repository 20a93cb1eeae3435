/*
 * Shows a player's VIP banner above their character. It is hidden under the same burst-mode and
 * distance rules as the honour title, and SetVipBanner places it 90 units up when a name is shown
 * or 45 when not.
 */
using UnityEngine;

/// <summary>
/// 캐릭터 3D 머리 위 표시되는 타이틀용 객체
/// </summary>
public class UIUserVipBanner : UIObject
{
    public UIVipBanner Banner;

    public override UI3DObjectType Type { get { return UI3DObjectType.UserVipBanner; } }
    
    public override bool CheckVisible()
    {
        if (base.CheckVisible())
        {
            if (Target.Type == M2ObjectType.Player && M2.Player.Instance.IsBurstMode == true)
            {
                return false;
            }

            return CheckDistance();
        }

        return false;
    }

    public void SetVipBanner(int vipLevel, bool useName)
    {
        Banner.SetVipBanner(vipLevel);

        // 타이틀과 이름 위치
        if (useName)
            LocalOffset = Vector3.up * 90f;
        else
            LocalOffset = Vector3.up * 45f;
    }
}
