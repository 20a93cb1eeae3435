/*
 * Forwards a SimplePcData to the UIUserInfo component each time UpdateUI is called.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using UnityEngine;
using SimplePcData = M2Client.SimplePcData;

public class UIChatUserInfo : MonoBehaviour
{
    public UIUserInfo UserInfo;


    public void UpdateUI(SimplePcData data)
    {
        UserInfo.SetSimplePcData(data);
    }
}
