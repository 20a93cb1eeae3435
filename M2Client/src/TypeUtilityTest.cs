using UnityEngine;
using M2;

public static class TypeUtilityTest
{
    /// <summary>
    /// Reads MAX_HP through an emitted getter, adds 30 and writes the result back through an
    /// emitted setter. It throws if the field is missing, since the delegates would be null.
    /// </summary>
    public static void UnitTest()
    {
        // UnitStat 생성
        UnitStat unitStat = new UnitStat(0);

        // UnitStat클래스의 MAX_HP 변수 이름으로 getter 생성
        MemberGetter<UnitStat, M2Int> getter = TypeUtility<UnitStat>.GetGetter<M2Int>("MAX_HP");

        // 멤버변수 이름을 통한 getter호출.
        M2Int iValue = getter(unitStat);

        // UnitStat클래스의 MAX_HP 변수 이름으로 setter 생성
        MemberSetter<UnitStat, M2Int> setter = TypeUtility<UnitStat>.GetSetter<M2Int>("MAX_HP");

        // 멤버변수 이름을 통한 setter호출.
        iValue = (M2Int)((int)iValue + 30);
        setter(unitStat, iValue);
    }
}
