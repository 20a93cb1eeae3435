/*
 * Keeps a fixed row of enemy info panels in step with the enemies in the level, once per frame.
 * Update first rebuilds the ordered key list from the level, then UpdateInfoUI gives free panels
 * keys that are not yet shown, marks panels dead when their key disappears, and on a later frame
 * slides used panels down to fill gaps. Three collections are shared: the per-frame key list, a
 * key-to-character cache, and the map of keys currently on screen. EnemyPcInfos and
 * EnemyPcInfoRoots are indexed together, so they must be the same length.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;

public class UIEnemyPcInfoList : MonoBehaviour
{
    public UIEnemyPcInfo[] EnemyPcInfos;
    public GameObject[] EnemyPcInfoRoots;

    /// <summary>
    /// Rebuilt from scratch each frame by FindEnemyPlayers; its order decides which keys fill free
    /// panels first.
    /// </summary>
    private List<StageObjectKey> mEnemyPlayerIdList = new List<StageObjectKey>();
    /// <summary>
    /// Written by FindEnemyPlayers but cleared only by Reset, so it can still hold characters whose
    /// keys have left the list.
    /// </summary>
    private Dictionary<StageObjectKey, M2CombatCharacterBase> mEnemyPlayerDic = new Dictionary<StageObjectKey, M2CombatCharacterBase>();
    /// <summary>
    /// A key in this map is skipped when free panels are filled, so one character is not placed in
    /// two panels.
    /// </summary>
    private Dictionary<StageObjectKey, M2CombatCharacterBase> mDisplayEnemyPlayerDic = new Dictionary<StageObjectKey, M2CombatCharacterBase>();
    /// <summary>
    /// Set when a panel released its key; compaction waits until no panel was newly filled in the frame.
    /// </summary>
    private bool mNeedCompaction = false;

    private void OnEnable()
    {
        Reset();
    }

    private void OnDisable()
    {
        Reset();
    }

    private void Reset()
    {
        mEnemyPlayerIdList.Clear();
        mEnemyPlayerDic.Clear();
        mDisplayEnemyPlayerDic.Clear();
        mNeedCompaction = false;

        for (int i = 0; i < EnemyPcInfos.Length; i++)
        {
            EnemyPcInfos[i].ResetPcInfo();
            EnemyPcInfos[i].ResetPosition(EnemyPcInfoRoots[i]);
        }
    }

    private void Update()
    {
        FindEnemyPlayers();

        UpdateInfoUI();
    }

    private void FindEnemyPlayers()
    {
        mEnemyPlayerIdList.Clear();

        // The town-battle enemy is added before the scan, so only bosses, which are inserted at
        // the front, can come ahead of it.
        if (WorldMgr.Instance.IsTownBattle)
        {
            M2CombatCharacterBase tARBEnemyPlayer = LevelController.Instance.GetTownBattleEnemyPlayer();
            if (tARBEnemyPlayer != null)
            {
                {
                    mEnemyPlayerIdList.Add(tARBEnemyPlayer.ObjectKey);

                    mEnemyPlayerDic[tARBEnemyPlayer.ObjectKey] = tARBEnemyPlayer;
                }
            }
        }

        List<M2CombatCharacterBase> enemyList = LevelController.Instance.GetActiveEnemyList();

        M2CombatCharacterBase tEnemy = null;

        // The scan runs from the end of the level's list and puts each boss at index 0. With
        // bosses X then Y found in that order, the list starts Y, X, then the town-battle enemy,
        // then the other enemies in reverse level order.
        for (int i = enemyList.Count - 1; i >= 0; i--)
        {
            tEnemy = enemyList[i];

            if (!tEnemy.IsAlive)
            {
                continue;
            }

            switch (tEnemy.Type)
            {
                case M2ObjectType.EnemyPlayer:
                case M2ObjectType.EnemyNpc:
                case M2ObjectType.RemotePlayer:
                    break;
                // Monsters are listed only in a town battle or on an EPICHERO stage. Elsewhere
                // only enemy players, enemy NPCs and remote players are kept.
                case M2ObjectType.Monster:
                    if (WorldMgr.Instance.IsTownBattle == false && GBattleZoneHelper.StageType != StageType.EPICHERO)
                    {
                        continue;
                    }
                    break;
                default:
                    continue;
            }

            if (tEnemy.ObjectKey == null)
            {
                Debug.LogErrorFormat("ObjectKey is Null {0} : {1}", tEnemy.Type, tEnemy.ObjectName);
                continue;
            }

            // Keeps a key out of the list twice, for example when the town-battle enemy also
            // appears in the active list.
            if (!mEnemyPlayerIdList.Contains(tEnemy.ObjectKey))
            {
                if (tEnemy.Attribute == ClassAttribute.Boss_Normal || tEnemy.Attribute == ClassAttribute.Boss)
                {
                    mEnemyPlayerIdList.Insert(0, tEnemy.ObjectKey);
                }
                else
                {
                    mEnemyPlayerIdList.Add(tEnemy.ObjectKey);
                }

                mEnemyPlayerDic[tEnemy.ObjectKey] = tEnemy;
            }
        }
    }

    /// <summary>
    /// objectKey must be in the cache and not yet displayed. Dictionary.Add throws on a duplicate
    /// key, and the indexer throws on a missing one.
    /// </summary>
    private void AddDisplayEnemyInfo(UIEnemyPcInfo pcInfo, StageObjectKey objectKey)
    {
        mDisplayEnemyPlayerDic.Add(objectKey, mEnemyPlayerDic[objectKey]);

        pcInfo.UpdateCharacter(mDisplayEnemyPlayerDic[objectKey]);
        pcInfo.InsertUserInfoTween();
    }

    /// <summary>
    /// A panel that is in use, live and not removeable, and whose key has left the list, is rebound
    /// to another listed key that has the same GetObjectKeyByKindAndId value. The display-map entry
    /// moves to the new key. This runs before the main pass, so that pass sees the rebound key as
    /// present.
    /// </summary>
    private void UpdatePlayerCharacterUI()
    {
        for (int i = 0; i < EnemyPcInfos.Length; i++)
        {
            UIEnemyPcInfo enemyPcInfo = EnemyPcInfos[i];

            StageObjectKey tDisplayPlayerObjectKey = enemyPcInfo.GetObjectKey();

            if (!enemyPcInfo.IsUsing())
            {
                continue;
            }

            if (mEnemyPlayerIdList.Contains(tDisplayPlayerObjectKey))
            {
                continue;
            }

            if (!enemyPcInfo.IsLive())
            {
                continue;
            }

            if (enemyPcInfo.IsRemoveable())
            {
                continue;
            }

            StageObjectKey tDisplayPlayerKindId = M2Object.GetObjectKeyByKindAndId(tDisplayPlayerObjectKey);

            for (int j = 0; j < mEnemyPlayerIdList.Count; j++)
            {
                if (mEnemyPlayerIdList[j] == tDisplayPlayerObjectKey)
                {
                    continue;
                }

                if (M2Object.GetObjectKeyByKindAndId(mEnemyPlayerIdList[j]) == tDisplayPlayerKindId)
                {
                    StageObjectKey tEnemyPlayerObjectKey = mEnemyPlayerIdList[j];
                    M2CombatCharacterBase tEnemyPlayer = null;

                    if (mEnemyPlayerDic.TryGetValue(tEnemyPlayerObjectKey, out tEnemyPlayer))
                    {
                        mDisplayEnemyPlayerDic.Remove(tDisplayPlayerObjectKey);
                        mDisplayEnemyPlayerDic[tEnemyPlayerObjectKey] = tEnemyPlayer;

                        enemyPcInfo.UpdateCharacter(tEnemyPlayer);

                        break;
                    }
                }
            }
        }
    }

    private void UpdateInfoUI()
    {
        UpdatePlayerCharacterUI();

        int iCountActive = 0;
        bool isAdded = false;

        for (int i = 0; i < EnemyPcInfos.Length; i++)
        {
            UIEnemyPcInfo enemyPcInfo = EnemyPcInfos[i];

            StageObjectKey tDisplayPlayerObjectKey = enemyPcInfo.GetObjectKey();

            // If this free panel still holds a key in the display map, it releases the key here.
            // That release counts toward compaction only if the panel is not refilled in this same
            // pass.
            if (!enemyPcInfo.IsUsing())
            {
                bool isCanActive = false;
                if (tDisplayPlayerObjectKey != null && mDisplayEnemyPlayerDic.ContainsKey(tDisplayPlayerObjectKey))
                {
                    isCanActive = true;
                    mDisplayEnemyPlayerDic.Remove(tDisplayPlayerObjectKey);
                }

                // Takes the first listed key that is not shown, so list order sets priority. Each
                // free panel gains at most one key per frame.
                for (int j = 0; j < mEnemyPlayerIdList.Count; j++)
                {
                    StageObjectKey tEnemyPlayerObjectKey = mEnemyPlayerIdList[j];

                    if (!mDisplayEnemyPlayerDic.ContainsKey(tEnemyPlayerObjectKey))
                    {
                        AddDisplayEnemyInfo(enemyPcInfo, tEnemyPlayerObjectKey);
                        isCanActive = false;
                        isAdded = true;

                        break;
                    }
                }

                if (isCanActive)
                {
                    iCountActive++;
                }
            }
            else
            {
                // Active 된 Enemy가 찾을 수 없으면 Dead 처리.
                if (!mEnemyPlayerIdList.Contains(tDisplayPlayerObjectKey))
                {
                    // The removal tween plays only for a removeable panel. Every live panel whose
                    // key vanished is then set dead.
                    if (enemyPcInfo.IsLive())
                    {
                        if (enemyPcInfo.IsRemoveable())
                        {
                            enemyPcInfo.RemoveUserInfoTween();
                        }

                        enemyPcInfo.SetDead();
                    }
                }
                else
                {
                    if (mDisplayEnemyPlayerDic.ContainsKey(tDisplayPlayerObjectKey))
                    {
                        enemyPcInfo.UpdateCharacter(mDisplayEnemyPlayerDic[tDisplayPlayerObjectKey]);
                    }
                }
            }
        }

        if (iCountActive > 0)
        {
            mNeedCompaction = true;
        }

        // A panel filled this frame is not yet in use, so compaction waits for a later frame.
        if (mNeedCompaction && !isAdded)
        {
            mNeedCompaction = false;
            // Two-index pass. i walks the target slots and iEnemyInfoIndex scans ahead for the
            // next panel in use. A used panel found at a later index is copied into panel i and
            // tweened from its place, then cleared and returned to its own root. Example: panels
            // [A in use, free, C in use] become [A, C, empty].
            int iEnemyInfoIndex = 0;

            for (int i = 0; i < EnemyPcInfoRoots.Length; i++)
            {
                UIEnemyPcInfo enemyPcInfo = EnemyPcInfos[i];

                for (; iEnemyInfoIndex < EnemyPcInfos.Length; iEnemyInfoIndex++)
                {
                    UIEnemyPcInfo PstarEnemyPcInfo = EnemyPcInfos[iEnemyInfoIndex];

                    if (PstarEnemyPcInfo.IsUsing())
                    {
                        if (iEnemyInfoIndex == i)
                        {
                            iEnemyInfoIndex++;
                            break;
                        }

                        // Reparenting under root i before localPosition is read gives the tween a
                        // start point in slot i's space.
                        PstarEnemyPcInfo.transform.parent = EnemyPcInfoRoots[i].transform;

                        enemyPcInfo.CopyFormOtherPcInfo(PstarEnemyPcInfo);
                        enemyPcInfo.MovePositionTween(PstarEnemyPcInfo.transform.localPosition);

                        PstarEnemyPcInfo.ResetPosition(EnemyPcInfoRoots[iEnemyInfoIndex]);
                        PstarEnemyPcInfo.ResetPcInfo();

                        iEnemyInfoIndex++;
                        break;
                    }
                }
            }
        }
    }
}
