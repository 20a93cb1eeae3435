/*
 * Entry confirmation answers NONE, YES and NO take 0 to 2, None aliases NONE, and Confirm through
 * Cancel take 3 to 6.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 입장 확정 타입
    /// </summary>
    public enum RealTimeConfirmType
    {
         NONE = 0
        ,YES  = 1
        ,NO   = 2,
         None = NONE,
         Confirm = 3,
         Reject = 4,
         Start = 5,
         Cancel = 6,
    }
//<GENERATED>
}
