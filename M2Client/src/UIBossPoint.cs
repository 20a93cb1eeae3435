/*
 * Map marker of type BossPoint; Init drops any click handler assigned during earlier use and makes
 * the boss icon visible.
 */
using UnityEngine;

public class UIBossPoint : UIObject {
    public UIEventListener IconListener;
    public GameObject IconRoot;

    /// <summary>
    /// 설정 인덱스
    /// </summary>
    [System.NonSerialized]
    public int Index;

    public override UI3DObjectType Type {
        get { return UI3DObjectType.BossPoint; }
    }

    public override void Init(M2Object obj) {
        base.Init(obj);
        
        IconListener.onClick = null;
        ShowBossIcon(true);
    }

    public void ShowBossIcon(bool visible) {
        IconRoot.SetActive(visible);
    }
}
