/*
 * Persists a player's per-PC-class equipment presets to local binary files and answers queries
 * over them, and wraps the owned PC class collection with lookup, level, combat-power and
 * skill-refresh helpers. Preset data lives in three fields: a force-unequip list, a map from class
 * DB id to its selected preset id, and a map from a (class DB id, preset id) key to that preset's
 * list of (item DB id, equip slot) pairs. Each setter or mutator writes its whole structure back
 * to disk straight away, and each Load method replaces the in-memory structure from the file. The
 * PC class helpers read mPcData and hand work off to PcClassData, GStatHelper and table lookups.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using M2Client;
using SytaVia;
using M2;
using EquipItem = M2Client.EquipItem;
using PcClassData = M2Client.PcClassData;

/// <summary>
/// 플레이어의 PcClass(캐릭터) 관련 처리
/// </summary>
public partial class BasePlayer
{
    #region 강제 기본장비 해제 세이브
    /// <summary>
    /// Reads the force-unequip list from the per-user file, so it should run before that list is
    /// read; a missing file clears the list rather than keeping whatever was in memory.
    /// </summary>
    public void LoadPcClassForcePresetUnequipment()
    {
        string sFilePath = GetSaveUserFilePath("PcClassForcePresetUnequipment");
        if (File.Exists(sFilePath) == false)
        {
            mPcClassForcePresetUnequipmentList.Clear();
            return;
        }

        // If the file cannot be deserialized, the exception is caught and ignored, and the field
        // keeps the value it had before the call.
        using (FileStream fs = new FileStream(sFilePath, FileMode.Open))
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                mPcClassForcePresetUnequipmentList = (List<long, byte>)bf.Deserialize(fs);
            }
            catch (System.Exception)
            {
                
            }
            finally
            {
                fs.Close();
            }
        }
    }

    /// <summary>
    /// Writes the whole force-unequip list to the per-user file; any serialization error is caught
    /// and ignored.
    /// </summary>
    public void SavePcClassForcePresetUnequipment()
    {
        string sFilePath = GetSaveUserFilePath("PcClassForcePresetUnequipment");
        // FileMode.Create truncates an existing file, so each save replaces the previous contents
        // in full.
        using (FileStream fs = new FileStream(sFilePath, FileMode.Create))
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, mPcClassForcePresetUnequipmentList);
                fs.Flush();
            }
            catch (System.Exception)
            {
                
            }
            finally
            {
                fs.Close();
            }
        }
    }
    #endregion


    #region PC클래스 기본장비 착용 저장 : 대표기본장비 setter/getter
    /// <summary>
    /// Records which preset a class uses as its main one and rewrites the whole map to disk on
    /// every call.
    /// </summary>
    public void SetPcClassMainPresetEquipment(long dbId, byte presetId)
    {
        mPcClassMainPresetEquipmentDic[dbId] = presetId;
        SavePcClassMainPresetEquipment();
    }
    /// <summary>
    /// A class with no recorded main preset gets preset 1, and that default is stored and saved to
    /// disk. Even a read can therefore write the file.
    /// </summary>
    public byte GetPcClassMainPresetEquipment(long dbId)
    {
        if (!mPcClassMainPresetEquipmentDic.ContainsKey(dbId))
            SetPcClassMainPresetEquipment(dbId, 1);

        return mPcClassMainPresetEquipmentDic[dbId];
    }
    /// <summary>
    /// Replaces the main-preset map from disk, or clears it when no file exists. Until this runs,
    /// GetPcClassMainPresetEquipment falls back to preset 1 for every class.
    /// </summary>
    public void LoadPcClassMainPresetEquipment()
    {
        string sFilePath = GetSaveUserFilePath("PcClassMainPresetEquipment");
        if (File.Exists(sFilePath) == false)
        {
            mPcClassMainPresetEquipmentDic.Clear();
            return;
        }

        // 최초 진입 : 읽기만 수행
        using (FileStream fs = new FileStream(sFilePath, FileMode.Open))
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                mPcClassMainPresetEquipmentDic = (Dictionary<long, byte>)bf.Deserialize(fs);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                fs.Close();
            }
        }
    }
    /// <summary>
    /// Private because every change goes through SetPcClassMainPresetEquipment, which calls this
    /// after each assignment.
    /// </summary>
    private void SavePcClassMainPresetEquipment()
    {
        string sFilePath = GetSaveUserFilePath("PcClassMainPresetEquipment");
        using (FileStream fs = new FileStream(sFilePath, FileMode.Create))
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, mPcClassMainPresetEquipmentDic);
                fs.Flush();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                fs.Close();
            }
        }
    }
    #endregion
    #region PC클래스 기본장비 착용 저장 : 기본장비 착용 setter/getter
    /// <summary>
    /// Stores the list reference under the (class DB id, preset id) key and saves at once. Later
    /// edits the caller makes to the same list object show up in the map and reach disk on the next
    /// save.
    /// </summary>
    public void SetPcClassPresetEquipment(KeyValuePair<long, byte> key, List<KeyValuePair<long, byte>> itemList)
    {
        mPcClassPresetEquipmentDic[key] = itemList;
        SavePcClassPresetEquipment();
    }
    /// <summary>
    /// Returns true only when the key was absent and a fresh list was just created and saved. In
    /// either case list is the live stored list, not a copy.
    /// </summary>
    public bool CheckFirstAndGetPcClassPresetEquipment(KeyValuePair<long, byte> key, out List<KeyValuePair<long, byte>> list)
    {
        bool bIsFrist = false;
        if (!mPcClassPresetEquipmentDic.ContainsKey(key))
        {
            bIsFrist = true;
            InitPcClassPresetEquipment(key);
        }
        list = mPcClassPresetEquipmentDic[key];
        return bIsFrist;
    }
    /// <summary>
    /// Builds the starting list for a preset key and saves it through SetPcClassPresetEquipment.
    /// </summary>
    private void InitPcClassPresetEquipment(KeyValuePair<long, byte> key)
    {
        List<KeyValuePair<long, byte>> list = new List<KeyValuePair<long, byte>>();
        // Only preset 1 is filled from the class's current equipment; every other preset id starts
        // as an empty list.
        if (key.Value == 1)
        {
            M2Int64[] arrEquipItems = GetPcClassEquipDbIds(key.Key);
            if (arrEquipItems != null)
            {
                for (int i = 0; i < arrEquipItems.Length; ++i)
                {
                    // A zero id marks an empty slot and is skipped. For example, key (500, 1) with
                    // equip ids [10, 0, 12] yields [(10, slot of 10), (12, slot of 12)].
                    if ((long)arrEquipItems[i] == 0) continue;

                    // The slot stored with each item comes from the Equips entry for that id.
                    M2Client.EquipItem equipItemData = Equips[arrEquipItems[i]];
                    list.Add(new KeyValuePair<long, byte>((long)arrEquipItems[i], (byte)equipItemData.EquipSlot));
                }
            }
        }
        SetPcClassPresetEquipment(key, list);
    }

    /// <summary>
    /// Moves a newly equipped item into the owner's selected preset and takes it out of every other
    /// preset that held it, then saves once.
    /// </summary>
    public void AddAndRemovePcClassPresetEquipment(M2Client.EquipItem equipItemData)
    {
        // Only items whose owner type is PC_CLASS change preset data; other owners leave
        // everything untouched.
        if (equipItemData.OwnerType != EquipOwnerType.PC_CLASS) return;

        // 각각 PC클래스의 프리셋 아이템을 검사 후에 이동/제거
        byte presetEquippingId = GetPcClassMainPresetEquipment(equipItemData.EquipOwner);
        // The target key pairs the owner with its main preset, created first if missing, so the
        // indexer at the end always finds a list.
        KeyValuePair<long, byte> presetEquippedPcKey = new KeyValuePair<long, byte>(equipItemData.EquipOwner, presetEquippingId);
        if (!mPcClassPresetEquipmentDic.ContainsKey(presetEquippedPcKey))
            InitPcClassPresetEquipment(presetEquippedPcKey);
        M2Int64 newEquippingDbId = equipItemData.EquipItemDbId;
        // Only the contents of the value lists change inside this loop, never the dictionary's
        // keys or entries, so the enumerator stays valid.
        Dictionary<KeyValuePair<long, byte>, List<KeyValuePair<long, byte>>>.Enumerator enumerator = mPcClassPresetEquipmentDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            List<KeyValuePair<long, byte>> clothesList = enumerator.Current.Value;
            if (clothesList == null || clothesList.Count <= 0) continue;

            // 착용중인 PC클래스의 프리셋은 제외
            if (enumerator.Current.Key.Key == presetEquippedPcKey.Key &&
                enumerator.Current.Key.Value == presetEquippedPcKey.Value)
                continue;

            // Walks backward so that removing an entry does not shift the indices still to be
            // visited.
            for (int i = clothesList.Count - 1; i >= 0; --i)
            {
                if ((long)newEquippingDbId == clothesList[i].Key)
                {
                    // Each preset that loses the item reports its key. For example, item 77 held
                    // in (500, 2) and equipped by class 600 on preset 1 reports (500, 2) and is
                    // removed there.
                    AddPcClassForcePresetUnequipment(enumerator.Current.Key.Key, enumerator.Current.Key.Value);
                    clothesList.Remove(new KeyValuePair<long, byte>(clothesList[i].Key, clothesList[i].Value));
                }
            }
        }
        // 선택한 착용중인 PC의 프리셋 적용
        KeyValuePair<long, byte> presetEquipmentKey = 
            new KeyValuePair<long, byte>((long)equipItemData.EquipItemDbId, (byte)equipItemData.EquipSlot);
        // The Contains check keeps the same (item, slot) pair from being added twice to the
        // owner's selected preset.
        if (!mPcClassPresetEquipmentDic[presetEquippedPcKey].Contains(presetEquipmentKey))
            mPcClassPresetEquipmentDic[presetEquippedPcKey].Add(presetEquipmentKey);

        SavePcClassPresetEquipment();
    }
    /// <summary>
    /// Removes the given item ids only from the class's currently selected preset and saves, even
    /// if nothing matched. An empty or null id array returns before any lookup or save.
    /// </summary>
    public void RemovePcClassPresetEquipmentByDbId(long classDbid, bool forcePreset, params M2Int64[] itemEquipDbids)
    {
        if (itemEquipDbids == null || itemEquipDbids.Length <= 0) return;

        // 착용된 PC에 대한 정보만을 검토 (연산 해제)
        byte presetId = GetPcClassMainPresetEquipment(classDbid);
        // The main-preset lookup can itself store and save a default of 1 for a class that has
        // none yet.
        KeyValuePair<M2Int64, byte> presetPcKey = new KeyValuePair<M2Int64, byte>((M2Int64)classDbid, presetId);
        Dictionary<KeyValuePair<long, byte>, List<KeyValuePair<long, byte>>>.Enumerator enumerator = mPcClassPresetEquipmentDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            List<KeyValuePair<long, byte>> clothesList = enumerator.Current.Value;
            if (clothesList == null || clothesList.Count <= 0) continue;

            // Every entry except the one whose class id and preset id both match the selected
            // preset is skipped, so other presets keep these items.
            if (enumerator.Current.Key.Key != (long)presetPcKey.Key ||
                enumerator.Current.Key.Value != presetPcKey.Value)
                continue;

            for (int i = 0; i < itemEquipDbids.Length; ++i)
            {
                M2Int64 itemDbid = itemEquipDbids[i];
                // Each requested id is compared with every entry, scanning backward so removals do
                // not skip elements.
                for (int j = clothesList.Count - 1; j >= 0; --j)
                {
                    if ((long)itemDbid == clothesList[j].Key)
                    {
                        // When forcePreset is false, items are removed quietly without reporting
                        // the preset key.
                        if (forcePreset) AddPcClassForcePresetUnequipment(enumerator.Current.Key.Key, enumerator.Current.Key.Value);
                        clothesList.Remove(new KeyValuePair<long, byte>(clothesList[j].Key, clothesList[j].Value));
                    }
                }
            }
        }

        SavePcClassPresetEquipment();
    }
    /// <summary>
    /// Empties the list of every preset belonging to the given class DB id, whatever its preset
    /// number, then saves.
    /// </summary>
    public void RemovePcClassAllPresetEquipmentByDbId(long dbId, bool forcePreset)
    {
        // 모든 아이템 해제 (인벤에서 기본 착용 강제 이동된 장비들 대해서)
        Dictionary<KeyValuePair<long, byte>, List<KeyValuePair<long, byte>>>.Enumerator enumerator = mPcClassPresetEquipmentDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // The match is on class DB id alone, so all of that class's presets are cleared, not
            // only the selected one.
            if (dbId != enumerator.Current.Key.Key) continue;

            List<KeyValuePair<long, byte>> clothesList = enumerator.Current.Value;
            if (clothesList == null || clothesList.Count <= 0) continue;

            // With forcePreset set, the preset key is reported once for each removed item, so a
            // list of three items reports its key three times.
            for (int j = clothesList.Count - 1; j >= 0; --j)
            {
                if (forcePreset) AddPcClassForcePresetUnequipment(enumerator.Current.Key.Key, enumerator.Current.Key.Value);
                clothesList.Remove(new KeyValuePair<long, byte>(clothesList[j].Key, clothesList[j].Value));
            }
        }

        SavePcClassPresetEquipment();
    }
    /// <summary>
    /// Removes an item from every preset of every class and reports each affected key. Unlike
    /// AddAndRemovePcClassPresetEquipment, it adds the item nowhere.
    /// </summary>
    public void RemoveAllPcClassPresetEquipment(M2Client.EquipItem equipItemData)
    {
        // A null item or a non-positive item DB id returns before the save, so the file is left
        // untouched.
        if (equipItemData == null || (long)equipItemData.EquipItemDbId <= 0L) return;

        M2Int64 newEquippingDbId = equipItemData.EquipItemDbId;
        Dictionary<KeyValuePair<long, byte>, List<KeyValuePair<long, byte>>>.Enumerator enumerator = mPcClassPresetEquipmentDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            List<KeyValuePair<long, byte>> clothesList = enumerator.Current.Value;
            if (clothesList == null || clothesList.Count <= 0) continue;

            for (int i = clothesList.Count - 1; i >= 0; --i)
            {
                if ((long)newEquippingDbId == clothesList[i].Key)
                {
                    AddPcClassForcePresetUnequipment(enumerator.Current.Key.Key, enumerator.Current.Key.Value);
                    clothesList.Remove(new KeyValuePair<long, byte>(clothesList[i].Key, clothesList[i].Value));
                }
            }
        }
        SavePcClassPresetEquipment();
    }

    /// <summary>
    /// Returns true when the item id appears in any preset other than the selected preset of the
    /// given PC class. A null or non-PC class means every preset is searched.
    /// </summary>
    public bool IsPcClassPresetEquipment(M2Int64 dbid, M2Client.BaseClassData classData)
    {
        // Zero is only a placeholder; it is never compared unless classData is a PC class, in
        // which case it is replaced by the real main preset id.
        byte equippingClothesPresetId = 0;
        if (classData != null && classData.ClassEnum == BaseClassEnum.PCCLASS)
            equippingClothesPresetId = GetPcClassMainPresetEquipment(classData.DbId);

        Dictionary<KeyValuePair<long, byte>, List<KeyValuePair<long, byte>>>.Enumerator enumerator = mPcClassPresetEquipmentDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // Skipping the class's own selected preset means an item already sitting there does
            // not count as a match.
            if (classData != null && classData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                if (enumerator.Current.Key.Key == (long)classData.DbId &&
                    enumerator.Current.Key.Value == equippingClothesPresetId)
                    continue;
            }

            List<KeyValuePair<long, byte>> clothesList = enumerator.Current.Value;
            if (clothesList == null || clothesList.Count <= 0) continue;

            for (int i = clothesList.Count - 1; i >= 0; --i)
            {
                if ((long)dbid == clothesList[i].Key)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns true if the item id appears in any preset list of any class, with no exclusions.
    /// </summary>
    public bool IsPresetEquipmentPcClassData(M2Int64 itemDbid)
    {
        Dictionary<KeyValuePair<long, byte>, List<KeyValuePair<long, byte>>>.Enumerator enumerator = mPcClassPresetEquipmentDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            List<KeyValuePair<long, byte>> clothesList = enumerator.Current.Value;
            if (clothesList == null || clothesList.Count <= 0) continue;

            for (int i = clothesList.Count - 1; i >= 0; --i)
            {
                if ((long)itemDbid == clothesList[i].Key)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Finds which (class DB id, preset id) key holds the item. It returns (0, 0) when no list
    /// contains it.
    /// </summary>
    public KeyValuePair<long, byte> GetPresetEquipmentPcClassData(M2Int64 itemDbid)
    {
        long equippingClassDbid = 0;
        byte equippingClothesPresetId = 0;

        Dictionary<KeyValuePair<long, byte>, List<KeyValuePair<long, byte>>>.Enumerator enumerator = mPcClassPresetEquipmentDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            List<KeyValuePair<long, byte>> clothesList = enumerator.Current.Value;
            if (clothesList == null || clothesList.Count <= 0) continue;

            for (int i = clothesList.Count - 1; i >= 0; --i)
            {
                if ((long)itemDbid == clothesList[i].Key)
                {
                    equippingClassDbid = enumerator.Current.Key.Key;
                    equippingClothesPresetId = enumerator.Current.Key.Value;
                    // The break leaves only the inner loop, so the outer loop keeps going and a
                    // later matching entry in dictionary order replaces the result.
                    break;
                }
            }
        }
        return new KeyValuePair<long, byte>(equippingClassDbid, equippingClothesPresetId);
    }
    /// <summary>
    /// Replaces the whole preset map from disk; a missing file clears it. A deserialization failure
    /// is ignored and keeps the previous map.
    /// </summary>
    public void LoadPcClassPresetEquipment()
    {
        string sFilePath = GetSaveUserFilePath("PcClassPresetEquipment");
        if (File.Exists(sFilePath) == false)
        {
            mPcClassPresetEquipmentDic.Clear();
            return;
        }

        // 최초 진입 : 읽기만 수행
        using (FileStream fs = new FileStream(sFilePath, FileMode.Open))
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                mPcClassPresetEquipmentDic = (Dictionary<KeyValuePair<long, byte>, List<KeyValuePair<long, byte>>>)bf.Deserialize(fs);
            }
            catch (System.Exception)
            {

            }
            finally
            {
                fs.Close();
            }
        }
    }
    /// <summary>
    /// Writes the entire preset map on every call, so each single-item change costs a full rewrite
    /// of the file.
    /// </summary>
    private void SavePcClassPresetEquipment()
    {
        string sFilePath = GetSaveUserFilePath("PcClassPresetEquipment");
        using (FileStream fs = new FileStream(sFilePath, FileMode.Create))
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, mPcClassPresetEquipmentDic);
                fs.Flush();
            }
            catch (System.Exception)
            {
                
            }
            finally
            {
                fs.Close();
            }
        }
    }
    #endregion


    #region PCClass manage
    //--------------------------------------------------------------------------------------------------
    // PC Class
    //--------------------------------------------------------------------------------------------------

    /// <summary>
    /// PCClass의 Dictionary를 얻는다.
    /// </summary>
    public ListableDictionary<M2Int, PcClassData> PcClassDic { get { return mPcData.PcClassDic; } }
    /// <summary>
    /// 해당 ClassID를 가진 PcClass를 소유하고 있는가 확인한다.
    /// </summary>
    /// <param name="classId">ClassID</param>
    /// <returns>소유하고 있으면 true, else false</returns>
    public bool HasPcClassByClassId(int classId)
    {
        // Looks the class up by class id in PcClassDic; HasPcClassByDbId checks the separate DB-id
        // index instead.
        return mPcData.PcClassDic.ContainsKey(classId);
    }
    /// <summary>
    /// 해당 해당 DB ID를 가진 PcClass 소유하고 있는가 확인한다.
    /// </summary>
    /// <param name="DbId">PC DB ID</param>
    /// <returns>소유하고 있으면 true, else false</returns>
    public bool HasPcClassByDbId(long DbId)
    {
        // PcClassDbIdDic maps DB id to class id and is kept in step with PcClassDic by
        // AcquirePcClass.
        return mPcData.PcClassDbIdDic.ContainsKey(DbId);
    }
    /// <summary>
    /// 해당 Class 데이터를 보유하고 있는 PcClassData를 획득한다.
    /// </summary>
    /// <param name="pcClassData">해당 Class데이터</param>
    public void AcquirePcClass(PcClassData pcClassData)
    {
        //PC Class를 이미 가지고 있다면...
        if (PcClassDic.ContainsKey(pcClassData.ClassId))
        {
            // An already owned class is overwritten in both maps, so the newest data for that
            // class id replaces the old entry.
            PcClassDic[pcClassData.ClassId] = pcClassData;
            mPcData.PcClassDbIdDic[pcClassData.DbId] = pcClassData.ClassId;
        }
        //PC Class가 없을 경우
        else
        {
            // Add is safe here because the ContainsKey check above ruled out an existing class id.
            PcClassDic.Add(pcClassData.ClassId, pcClassData);
            mPcData.PcClassDbIdDic.Add(pcClassData.DbId, pcClassData.ClassId);
        }
    }

    /// <summary>
    /// Returns true only when the class is owned, its level equals the maximum for its grade, and
    /// its exp equals exactly the required exp in that level's table row.
    /// </summary>
    public bool IsMaxLevelPcClassByClassId(int classId)
    {
        PcClassData pcClassData = null;
        if (mPcData.PcClassDic.TryGetValue(classId, out pcClassData))
        {
            // 등급에 없는 레벨인지 검사
            int maxLevelInGrade = GM2DefineValue.GetMaxClassLevel(pcClassData.Grade);
            // GetMaxClassLevel depends on the grade, so the same level can be the cap for one
            // grade and not for another.
            if (pcClassData.Level == maxLevelInGrade)
            {
                // 레벨은 최대치인데 현재 경험치가 그레이드 별 최대인가?
                PC_Class_Level_Up_Data data;
                // A level with no table row returns false instead of raising an error.
                if (M2TableDB.PC_Class_Level_Up.rowsByLEVEL.TryGetValue(pcClassData.Level, out data))
                {
                    int maxExpInGrade = data.REQUIRE_EXP;
                    // Exp is compared with == rather than >=, so exp above REQUIRE_EXP does not
                    // count as maxed here.
                    if (pcClassData.Exp == maxExpInGrade)
                    {
                        return true;
                    }
                }
            }
        }
        else
        {
            // An error is logged only when the class is not owned; the failed level and exp checks
            // fall through to false silently.
            Debug.LogErrorFormat("해당 PCClassID를 가지고 있지 않거나 찾을 수 없습니다. PcClassID : {0}", classId);
        }
        return false;
    }

    /// <summary>
    /// PCClass의 개수를 얻는다.
    /// </summary>
    /// <returns>획득한 PCClass의 개수</returns>
    public int GetPcClassCount()
    {
        return mPcData.PcClassDic.Count;
    }

    /// <summary>
    /// 덱 메인 클래스 ID를 반환한다.
    /// </summary>
    /// <returns></returns>
    public int GetDeckMainPcClassId()
    {
        return mPcData.GetDeckMainPcClassID();
    }
    /// <summary>
    /// 덱 메인 클래스의 DB ID를 반환한다.
    /// </summary>
    /// <returns></returns>
    public long GetDeckMainPcDbId()
    {
        return mPcData.GetDeckMainPcDbId();
    }
    /// <summary>
    /// 보유하고 있는 PC 클래스 중 최고 레벨 클래스의 ID를 반환한다.
    /// </summary>
    /// <returns></returns>
    public int GetHighestPcClassID()
    {
        return mPcData.GetHighestPcClassID();
    }

    public PcClassData GetDeckMainPcClassData()
    {
        return mPcData.GetDeckMainPcClassData();
    }
    
    /// <summary>
    /// Returns null when the class id is not owned.
    /// </summary>
    public PcClassData GetPcClassDataByClassId(int classId)
    {
        PcClassData pcClassData = null;
        mPcData.PcClassDic.TryGetValue(classId, out pcClassData);
        return pcClassData;
    }

    /// <summary>
    /// Converts the DB id to a class id first, so a DB id missing from the index leads to whatever
    /// GetPcClassDataByClassId returns for the converted id.
    /// </summary>
    public PcClassData GetPcClassDataByDbId(long pcDbId)
    {
        int pcClassId = ConvertPcClassDbIdToClassId(pcDbId);
        return GetPcClassDataByClassId(pcClassId);
    }
    /// <summary>
    /// Returns the cached skill set if one exists; otherwise it calls UpdateSkill to build it, then
    /// returns the result.
    /// </summary>
    public ClassSkillSet GetPcClassSkillSet(int classType)
    {
        if (mPcData.PcClassDic.ContainsKey(classType) && mPcData.PcClassDic[classType].ClassSkillSet != null)
        {
            return mPcData.PcClassDic[classType].ClassSkillSet;
        }
        else
        {
            // When the class is not owned, the default value is returned and no skill update
            // happens.
            if (!mPcData.PcClassDic.ContainsKey(classType)) return default(ClassSkillSet);
            mPcData.PcClassDic[classType].UpdateSkill();
            return mPcData.PcClassDic[classType].ClassSkillSet;
        }
    }

    /// <summary>
    /// Returns true as soon as any owned class has reached the given level or higher.
    /// </summary>
    public bool HasPcClassByLevel(int level)
    {
        Dictionary<M2Int, PcClassData>.Enumerator enumerator = mPcData.PcClassDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            PcClassData item = enumerator.Current.Value;
            if (item.Level >= level)
            {
                return true;
            }
        }

        return false;
    }

    public bool HasMaxExpPcClassByLevel(int level)
    {
        // A level missing from the level-up table gives false before any class is checked.
        PC_Class_Level_Up_Data levelUpData = M2TableDB.PC_Class_Level_Up.GetDataByLEVEL(level);
        if (levelUpData == null)
        {
            return false;
        }

        // Matches only classes at exactly that level whose exp has reached or passed that level's
        // required exp.
        Dictionary<M2Int, PcClassData>.Enumerator enumerator = mPcData.PcClassDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            PcClassData item = enumerator.Current.Value;
            if (item.Level == level && item.Exp >= levelUpData.REQUIRE_EXP)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true if at least one owned class has a rebirth count above zero.
    /// </summary>
    public bool HasPcClassRebirth()
    {
        List<PcClassData> pcClassDataList = PcClassDic.List;

        int count = pcClassDataList.Count;
        for (int index = 0; index < count; index++)
        {
            if (pcClassDataList[index].GetRebirthCount() > 0) return true;
        }
        return false;
    }

    /// <summary>
    /// With no classes owned, the result stays at 1.
    /// </summary>
    public int GetHighestPcClassLevel()
    {
        int highestLevel = 1; // 반드시 1 이상으로 시작
        List<PcClassData> pcClassDataList = PcClassDic.List;

        int index;
        int count = pcClassDataList.Count;
        for (index = 0; index < count; index++)
        {
            highestLevel = Mathf.Max(highestLevel, pcClassDataList[index].Level);
        }
        return highestLevel;
    }

    /// <summary>
    /// Counts the classes whose level equals the given value and returns true only when the count
    /// is exactly 1. For example, levels [30, 30, 12] checked against 30 give a count of 2 and
    /// return false.
    /// </summary>
    public bool IsUniqueHighestPcClassLevel(int highestLevel)
    {
        int get = 0; // 일치하는 값을 찾기 위한 int값

        List<PcClassData> pcClassDataList = PcClassDic.List;

        int index;
        int count = pcClassDataList.Count;
        for (index = 0; index < count; index++)
        {
            if (pcClassDataList[index].Level == highestLevel) get++;
        }

        if (get == 1) // 1이 나오면 일치하는 값이 1개라는 것을 의미 (2였을 시 2개이상)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Projects combat power at nextLevel from the base, class skill, guild skill and level parts
    /// only. Item and set power are passed as 0, and an unowned class gives 0.
    /// </summary>
    public void GetPcClassNextLevelBaseCombatPowerByClassId(int classId, int nextLevel, int rebirthCount, out int baseCombatPower)
    {
        baseCombatPower = 0;
        PcClassData pcClassData = null;
        if (PcClassDic.TryGetValue(classId, out pcClassData))
        {
            int basicPower = GStatHelper.GetPcClassBaseCombatPower(classId, nextLevel, rebirthCount);
            int classSkillPower = GStatHelper.GetClassSkillCombatPower(pcClassData, StageType.NONE, nextLevel);
            int guildSkillPower = GStatHelper.GetGuildSkillCombatPower(pcClassData, StageType.NONE);
            int pcClassLevelPower = GStatHelper.GetPcClassLevelPower(pcClassData.ClassId, nextLevel);

            // The zero arguments leave out item and item-set power;
            // GetPcClassNextLevelCombatPowerByClassId passes real values in the same positions.
            baseCombatPower = CombatPowerFunction.GetTotalCombatPower(basicPower, classSkillPower, 0, 0, guildSkillPower, pcClassLevelPower);
        }
    }

    /// <summary>
    /// Same projection as the base version, plus the power of every equipped item and the set bonus
    /// for the class's current equipment.
    /// </summary>
    public void GetPcClassNextLevelCombatPowerByClassId(int classId, int nextLevel, int rebirthCount, out int combatPower)
    {
        combatPower = 0;
        PcClassData pcClassData = null;
        if (PcClassDic.TryGetValue(classId, out pcClassData))
        {
            int basicPower = GStatHelper.GetPcClassBaseCombatPower(classId, nextLevel, rebirthCount);
            int classSkillPower = GStatHelper.GetClassSkillCombatPower(pcClassData, StageType.NONE, nextLevel);
            int guildSkillPower = GStatHelper.GetGuildSkillCombatPower(pcClassData, StageType.NONE);
            int itemTotalPower = 0;
            int itemSetTotalPower = 0;
            // Equipment is read as it is now; only the level-dependent parts use nextLevel and
            // rebirthCount.
            EquipItem[] equips = GetPcClassEquipDatas(classId);
            for (int i = 0; i < equips.Length; ++i)
            {                
                itemTotalPower += GStatHelper.GetItemPower(equips[i]);
            }
            // Set power is computed once from the whole equipment array, because it depends on
            // which items appear together.
            itemSetTotalPower = GStatHelper.GetItemSetPower(equips);            
            int pcClassLevelPower = GStatHelper.GetPcClassLevelPower(classId, nextLevel);
            combatPower = CombatPowerFunction.GetTotalCombatPower(basicPower, classSkillPower, itemTotalPower, itemSetTotalPower, guildSkillPower, pcClassLevelPower);
        }
    }

    public ClassAttribute GetPcClassAttributeTypeByClassId(int classId)
    {
        PcClassData data = GetPcClassDataByClassId(classId);
        return data.Attribute;
    }

    /// <summary>
    /// Refreshes skills first and then combat power for every owned class, because the power figure
    /// depends on the updated skill data. The true flag is the only difference from
    /// UpdateTotalPcInfo.
    /// </summary>
    public void UpdateTotlaPcInfoUseCombatMsg()
    {
        var enumerator = mPcData.PcClassDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // 현재 Deck의 PcClass가 가진 스킬 정보 갱신
            enumerator.Current.Value.UpdateSkill();
            // PcClass의 전투력 정보 갱신
            enumerator.Current.Value.UpdateCombatPower(true, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }
    }

    /// <summary>
    /// Same refresh as UpdateTotlaPcInfoUseCombatMsg, but it passes false as the first
    /// UpdateCombatPower argument.
    /// </summary>
    public void UpdateTotalPcInfo()
    {
        var enumerator = mPcData.PcClassDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // 현재 Deck의 PcClass가 가진 스킬 정보 갱신
            enumerator.Current.Value.UpdateSkill();
            // PcClass의 전투력 정보 갱신
            enumerator.Current.Value.UpdateCombatPower(false, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }
    }

    /// <summary>
    /// PC 클래스에 새로운 스킬을 추가합니다.
    /// </summary>
    /// <param name="pcClassDbId"></param>
    /// <param name="skillId"></param>
    /// <param name="skillLevel"></param>
    public void UpdatePcClassSkillByDbId(long pcClassDbId, int skillId, int skillLevel)
    {
        PcClassData pcClass = GetPcClassDataByDbId(pcClassDbId);
        if (pcClass == null)
        {
            Debug.LogErrorFormat("존재하지 않는 PcClass입니다. dbid - {0}", pcClassDbId);
            return;
        }
        // The skill data is changed before UpdateSkill rebuilds the skill set, and combat power is
        // recomputed last so that it sees the new skill.
        pcClass.UpdateSkillData(skillId, skillLevel);
        pcClass.UpdateSkill();

        pcClass.UpdateCombatPower(true, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
    }

    /// <summary>
    /// PC 클래스에 스킬들을 추가. 혹은 교체... 합니다.
    /// </summary>
    /// <param name="pcClassDbId"></param>
    /// <param name="addedSkillList"></param>
    /// <param name="replacedSkillList"></param>
    public void UpdatePcClassSkillListByDbId(long pcClassDbId, List<int> addedSkillList, List<KeyValuePair<int, int>> replacedSkillList)
    {
        // Applies a batch of skill additions and replacements to one class, then refreshes its
        // skills and combat power once at the end. An unknown DB id is logged and the method
        // stops.
        PcClassData pcClass = GetPcClassDataByDbId(pcClassDbId);
        if (pcClass == null)
        {
            Debug.LogErrorFormat("존재하지 않는 PcClass입니다. dbid - {0}", pcClassDbId);
            return;
        }
        if (addedSkillList != null)
        {
            for (int i = 0; i < addedSkillList.Count; ++i)
            {
                // Every added skill is set to level 1.
                pcClass.UpdateSkillData(addedSkillList[i], 1);
            }
        }
        if (replacedSkillList != null)
        {
            var removeSkillList = new List<int>();
            for (int i = 0; i < replacedSkillList.Count; ++i)
            {
                // Each pair is handed to ReplaceSkillData as Key then Value. The indicator check
                // entry is keyed by (class DB id, Key), and the Value is collected for the
                // indicator call after the loop.
                pcClass.ReplaceSkillData(replacedSkillList[i].Key, replacedSkillList[i].Value);
                KeyValuePair<long,int> pair = new KeyValuePair<long, int>(pcClassDbId, replacedSkillList[i].Key);
                IndicatorMgr.Instance.CharSelect_NewSKill_PC.ResetRemoveCheckList(pair, true);  // 변경된 스킬 목록에서 제거
                removeSkillList.Add(replacedSkillList[i].Value);
            }
            // All collected Values are passed in one call after the loop, and only when
            // replacedSkillList is not null.
            IndicatorMgr.Instance.AddCharSelect_NewSKill_PC(pcClass, removeSkillList);
        }
        pcClass.UpdateSkill();

        // Whether the combat-power refresh shows a message is decided by the UI setting rather
        // than hard-coded as in UpdatePcClassSkillByDbId.
        bool useCombatMsg = M2UIDefine.IsShowSkillCombatPowerSystemMessage();

        pcClass.UpdateCombatPower(useCombatMsg, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
    }

    /// <summary>
    /// Runs at load time: it first calls UpdateNewAcquirePcClassDic with both flags false, then
    /// UpdateAllPcClassAcquireSkillNewMark.
    /// </summary>
    protected void UpdateNewPcClassDicInLoad()
    {
        UpdateNewAcquirePcClassDic(false, false);
        UpdateAllPcClassAcquireSkillNewMark();
    }
    #endregion
}
