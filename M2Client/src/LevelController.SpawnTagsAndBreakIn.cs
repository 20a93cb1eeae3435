/*
 * Tracks spawning and battle state for the level and raises the related events. Spawn tags wrap
 * their callbacks so that running one records the tag's flag and marks the tag as spawned, and a
 * per-flag count tracks the spawned objects. Other queries cover active enemies, nav areas,
 * defeated layers and async-deck members. A coroutine takes each break-in character through summon
 * registration, a one-time join message, a wait while paused, activation, optional placement near
 * the player, and a timed despawn. The per-layer ActiveCharacterList and mBattleCharacterList are
 * shared, so changes made here are seen by every later query.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;

public partial class LevelController : IWorldController
{
    /// <summary>
    /// One pending spawn: the event data, a callback that performs the spawn, and whether it has
    /// run yet.
    /// </summary>
    public class SpawnTag
    {
        public SpawnEventData Data;
        public System.Action SpawnFunc;
        /// <summary>
        /// Set only inside the wrapped SpawnFunc built by AddSpawnTag, never by the caller's own
        /// callback.
        /// </summary>
        public bool Spawned;

        public SpawnTagType SpawnTagType;
    }

    /// <summary>
    /// The only behavior shown that depends on this value is trigger-area registration, which
    /// happens for SPAWNTAG_Default only.
    /// </summary>
    public enum SpawnTagType
    {
        SPAWNTAG_Default,

        SPAWNTAG_DEFENSESPOT,
    }

    /// <summary>
    /// Tags the instance with its flag and group and increments the live count for that flag; for
    /// example, three instances sharing flag 5 leave the count at 3.
    /// </summary>
    private void SetFlagData(M2Object instance, SpawnEventData eventData)
    {
        instance.SpawnFlagId = eventData.Flag;
        instance.SpawnGroupId = eventData.Group;

        // The first instance of a flag creates both its count and its death entry, so later
        // lookups by flag find both dictionaries filled.
        if (!mFlagCountList.ContainsKey(eventData.Flag))
        {
            mFlagCountList[eventData.Flag] = 0;
            mFlagDeathList[eventData.Flag] = 0;
        }

        ICombatable combat = instance as ICombatable;
        // Only the first combatable instance seen for a flag becomes its representative, and later
        // ones never replace it.
        if (combat != null && !mFlagRepresentCharacter.ContainsKey(eventData.Flag))
            mFlagRepresentCharacter[eventData.Flag] = combat;

        ++mFlagCountList[eventData.Flag];
    }

    public void AddSpawnTag(SpawnEventData eventData, System.Action spawnFunction, SpawnTagType spawnType = SpawnTagType.SPAWNTAG_Default)
    {
        if (spawnType == SpawnTagType.SPAWNTAG_Default)
        {
            // Defense-spot tags skip this, so only default trigger-condition events register their
            // area index.
            if (eventData.ConditionType == SpawnConditionType.Trigger)
                mTriggerAreaIndexList.Add(eventData.AreaIndex);
        }

        SpawnTag tag = new SpawnTag();
        tag.Data = eventData;
        tag.Spawned = false;    // 스폰된 적 없고.
        tag.SpawnTagType = spawnType;
        // The lambda captures the tag itself, so running SpawnFunc marks this tag as spawned after
        // the caller's spawn and the flag recording finish.
        tag.SpawnFunc = () =>
        {
            spawnFunction();
            mSpawnedFlagList.Add(eventData.Flag);
            tag.Spawned = true;
        };
        this.mSpawnTags.Add(tag);
    }

    public void OnActiveEnemyDefenceMessage()
    {
        List<M2CombatCharacterBase> enemyList = GetActiveEnemyList();

        for (int i = 0; i < enemyList.Count; ++i)
        {
            if (enemyList[i].Type == M2ObjectType.EnemyPlayer)
            {
                // The balloon is shown on the owner's dialog, not on the enemy character's own.
                UIBalloonDialog.ShowCustomBalloonDialog(enemyList[i].Owner.BalloonDialog, UIBalloonDialog.EventType.DefenceMessage, M2Util.OutputString(M2StrID.PVP_DEFAULT_MESSAGE, StringType.UI, true));
            }
        }
    }

    /// <summary>
    /// Returns the first active enemy of type EnemyPlayer, or null when there is none.
    /// </summary>
    public M2CombatCharacterBase GetEnemyPlayer()
    {
        List<M2CombatCharacterBase> enemyList = GetActiveEnemyList();

        for (int i = 0; i < enemyList.Count; ++i)
            if (enemyList[i].Type == M2ObjectType.EnemyPlayer)
                return enemyList[i];

        return null;
    }

    /// <summary>
    /// Turns off colliders and removes every affect skill for the Player and Friend layers, then
    /// clears affect skills on the global player instance as well.
    /// </summary>
    public void SetInvincibleAllCharacter()
    {
        List<M2CombatCharacterBase> playerList = this.ActiveCharacterList[(int)SceneLayer.Player];
        for (int i = 0; i < playerList.Count; ++i)
        {
            playerList[i].SetCollider(false);
            playerList[i].RemoveAllAffectSkills();
        }

        List<M2CombatCharacterBase> friendList = this.ActiveCharacterList[(int)SceneLayer.Friend];
        for (int i = 0; i < friendList.Count; ++i)
        {
            friendList[i].SetCollider(false);
            friendList[i].RemoveAllAffectSkills();
        }
        if (M2.Player.Instance != null)
            M2.Player.Instance.RemoveAllAffectSkills();
    }
    
    #region CONTAIN_OBJECT
    #region WALL_OBJECT
    //보이지 않는 벽 FX 보이게 하거나 숨기기
    public void SetVisibleWallFx(bool visible)
    {
        if (this.mSpawnedObjectList == null)
            return;

        // With the cheat flag set, the temp objects are deactivated and the requested visibility
        // is overridden to hidden.
        if (GM2Enum.CHEAT_WALL)
        {
            if (this.mTempObjectList != null)
            {
                for (int i = 0; i < this.mTempObjectList.Count; ++i)
                {
                    this.mTempObjectList[i].SetActive(false);
                }
            }       
             visible = false;
        }

        for (int i = 0; i < this.mSpawnedObjectList.Count; ++i)
        {
            this.mSpawnedObjectList[i].SetActive(visible);
        }
    }
    #endregion //WALL_OBJECT
    #region PATH_OBJECT
    //가려는 위치에 도달할수 있는지, 경로검사를 하지 않고 view가 움직이려는 위치를 바로 판단하기 위한 용도.
    public bool IsSameArea(int currentPathIndex, int targetPathIndex)
    {
        // With no recorded nav areas, every pair of indices counts as the same area.
        if (mPathPointNavAreaList.Count <= 0)
            return true;

        // Out-of-range indices are clamped rather than rejected; with 3 entries, index 7 reads
        // entry 2 and index -1 reads entry 0.
        int currentValue = Mathf.Clamp(currentPathIndex, 0, mPathPointNavAreaList.Count - 1);
        int targetValue = Mathf.Clamp(targetPathIndex, 0, mPathPointNavAreaList.Count - 1);

        return mPathPointNavAreaList[currentValue] == mPathPointNavAreaList[targetValue];
    }
    #endregion //PATH_OBJECT
    #endregion //CONTAIN_OBJECT
    #region SKILL_ALARM
    public void OnActivateSkill(M2CombatCharacterBase character, SkillSlotInfo skill)
    {
        if (this.BattleUI == null)
            return;
        
        // Only Player, Friend and Npc characters can raise the alarm; all other types return here.
        switch( character.Type )
        {
            case M2ObjectType.Player:
            case M2ObjectType.Friend:
            case M2ObjectType.Npc:
                break;
            default:
                return;
        }

        SkillKind kind = skill.GetSkillKind();
        if( kind != SkillKind.SIGNATURE && kind != SkillKind.BURST)
            return;

        this.BattleUI.SkillAlarm.SetAlarm(character, skill);
    }
    #endregion //SKILLALARM
    #region BREAK_IN
    /// <summary>
    /// Coroutine that brings one break-in character into the level, keeps it there for its
    /// duration, and then despawns it.
    /// </summary>
    public IEnumerator Routine_BreakInCharater(BreakInData data)
    {
        this.SummonManager.OnSpawnCharacter(data.Character);

        BreakInType type = BreakInType.ENEMY_JOIN;

        bool bShow = false;

        // Each side's story message shows once per controller, because the flags are set and never
        // cleared here.
        if (data.Character.Layer == SceneLayer.Friend)
        {
            if (mIsShowBreakInFriendStoryDialog == false)
            {
                mIsShowBreakInFriendStoryDialog = true;
                type = BreakInType.FRIEND_JOIN;
                bShow = true;
            }
        }
        else
        {
            if (mIsShowBreakInEnemyStoryDialog == false)
            {
                mIsShowBreakInEnemyStoryDialog = true;
                type = BreakInType.ENEMY_JOIN;
                bShow = true;
            }

            // Enemy ids are recorded once each, even if the same enemy breaks in again.
            if (!this.BreakInEnemyIdList.Contains(data.Character.ObjectKey.Id))
            {
                this.BreakInEnemyIdList.Add(data.Character.ObjectKey.Id);
            }
        }
        if (bShow == true)
        {
            PageBattleZoneCombatMessage.PageData messageData = new PageBattleZoneCombatMessage.PageData(type, data.Character.ObjectName, mBreakInPcSpawnDataList.Count, null);
            M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_CombatMessage, messageData);
        }

        // Waits while the game is paused, and despawnTime is taken after this, so time spent
        // paused does not shorten the stay.
        while(UnityEngine.Time.timeScale == 0f)
            yield return null;

        // An infinite duration makes despawnTime infinite, so the wait below never ends and the
        // character is never despawned.
        float despawnTime = ElapasedTime + (float)data.SpawnDurationTime;

        data.Character.gameObject.SetActive(true);

        if (data.Character.Layer == SceneLayer.Friend)
        {
            UIBalloonDialog.ShowBalloonDialog(data.Character.BalloonDialog, UIBalloonDialog.EventType.Enter_Stage_Help);

            List<M2CombatCharacterBase> friendList = this.GetActiveFriendList();
            for (int i = 0; i < friendList.Count; ++i)
            {
                M2CombatCharacterBase character = friendList[i];

                if (character.Type == M2ObjectType.Player || character.Type == M2ObjectType.Npc)        // 펫 말풍선 제외
                {
                    UIBalloonDialog.ShowBalloonDialog(character.BalloonDialog, UIBalloonDialog.EventType.Enter_Stage_Thank);
                    UIBalloonDialog.ShowBalloonDialog(character.BalloonDialog, UIBalloonDialog.EventType.Enter_Stage_Thank);
                }
            }
        }
        else if (data.Character.Layer == SceneLayer.Enemy)
        {
            UIBalloonDialog.ShowBalloonDialog(data.Character.BalloonDialog, UIBalloonDialog.EventType.Enter_Stage_Attack);

            List<M2CombatCharacterBase> friendList = this.GetActiveFriendList();
            for (int i = 0; i < friendList.Count; ++i)
            {
                M2CombatCharacterBase character = friendList[i];

                if (character.Type == M2ObjectType.Player || character.Type == M2ObjectType.Npc)        // 펫 말풍선 제외
                {
                    UIBalloonDialog.ShowBalloonDialog(character.BalloonDialog, UIBalloonDialog.EventType.Enter_Stage_Defence);
                    UIBalloonDialog.ShowBalloonDialog(character.BalloonDialog, UIBalloonDialog.EventType.Enter_Stage_Defence);
                }
            }
        }

        // The character joins its layer's active list only after it has been activated and its
        // balloons have been queued.
        this.ActiveCharacterList[data.Character.IntLayer].Add(data.Character);

        if (data.SpawnType == BreakInSpawnType.BREAKIN_NEARBY)
        {
            Vector3 center = M2.Player.Instance.Tm.position;
            Vector2 radius = Vector2.zero;

            // Rerolls until the offset is at least 2 units long, which gives a distance of 2 to 5
            // from the player; for example, (0.3, 0.2) times 5 is (1.5, 1.0) with a square length
            // of 3.25, so it is drawn again.
            while (radius.sqrMagnitude < (2f * 2f))
                radius = Random.insideUnitCircle * 5f;

            Vector3 pos = center + radius.ToVec3XZ();
            UnityEngine.AI.NavMeshHit hit;

            // Snaps the candidate to the nearest point on the NavMesh with no distance limit,
            // across all areas.
            if (UnityEngine.AI.NavMesh.SamplePosition(pos, out hit, float.MaxValue, -1))
            {
                pos = hit.position;
            }

            UnityEngine.AI.NavMeshPath path = new UnityEngine.AI.NavMeshPath();
            bool bPath = UnityEngine.AI.NavMesh.CalculatePath(center, pos, -1, path);

            // A partial path is also accepted, and its last corner is the nearest reachable point
            // toward the candidate.
            if (bPath == true && path.status != UnityEngine.AI.NavMeshPathStatus.PathInvalid)
            {
                pos = path.corners[path.corners.Length - 1];
            }
            else if (UnityEngine.AI.NavMesh.Raycast(center, pos, out hit, -1))
            {
                pos = hit.position;
            }

            WorldMgr.PlaceOnGround(data.Character.gameObject, pos, 1f, true);
        }

        data.Character.AISystem.ChangeState(CharacterAIState.SPAWN);

        while (despawnTime > ElapasedTime)
            yield return null;

        // Despawns whichever character PcClassChangeManager returns for this one, which may not be
        // the original object.
        M2CombatCharacterBase character2 = this.PcClassChangeManager.GetActiveCharacter(data.Character);
        if (character2 != null)
        {
            character2.AISystem.ChangeState(CharacterAIState.DESPAWN);

            // Removes the character from the active list of its own layer, read from the returned
            // character.
            ActiveCharacterList[character2.IntLayer].Remove(character2);

            if (character2.ObjectKey.Kind == StageObjectKind.BreakInPlayer)
            {
                // 침입 메시지 출력
                foreach (StageObjectKey key in this.mBreakInEnemyPlayerIdList)
                {
                    // The message is shown once for every matching key in the list.
                    if (key.Id == character2.ObjectKey.Id)
                    {
                        SystemMessageData systemMessageData = SystemMessageData.Create(M2Util.OutputString(M2StrID.PAGE_BATTLE_DESPAWN_BREAKIN_ENEMY, StringType.UI, true), SystemMessageType.NORMAL);
                        systemMessageData.Show(false); // 즉시타입만 yield return 없는 fire&forget 방식으로 호출...
                    }
                }
            }
        }
    }
    #endregion //BREAK_IN
    #region HUD_MESSAGE
    /// <summary>
    /// Updates every battle character with this room object id, not just the first one found.
    /// </summary>
    public void SetBattleCharacterDisconnected(int roomObjId, bool disconnected)
    {
        for (int i = 0; i < mBattleCharacterList.Count; i++)
        {
            var c = mBattleCharacterList[i];
            if (c.RoomObjId == roomObjId)
                c.SetDisconnected(disconnected);
        }
    }
    #endregion //HUD_MESSAGE
    #region GUILD_WAR
    // layer: 진형 - 상대편 참가자 플레이어 체크용
    public bool IsLayerDefeated(int intLayer)
    {
        for (int i = 0; i < this.mBattleCharacterList.Count; i++)
        {
            M2CombatCharacterBase character = this.mBattleCharacterList[i];
            if (character.Type == M2ObjectType.Pet)
                continue;
            if (character.IntLayer == intLayer && character.IsDead == false)
                return false;
        }
        return true;
    }
    #endregion //GUILD_WAR
    #region ASYNCDECK
    public int GetAsyncDeckBattleEnemyCount()
    {
        // A list that has not been created counts as zero enemies.
        if (this.mAsyncDeckBattleEnemyList == null)
            return 0;
        return this.mAsyncDeckBattleEnemyList.Count;
    }

    public bool IsCharacterInAsyncBattleDeck(M2CombatCharacterBase character)
    {
        // A character counts as in the deck if it is in this level's enemy list or if
        // SummonManager matches its object key.
        return this.mAsyncDeckBattleEnemyList.Contains(character) || this.SummonManager.IsCharacterInAsyncDeck(character.ObjectKey);
    }
    #endregion ASYNCDECK
}
