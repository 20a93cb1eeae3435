namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 수집 종류
    /// </summary>
    public enum SpawnPointConditionOption
    {
         /// <summary>
         /// SPAWN and DESPAWN carry the same note here. Only ALWAYAS, spelled as written, has a
         /// default value of 0.
         /// </summary>
         ALWAYAS       = 0    // 스폰이 유지됨
        ,SPAWN         = 1    // SpawnConditionType에게 SpawnSuccess Event를 받았을 경우 스폰, 실패시 NoResouce상태가 됨
        ,DESPAWN       = 2,    // SpawnConditionType에게 SpawnSuccess Event를 받았을 경우 스폰, 실패시 NoResouce상태가 됨

         NONE = -1,
         SHOW_BY_CONDITION = 3,
         HIDE_BY_CONDITION = 4,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
