/*
 * Row of operation event icons. Each icon is shown or hidden from the player's event lists and
 * powers, and a click on any of them opens the operation event list page.
 */
using UnityEngine;
using SytaVia;

public class UIOperationEventIconList : MonoBehaviour
{
    public UIGrid Grid;

    public UIEventListener RubitListener;
    public UIEventListener ExpListener;
    public UIEventListener EtcListener;
    public UIEventListener TownLevelExpListener;

    void Awake()
    {
        RubitListener.onClick = OnClickIcon;
        ExpListener.onClick = OnClickIcon;
        EtcListener.onClick = OnClickIcon;
        TownLevelExpListener.onClick = OnClickIcon;
    }

    public void UpdateUI()
    {
		int rubitCount = Player.Instance.GetOperationEvent(OperationEventType.EventReward_Rubit).Count;
		int expCount = Player.Instance.GetOperationEvent(OperationEventType.EventReward_Exp).Count;
		// The etc count is what is left of the icon list after the rubit and exp events. For
		// example, 5 icons with 1 rubit and 2 exp leave 2.
		int etcCount = Player.Instance.GetOperationEventIconList().Count - rubitCount - expCount;

		bool hasExpImgBtnPower = VipSystem.Instance.HasVipPower(VipSystem.ExpOperationEventListTypes) || Player.Instance.HasMembershipPower(VipSystem.ExpOperationEventListTypes);
		bool hasEtcImgBtnPower = VipSystem.Instance.HasVipPower(VipSystem.EtcOperationEventListTypes) || Player.Instance.HasMembershipPower(VipSystem.EtcOperationEventListTypes);

		RubitListener.gameObject.SetActive(rubitCount > 0);
		// The exp and etc icons also show with no events when either VIP or membership grants the
		// matching power.
		ExpListener.gameObject.SetActive(expCount > 0 || hasExpImgBtnPower);
		EtcListener.gameObject.SetActive(etcCount > 0 || hasEtcImgBtnPower);
		TownLevelExpListener.gameObject.SetActive(Player.Instance.HasTownLevelEffect());

        // The grid is laid out again at once so the visible icons close the gaps left by hidden
        // ones.
        Grid.RepositionImmediately();
    }

    void OnClickIcon(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_OperationEventList);
    }
}
