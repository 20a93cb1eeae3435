public enum InfoServerReqType
{
    /// <summary>
    /// None is 0, meaning no request.
    /// </summary>
    None,

    PatchInfo,          // 패치 정보
    Maintenance,        // 서버 점검 정보
    CharacterList,      // 캐릭터 리스트 공개 여부

    UserRoleList        // 유저 권한 리스트
}
