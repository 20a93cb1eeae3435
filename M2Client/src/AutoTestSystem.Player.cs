/*
 * Automates character creation on the create-PC page. Co_AutoCreatePc waits until a faction
 * selector is visible. It then chooses faction, shape, class and name in that order, pressing NEXT
 * between steps. Any argument left at -1 is chosen at random. Naming retries with new
 * device-numbered names until the server's create answer reports success.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ContentsErrorCode = SytaVia.ContentsErrorCode;
using CGPacket = M2Share.Packet.CGPacket;

public partial class AutoTestSystem
{
    public void AutoCreatePc(int deviceIdNum = -1, int factionKey = -1, int classKey = -1)
    {
        // Runs only while the create-PC page is current; otherwise the system is switched off and
        // a dialog is shown.
        if (!IsPageOpen(UIPageKind.Page_CreatePc_Main))
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("캐릭터 생성에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoCreatePc(deviceIdNum, factionKey, classKey));
    }

    private IEnumerator Co_AutoCreatePc(int deviceIdNum = -1, int factionKey = -1, int classKey = -1)
    {
        // 캐릭터 생성 페이지 오픈
        IPageView createPcPage = M2.UI.GetPage(UIPageKind.Page_CreatePc_Main);
        PageCreatePc createPcComp = M2UIDefine.GetPageComponent<PageCreatePc>(createPcPage);
        // Waits until either faction selector object is active in the hierarchy before any click
        // is sent.
        while (!createPcComp.FactionSelect_Demonic.gameObject.activeInHierarchy && !createPcComp.FactionSelect_Celestial.gameObject.activeInHierarchy)
        {
            yield return WaitForNextInterval();
        }

        // 진영 선택
        if (factionKey == -1)
        {
            // Random.Range with int bounds excludes the upper bound, so the random faction is 0 or
            // 1.
            factionKey = UnityEngine.Random.Range(0, 2);
        }
        yield return Co_AutoCreatePc_SelectFaction(factionKey);

        // 다음
        yield return TryClickOnce(ButtonKind.CREATE_PC_NEXT);

        // 외형 선택
        yield return Co_AutoCreatePc_SelectShape();

        // 다음
        yield return TryClickOnce(ButtonKind.CREATE_PC_NEXT);

        if (classKey == -1)
        {
            // Class keys are 1-based. With five entries in CreatePcClassList, Range(1, 6) yields 1
            // to 5.
            classKey = UnityEngine.Random.Range(1, createPcComp.CreatePcClassList.Length + 1);
        }

        // 직업 선택
        yield return Co_AutoCreatePc_SelectClass(classKey);

        // 다음
        yield return TryClickOnce(ButtonKind.CREATE_PC_NEXT);

        // 이름 입력
        if (deviceIdNum == -1)
        {
            // A random number from 0 to 999999 is used only when the caller gave none.
            deviceIdNum = UnityEngine.Random.Range(0, 1000000);
        }
        yield return Co_AutoCreatePc_SelectName(string.Format(GetDeviceIdForm(), deviceIdNum));
    }

    private IEnumerator Co_AutoCreatePc_SelectFaction(int factionKey)
    {
        // Key 0 selects celestial and any other key selects demonic. The click repeats until
        // either faction detail panel is active.
        ButtonKind factionButtonKind = factionKey == 0 ? ButtonKind.CREATE_PC_FACTION_CELESTIAL : ButtonKind.CREATE_PC_FACTION_DEMONIC;
        yield return TryClickUntilFunc(factionButtonKind, () =>
        {
            IPageView createPcPage = M2.UI.GetPage(UIPageKind.Page_CreatePc_Main);
            PageCreatePc createPcComp = M2UIDefine.GetPageComponent<PageCreatePc>(createPcPage);
            if (createPcComp.FactionDetail_Celestial.activeInHierarchy || createPcComp.FactionDetail_Demonic.activeInHierarchy)
            {
                return true;
            }
            return false;
        });
    }

    private IEnumerator Co_AutoCreatePc_SelectShape()
    {
        // Shape selection only waits one frame and clicks nothing.
        yield return null;
    }

    private IEnumerator Co_AutoCreatePc_SelectClass(int classKey)
    {
        // Builds a two-digit enum name: classKey 3 gives CREATE_PC_CLASS_03, with
        // CREATE_PC_CLASS_01 passed as the default.
        ButtonKind classButtonKind = string.Format("CREATE_PC_CLASS_{0:00}", classKey).ToEnumFast(ButtonKind.CREATE_PC_CLASS_01);
        yield return TryClickOnce(classButtonKind);
    }

    private IEnumerator Co_AutoCreatePc_SelectName(string name)
    {
        IPageView createPcPage = M2.UI.GetPage(UIPageKind.Page_CreatePc_Main);
        PageCreatePc createPcComp = M2UIDefine.GetPageComponent<PageCreatePc>(createPcPage);
        bool usableName = false;
        while (!usableName)
        {
            // The name is written into the input each pass, so a retry uses the newly built name.
            createPcComp.NameInput.value = name;
            yield return TryClickOnce(ButtonKind.CREATE_PC_CREATE);
            // After the create click, the dialog's first button is pressed until the create answer
            // arrives. That answer's error code decides whether the name was accepted.
            if (PageSystem.Instance.IsShowSystemDialog())
            {
                yield return TryClickUntilPacketReceive(ButtonKind.SYSTEM_DIALOG_BUTTON_01, CGPacket.CGPacketId.GC_CreatePcAnsPacketId, (recvedPacket) =>
                {
                    CGPacket.GCCreatePcAnsPacket createPcAnsPacket = null;
                    if (recvedPacket is CGPacket.GCCreatePcAnsPacket)
                    {
                        createPcAnsPacket = recvedPacket as CGPacket.GCCreatePcAnsPacket;
                    }
                    if (createPcAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
                    {
                        usableName = true;
                    }
                });
            }
            // If no dialog appeared or the answer was not SUCCESS, a name is built from a freshly
            // incremented device number and the loop tries again.
            if (!usableName)
            {
                name = string.Format(GetDeviceIdForm(), GetDeviceIdNum());
                yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
            }
        }
    }
}
