/*
 * Holds the revision range, patch version, approval settings and CDN value from a version check
 * response, or just an error code when the response is a single-field object. Values are set once
 * in the constructor and are read-only afterwards.
 */
using UnityEngine;

using SytaVia;
using SimpleJSON;

/// <summary>
/// 패치버전을 체크하기 위한 클래스
/// </summary>
public class PatchVersionInfo
{
    private PatchVersionInfo()
    {
    }

    public PatchVersionInfo(JSONNode jNode)
    {
        JSONClass checkServerInfo = jNode.AsObject;
        // A one-key object is taken as an error reply, and its result field becomes ErrorCode. Any
        // other shape fills every field and sets ErrorCode to 0.
        if (checkServerInfo.Count == 1)
        {
            // give 'login failed' error code case
            ErrorCode = (ContentsErrorCode)(checkServerInfo["result"].AsInt);
        }
        else
        {
            MinRevision = checkServerInfo["MinRevision"].AsInt;
            MaxRevision = checkServerInfo["MaxRevision"].AsInt;
            PatchVersion = checkServerInfo["PatchVersion"].AsInt;
            ApprovalChecked = checkServerInfo["ApprovalChecked"].AsBool;
            ApprovalUrl = checkServerInfo["ApprovalUrl"].Value;
            CDN = checkServerInfo["CDN"].Value;
            ErrorCode = (ContentsErrorCode)0;
        }
    }

    public int MinRevision
    {
        get;
        private set;
    }
    
    public int MaxRevision
    {
        get;
        private set;
    }

    public int PatchVersion
    {
        get;
        private set;
    }

    public bool ApprovalChecked
    {
        get;
        private set;
    }

    public string ApprovalUrl
    {
        get;
        private set;
    }

    public string CDN
    {
        get;
        private set;
    }

    public ContentsErrorCode ErrorCode
    {
        get;
        private set;
    }
}
