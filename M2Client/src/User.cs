/*
 * Holds the signed-in user's account data on a MonoBehaviour, exposed through the static Instance
 * set in Awake. SetServerData fills the id, cash total and a new Player from server data, then
 * sets the start and server-data flags. GetCurrentPlayer returns the host player while visiting.
 * SaveSystemData writes the machine id and Key as two lines to a file, which LoadSystemData reads
 * back into the SDK binder and Key.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using M2;

public class User : MonoBehaviour
{
    public static User Instance;

    public M2Int ChargedTotalCash;
    public M2Int64 Id = (-1L);

    public Player Player; 
    public string Key;
    public long ReconnectOtp;

    string mServerName = string.Empty;
    public string ServerName
    {
        get
        {
            return (mServerName);
        }
        set
        {
            mServerName = value;
        }
    }

    public string ServerCode;

    public bool HasServerData;

    public string PhoenixWebSecretKey;

    // Stage에서 사용 
    [System.NonSerialized]
    public bool IsStart;

    [System.NonSerialized]
    public bool IsVisit;

    [System.NonSerialized]
    public bool IsPlay;

    [System.NonSerialized]
    public bool IsClearTutorialStage;

    string mVendorId;


    public void Awake()
    {
        Instance = this;
    }

    void Start()
    {
    }

    public void SetServerData(SytaVia.UserCommonData userCommonData, string groupName)
    {
        IsClearTutorialStage = false;

        Id = userCommonData.Id;
        ChargedTotalCash = userCommonData.BasicInfo.ChargedTotalCash;

        Player = new Player(this, userCommonData, groupName);
        IsStart = true;
        HasServerData = true;
    }

    public void CheckAnnouncementList(List<SytaVia.AnnouncementMessageData> list)
    {
        if (list != null && list.Count > 0)
        {
            for (var i = 0; i < list.Count; i++)
            {
                TickManager.Instance.SetAnnouncementMessage(list[i]);
            }
        }
    }

    public void ResetPcData()
    {
        Player = null;
    }

    public M2Client.PcData GetCurrentPc()
    {
        if (Player == null)
        {
            return null;
        }
        return Player.GetPcData();
    }

    /// <summary>
    /// In visit mode this returns the host's player; otherwise it returns the global Player
    /// singleton, not the Player field.
    /// </summary>
    public BasePlayer GetCurrentPlayer()
    {
        if (IsVisit)
        {
            return HostPlayer.Instance;
        }
        return global::Player.Instance;
    }

    string GetSystemFileName()
    {
        // The file name is the text's hash written as a decimal string, so saving and loading must
        // run where that hash comes out the same.
        return "SystemFile".GetHashCode().ToString();
    }

    public void SaveSystemData(string machineId = null)
    {
        StringBuilder sb = new StringBuilder();
        if (machineId == null)
        {
            sb.AppendLine(SDKBinderManager.Instance.MachineId);
        }
        else
        {
            sb.AppendLine(machineId);
        }
        sb.AppendLine(Key);

        // fix format issue when write Key "Cannot find ' ' character for string."
        var data = sb.ToString().Replace("\r", string.Empty);
        GFileUtility.WriteStringToFile(data, GetSystemFileName(), true);
    }

    public void LoadSystemData()
    {
        string data = GFileUtility.ReadStringFromFile(GetSystemFileName(), true);
        if (data == null)
        {
            return;
        }
        // Needs at least two lines: entry 0 is the machine id and entry 1 the Key.
        string[] datas = data.Split('\n');
        SDKBinderManager.Instance.MachineId = datas[0];
        Key = datas[1];
    }

    public string GetVendorId()
    {
        // Never returns null; an unset vendor id reads as an empty string.
        if (mVendorId == null)
        {
            return string.Empty;
        }
        return mVendorId;
    }

    public void SetVendorId(string vendorId)
    {
        mVendorId = vendorId;
    }
}
