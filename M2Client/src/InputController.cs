/*
 * Polls the named buttons each frame, merges inputs queued through AddInput, and maps button
 * releases to player skill, burst and action calls. Polling and dispatch run only when the current
 * page and any additive page allow player control, no system dialog shows, input isn't restricted
 * and a player exists. Queued inputs are cleared after each Update that passes these checks, so
 * each one applies to a single frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-button state for one frame; InputKeyName is the name passed to Input.GetButton and its
/// variants, and starts equal to Name.
/// </summary>
public class KeyData
{
    public string Name = null;
    public string InputKeyName = null;
    public bool IsKeyDown = false;
    public bool IsKeyUp = false;
    public bool IsKeyPress = false;

    public KeyData(string name)
    {
        Name = name;
        this.InputKeyName = name;
    }
}

public class InputController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last awakened instance.
    /// </summary>
    public static InputController mInstance = null;
    [HideInInspector]
    public bool IsLeftKeyDown = false;
    [HideInInspector]
    public bool IsRightKeyDown = false;
    [HideInInspector]
    public bool IsUpKeyDown = false;
    [HideInInspector]
    public bool IsDownKeyDown = false;

    public KeyData[] keys = new KeyData[]{
        new KeyData("Attack"),
        new KeyData("Action"),
        new KeyData("Skill1"),
        new KeyData("Skill2"),
        new KeyData("Skill3"),
        new KeyData("Skill4"),
        new KeyData("Skill5"),
        new KeyData("Burst"),
    };

    /// <summary>
    /// Inputs added from outside, applied over the polled state in the next Update.
    /// </summary>
    List<KeyData> mAddInputs = new List<KeyData>();

    void Awake()
    {
        mInstance = this;
    }

    void Update()
    {
        IPageView pageView = M2.UI.GetCurrentPage();
        if (pageView == null)
            return;

        if (M2UIDefine.IsUsePlayerControllerPage(pageView) == false)
            return;

        if (PageSystem.Instance.IsShowSystemDialog() == true)
            return;

        IPageView addPageView = M2.UI.GetCurrentAdditivePage();
        if (addPageView != null && M2UIDefine.IsUsePlayerControllerPage(addPageView) == false)
            return;

        if (M2.UI.IsRestrictInput())
            return;

		if (null == M2.Player.Instance)
			return;

        for (int i = 0; i < keys.Length; ++i)
        {
			KeyData key = keys[i];
            key.IsKeyDown = Input.GetButtonDown(key.InputKeyName);
            key.IsKeyPress = Input.GetButton(key.InputKeyName);
            key.IsKeyUp = Input.GetButtonUp(key.InputKeyName);
        }

        // 외부 입력 체크
        for (int i = 0; i < mAddInputs.Count; ++i)
        {
            KeyData add_key = mAddInputs[i];

            foreach (var key in keys)
            {
                // A queued input overrides down and up for the key of the same Name. Press turns
                // on only when polling saw the key neither held nor pressed down; for example, a
                // queued down on an idle key makes both down and press true.
                if (key.Name == add_key.Name)
                {
                    bool is_down = key.IsKeyDown;
                    key.IsKeyDown = add_key.IsKeyDown;
                    key.IsKeyUp = add_key.IsKeyUp;
                    if (key.IsKeyPress == false && is_down == false && key.IsKeyDown == true)
                    {
                        key.IsKeyPress = true;
                    }
                    break;
                }
            }
        }

        mAddInputs.Clear();

        // Only the first true branch runs, so at most one action fires per frame, in this order.
        // Skill1 to Skill5 map to slots 0 to 4, and an Action release takes precedence over
        // holding Action.
        if (GetKeyUp("Skill1"))
        {
            M2.Player.Instance.TryUseSkill(0);
        }
        else if (GetKeyUp("Skill2"))
        {
            M2.Player.Instance.TryUseSkill(1);
        }
        else if (GetKeyUp("Skill3"))
        {
            M2.Player.Instance.TryUseSkill(2);
        }
        else if (GetKeyUp("Skill4"))
        {
            M2.Player.Instance.TryUseSkill(3);
        }
        else if (GetKeyUp("Skill5"))
        {
            M2.Player.Instance.TryUseSkill(4);
        }
        else if (GetKeyUp("Burst"))
        {
            M2.Player.Instance.ActivateBurstSkill();
        }
        else if (GetKeyUp("Action"))
        {
            M2.Player.Instance.SetEndTryAction(true);
        }
        else if (GetKeyPress("Action"))
        {
            M2.Player.Instance.TryAction();
        }
    }

    public void Reset()
    {
        foreach (var key in keys)
        {
            key.IsKeyDown = false;
            key.IsKeyUp = false;
            key.IsKeyPress = false;
        }
        mAddInputs.Clear();
    }

    public void AddInput(KeyData p_AddInput)
    {
        // A null input or an empty Name is ignored.
        if (p_AddInput == null || string.IsNullOrEmpty(p_AddInput.Name))
            return;
        mAddInputs.Add(p_AddInput);
    }

    /// <summary>
    /// Each getter returns the state of the first key matching by exact name, or false for an
    /// unknown name.
    /// </summary>
    public bool GetKeyDown(string key)
    {
        foreach (var input in keys)
        {
            if (string.Equals(input.Name, key))
                return input.IsKeyDown;
        }
        return false;
    }

    public bool GetKeyUp(string key)
    {
        foreach (var input in keys)
        {
            if (string.Equals(input.Name, key))
                return input.IsKeyUp;
        }
        return false;
    }

    public bool GetKeyPress(string key)
    {
        foreach (var input in keys)
        {
            if (string.Equals(input.Name, key))
                return input.IsKeyPress;
        }
        return false;
    }
}
