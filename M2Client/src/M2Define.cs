/*
 * Helpers that check whether a combat character fits an instage buff target kind and that build
 * app and patch version strings, optionally through localized format strings.
 */
using System;
using UnityEngine;

using SytaVia;

public static class M2Define 
{
    /// <summary>
    /// PLAYER matches the player, enemy and remote player types; BOSS relies on IsBoss; MONSTER
    /// matches only Monster. ALL and any unlisted kind match every target.
    /// </summary>
    public static bool IsValid(this InstageBuffTarget kind, M2CombatCharacterBase target)
    {
        switch(kind) 
        {
            case SytaVia.InstageBuffTarget.PLAYER:
                switch(target.Type) 
                {
                    case M2ObjectType.Player:
                    case M2ObjectType.EnemyPlayer:
                    case M2ObjectType.RemotePlayer:
                        return true;
                }
                break;
            case SytaVia.InstageBuffTarget.BOSS: 
                if(target.IsBoss) 
                {
                    return true;
                }
                break;
            case SytaVia.InstageBuffTarget.MONSTER:
                switch(target.Type) 
                {
                    case M2ObjectType.Monster:
                        return true;
                }
                break;
            case SytaVia.InstageBuffTarget.ALL:
            default:
                return true;
        }
        return false;
    }

    public static string GetMachineId(bool useFormat)
    {
        // Always returns an empty string; useFormat is not read.
        return string.Empty;
    }

    /// <summary> 
    /// 앱 버전 
    /// </summary> 
    public static string GetAppVersion(bool useFormat)
    {
        // With useFormat, the raw AppConfig.Version is wrapped in the localized app-version text.
        if (useFormat)
            return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_APP_VERSION, AppConfig.Version);
        else
            return AppConfig.Version;
    }

    /// <summary> 
    /// 패치 버전 
    /// </summary> 
    /// <remarks> 
    /// 설정 파일에서 패치 버전이 설정되어 있는 경우 정수값을 문자열로 반환합니다. 
    /// 패치 버전이 설정되지 않은 경우 공백을 반환합니다. 
    /// </remarks> 
    public static string GetPatchVersion(bool useFormat)
    {
        if (PatchConfig.IsPatchVersion)
        {
            string version = PatchConfig.PatchRevision.ToString();
            if (useFormat == true)
                return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_PATCH_VERSION, version);
            else
                return version;
        }

        return string.Empty;
    }
}
