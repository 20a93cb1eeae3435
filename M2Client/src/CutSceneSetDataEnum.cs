/// <summary>
/// Values run 0..12 with MAX 13 (the flag array's size) and are not power-of-two masks, so
/// OR-ing members collides:
/// RESTRIC_ESC (1) | RESTRIC_EVENT (2) gives 3, which is DISABLE_TOPBAR.
/// </summary>
public enum CutSceneBitFlag
{
    RESTRIC_INPUT,
    RESTRIC_ESC,
    RESTRIC_EVENT, // disableNpcEvent
    DISABLE_TOPBAR,
    DISABLE_CHATTING,
    JOYSTICk,           // Demo시 조이스틱 비활성화시 사용
    SKIP_UI,            // Skip UI를 활성화 시킴
    DISABLE_3DPANEL_ALPHA, // 클랜기원전에서 3D UV 패널들의 알파를 끔
    CHECK_TUTORIAL,     // 튜토리얼 여부 체크
    NONE,
    INTERVAL_SKIP_BTN = 10,
    BLOCK_UI_DRAG = 11,
    TIMESKIP = 12,
    MAX,
}

public enum CutSceneTag
{
    NONE,
    INTRO_PVP,
    SCENARIO_CLEAR,
    BATTLEZONE_SCENARIO_RESULT,
    BATTLEZONE_BATTLE, 
    DEVELOP_ITEM_LEVEL_UP,
    DEVELOP_CALSS_LEVEL_UP,
    DEVELOP_CLASS_BREAK_LIMIT,
}
