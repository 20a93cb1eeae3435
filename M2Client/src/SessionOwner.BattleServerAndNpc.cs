/*
 * Applies packets from the battle server and the game server to the local client state. Battle
 * packets name room characters by key, and each handler resolves them through
 * GPvpBattleHelper.GetBattleRoomSpawnSlotChar; it then replays damage, deaths, class switches,
 * reconnect HP, forced respawns, emoticons and team radio on those characters through
 * LevelController.Instance. Game-server packets update the player's NPC collection on
 * Player.Instance (level-ups, paged loads, updates, deletes) and refresh IndicatorMgr marks.
 * Results of develop, retire and sell are reported through SDKBinderManager. The disconnect and
 * reconnect handlers share the sb member, so each clears it before building its message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using M2Client;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CBPacket;
using M2Network;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

public partial class SessionOwner : MonoBehaviour
{
    #region BattleServer
    /// <summary>
    /// Replays one server-decided combo attack on every target in the packet. The attacker's random
    /// seed is set and the skill collider is resolved once, before the loop. For each target,
    /// damage is applied first and the server HP is written afterwards, so the server value decides
    /// the HP that remains.
    /// </summary>
    public void BC_AttackResultPacketHandler(PacketBase recvedPacket)
    {
        BCAttackResultPacket packet = ((BCAttackResultPacket)recvedPacket);
        // A null result list means there is nothing to apply, so the handler returns before any
        // lookup or seeding.
        if (packet.ComboAttackResultList == null)
        {
            return;
        }
        M2CombatCharacterBase attacker = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.AttackerKey);
        GPvpBattleHelper.CheckVaildPlayer(attacker);
        if (null == attacker)
        {
            return;
        }

        // The seed is set before the loop, so every target's calculation in this packet runs after
        // it.
        attacker.SetRandomSeed(packet.AttackerSeed);

        // find skillFx collider
        ISkillCollider colliderFx = null;
        // When SyncId is 0 or negative no collider is looked up, colliderFx stays null, and
        // PostProcessSkillFxHit is skipped for every target.
        if (packet.SyncId > 0)
        {
            colliderFx = SkillFxHelper.GetColliderBySyncId(attacker.SkillFxSync, packet.SyncId);
            if (colliderFx == null)
            {
                // This fallback is used only when the attacker's SkillFxSync holds no collider for
                // this SyncId.
                colliderFx = SkillFxHelper.GetPvpFallbackCollider(packet.SyncId, attacker, packet.SkillId);
            }
        }

        // The flag is read once, so isExplosion is the same for every target in the packet.
        SyncFlags syncFlags = (SyncFlags)packet.SyncFlag;
        bool isExplosion = SkillFxHelper.IsExplosion(syncFlags);

        foreach (ComboAttackResult comboAttackResult in packet.ComboAttackResultList)
        {
            // A target that cannot be found is skipped completely: it gets no damage, no dead
            // alarm, no HP sync and no collider post-processing.
            M2CombatCharacterBase target = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(comboAttackResult.TargetKey);
            if (null == target)
            {
                continue;
            }
            
            // isHit is set only in the normal-attack branch. For skills it stays false when it is
            // passed to PostProcessSkillFxHit.
            bool isHit = false;

            // A SkillId of 0 selects the combo normal attack. Any other id goes through
            // SharedCombatCalculator.ExecuteSkill.
            if (packet.SkillId == 0)
            {
                // Normal Attack (skillId가 0인 경우 콤보 평타)
                int outDamage;

                //Client : 내가 요청한 타겟들에 대한 공격결과 연출
                AttackResultInfo atkResultInfo = GDamageHelper.CalculateComboDamage(
                    attacker, target, attacker.Attribute,

                    packet.DamagePercent, comboAttackResult.FirstActivation,
                    attacker.Attribute, out outDamage
                    , packet.BattleSkillElapseTime, colliderFx);

                // Damage is applied with the Instant flag before the HP correction below, so any
                // HP the client computes here is overridden whenever it differs from the server.
                target.ProcessDamage(attacker, atkResultInfo, outDamage, AttackProcessFlags.Instant);
                // A hit counts only when damage is positive. For example, an outDamage of 0 gives
                // isHit false.
                isHit = (outDamage > 0);
                
            }
            else
            {
                // Skill Activation
                SharedCombatCalculator.ExecuteSkill(attacker, target,
                packet.SkillId, packet.DamagePercent, comboAttackResult.FirstActivation,
                GBattleZoneHelper.GetCurrentBattleFieldType(),
                packet.BattleSkillElapseTime,
                colliderFx,
                false);
            }

            // A reported HP of 0 or less only reserves the dead alarm. The HP written below never
            // drops under 1, so this handler itself never sets HP to 0.
            if (comboAttackResult.TargetHp <= 0)
            {
                LevelController.Instance.ReserveDeadAlarm(attacker, target);
            }

            // Compares against CUR_HP cast to int. Example: the server reports 0 while the client
            // holds 35.0, so CUR_HP becomes Mathf.Max(1, 0) = 1. If the server reports 120 and the
            // client holds 120.4, the cast gives 120 and nothing is written.
            if (comboAttackResult.TargetHp != (int)target.Stat.CUR_HP)
            {
                target.Stat.CUR_HP = Mathf.Max(1, comboAttackResult.TargetHp);
            }

            if (colliderFx != null)
            {
                colliderFx.PostProcessSkillFxHit(target, isHit, isExplosion);
            }
        }
    }

    /// <summary>
    /// Marks each listed room object as dead remotely. Casting with as means a packet of another
    /// type is ignored.
    /// </summary>
    public void BC_DeadObjectPacketHandler(PacketBase recvedPacket)
    {
        BCDeadObjectPacket packet = recvedPacket as BCDeadObjectPacket;
        if (null != packet)
        {
            for (int i = 0; i < packet.DeadRoomObjIdList.Count; i++)
            {
                M2CombatCharacterBase target = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.DeadRoomObjIdList[i]);
                if (null != target)
                {
                    // The alarm is shown only for a target that is not yet dead. RemoteDead still
                    // runs for already-dead targets.
                    if (!target.IsDead)
                    {
                        LevelController.Instance.ShowAlarm();
                    }
                    target.CharacterNetwork.RemoteDead();
                }
            }
        }
    }

    /// <summary>
    /// AttackerKey identifies a character whose currently active counterpart is found through
    /// PcClassChangeManager. TargetKey names the character that should become active. When that
    /// character is already active, nothing changes, including HP.
    /// </summary>
    public void BC_ChangeClassBctPacketHandler(PacketBase recvedPacket)
    {
        BCChangeClassBctPacket packet = recvedPacket as BCChangeClassBctPacket;
        if (null == packet)
        {
            return;
        }
        // change class
        M2CombatCharacterBase beforeChar = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.AttackerKey);
        M2CombatCharacterBase activeChar = LevelController.Instance.PcClassChangeManager.GetActiveCharacter(beforeChar);
        M2CombatCharacterBase changeClassChar = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.TargetKey);

        if (activeChar != changeClassChar)
        {
            // The switch uses the table id of the incoming character. The rotation and the packet
            // HP are applied to the incoming character after the switch.
            LevelController.Instance.PcClassChangeManager.ChangeClass(activeChar, changeClassChar.ObjectKey.TableId, true);
            // 원래 캐릭터가 보고있던 방향 데이터를 바뀐 캐릭터에도 적용
            changeClassChar.transform.rotation = activeChar.transform.rotation;
            // HP is set only on the switched-in character, and only when a switch happened.
            changeClassChar.Stat.CUR_HP = packet.TargetCurrHp;
        }
    }

    /// <summary>
    /// Writes the outgoing character's HP first. If that character is not found, the handler
    /// returns and no switch happens. Unlike BC_ChangeClassBctPacketHandler, it does not set the
    /// incoming character's HP.
    /// </summary>
    public void BC_ActiveUserNotifyPacketHandler(PacketBase recvedPacket)
    {
        BCActiveUserNotifyPacket packet = recvedPacket as BCActiveUserNotifyPacket;

        // 원래 캐릭터의 hp 설정
        M2CombatCharacterBase deactiveChar = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.InactiveRoomObjId);
        if (deactiveChar == null)
        {
            return;
        }
        GPvpBattleHelper.SyncHp(deactiveChar, packet.InactiveObjHp);
        
        // change class
        M2CombatCharacterBase changeClassChar = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.ActiveRoomObjId);
        if (changeClassChar != null)
        {
            // The active character is resolved from the outgoing one. A switch happens only when
            // it differs from the character the packet marks as active.
            M2CombatCharacterBase activeChar = LevelController.Instance.PcClassChangeManager.GetActiveCharacter(deactiveChar);
            if (activeChar != changeClassChar)
            {
                LevelController.Instance.PcClassChangeManager.ChangeClass(activeChar, changeClassChar.ObjectKey.TableId, true);
                // 원래 캐릭터가 보고있던 방향 데이터를 바뀐 캐릭터에도 적용
                changeClassChar.transform.rotation = activeChar.transform.rotation;
            }
        }
    }
    /// <summary>
    /// Logs stat differences between client and server per snapshot key and changes no state. Each
    /// numeric field that is nonzero is logged with the key and the field name. A field of 0 logs
    /// nothing.
    /// </summary>
    public void BC_VerifyBattleCheckStatAnsPacketHandler(PacketBase recvedPacket)
    {
        BCVerifyBattleCheckStatAnsPacket packet = recvedPacket as BCVerifyBattleCheckStatAnsPacket;
        if (packet.StateSnapshotMap != null)
        {
            foreach (var kv in packet.StateSnapshotMap)
            {
                // Example: an entry whose MAX_HP is 12 logs the key together with MAX_HP 12. An
                // entry with every numeric field at 0 and IsShiledEquipped true logs nothing.
                if (kv.Value.MAX_HP != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} MAX_HP {1}", kv.Key, kv.Value.MAX_HP);
                }
                if (kv.Value.HP_REGEN != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} HP_REGEN {1}", kv.Key, kv.Value.HP_REGEN);
                }
                if (kv.Value.ATK != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} ATK {1}", kv.Key, kv.Value.ATK);
                }
                if (kv.Value.DEF != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} DEF {1}", kv.Key, kv.Value.DEF);
                }
                if (kv.Value.DEF_PENETRATION != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} DEF_PENETRATION {1}", kv.Key, kv.Value.DEF_PENETRATION);
                }
                if (kv.Value.ATK_SPEED != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} ATK_SPEED {1}", kv.Key, kv.Value.ATK_SPEED);
                }
                if (kv.Value.CRI != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} CRI {1}", kv.Key, kv.Value.CRI);
                }
                if (kv.Value.CRI_DMG_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} CRI_DMG_RATE {1}", kv.Key, kv.Value.CRI_DMG_RATE);
                }
                if (kv.Value.ACC != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} ACC {1}", kv.Key, kv.Value.ACC);
                }
                if (kv.Value.EVA != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} EVA {1}", kv.Key, kv.Value.EVA);
                }
                if (kv.Value.BLK != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} BLK {1}", kv.Key, kv.Value.BLK);
                }
                if (kv.Value.PARRY != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} PARRY {1}", kv.Key, kv.Value.PARRY);
                }
                if (kv.Value.RESISTANCE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} RESISTANCE {1}", kv.Key, kv.Value.RESISTANCE);
                }
                if (kv.Value.CRI_RESISTANCE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} CRI_RESISTANCE {1}", kv.Key, kv.Value.CRI_RESISTANCE);
                }
                if (kv.Value.SKILL_ACC != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} SKILL_ACC {1}", kv.Key, kv.Value.SKILL_ACC);
                }
                if (kv.Value.ATK_RND != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} ATK_RND {1}", kv.Key, kv.Value.ATK_RND);
                }
                if (kv.Value.SKILL_DMG_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} SKILL_DMG_RATE {1}", kv.Key, kv.Value.SKILL_DMG_RATE);
                }
                if (kv.Value.HEAL_BONUS_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} HEAL_BONUS_RATE {1}", kv.Key, kv.Value.HEAL_BONUS_RATE);
                }
                if (kv.Value.RECEIVE_HEAL_BONUS_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} RECEIVE_HEAL_BONUS_RATE {1}", kv.Key, kv.Value.RECEIVE_HEAL_BONUS_RATE);
                }
                if (kv.Value.PVP_ATK != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} PVP_ATK {1}", kv.Key, kv.Value.PVP_ATK);
                }
                if (kv.Value.PVP_DEF != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} PVP_DEF {1}", kv.Key, kv.Value.PVP_DEF);
                }
                if (kv.Value.TOWNBATTLE_ATK != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} TOWNBATTLE_ATK {1}", kv.Key, kv.Value.TOWNBATTLE_ATK);
                }
                if (kv.Value.TOWNBATTLE_DEF != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} TOWNBATTLE_DEF {1}", kv.Key, kv.Value.TOWNBATTLE_DEF);
                }
                if (kv.Value.NO_DEF_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} NO_DEF_RATE {1}", kv.Key, kv.Value.NO_DEF_RATE);
                }
                if (kv.Value.NO_DEF_RATE_RESISTANCE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0} NO_DEF_RATE_RESISTANCE {1}", kv.Key, kv.Value.NO_DEF_RATE_RESISTANCE);
                }
                // This check is the reverse of the numeric ones: it logs when the flag is false.
                if (kv.Value.IsShiledEquipped == false)
                {
                    Debug.LogErrorFormat("클라/서버 방패방어 여부 다름 : {0}", kv.Key);
                }
            }
        }
    }

    /// <summary>
    /// Restores HP for every remaining battle object after a reconnect. Null entries and ids that
    /// resolve to no character are skipped. CheckVaildPlayer runs only for entries flagged
    /// IsActivate, and only after their HP is synced.
    /// </summary>
    public void BC_SendReconnectDataPacketHandler(PacketBase recvedPacket)
    {
        BCSendReconnectDataPacket packet = (BCSendReconnectDataPacket)recvedPacket;

        if (packet.RemainBattleObjectInfoDataList == null)
        {
            return;
        }

        for (int i = 0; i < packet.RemainBattleObjectInfoDataList.Count; i++)
        {
            RemainBattleObjectInfoData remainBattleObjectInfoData = packet.RemainBattleObjectInfoDataList[i];

            if (remainBattleObjectInfoData == null)
            {
                continue;
            }

            // Indexes the list again for the id, which reads the same entry as
            // remainBattleObjectInfoData.
            M2CombatCharacterBase target = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.RemainBattleObjectInfoDataList[i].BattleObjectId);
            if (target != null)
            {
                GPvpBattleHelper.SyncHp(target, remainBattleObjectInfoData.RemainHp);

                if (remainBattleObjectInfoData.IsActivate)
                {
                    GPvpBattleHelper.CheckVaildPlayer(target);
                }
            }
        }
    }

    public void BC_EndBattleAnsPacketHandler(PacketBase recvedPacket)
    {
        BCEndBattleAnsPacket packet = (BCEndBattleAnsPacket)recvedPacket;

        // Ending the battle here consists only of disconnecting from the battle server, with false
        // as the argument.
        GBattleServer.Instance.Disconnect(false);
    }

    public void BC_EmoticonBroadCastAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = (BCEmoticonBroadCastAnsPacket)recvedPacket;
        // The emoticon is shown only when the room object resolves to a character. Both the
        // character and the raw RoomObjectId are passed on with the emoticon Index.
        var target = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.RoomObjectId);
        if (target == null)
        {
            return;
        }
        LevelController.Instance.ShowEmoticon(target, packet.RoomObjectId, packet.Index);
    }

    public void BC_TeamRadioBroadCastAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = (BCTeamRadioBroadCastAnsPacket)recvedPacket;
        // Same lookup rule as the emoticon handler, but the Index selects a team radio message.
        var target = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.RoomObjectId);
        if (target == null)
        {
            return;
        }
        LevelController.Instance.SetTeamRadioMessage(target, packet.RoomObjectId, packet.Index);
    }

    /// <summary>
    /// Respawns each listed character with the HP the server gives, and optionally moves it to a
    /// spawn point. Monsters get extra filtering; other character types are always respawned.
    /// </summary>
    public void BC_ForecdResurrectNotiPacketHandler(PacketBase recvedPacket)
    {
        BCForecdResurrectNotiPacket packet = (BCForecdResurrectNotiPacket)recvedPacket;
        List<ForcedResurrectInfo> forecdResurrectInfoList = packet.ForcedResurrectInfoList;
        if (forecdResurrectInfoList == null || forecdResurrectInfoList.Count == 0)
        {
            return; // 부활대상이 없음
        }

        for (int i = 0; i < forecdResurrectInfoList.Count; i++)
        {
            ForcedResurrectInfo info = forecdResurrectInfoList[i];
            M2CombatCharacterBase objBase = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(info.TargetKey);
            // CheckVaildPlayer runs before the null check, so it receives the lookup result even
            // when that result is null.
            GPvpBattleHelper.CheckVaildPlayer(objBase);
            if (objBase != null)
            {
                // A monster is respawned only if its object is inactive, or if it is dead while
                // the server reports HP above 0. Otherwise continue skips both the spawn and the
                // repositioning. For example, a live, active monster is left alone.
                if (objBase.Type == M2ObjectType.Monster) 
                {
                    if (!objBase.gameObject.activeSelf || (info.TargetHp > 0 && objBase.IsDead))
                    {
                        LevelController.Instance.ReserveSpawnAlarm(objBase);
                        LevelController.Instance.ShowAlarm();
                    }
                    else
                    {
                        continue;
                    }
                }

                // For monsters, the spawn alarm has already been reserved and shown before this
                // call.
                LevelController.Instance.SpawnCharacter(objBase, false, info.TargetHp);

                // A negative SpawnIndex leaves the position as SpawnCharacter set it. Zero or
                // above selects that NORMAL spawn point from the world's spawn data, and the
                // object is placed on the ground at that point's position and direction.
                if (info.SpawnIndex >= 0)
                {
                    SpawnPointData spawnPointData = SpawnDataUtil.GetSpawnPointData(WorldMgr.Instance.SpawnData, SpawnPointKind.NORMAL, info.SpawnIndex);
                    WorldMgr.PlaceOnGround(objBase.gameObject, SpawnDataUtil.GetPosition(spawnPointData, 0.01f), SpawnDataUtil.GetDirection(spawnPointData), 1, true);
                }
            }
        }
    }
    #endregion //BattleServer

    #region GameServer

    public void BC_KeepAliveAnsPacketHandler(PacketBase recvedPacket)
    {
        // Any keep-alive answer resets the helper's pending send count; the packet content is not
        // read.
        GPvpBattleHelper.ResetKeepAliveSendCount();
    }

    public void BC_DisConnectUserNotifyPacketHandler(PacketBase recvedPacket)
    {
        BCDisConnectUserNotifyPacket packet = (BCDisConnectUserNotifyPacket)recvedPacket;

        // The disconnected mark is set by group name and user name whatever page is open. Only the
        // message below depends on the page.
        GPvpBattleHelper.SetCharactersDisconnected(packet.GroupName, packet.Name, true);

        if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
        {
            return;
        }
        // sb is cleared first because it is shared with the reconnect handler, and any leftover
        // text would otherwise lead the message.
        sb.Clear();
        string groupTitle = InfoServerHelper.GetDisplayServerName(packet.GroupName);
        // The team server prefix and a space are added only when the display name is not null,
        // empty or zero. Otherwise the message holds only the disconnected text with the user
        // name.
        if (!StringExt.IsNullOrEmtpyOrZero(groupTitle))
        {
            sb.AppendFormat(M2Util.OutputString(M2StrID.PVP_TEAM_SERVER_NAME, StringType.UI), groupTitle);
            sb.Append(" ");
        }
        sb.AppendFormat(M2Util.OutputString(M2StrID.USER_DISCONNECTED, StringType.UI), packet.Name);
        SystemMessageData.Create(sb.ToString(), SystemMessageType.NORMAL)
            .SetPriority(PriorityType.REALTIME_PRIORITY).Show();
    }

    public void BC_ReConnectUserNotifyPacketHandler(PacketBase recvedPacket)
    {
        BCReConnectUserNotifyPacket packet = (BCReConnectUserNotifyPacket)recvedPacket;

        // Mirrors the disconnect handler, clearing the disconnected mark for the same group and
        // user.
        GPvpBattleHelper.SetCharactersDisconnected(packet.GroupName, packet.Name, false);

        if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
        {
            return;
        }
        sb.Clear();
        string groupTitle = InfoServerHelper.GetDisplayServerName(packet.GroupName);
        // Same prefix rule as the disconnect message. An empty display name yields only the
        // reconnected text.
        if (!StringExt.IsNullOrEmtpyOrZero(groupTitle))
        {
            sb.AppendFormat(M2Util.OutputString(M2StrID.PVP_TEAM_SERVER_NAME, StringType.UI), groupTitle);
            sb.Append(" ");
        }
        sb.AppendFormat(M2Util.OutputString(M2StrID.USER_RECONNECTED, StringType.UI), packet.Name);
        SystemMessageData.Create(sb.ToString(), SystemMessageType.NORMAL)
            .SetPriority(PriorityType.REALTIME_PRIORITY).Show();
    }

    public void StartRankRobAnsPacketHandler(PacketBase recvedPacket)
    {
        /// StartRankRobAnsPacket 스타트 랭크 랍 에스 응답
        GCStartRankRobAnsPacket packet = recvedPacket as GCStartRankRobAnsPacket;
        // Any nonzero error code shows a dialog, and none of the stage setup below runs.
        if (packet.ErrorCode != 0)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
            return;
        }

        GameManager.Instance.ResetLevelTimer();
        GBattleZoneHelper.InitEnterStageData();
        Player.Instance.UpdatePracticePvPPartyData(packet.StageId);
        // Per-stage state is reset before SettingPvpStage fills the battle room from the packet's
        // player list.
        GPvpBattleHelper.ResetBattleRoom();

        GPvpBattleHelper.SettingPvpStage(packet.AsyncBattlePlayerInfoList);

        GBattleZoneHelper.SetStageType(GStageHelper.GetStageTypeByStageId(packet.StageId));
        GBattleZoneHelper.SetRankRobPreset(packet.PresetId);
        // Stage type and preset are set before the load call is made.
        WorldMgr.Instance.LoadAsyncPvpBattle();
    }

    /// <summary>
    /// Applies a server level and exp to a stored NPC. A clone and the previous level, exp, grade
    /// and limit level are captured before they are overwritten, so ClassLevelUpData and the
    /// cutscene can carry both the old and the new values.
    /// </summary>
    public void NpcLevelUpAnsPacketHandler(PacketBase recvedPacket)
    {
        /// NpcLevelUpAnsPacket Npc 레밸 업 애스 응답  M
        GCNpcLevelUpAnsPacket packet = recvedPacket as GCNpcLevelUpAnsPacket;

        NpcClassData npcClassData = Player.Instance.GetNpcClassData(packet.NpcId);
        BaseClassData prevData = npcClassData.Clone() as BaseClassData;

        int prevLevel = npcClassData.Level;
        int prevExp = npcClassData.Exp;
        int prevGrade = npcClassData.Grade;
        // The break-limit level is read before Level changes, so it reflects the old state.
        int prevLimitLevel = npcClassData.GetBreakLimitLevel();

        npcClassData.Level = packet.Level;
        npcClassData.Exp = packet.Exp;

        // Skills are updated after the new level is written.
        npcClassData.UpdateSkill();

        // Only a rise in level counts as a level-up. For example, level 10 to 10 with exp 50 to 80
        // gives false, which skips the cutscene and shop accumulation below.
        bool isLevelUp = (npcClassData.Level > prevLevel);
        // Read after Level is assigned, so it reflects the new level.
        bool isNpcMaxLevel = Player.Instance.IsMaxLevelNpcClass(npcClassData.DbId);

        // The priority of the combat power message depends on whether the battle page is open.
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
        {
            npcClassData.UpdateCombatPower(isLevelUp, PriorityType.RESULT_COMBATPOWER_SYSTEMMESSAGE);
        }
        else
        {
            npcClassData.UpdateCombatPower(isLevelUp, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }

        Player.Instance.UpdateMaxLevelOfGradeNpc(packet.NpcId, true);
        Player.Instance.CheckNpcNewAvailableEquipSlot(npcClassData.ClassId, npcClassData.BaseGrade, prevLevel, npcClassData.Level);

        ClassLevelUpData levelUpData = new ClassLevelUpData(prevLevel, prevExp, prevGrade, prevLimitLevel, npcClassData);

        // The dispatch completion entry is added only when the dispatch page is open as an
        // additive page.
        IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_Dispatch_Main);
        if (view != null)
        {
            GDispatchHelper.AddDispatchCompleteNpc(levelUpData);
        }

        // Without this mark state the handler returns here. That skips the cutscene, shop
        // accumulation and skill new mark, and also the two indicator refreshes at the end.
        if (!Player.Instance.IsMarkState(ClientMarkState.TUTORIAL_SKIP_LEVELUP_CUTSCNENE))
        {
            return;
        }

        if (isLevelUp)
        {
            // The grade-level accumulation is reserved only when the class develop page is not the
            // current additive page.
            if (M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_Class_Develop)
            {
                Player.Instance.ReserveShopCondAccumulate(AccumulateType.NPC_GRADE_LEVEL_MAX_COUNT);
            }

            // The cutscene is queued unless the dispatch page is current. Outside a battle zone,
            // its last flag is true and it is set to continue immediately.
            if (M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_Dispatch_Main)
            {
                bool isOnBattleZone = WorldMgr.Instance.IsBattleZone;
                CutSceneClassUp.CutSceneNpcData contentsData = new CutSceneClassUp.CutSceneNpcData(levelUpData, prevData, CutSceneClassUp.CLASS_UP_TYPE.LEVEL, null, !isOnBattleZone);
                if (false == isOnBattleZone)
                {
                    contentsData.SetContinuousCutSceneImmedeately(true);
                }
                NotifyMgr.Instance.AddNotifyData(contentsData);
            }

            Player.Instance.UpdateNpcClassAcquireSkillNewMark((int)packet.NpcId, true);

            // The max-level accumulation is reserved only on a level-up that reached the NPC's max
            // level.
            if (isNpcMaxLevel)
            {
                Player.Instance.ReserveShopCondAccumulate(AccumulateType.NPC_GRADE_MAX_COUNT);
            }
        }

        //업데이트 
        IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_NPC();
        // Together with the grade-up call above, this runs only when the tutorial mark-state check
        // passed.
        IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_NPC();

    }

    public void NpcListNotifyPacketHandler(PacketBase recvedPacket)
    {
        /// NpcListNotifyPacket Npc 리스트 낱이 패킷  M
    }

    public void LoadNpcDataByPageIndexAnsPacketHandler(PacketBase recvedPacket)
    {
        /// LoadNpcDataByPageIndexAnsPacket 로드 Npc 데이터 바이 페이지 인덱스 애스 응답
        GCLoadNpcDataByPageIndexAnsPacket packet = recvedPacket as GCLoadNpcDataByPageIndexAnsPacket;

        // NPC data is replaced only on success, but all three indicators are refreshed even after
        // an error.
        if (packet.ErrorCode == 0)
        {
            Player.Instance.SetNpcData(packet.NpcClassDataList);
        }

        IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_NPC();
        IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_NPC();
        IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_NPC();
    }

    public void LoadNpcStorageByPageIndexAnsPacketHandler(PacketBase recvedPacket)
    {
        /// LoadNpcStorageByPageIndexAnsPacket 로드 Npc 창고 바이 페이지 인덱스 애스 응답
        GCLoadNpcStorageByPageIndexAnsPacket packet = recvedPacket as GCLoadNpcStorageByPageIndexAnsPacket;

        // Storage data is stored only on success. The break-limit indicator is refreshed either
        // way.
        if (packet.ErrorCode == 0)
        {
            Player.Instance.SetNpcStorageData(packet.NpcStorageDataItemList);
        }

        IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_NPC();
    }

    public void DevelopNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        // DevelopNpcAnsPacket Develop Npc  패킷  
        GCDevelopNpcAnsPacket packet = recvedPacket as GCDevelopNpcAnsPacket;
        // A failure shows the error dialog. The consumption report below is sent in both cases,
        // carrying the success flag.
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
        SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(packet.ErrorCode == ContentsErrorCode.SUCCESS);
    }

    /// <summary>
    /// The branch depends on whether the NPC id is already in NpcDic. An existing NPC is updated
    /// quietly. A new one is registered, marked new, optionally added to the deck and locked, and
    /// announced with an inventory message.
    /// </summary>
    public void UpdateNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        /// UpdateNpcAnsPacket Update Npc 응답
        /// 기존에 있는 Npc일 경우 인벤토리 메시지x / 아닐 경우 인벤토리 메시지
        GCUpdateNpcAnsPacket packet = recvedPacket as GCUpdateNpcAnsPacket;

        long npcId = packet.NpcClassData.Id;

        if (Player.Instance.NpcDic.ContainsKey(npcId))
        {
            NpcClassData npcClassData = Player.Instance.GetNpcClassData(npcId);
            // prevLevel is read before UpdateNpcClassData, so the equip-slot check compares it
            // with the level read afterwards.
            int prevLevel = npcClassData.Level;

            Player.Instance.UpdateNpcClassData(packet.NpcClassData);

            //임시클래스일때의 레벨과 비교
            Player.Instance.CheckNpcNewAvailableEquipSlot(npcClassData.ClassId, npcClassData.BaseGrade, prevLevel, npcClassData.Level);
        }
        else
        {
            // A new NPC is stored under the packet's id, so a later packet with the same id takes
            // the update branch.
            NpcClassData npcClassData = new NpcClassData(Player.Instance, packet.NpcClassData);
            Player.Instance.NpcDic[packet.NpcClassData.Id] = npcClassData;
            Player.Instance.AddNewNpc(npcClassData.DbId);
            IndicatorMgr.Instance.AddCharSelect_New_NPC(npcClassData);
            IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_NPC();

            // 자동편성이 켜있으면 덱 자동등록
            if (Player.Instance.HasAutoDeck() && !Player.Instance.IsEqualNpcGroupByNpcList(packet.NpcClassData.Id, Player.Instance.DeckData.NpcDbIdList))
            {
                // The deck gets the NPC only when auto deck is on and no NPC of the same group is
                // already in the deck list.
                Player.Instance.AddNpcDbIdDeck(packet.NpcClassData.Id);
            }

            // 새로얻은 NPC 자동잠금
            if (OptionData.Instance.AutoLock)
            {
                // Auto lock resolves the item table row through the NPC class table's CLASS name.
                // The NPC is locked and the locks saved only if that item's AUTO_LOCK flag is set.
                NPC_Class_Data npcClassTableData = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);
                var itemTableData = M2TableDB.Item.GetDataByNAME(npcClassTableData.CLASS);
                if (itemTableData.AUTO_LOCK.ToBool())
                {
                    npcClassData.IsLock = true;
                    Player.Instance.SaveNpcLocks();
                }
            }
            string npcName = GClassHelper.GetNpcClassName(packet.NpcClassData.ClassId);
            string message = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_NPC_MOVE_TO_INVENTORY_COMPLETE_DESC, npcName);
            message = message.ReplaceJosa();

            SystemMessageData data = new SystemMessageData(
                message,
                NotifyType.SYSTEM_MESSAGE,
                SystemMessageType.NORMAL,
                PriorityType.REALTIME_PRIORITY
                );
            // The inventory message is queued only for newly added NPCs.
            NotifyMgr.Instance.AddNotifyData(data);

        }
        // The collection mark, max-level update and skill new mark run for both new and existing
        // NPCs.
        Player.Instance.SetGainIllustratedNpcData(packet.NpcClassData.ClassId); // 도감체크
        Player.Instance.UpdateMaxLevelOfGradeNpc(packet.NpcClassData.Id, true);

        Player.Instance.UpdateNpcClassAcquireSkillNewMark(packet.NpcClassData.Id, true);
    }

    /// <summary>
    /// On failure shows the error dialog. On success with a retire item map, reports one reward to
    /// the SDK binder. The consumption report is sent in both cases.
    /// </summary>
    public void RetireNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        /// RetireNpcAnsPacket Retire Npc 응답
        GCRetireNpcAnsPacket packet = recvedPacket as GCRetireNpcAnsPacket;
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
        else 
        {
            if(packet.RetireItemMap != null)
            {
                // Counts from every pair are summed, but the id reported is the key of the last
                // pair enumerated. Example: a single entry {7: 3} reports item 7 with count 3. Two
                // entries with counts 2 and 3 report a count of 5.
                int count = 0;
                int itemId = 0;
                foreach (KeyValuePair<int, int> pair in packet.RetireItemMap)
                {
                    itemId = pair.Key;
                    count += pair.Value;
                }
                SDKBinderManager.Instance.CurrentBinder.GameRewardsByItemId(itemId, count, AssetUpdateReason.NPC_RETIRE_U.ToString());
            }    
        }
        SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(packet.ErrorCode == ContentsErrorCode.SUCCESS);
    }

    public void SellNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        /// SellNpcAnsPacket Sell Npc 응답
        GCSellNpcAnsPacket packet = recvedPacket as GCSellNpcAnsPacket;
        // The error dialog is shown only on failure. The consumption report always follows with
        // the success flag.
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }

        SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(packet.ErrorCode == ContentsErrorCode.SUCCESS);
    }

    /// <summary>
    /// Removes each listed NPC that exists in NpcDic and clears its new and skill marks. Unknown
    /// ids are skipped, and the break-limit indicator is refreshed once after the loop.
    /// </summary>
    public void DeleteNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDeleteNpcAnsPacket packet = recvedPacket as GCDeleteNpcAnsPacket;

        for (int i = 0; i < packet.NpcIdList.Count; i++)
        {
            long npcId = packet.NpcIdList[i];

            if (Player.Instance.NpcDic.ContainsKey(npcId))
            {
                // The entry is removed before the mark updates run for the same id.
                Player.Instance.NpcDic.Remove(npcId);

                Player.Instance.RemoveNewNpc(npcId);
                Player.Instance.UpdateMaxLevelOfGradeNpc(npcId, true);
                Player.Instance.UpdateNpcClassAcquireSkillNewMark(npcId, true);
            }
        }

        IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_NPC();
    }
    #endregion // GameServer
}
