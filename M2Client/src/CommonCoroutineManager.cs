/*
 * Lazily creates one MonoBehaviour on a host object kept across scene loads and returns it through
 * Instance; the class adds no other behaviour.
 */
using UnityEngine;

public class CommonCoroutineManager : MonoBehaviour {
    private static CommonCoroutineManager _Instance;

    public static CommonCoroutineManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                var go = new GameObject("CommonCoroutineManager");
                GameObject.DontDestroyOnLoad(go);
                _Instance = go.SafeGetComponent<CommonCoroutineManager>();
            }

            return _Instance;
        }
    }

}
