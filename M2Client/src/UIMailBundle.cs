/*
 * Fills one recycled row of the mailbox list with the mail at that index of the page's
 * CurrentMailIdList. A mail without a reward becomes a plain row whose click opens the read page,
 * and a reward mail's slot press goes to the page. A coroutine keeps the remaining-time label
 * current and, once the mail expires, deletes it from the player and the page. HandlePacket takes
 * a batched answer packet and, for a successful read-mail answer, switches the row's mail sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using M2Network;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CLPacket;

public class UIMailBundle : UIRecyclingUpdater<PageMailBox>
{
    public UIMailBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.CurrentMailIdList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        // The row is reused for other indices, so the previous mail's timer is stopped before
        // anything else.
        StopAllCoroutines();

        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            // Focus info is cleared first so that only reward rows get it again below.
            UIFocusInfo.RemoveAllFocusInfo(BundleData.ReceiveListener);

            var mailId = mPageView.CurrentMailIdList[index];

            // An id of 0 means no mail, so the row is hidden.
            if (mailId == 0)
            {
                gameObject.SetActive(false);
                return;
            }

            BundleData.ResetData();

            var mailData = Player.Instance.GetMailData(mailId);

            if (mailData == null)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);

            // A missing reward object or a NONE type is treated as a plain admin message.
            if (mailData.RewardObj == null || mailData.RewardObj.Type == RewardType.NONE)
            {
                BundleData.SetAdminDate(mailData, index);

                BundleData.ReceiveListener.onClick = (obj) =>
                {
                    var pageData = new PageMailBoxReadMail.PageData(mailData, ReadMailType.ADMIN);
                    M2.UI.PushAdditivePage(UIPageKind.Page_ReadMail, pageData);
                };
            }
            else
            {
                // The focus index is one-based: row 0 registers as 1.
                UIFocusInfo.SetFocusInfo(BundleData.ReceiveListener, UIFocusKind.MAIL_RECEIVE_BUTTON, index + 1, false);

                BundleData.SetAdminItemData(mailData, index);
                BundleData.Slot.Listener.onPress = mPageView.OnPress;
            }

            // An expiry in year 9999 is shown as never expiring and gets no timer.
            if (mailData.ExpireTime.Year == 9999)
            {
                BundleData.RemainTime.text = M2Util.OutputString(M2StrID.MAIL_EXPIRE_INFINITY, StringType.UI);
            }
            else
            {
                this.SafeCoroutine(UpdateTime(mailData));
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private IEnumerator WaitForFillData(int index)
    {
        while (Player.Instance.GetMailData(index) == null)
        {
            yield return null;
        }

        UpdateWrapContent(index);
    }
    
    /// <summary>
    /// On expiry it removes the mail from the player, tells the page through DeleteMail and ends.
    /// Otherwise it shows days, hours or minutes, whichever is the largest nonzero unit.
    /// </summary>
    private IEnumerator UpdateTime(MailData mailData)
    {
        while (true)
        {
            var now = TimeUtil.GetCurrentDateTime();

            if (now >= mailData.ExpireTime)
            {
                Player.Instance.DeleteMail(mailData.MailId);
                mPageView.DeleteMail();
                yield break;
            }

            var timeDiff = mailData.ExpireTime - now;

            if (timeDiff.Days > 0)
            {
                BundleData.RemainTime.text = M2Util.OutputStringFormat(M2StrID.TEXT_DAY_REMAIN, timeDiff.Days);
            }
            else if (timeDiff.Hours > 0)
            {
                BundleData.RemainTime.text = M2Util.OutputStringFormat(M2StrID.TEXT_HOUR_REMAIN, timeDiff.Hours);
            }
            else
            {
                BundleData.RemainTime.text = M2Util.OutputStringFormat(M2StrID.TEXT_MINUTE_REMAIN, timeDiff.Minutes);
            }

            // The wait lands near the next change of the displayed unit. With 2 days, 3 hours, 10
            // minutes and 5 seconds left: 5 + 600 + 10800 = 11405 seconds. With 45 minutes and 20
            // seconds left, TotalHours is below 1, so it waits 20 seconds and updates about once a
            // minute.
            float waitTime = timeDiff.Seconds;

            if (timeDiff.Minutes > 0 && timeDiff.TotalHours >= 1)
            {
                waitTime += timeDiff.Minutes * 60f;
            }

            if (timeDiff.Hours > 0 && timeDiff.TotalDays >= 1)
            {
                waitTime += timeDiff.Hours * 3600f;
            }
            
            yield return new WaitForSeconds(waitTime);
        }
    }

    public void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // Only read-mail answers in the batch are handled; any other packet id is skipped.
        var responsePacket = (recvedPacket.RecvedPacket as GCRequestAnsPacket);

        for (int i = 0; i < responsePacket.ResultList.Count; ++i)
        {
            SytaVia.PacketBase response = responsePacket.ResultList[i];

            switch ((CGPacketId)response.PacketId)
            {
                case CGPacketId.GC_ReadMailAnsPacketId:
                    ReadMailReqPacketHandler(response);
                    break;
            }
        }
    }
    
    private void ReadMailReqPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCReadMailAnsPacket;

        // A nonzero error code leaves the row unchanged.
        if (packet.ErrorCode != 0)
        {
            return;
        }

        BundleData.ChangeMailSprite(true);
    }
}
