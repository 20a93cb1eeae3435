namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 간편 메세지 종류
    /// </summary>
    public enum SimplePopupMessageKind
    {
         /// <summary>
         /// Only STRING_TABLE_ID takes the ID markup format shown.
         /// </summary>
         STRING              = 0 // 문자열 출력
        ,CONTENTS_ERROR_CODE = 1 // 에러코드 출력
        ,STRING_TABLE_ID     = 2, // 문자열 테이블 ID      ex)  "{theme${id=00000079}ThemePackage${id=00000084}UnReceived}"
         ERROR_CODE = 3,
         STRING_TABLE = 4,
    }
//<GENERATED>
}
