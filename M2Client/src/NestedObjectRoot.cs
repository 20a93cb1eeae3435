using UnityEngine;

/// <summary>
/// 다른 오브젝트에 등록된 오브젝트들의 컴포넌트를 이 오브젝트에서도 사용할 수 있게 해준다.
/// </summary>
public class NestedObjectRoot : MonoBehaviour
{
    //--------------------------------------------------------------------------
    //  fields
    //--------------------------------------------------------------------------
    /// <summary>
    /// 등록된 오브젝트들
    /// </summary>
    public GameObject[] NestedObjects;
}
