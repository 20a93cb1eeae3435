/*
 * Shows a player's honour title above their character as a UIObject positioned by LocalOffset.
 * SetHonorTitle loads the title row by name, then sets the object's scale and vertical offset for
 * the current zone.
 */
using UnityEngine;

/// <summary>
/// 캐릭터 3D 머리 위 표시되는 타이틀용 객체
/// </summary>
public class UIUserHonorTitle : UIObject
{
    public UIHonorTitle HonorTitle;

    public override UI3DObjectType Type { get { return UI3DObjectType.UserHonorTitle; } }

    public override void Init(M2Object obj)
    {
        base.Init(obj);
    }
    public override void OnDespawn()
    {
        base.OnDespawn();
    }

    public override bool CheckVisible()
    {
        if (base.CheckVisible())
        {
            // Hidden while the target is a Player and M2.Player.Instance is in burst mode;
            // otherwise shown only within the display distance.
            if (Target.Type == M2ObjectType.Player && M2.Player.Instance.IsBurstMode == true)
            {
                return false;
            }

            return CheckDistance();
        }

        return false;
    }

    public void SetHonorTitle(string honorTitle, bool useName)
    {
        Item_Title_Data itemData = M2TableDB.Item_Title.GetDataByNAME(honorTitle);
        HonorTitle.SetHonorTitleData(itemData);

        // Item_Title 테이블의 정보를 덮어씌움
        if (WorldMgr.Instance.IsBattleZone)
        {
            // Battle zones use 0.7 scale, other zones 0.8.
            transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
        else
        {
            transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        // Title과 이름 위치
        if (useName)
        {
            // With a name shown, the title sits higher to clear it: 70 in battle zones and 90
            // elsewhere, against 45 without a name. UpdatePosition scales this offset by the
            // parent panel and applies it through the UI camera.
            if (WorldMgr.Instance.IsBattleZone)
                LocalOffset = Vector3.up * 70;
            else
                LocalOffset = Vector3.up * 90;
        }
        else
            LocalOffset = Vector3.up * 45;
    }
}
