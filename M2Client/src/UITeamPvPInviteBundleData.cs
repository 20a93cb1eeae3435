/*
 * Keeps the identity of the player shown in one invite row. SetUserData copies the id, name and
 * guild id from the shared data. It then wraps that data in the client-side SimplePcData for the
 * user info widget.
 */
using UnityEngine;

using SytaVia;
using M2Client;

public class UITeamPvPInviteBundleData : MonoBehaviour
{
    public UIEventListener InviteListener;

    public UIUserInfo ConnectUser;

    public long UserPcId { get; private set; }
    public string UserName { get; private set; }
    public long GuildId { get; private set; }

    public void SetUserData(SytaVia.SimplePcData simpleData)
    {
        UserPcId = simpleData.Id;
        UserName = simpleData.Name;
        GuildId = simpleData.GuildId;

        var client = new M2Client.SimplePcData(simpleData);

        ConnectUser.SetSimplePcData(client, true);
    }
}
