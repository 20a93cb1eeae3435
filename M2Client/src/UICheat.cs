using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class UICheat : MonoBehaviour
{
    public enum CheatType
    {
        ITEM,
        NPC,
        LAND,
        OTHER,
        PROFILE,
        POSTEFFECT,
        AUTOTEST,
        TEST,
        MAX,
    }

    public UIWidget RootWidget;
    public UIEventListener CheatListener;
    public GameObject TypeButtonRoot;
    public UIGrid TypeButtonGrid;
    public UIEventListener InputListener;
    public GameObject TypePrefab;
    public GameObject ButtonPrefab;

    Transform mCheatTm;
    UIWidget mCheatWidget;
    GameObject[] mTypeRoots = new GameObject[(int)CheatType.MAX];
    UIGrid[] mTypeRootGrids = new UIGrid[(int)CheatType.MAX];
    string[] mTypeLabel = new string[(int)CheatType.MAX] { "아이템", "추종자", "영지", "기타", "프로파일", "포스트\n이펙트", "자동화\n테스트", "기능\n테스트" };
    const int mFragmentAmount = 20;
    int mTouchSensitivity = 1;
    int mMaxTouchSensitivity = 99;
    const float mSendPacketInterval = 0.1f;

    void OnEnable()
    {
        gameObject.SetActive(false);
    }
}
