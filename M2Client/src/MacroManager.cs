/*
 * Polls keyboard shortcuts every frame from an object kept across scene loads. The shortcuts
 * change the move speed factor, the orbit camera distance and angle, the wings of enemy players,
 * and which items the player wears. Awake builds the macro table once, turning each Macro row into
 * a list of item sets keyed by a function key. The last macro key and the next set index persist
 * across frames, so repeated presses of one key step through that key's list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MacroManager : MonoBehaviour
{
    public static MacroManager Instance { get; private set; }
    /// <summary>
    /// Creates one GameObject that survives scene loads. Later calls do nothing while Instance is
    /// set.
    /// </summary>
    public static void CreateInstance()
    {
        if (Instance == null)
        {
            var go = new GameObject("MacroManager");
            DontDestroyOnLoad(go);
            Instance = go.AddComponent<MacroManager>();
        }
    }

    private class MacroItemSet
    {
        public Item_Data MainWeapon;
        public Item_Data SubWeapon;
        public Item_Data Armor;
        /// <summary>
        /// Each name that is not empty is looked up in the item table. Its mesh is then spawned and
        /// at once despawned through ResourceMgr, so that work is done here during Awake.
        /// </summary>
        public MacroItemSet(string mainWeaponName, string subWeaponName, string armorName)
        {
            if (!mainWeaponName.IsNullOrEmtpyOrZero())
            {
                MainWeapon = M2TableDB.Item.GetDataByNAME(mainWeaponName);
                var obj = ResourceMgr.Instance.SpawnObject(MainWeapon.GetMeshName(), -1, false);
                ResourceMgr.Instance.DespawnObject(obj);
            }
            if (!subWeaponName.IsNullOrEmtpyOrZero())
            {
                SubWeapon = M2TableDB.Item.GetDataByNAME(subWeaponName);
                var obj = ResourceMgr.Instance.SpawnObject(SubWeapon.GetMeshName(), -1, false);
                ResourceMgr.Instance.DespawnObject(obj);
            }
            if (!armorName.IsNullOrEmtpyOrZero())
            {
                Armor = M2TableDB.Item.GetDataByNAME(armorName);
                var obj = ResourceMgr.Instance.SpawnObject(Armor.GetMeshName(), -1, false);
                ResourceMgr.Instance.DespawnObject(obj);
            }
        }
    }
	
    /// <summary>
    /// Index of the next set to apply for mLastKeyCode. It returns to 0 whenever a different macro
    /// key is pressed.
    /// </summary>
    int mItemSetIndex = 0;
    bool mToggleCameraMode = false;
    bool mToggleBackCameraMode = false;
    Dictionary<KeyCode, List<MacroItemSet>> mMacroItemSet = new Dictionary<KeyCode, List<MacroItemSet>>(new KeyCodeComparer());
    KeyCode mLastKeyCode = KeyCode.F1;

    void Awake()
    {
        foreach (var kv in M2TableDB.Macro.rowsByID)
        {
            // Row IDs map onto consecutive function keys: ID 1 gives F1 and ID 3 gives F3.
            var keyCode = (KeyCode)((int)KeyCode.F1 + (int)kv.Key - 1);
            var dataList = new List<MacroItemSet>();
            // WEAPON_R, WEAPON_L and ARMOR_ are read as parallel arrays by the same index. Reading
            // stops at the first slot where all three names are empty, so any later slots are
            // ignored.
            for (int i = 0; i < kv.Value.WEAPON_R.Length; i++)
            {
                var weapon_r = kv.Value.WEAPON_R[i];
                var weapon_l = kv.Value.WEAPON_L[i];
                var armor = kv.Value.ARMOR_[i];
                if (weapon_r.IsNullOrEmtpyOrZero() == true &&
                    weapon_l.IsNullOrEmtpyOrZero() == true &&
                    armor.IsNullOrEmtpyOrZero() == true)
                    break;

                dataList.Add(new MacroItemSet(weapon_r, weapon_l, armor));
            }

            // A row with no usable set gets no key, so that key does nothing in Update.
            if (dataList.Count > 0)
                mMacroItemSet[keyCode] = dataList;
        }
    }

    float speedScale = 1f;
	void Update()
	{
        if (Input.GetKeyUp(KeyCode.Comma))
        {
            // An old value above 0.5 drops to 0.3, and any other value goes back to 1.
            GM2Enum.PLAYER_MOVE_SPEED_FACTOR = GM2Enum.PLAYER_MOVE_SPEED_FACTOR > 0.5f ? 0.3f : 1f;
        }

        // press is always true, so each ^= below flips its flag.
        bool press = true;
        if (Input.GetKeyUp(KeyCode.Z))
            mToggleCameraMode ^= press;

        // In toggle mode, each release of Home or End changes the camera length by exactly 1, and
        // Insert or Delete turns the angle by 0.1. Otherwise, holding Home or End changes the
        // length continuously by 20 times speedScale per second.
        if (mToggleCameraMode)
        {
            var orbitGameObject = OrbitGameObject.Instance;
            if (Input.GetKeyUp(KeyCode.Home))
                orbitGameObject.InputCameraLength -= 1f;
            if (Input.GetKeyUp(KeyCode.End))
                orbitGameObject.InputCameraLength += 1f;
            if (Input.GetKeyUp(KeyCode.Insert))
                orbitGameObject.Data.HorizontalAxisAngle += 0.1f;
            if (Input.GetKeyUp(KeyCode.Delete))
                orbitGameObject.Data.HorizontalAxisAngle -= 0.1f;
        }
        else
        {
            var orbitGameObject = OrbitGameObject.Instance;
            if (Input.GetKey(KeyCode.Home))
                orbitGameObject.InputCameraLength -= Time.deltaTime * 20 * speedScale;
            if (Input.GetKey(KeyCode.End))
                orbitGameObject.InputCameraLength += Time.deltaTime * 20 * speedScale;
        }

        // speedScale stays between 0.05 and 10 and moves in steps of 0.05. Keypad period sets it
        // back to 1.
        if (Input.GetKeyUp(KeyCode.KeypadPlus))
        {
            speedScale = Mathf.Min(10f, speedScale + 0.05f);
        }
        if (Input.GetKeyUp(KeyCode.KeypadMinus))
        {
            speedScale = Mathf.Max(0.05f, speedScale - 0.05f);
        }
        if (Input.GetKeyUp(KeyCode.KeypadPeriod))
        {
            speedScale = 1f;
        }

        if (Input.GetKeyUp(KeyCode.H))
            OrbitGameObject.Instance.enabled ^= press;

        if (Input.GetKeyUp(KeyCode.B))
        {
            var those = LevelController.Instance.ActiveCharacterList[16];
            foreach (M2CombatCharacterBase t in those)
            {
                if (t.Type == M2ObjectType.EnemyPlayer)
                {
                    // Enemy players get BLUE wings when the player is RED, and RED wings
                    // otherwise.
                    var faction = Player.Instance.Faction == SytaVia.Faction.RED ? SytaVia.Faction.BLUE : SytaVia.Faction.RED;
                    t.EquipWing(faction, null, false);
                }
            }
        }

        // Macro
        foreach (var kv in mMacroItemSet)
        {
            if (Input.GetKeyDown(kv.Key))
            {
                // Switching to a different macro key restarts at that key's first set.
                if (kv.Key != mLastKeyCode)
                {
                    mLastKeyCode = kv.Key;
                    mItemSetIndex = 0;
                }

                // Wraps the index back into range. With three sets, presses apply sets 0, 1 and 2,
                // then index 3 becomes 0 and the cycle repeats.
                if (mItemSetIndex >= kv.Value.Count)
                    mItemSetIndex %= kv.Value.Count;

                var itemSet = kv.Value[mItemSetIndex];
                M2.Player.Instance.SetPartsByItemData(itemSet.MainWeapon, itemSet.SubWeapon, itemSet.Armor);
                mItemSetIndex++;
            }
        }
    }
}
