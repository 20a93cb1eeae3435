/*
 * Builds a character's skill lists from the class, group, switch and skill tables. It also turns a
 * skill's description text into display text and checks whether a skill may be levelled up. The
 * list builders all pass through AddSkillGroup and AddSkill, which create SkillData objects with a
 * level and a CanLearn flag. GetClassSkillSet then re-evaluates CanLearn for each entry, sorts the
 * entries into signature, active and passive lists, and links chain skills to the skill they
 * follow. Description text is built in the shared static builder mDesc, and its '#TAG#'
 * placeholders are filled from the skill, its two sub skills and a SkillPowerUpData for the level.
 * GetCoolTime, CanSkillUp, GatherSkillData and the remaining helpers are independent one-shot
 * queries over the same tables and the Player instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SytaVia;
using M2Client;

using UnityEngine;
using M2;
using BaseClassData = M2Client.BaseClassData;

/// <summary>
/// 스킬 테이블 메타 데이터 헬퍼
/// </summary>
public static class GSkillHelper
{
    /// <summary>
    /// SKILL_TYPE value for group entries whose SKILL column names a skill row directly.
    /// AddSkillGroup compares it with string.Equals, which is ordinal, so case and spelling must
    /// match the table text exactly.
    /// </summary>
    private static string Normal = "NORMAL";
    /// <summary>
    /// SKILL_TYPE value for group entries whose SKILL column names a Skill_Switch row.
    /// AddSkillGroup resolves that row to a concrete skill name for the caller's level.
    /// </summary>
    private static string Switch = "SWITCH";

    /// <summary>
    /// Output buffer shared by GetProcSkillDesc and both GetSkillDesc overloads. Each call clears
    /// it before writing and returns the result through ToString, so a string a caller already
    /// holds is not changed by a later call.
    /// </summary>
    private static StringBuilder mDesc = new StringBuilder (200);

    /// <summary>
    /// Returns every skill a PC class can have, in a fixed order: the burst skill, then the DEFAULT
    /// group, then tree 1, then tree 2. It passes skill level 0, so each entry starts at level 0
    /// unless defaultSkill raises it to 1 in AddSkill.
    /// </summary>
    public static SkillData[] GetPcDefaultSkillList( BaseClassData classData, short level = (short)1, bool defaultSkill = false )
    {
        // A missing class row gives null rather than an empty array. A class row with no skill
        // columns gives an empty array, so callers must handle both results.
        PC_Class_Data tableData = M2TableDB.PC_Class.GetDataByID( classData.ClassId );
        if ( tableData == null ) {
            return null;
        }

        List<SkillData> skillList = new List<SkillData>();

        // 전직 스킬
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.BURST_SKILL ) == false ) {
            // The switch row goes straight to GetSkill. GetSkill returns the skill name chosen for
            // this level and, through the out parameter, the level that skill requires; AddSkill
            // uses that level for CanLearn.
            Skill_Switch_Data skillSwitchData = M2TableDB.Skill_Switch.GetDataByNAME( tableData.BURST_SKILL );

            int requireLevel = 0;
            string skillName = M2TablesExt.GetSkill( skillSwitchData, level, out requireLevel );

            // The last argument marks the entry as the signature or burst skill. GetClassSkillSet
            // therefore puts it in SignatureOrBustSkillList whatever its SkillType is.
            AddSkill( skillList, classData, level, defaultSkill, skillName, requireLevel, 0, SkillDataType.SIGNATURE_OR_BURST, true );
        }

        // 기본 스킬
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP ) == false ) {
            Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP );
            // A returned row with ID 0 is treated as a failed name lookup. The group is skipped
            // without logging anything.
            if ( skillGroupTableData.ID != 0 ) {
                AddSkillGroup( classData, level, defaultSkill, skillList, skillGroupTableData, SkillDataType.DEFAULT );
            }
        }

        // 직업 스킬 세트 1번
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP_TREE[ 0 ] ) == false ) {
            // SKILL_GROUP_TREE index 0 feeds tree 1 and index 1 feeds tree 2. The SkillDataType
            // tag records which group produced each entry.
            Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP_TREE[ 0 ] );
            if ( skillGroupTableData.ID != 0 ) {
                AddSkillGroup( classData, level, defaultSkill, skillList, skillGroupTableData, SkillDataType.SKILL_TREE1 );
            }
        }

        // 직업 스킬 세트 2번
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP_TREE[ 1 ] ) == false ) {
            Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP_TREE[ 1 ] );
            if ( skillGroupTableData.ID != 0 ) {
                AddSkillGroup( classData, level, defaultSkill, skillList, skillGroupTableData, SkillDataType.SKILL_TREE2 );
            }
        }

        // The array keeps the insertion order above: burst, default, tree 1, tree 2.
        return skillList.ToArray();
    }

    // 스킬트리 선택 후 해당 스킬만 반환
    public static SkillData[] GetPcSkillTreeList( BaseClassData classData, SkillTreeType treeType, short level = (short)1, bool defaultSkill = false )
    {
        PC_Class_Data tableData = M2TableDB.PC_Class.GetDataByID( classData.ClassId );
        if ( tableData == null ) {
            return null;
        }

        List<SkillData> skillList = new List<SkillData>();

        // 직업 스킬 세트 1번
        if ( treeType == SkillTreeType.TREE1 ) {
            if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP_TREE[ 0 ] ) == false ) {
                Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP_TREE[ 0 ] );
                if ( skillGroupTableData.ID != 0 ) {
                    AddSkillGroup( classData, level, defaultSkill, skillList, skillGroupTableData, SkillDataType.SKILL_TREE1 );
                }
            }
        }

        // 직업 스킬 세트 2번
        if ( treeType == SkillTreeType.TREE2 ) {
            if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP_TREE[ 1 ] ) == false ) {
                Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP_TREE[ 1 ] );
                if ( skillGroupTableData.ID != 0 ) {
                    AddSkillGroup( classData, level, defaultSkill, skillList, skillGroupTableData, SkillDataType.SKILL_TREE2 );
                }
            }
        }

        // An unmatched treeType gives an empty array, not null. Null is returned only when the
        // class row is missing.
        return skillList.ToArray();
    }

    // 계산된 레벨에 따른 스킬 가져오기
    public static SkillData[] GetPcSpecialSkillList( BaseClassData classData, int classLevel, short skillLevel, SkillTreeType treeType  )
    {
        PC_Class_Data tableData = M2TableDB.PC_Class.GetDataByID( classData.ClassId );
        if ( tableData == null ) {
            return null;
        }

        List<SkillData> skillList = new List<SkillData>();

        // 전직 스킬
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.BURST_SKILL ) == false ) {
            Skill_Switch_Data skillSwitchData = M2TableDB.Skill_Switch.GetDataByNAME( tableData.BURST_SKILL );

            int requireLevel = 0;
            string skillName = M2TablesExt.GetSkill( skillSwitchData, classLevel, out requireLevel );

            // defaultSkill is always false here. With skillLevel 0 every entry therefore stays at
            // level 0, and CanLearn depends only on the required level.
            AddSkill( skillList, classData, classLevel, false, skillName, requireLevel, skillLevel, SkillDataType.SIGNATURE_OR_BURST, true);
        }

        // 기본 스킬
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP ) == false ) {
            Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP );
            if ( skillGroupTableData.ID != 0 ) {
                // The optional last argument of AddSkillGroup carries skillLevel down to AddSkill
                // for every skill in the group.
                AddSkillGroup( classData, classLevel, false, skillList, skillGroupTableData, SkillDataType.DEFAULT, skillLevel );
            }
        }

        // 직업 스킬 세트 1번
        if ( treeType == SkillTreeType.TREE1 ) {
            if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP_TREE[ 0 ] ) == false ) {
                Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP_TREE[ 0 ] );
                if ( skillGroupTableData.ID != 0 ) {
                    AddSkillGroup( classData, classLevel, false, skillList, skillGroupTableData, SkillDataType.SKILL_TREE1, skillLevel );
                }
            }
        }

        // 직업 스킬 세트 2번
        if ( treeType == SkillTreeType.TREE2 ) {
            if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP_TREE[ 1 ] ) == false ) {
                Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP_TREE[ 1 ] );
                if ( skillGroupTableData.ID != 0 ) {
                    AddSkillGroup( classData, classLevel, false, skillList, skillGroupTableData, SkillDataType.SKILL_TREE2, skillLevel );
                }
            }
        }

        // Skills from the tree that was not chosen are absent. Skills from the burst and default
        // groups are always included when the table defines them.
        return skillList.ToArray();
    }

    // npc skill
    public static SkillData[] GetNpcDefaultSkillList( BaseClassData classData, short level = (short)1, bool defaultSkill = false )
    {
        NPC_Class_Data tableData = M2TableDB.NPC_Class.GetDataByID( classData.ClassId );
        if ( tableData == null ) {
            return null;
        }

        List<SkillData> skillList = new List<SkillData>();

        // 전직 스킬
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.SIG_SKILL ) == false ) {
            // Resolved the same way as the PC burst skill and also tagged SIGNATURE_OR_BURST, so
            // GetClassSkillSet files NPC and PC signature skills together.
            Skill_Switch_Data skillSwitchData = M2TableDB.Skill_Switch.GetDataByNAME( tableData.SIG_SKILL );

            int requireLevel = 0;
            string skillName = M2TablesExt.GetSkill( skillSwitchData, level, out requireLevel );

            AddSkill( skillList, classData, level, defaultSkill, skillName, requireLevel, 0, SkillDataType.SIGNATURE_OR_BURST, true );
        }

        // 기본 스킬
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP ) == false ) {
            Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP );
            if ( skillGroupTableData.ID != 0 ) {
                AddSkillGroup( classData, level, defaultSkill, skillList, skillGroupTableData, SkillDataType.DEFAULT );
            }
        }

        return skillList.ToArray();
    }

    // 계산된 스킬 레벨에 따른 스킬 리스트 받아오기 Npc
    public static SkillData[] GetNpcSpecialSkillList( BaseClassData classData, int classLevel, short skillLevel )
    {
        NPC_Class_Data tableData = M2TableDB.NPC_Class.GetDataByID( classData.ClassId );
        if ( tableData == null ) {
            return null;
        }

        List<SkillData> skillList = new List<SkillData>();

        // 전직 스킬
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.SIG_SKILL ) == false ) {
            Skill_Switch_Data skillSwitchData = M2TableDB.Skill_Switch.GetDataByNAME( tableData.SIG_SKILL );

            int requireLevel = 0;
            string skillName = M2TablesExt.GetSkill( skillSwitchData, classLevel, out requireLevel );

            AddSkill( skillList, classData, classLevel, false, skillName, requireLevel, skillLevel, SkillDataType.SIGNATURE_OR_BURST, true );
        }

        // 기본 스킬
        if ( StringExt.IsNullOrEmtpyOrZero( tableData.SKILL_GROUP ) == false ) {
            Skill_Group_Data skillGroupTableData = M2TableDB.Skill_Group.GetDataByNAME( tableData.SKILL_GROUP );
            if ( skillGroupTableData.ID != 0 ) {
                AddSkillGroup( classData, classLevel, false, skillList, skillGroupTableData, SkillDataType.DEFAULT, skillLevel );
            }
        }

        return skillList.ToArray();
    }

    /// <summary>
    /// Re-evaluates CanLearn on the caller's array in place and splits the entries into the three
    /// lists of a new ClassSkillSet. A second pass links each chain skill to the skill it follows.
    /// The array is passed by ref but never reassigned; its SkillData objects are the ones placed
    /// into the set.
    /// </summary>
    public static ClassSkillSet GetClassSkillSet( BaseClassData classData, short level, ref SkillData[] skillData, BaseClassEnum classEnum = BaseClassEnum.BASE, SkillTreeType selectSkillTree = SkillTreeType.NONE )
    { 
        ClassSkillSet skillSet = new ClassSkillSet();

        // A null or empty input gives an empty set and changes nothing.
        if ( skillData == null || skillData.Length == 0 ) {
            return skillSet;
        }

        SkillData[] skillTree1 = null;
        SkillData[] skillTree2 = null;

        // 스킬트리에 따른 배움 체크
        if ( classEnum == BaseClassEnum.PCCLASS ) {
            // These lists use the default level 1 and no default promotion. Only their SkillIds
            // are read, in CanLearnSkillTree.
            skillTree1 = GetPcSkillTreeList( classData, SkillTreeType.TREE1 );
            skillTree2 = GetPcSkillTreeList( classData, SkillTreeType.TREE2 );
        }

        SkillData sd;

        // 버프, 패시브는 우선 정리
        for ( int i = 0; i < skillData.Length; i++ ) {

            sd = skillData[ i ];
            // Null entries and entries with SkillId 0 are skipped. Their CanLearn is not touched
            // and they go into no list.
            if ( sd == null || sd.SkillId == 0 ) {
                continue;
            }

            // This replaces whatever CanLearn AddSkill set, including the true it forces for
            // skills with a level above zero. For example, a skill at level 3 with RequireLevel
            // 30, checked against level 20, ends up with CanLearn false.
            if ( classEnum == BaseClassEnum.PCCLASS ) {
                // For PC classes a skill from the tree that was not selected is unlearnable
                // whatever its level. CanLearnSkillTree decides tree membership.
                if ( CanLearnSkillTree( sd, selectSkillTree, ref skillTree1, ref skillTree2 ) ) {
                    if ( skillData[ i ].RequireLevel > level ) {
                        sd.CanLearn = false;
                    } else {
                        sd.CanLearn = true;
                    }
                } else {
                    sd.CanLearn = false;
                }
            } else {
                if ( skillData[ i ].RequireLevel > level ) {
                    sd.CanLearn = false;
                } else {
                    sd.CanLearn = true;
                }
            }

            // The signature flag is checked before the type. Entries of type CHAIN, or of any type
            // the switch does not list, are not added to any list; chain skills are reached only
            // through their predecessor's ChainSkill list, which the second pass fills.
            if ( sd.IsSignatureOrBustSkill ) {
                skillSet.SignatureOrBustSkillList.Add( sd );
            } else {
                switch ( sd.Type ) {
                    case SkillType.ACTIVE:
                    case SkillType.INSTANCE:
                        skillSet.ActiveSkillList.Add( sd );
                        break;
                    case SkillType.PASSIVE:
                    case SkillType.PROCESSADD:
                        skillSet.PassiveSkillList.Add( sd );
                        break;
                }
            }
        }

        // chain skill
        for ( int i = 0; i < skillData.Length; i++ ) {

            // The second pass runs after every CanLearn has been set, so a linked chain skill
            // already carries its final flag.
            sd = skillData[ i ];
            if ( sd == null || sd.SkillId == 0 ) {
                continue;
            }

            // A non-chain skill that names a predecessor is only logged. It is not linked.
            if ( sd.Type != SkillType.CHAIN ) {
                if ( StringExt.IsNullOrEmtpyOrZero( sd.PreSkillGroupName ) == false ) {
                    Debug.LogErrorFormat( "Table Error : Skill(GroupName : {0}, Type : {1}) has a preSkillGroup({2})", 
                                          sd.GroupName, 
                                          sd.Type.ToString(), 
                                          sd.PreSkillGroupName );
                }
            } else {
                // A chain skill without a predecessor name is left unlinked. Because the first
                // pass also skipped it, it is reachable from nowhere in the set.
                if ( StringExt.IsNullOrEmtpyOrZero( sd.PreSkillGroupName ) ) {
                    continue;
                }

                // A chain skill that names its own group is logged and not linked, so a skill
                // never becomes its own predecessor.
                if ( sd.PreSkillGroupName == sd.GroupName ) {
                    Debug.LogErrorFormat( "Table Error : PreSkilllGroup and SkillGroup is same Group({0})", 
                                          sd.PreSkillGroupName );
                } else {
                    bool isFind = false;

                    // The first entry in array order whose GroupName matches wins. Entries with
                    // SkillId 0 are not excluded from this inner search.
                    for ( int j = 0; j < skillData.Length; j++ ) {
                        // Null entries are skipped in this inner loop, as in the outer loop.
                        SkillData preSd = skillData[ j ];

                        // Both sides go through ToString, so the comparison is on text.
                        if ( preSd != null && preSd.GroupName.ToString() == sd.PreSkillGroupName.ToString() ) {
                            isFind = true;

                            sd.PreSkill = preSd;
                            // The Contains check stops the same chain skill from being appended
                            // twice when the method runs again over the same objects.
                            if ( preSd.ChainSkill.Contains( sd ) == false ) {
                                preSd.ChainSkill.Add( sd );
                            }

                            break;
                        }
                    }

                    // When no predecessor is found, the error is logged and PreSkill keeps
                    // whatever value it had.
                    if ( isFind == false ) {
                        Debug.LogErrorFormat( "Table Error : PreSkilllGroup({0}) can not find", 
                                              sd.PreSkillGroupName );
                    }
                }
            }
        }

        // The set holds references to the same SkillData objects as skillData, so the updates to
        // CanLearn, PreSkill and ChainSkill are visible through both.
        return skillSet;
    }

    /// <summary>
    /// Decides by SkillId whether a skill is allowed under the selected tree. The ref parameters
    /// are only read. Elements of both arrays must be non-null; AddSkill never adds null, so arrays
    /// from GetPcSkillTreeList meet this.
    /// </summary>
    public static bool CanLearnSkillTree( SkillData skillData, SkillTreeType selectSkillTree, ref SkillData[] skillTree1, ref SkillData[] skillTree2 ) 
    {
        // Tree 1 is searched first, so a SkillId present in both arrays is decided by the tree 1
        // rule alone.
        if ( skillTree1 != null ) {
            for ( int i = 0; i < skillTree1.Length; i++ ) {
                if ( skillTree1[ i ].SkillId == skillData.SkillId ) {
                    if ( selectSkillTree == SkillTreeType.TREE1 ) {
                        return true;
                    } else {
                        return false;
                    }
                }
            }
        }

        if ( skillTree2 != null ) {
            for ( int i = 0; i < skillTree2.Length; i++ ) {
                if ( skillTree2[ i ].SkillId == skillData.SkillId ) {
                    if ( selectSkillTree == SkillTreeType.TREE2 ) {
                        return true;
                    } else {
                        return false;
                    }
                }
            }
        }

        // A skill in neither tree, such as the burst skill or a default-group skill, always
        // passes. With selectSkillTree NONE every tree skill fails and all others pass.
        return true;
    }


    #region Functions

    /// <summary>
    /// Expands one group row into SkillData entries appended to skillList. Each entry is tagged
    /// with skillDataType and receives defaultSkillLevel as its starting level.
    /// </summary>
    static void AddSkillGroup( BaseClassData classData, int level, bool defaultSkill, List<SkillData> skillList, 
                               Skill_Group_Data skillGroupTableData, SkillDataType skillDataType, int defaultSkillLevel = 0 )
    {
        // SKILL, SKILL_TYPE and REQUIRE_LEVEL are read with the same index. SKILL_TYPE and
        // REQUIRE_LEVEL must therefore be at least as long as SKILL.
        for ( int i = 0; i < skillGroupTableData.SKILL.Length; i++ ) {
            // Slots that StringExt.IsNullOrEmtpyOrZero reports as empty are skipped. Their
            // SKILL_TYPE and REQUIRE_LEVEL are not read.
            if ( StringExt.IsNullOrEmtpyOrZero( skillGroupTableData.SKILL[ i ] ) ) {
                continue;
            }

            // A NORMAL slot uses the group row's own REQUIRE_LEVEL. A slot with any SKILL_TYPE
            // other than NORMAL or SWITCH adds nothing.
            if ( skillGroupTableData.SKILL_TYPE[ i ].Equals( Normal ) ) {
                AddSkill( skillList, classData, level, defaultSkill, skillGroupTableData.SKILL[ i ], 
                    skillGroupTableData.REQUIRE_LEVEL[ i ], defaultSkillLevel, skillDataType, false );
            } else if ( skillGroupTableData.SKILL_TYPE[ i ].Equals( Switch ) ) {
                // For a SWITCH slot the row's REQUIRE_LEVEL is ignored. The skill name and its
                // required level both come from GetSkill for the given level.
                Skill_Switch_Data skillSwitchData = M2TableDB.Skill_Switch.GetDataByNAME( skillGroupTableData.SKILL[ i ] );

                int requireLevel = 0;
                string skillName = M2TablesExt.GetSkill( skillSwitchData, level, out requireLevel );

                AddSkill( skillList, classData, level, defaultSkill, skillName, requireLevel, defaultSkillLevel, skillDataType, false );
            }
        }
    }

    /// <summary>
    /// Looks up the skill by name and appends one SkillData. The starting level, CanLearn and any
    /// clamping depend on defaultSkill, level, requireLevel and skillLevel. Only AddSkill appends
    /// to the lists, so it never appends null.
    /// </summary>
    static void AddSkill( List<SkillData> skillList, BaseClassData classData, int level, bool defaultSkill, string skillName,
                          int requireLevel, int skillLevel, SkillDataType skillDataType, bool isSignatureOrBustSkill = false )
    {
        Skill_Data skillData = M2TableDB.Skill.GetDataByNAME( skillName );
        // A name that is not found (ID 0) appends nothing. This also covers a switch that resolved
        // to no usable name, if that name is not in the table.
        if ( skillData.ID == 0 ) {
            return;
        }

        // The object starts at the skillLevel given. The steps below may raise it to 1 or clamp
        // it.
        SkillData skill = new SkillData( ( int ) skillData.ID, skillLevel, classData, isSignatureOrBustSkill, skillDataType );

        skill.RequireLevel = requireLevel;
        // Default promotion applies only when no explicit level was given. Example: defaultSkill
        // true, level 5, requireLevel 3 gives SkillLevel 1. With requireLevel 7 the skill keeps
        // its starting level 0.
        if ( defaultSkill && skillLevel == 0 && level >= requireLevel ) {
            skill.SkillLevel = ( M2Int ) 1;
        }

        // Equal levels pass: level 10 with requireLevel 10 gives CanLearn true.
        if ( requireLevel > level ) {
            skill.CanLearn = false;
        } else {
            skill.CanLearn = true;
        }

        // An explicit level is clamped to the table maximum and always makes the skill learnable.
        // Example: skillLevel 15 with a maximum of 10 stores 10. A skill with no level-up type has
        // a maximum of 1.
        if ( skillLevel > 0 ) {
            skill.SkillLevel = ( M2Int ) ( short ) Mathf.Min( GetMaxSkillLevel( skillData ), skillLevel );
            skill.CanLearn = true;
        }

        skillList.Add( skill );
    }

    // 쿨타임을 문자열로 출력. 패시브면 조건이 있는지 우선 확인한다 - 01.16
    public static string GetCoolTime( SkillData skillData )
    {
        if ( GSkillHelper.IsPassiveSkill( skillData.Type ) ) {
            // A passive skill shows a cooldown only when it has a trigger condition and a non-zero
            // CoolTime. Otherwise the text is empty.
            if ( skillData.GetSkillCond() != SkillConditionType.NONE && skillData.CoolTime != 0.0f ) {
                return M2Util.OutputStringFormat( M2StrID.COMMON_TEXT_COOLTIME, StringExt.ColorToHex( Color.white, false ), skillData.CoolTime );
            } else {
                return string.Empty;
            }
        } else {
            // When SubCoolTime is above zero, CoolTime is printed in BuffText colour even if
            // CoolTime is 0. The zero check below is not reached in that case.
            if ( skillData.SubCoolTime > 0 ) {
                // 결투쪽 임시 예외처리. 쿨타임 무시하기 스킬 옵션이 있다면 글꼴 색상 변경
                return M2Util.OutputStringFormat( M2StrID.COMMON_TEXT_COOLTIME, StringExt.ColorToHex( GUIColor.BuffText, false ), skillData.CoolTime );
            }

            // Otherwise a zero CoolTime gives no text and any other value is printed in white.
            if ( skillData.CoolTime == 0.0f ) {
                return string.Empty;
            } else {
                return M2Util.OutputStringFormat( M2StrID.COMMON_TEXT_COOLTIME, StringExt.ColorToHex( Color.white, false ), skillData.CoolTime );
            }
        }
    }

    // 프로세스 부가 효과
    public static string GetProcSkillDesc( SkillData skillData )
    {
        if ( skillData == null || skillData.SkillId == 0 ) {
            return string.Empty;
        }

        // The shared builder is cleared because AppendFormat below adds to what is already there.
        mDesc.Remove( 0, mDesc.Length );

        // ReplaceSkillDescValue clears whatever builder it receives. The inner text is therefore
        // built in its own builder and only then placed into mDesc.
        StringBuilder tmpDesc = new StringBuilder();
        ReplaceSkillDescValue( skillData.SkillId, skillData.SkillLevel, skillData.SkillGrade, ref tmpDesc, skillData.GetSkillClass(), skillData.GetSkillLevelUpType(), skillData.Skillcaterogory );

        // The localized template must contain a {0} slot, which receives the filled description.
        mDesc.AppendFormat( M2Util.OutputString( M2StrID.COMMON_TEXT_PROCSKILL_DESC, StringType.UI, true ), tmpDesc.ToString() );

        return mDesc.ToString();
        
    }

    // 스킬 설명
    public static string GetSkillDesc( SkillData skillData ) 
    {
        if ( skillData == null || skillData.SkillId == 0 ) {
            return string.Empty;
        }

        // ReplaceSkillDescValue clears mDesc itself, so no separate Clear is needed here.
        ReplaceSkillDescValue( skillData.SkillId, skillData.SkillLevel, skillData.SkillGrade, ref mDesc, skillData.GetSkillClass(), skillData.GetSkillLevelUpType(),skillData.Skillcaterogory );
 
        return mDesc.ToString();
    }

    /// <summary>
    /// Variant for a bare id. The class name is left empty, the level-up type comes from the table
    /// row, and the category defaults to CHAR_SKILL. SkillId 0 gives an empty string.
    /// </summary>
    public static string GetSkillDesc( int skillId, int skillLevel, int skillGrade )
    {
        if ( skillId == 0 ) {
            return string.Empty;
        }

        ReplaceSkillDescValue( skillId, skillLevel, skillGrade, ref mDesc );

        return mDesc.ToString();
    }

    ///<summary> 스킬 설명 정리하기. '#...#' 태그 정리 </summary>
    private static void ReplaceSkillDescValue( int skillId, int skillLevel, int skillGrade, ref StringBuilder desc, string skillClass = "", 
                                               string skillLevelUpType = "", SkillDataCategory skillCategory = SkillDataCategory.CHAR_SKILL )
    {
        // Clearing first means the builder never carries text from an earlier call. The method
        // then writes the localized description and replaces each recognised '#TAG#' with a value
        // worked out from the tables.
        desc.Clear();

        // STRING_DESC is a string key, not display text. OutputString below turns it into the
        // localized sentence.
        Skill_Data sd = M2TableDB.Skill.GetDataByID(skillId);
        string skillDesc = sd.STRING_DESC;
        // A class name makes the key class-specific. Example: a key "A_CLASS_B" with class "X"
        // becomes "A_X_B".
        if ( StringExt.IsNullOrEmtpyOrZero( skillClass ) == false ) {
            skillDesc = skillDesc.Replace( "_CLASS_", string.Format( "_{0}_", skillClass ) );
        }

        // 스킬의 기본 표시
        desc.Append( M2Util.OutputString( skillDesc, StringType.SKILL, true ) );

        Skill_Data subData1 = null;
        // Only the exact text "0" means there is no sub skill. The SUB_ tags read subData1 and the
        // SUB2_ tags read subData2.
        if ( sd.SUB_SKILL != "0" ) {
            subData1 = M2TableDB.Skill.GetDataByNAME( sd.SUB_SKILL );
        }

        Skill_Data subData2 = null;
        if ( sd.SUB_SKILL2 != "0" ) {
            subData2 = M2TableDB.Skill.GetDataByNAME( sd.SUB_SKILL2 );
        }

        SkillPowerUpData skillPowerUp = null;

        // An explicit level-up type overrides the table's. SkillPowerUpData combines that type
        // with skillLevel and the category to give the levelled values used for every EFFECT and
        // RATE tag.
        if ( StringExt.IsNullOrEmtpyOrZero( skillLevelUpType ) ) {
            skillPowerUp = new SkillPowerUpData( sd.SKILL_LEVEL_UP_TYPE, skillLevel, skillCategory );
        } else {
            skillPowerUp = new SkillPowerUpData( skillLevelUpType, skillLevel, skillCategory );
        }

        // nextStart is where the next search for an opening '#' begins in the snapshot below.
        int nextStart = 0;
        // Tags are found in this snapshot while replacements go to desc, so the indexes never
        // refer to desc. StringBuilder.Replace changes every copy of a tag at once; a later copy
        // of the same tag in the snapshot then finds nothing to replace in desc.
        var descString = desc.ToString();
        while ( true ) {

            // No further '#' means every tag has been processed.
            int tagStart = descString.IndexOf( '#', nextStart );
			if ( tagStart == -1 ) {
				break;
			}

            // find next tag
            int tagEnd = descString.IndexOf('#', tagStart + 1);
            // An opening '#' without a closing one ends the scan. The rest of the text stays as it
            // is.
            if ( tagEnd == -1 ) {
                break;
            }

            // The tag text includes both '#' characters, matching the case labels exactly.
            string tagString = descString.Substring( tagStart, tagEnd - tagStart + 1 );

            bool isReplaceOccured = true;

            // Matching is exact and case-sensitive, so a tag written in any other form is left in
            // the text.
            switch ( tagString ) {
                // Grade and level are inserted as plain integers, without colouring.
                case "#GRADE#":     desc.Replace(tagString, skillGrade.ToString()); break;
                case "#LEVEL#":     desc.Replace(tagString, skillLevel.ToString()); break;

                case "#EFFECT1#":     
                    {
						// The amount without power-up is compared with the amount at the current
						// level. If they differ, the value is drawn in buff colour.
						var iBase = M2TablesExt.GetEffectAmount(sd, 0, null);
						var iTarget = M2TablesExt.GetEffectAmount(sd, 0, skillPowerUp);
                        // The formula type from the table, for the same effect slot, decides
                        // whether the value is shown whole or divided by 10.
                        GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, M2TablesExt.GetEffectFormulaType( sd, 0 ) );
                        break;
                    }
                case "#EFFECT2#":     
                    {
						var iBase = M2TablesExt.GetEffectAmount(sd, 1, null);
						var iTarget = M2TablesExt.GetEffectAmount(sd, 1, skillPowerUp);
						GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, M2TablesExt.GetEffectFormulaType( sd, 1 ) );
                        break;
                    }
                case "#EFFECT3#":
                    {
						var iBase = M2TablesExt.GetEffectAmount(sd, 2, null);
						var iTarget = M2TablesExt.GetEffectAmount(sd, 2, skillPowerUp);
						GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, M2TablesExt.GetEffectFormulaType( sd, 2 ) );
                        break;
                    }

                // PERMIL tags force INCREASE_POINT, which is not one of the three whole-number
                // types in GetSkillValueConvert. The amount is therefore divided by 10 and shown
                // with one decimal.
                case "#EFFECT1_PERMIL#":     
                    {
						var iBase = M2TablesExt.GetEffectAmount(sd, 0, null);
						var iTarget = M2TablesExt.GetEffectAmount(sd, 0, skillPowerUp);
						GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, EffectFormulaType.INCREASE_POINT );
                        break;
                    }
                case "#EFFECT2_PERMIL#":     
                    {
						var iBase = M2TablesExt.GetEffectAmount(sd, 1, null);
						var iTarget = M2TablesExt.GetEffectAmount(sd, 1, skillPowerUp);
						GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, EffectFormulaType.INCREASE_POINT );
                        break;
                    }
                case "#EFFECT3_PERMIL#":     
                    {
						var iBase = M2TablesExt.GetEffectAmount(sd, 2, null);
						var iTarget = M2TablesExt.GetEffectAmount(sd, 2, skillPowerUp);
						GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, EffectFormulaType.INCREASE_POINT );
                        break;
                    }

                case "#EFFECT_CHECKTIME1#":
                    {
						var iBase = M2TablesExt.GetEffectAmount(sd, 0, null);
						var iTarget = M2TablesExt.GetEffectAmount(sd, 0, skillPowerUp);
						// The improvement flag is taken before the per-tick division, so colouring
						// reflects the power-up and not the tick split.
						var isImproved = iTarget != iBase;

                        // 체크타임별로 틱 량을 구할 때는 스킬 시간/체크타임 만큼으로 나누어줌
                        if ( sd.CHECKTIME > 0 && sd.DURATION > 0 && sd.DURATION >= sd.CHECKTIME ) {
                            // Per-tick amount is the total divided by the number of ticks, in
                            // integer steps. Example: total 300, DURATION 10000, CHECKTIME 2000
                            // gives 10000/2000 = 5 ticks and 300/5 = 60 per tick. If CHECKTIME
                            // exceeds DURATION the amount is left undivided.
                            iTarget = iTarget / ( sd.DURATION / sd.CHECKTIME );
                        }

						// The formula type still comes from the table slot, so the per-tick value
						// is converted like the full amount.
						GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, isImproved, M2TablesExt.GetEffectFormulaType( sd, 0 ) );
                        break;
                    }
                case "#EFFECT_CHECKTIME2#":     
                    {
						var iBase = M2TablesExt.GetEffectAmount(sd, 1, null);
						var iTarget = M2TablesExt.GetEffectAmount(sd, 1, skillPowerUp);
						var isImproved = iTarget != iBase;

                        // 체크타임별로 틱 량을 구할 때는 스킬 시간/체크타임 만큼으로 나누어줌
                        if ( sd.CHECKTIME > 0 && sd.DURATION > 0 && sd.DURATION >= sd.CHECKTIME ) {
                            // The same per-tick division as the first slot, applied to effect slot
                            // 1 (index 1).
                            iTarget = iTarget / ( sd.DURATION / sd.CHECKTIME );
                        }

                        GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, isImproved, M2TablesExt.GetEffectFormulaType( sd, 1 ) );
                        break;
                    }
                case "#EFFECT_CHECKTIME3#":     
                    {
						var iBase = M2TablesExt.GetEffectAmount(sd, 2, null);
						var iTarget = M2TablesExt.GetEffectAmount(sd, 2, skillPowerUp);
						var isImproved = iTarget != iBase;

                        // 체크타임별로 틱 량을 구할 때는 스킬 시간/체크타임 만큼으로 나누어줌
                        if ( sd.CHECKTIME > 0 && sd.DURATION > 0 && sd.DURATION >= sd.CHECKTIME ) {
                            // The same per-tick division, applied to effect slot 2 (index 2).
                            iTarget = iTarget / ( sd.DURATION / sd.CHECKTIME );
                        }

                        GSkillHelper.ReplaceSkillDescValue(desc, tagString, iTarget, isImproved, M2TablesExt.GetEffectFormulaType( sd, 2 ));
                        break;
                    }

                case "#SUB_EFFECT1#":
                    {
                        // With no sub skill the tag becomes the literal "0", without formatting or
                        // colour.
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData1, 0, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData1, 0, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, M2TablesExt.GetEffectFormulaType( subData1, 0 ) );
                        }
                        break;
                    }
                case "#SUB_EFFECT2#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData1, 1, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData1, 1, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, M2TablesExt.GetEffectFormulaType( subData1, 1 ) );
                        }
                        break;
                    }
                case "#SUB_EFFECT3#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData1, 2, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData1, 2, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, M2TablesExt.GetEffectFormulaType( subData1, 2 ) );
                        }
                        break;
                    }
                case "#SUB_EFFECT1_PERMIL#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData1, 0, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData1, 0, skillPowerUp);
							// As with the main skill's PERMIL tags, the sub skill's amount is
							// forced through INCREASE_POINT.
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, EffectFormulaType.INCREASE_POINT );
                        }
                        break;
                    }
                case "#SUB_EFFECT2_PERMIL#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData1, 1, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData1, 1, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, EffectFormulaType.INCREASE_POINT );
                        }
                        break;
                    }
                case "#SUB_EFFECT3_PERMIL#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData1, 2, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData1, 2, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, EffectFormulaType.INCREASE_POINT );
                        }
                        break;
                    }
                case "#SUB_EFFECT_CHECKTIME1#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData1, 0, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData1, 0, skillPowerUp);
							var isImproved = iTarget != iBase;

							// 체크타임별로 틱 량을 구할 때는 스킬 시간/체크타임 만큼으로 나누어줌
							if ( sd.CHECKTIME > 0 && sd.DURATION > 0 && sd.DURATION >= sd.CHECKTIME ) {
								// The tick count uses the main skill's DURATION and CHECKTIME, not
								// subData1's.
								iTarget = iTarget / ( sd.DURATION / sd.CHECKTIME );
							}

							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, isImproved, M2TablesExt.GetEffectFormulaType( subData1, 0 ) );
                        }
                        break;
                    }
                case "#SUB_EFFECT_CHECKTIME2#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData1, 1, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData1, 1, skillPowerUp);
							var isImproved = iTarget != iBase;

							// 체크타임별로 틱 량을 구할 때는 스킬 시간/체크타임 만큼으로 나누어줌
							if ( sd.CHECKTIME > 0 && sd.DURATION > 0 && sd.DURATION >= sd.CHECKTIME ) {
								iTarget = iTarget / ( sd.DURATION / sd.CHECKTIME );
							}

							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, isImproved, M2TablesExt.GetEffectFormulaType( subData1, 1 ) );
                        }
                        break;
                    }
                case "#SUB_EFFECT_CHECKTIME3#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData1, 2, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData1, 2, skillPowerUp);
							var isImproved = iTarget != iBase;

							// 체크타임별로 틱 량을 구할 때는 스킬 시간/체크타임 만큼으로 나누어줌
							if ( sd.CHECKTIME > 0 && sd.DURATION > 0 && sd.DURATION >= sd.CHECKTIME ) {
								// The division again uses the main skill's timing fields.
								iTarget = iTarget / ( sd.DURATION / sd.CHECKTIME );
							}

							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, isImproved, M2TablesExt.GetEffectFormulaType( subData1, 2 ) );
                        }
                        break;
                    }

                case "#SUB2_EFFECT1#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData2, 0, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData2, 0, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, M2TablesExt.GetEffectFormulaType( subData2, 0 ) );
                        }
                        break;
                    }
                case "#SUB2_EFFECT2#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData2, 1, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData2, 1, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, M2TablesExt.GetEffectFormulaType( subData2, 1 ) );
                        }
                        break;
                    }
                case "#SUB2_EFFECT3#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData2, 2, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData2, 2, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, M2TablesExt.GetEffectFormulaType( subData2, 2 ) );
                        }
                        break;
                    }
                case "#SUB2_EFFECT1_PERMIL#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData2, 0, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData2, 0, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, EffectFormulaType.INCREASE_POINT );
                        }
                        break;
                    }
                case "#SUB2_EFFECT2_PERMIL#":
                    {
                        if ( subData2 == null ) {
							desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData2, 1, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData2, 1, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, EffectFormulaType.INCREASE_POINT );
                        }
                        break;
                    }
                case "#SUB2_EFFECT3_PERMIL#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData2, 2, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData2, 2, skillPowerUp);
							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, iTarget != iBase, EffectFormulaType.INCREASE_POINT );
                        }
                        break;
                    }
                case "#SUB2_EFFECT_CHECKTIME1#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData2, 0, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData2, 0, skillPowerUp);
							var isImproved = iTarget != iBase;

							// 체크타임별로 틱 량을 구할 때는 스킬 시간/체크타임 만큼으로 나누어줌
							if ( sd.CHECKTIME > 0 && sd.DURATION > 0 && sd.DURATION >= sd.CHECKTIME ) {
								// For the second sub skill too, the tick count comes from the main
								// skill's DURATION and CHECKTIME.
								iTarget = iTarget / ( sd.DURATION / sd.CHECKTIME );
							}

							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, isImproved, M2TablesExt.GetEffectFormulaType( subData2, 0 ) );
                        }
                        break;
                    }
                case "#SUB2_EFFECT_CHECKTIME2#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData2, 1, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData2, 1, skillPowerUp);
							var isImproved = iTarget != iBase;

							// 체크타임별로 틱 량을 구할 때는 스킬 시간/체크타임 만큼으로 나누어줌
							if ( sd.CHECKTIME > 0 && sd.DURATION > 0 && sd.DURATION >= sd.CHECKTIME ) {
								iTarget = iTarget / ( sd.DURATION / sd.CHECKTIME );
							}

							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, isImproved, M2TablesExt.GetEffectFormulaType( subData2, 1 ) );
                        }
                        break;
                    }
                case "#SUB2_EFFECT_CHECKTIME3#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iBase = M2TablesExt.GetEffectAmount(subData2, 2, null);
							var iTarget = M2TablesExt.GetEffectAmount(subData2, 2, skillPowerUp);
							var isImproved = iTarget != iBase;

							// 체크타임별로 틱 량을 구할 때는 스킬 시간/체크타임 만큼으로 나누어줌
							if ( sd.CHECKTIME > 0 && sd.DURATION > 0 && sd.DURATION >= sd.CHECKTIME ) {
								iTarget = iTarget / ( sd.DURATION / sd.CHECKTIME );
							}

							GSkillHelper.ReplaceSkillDescValue( desc, tagString, iTarget, isImproved, M2TablesExt.GetEffectFormulaType( subData2, 2 ) );
                        }
                        break;
                    }

                // This tag reads rate slot 0, while EFFECT_RATE2 and EFFECT_RATE3 read slots 1 and
                // 2. Rates are always taken at the power-up level and inserted with plain
                // ToString, so they are never coloured or divided.
                case "#SKILL_RATE#":
                    {
						var iTarget = M2TablesExt.GetEffectRate(sd, 0, skillPowerUp);
                        desc.Replace( tagString, iTarget.ToString() );
                        break;
                    }
                case "#EFFECT_RATE2#":
                    {
						var iTarget = M2TablesExt.GetEffectRate(sd, 1, skillPowerUp);
						desc.Replace( tagString, iTarget.ToString() );
                        break;
                    }
                case "#EFFECT_RATE3#":
                    {
						var iTarget = M2TablesExt.GetEffectRate(sd, 2, skillPowerUp);
                        desc.Replace( tagString, iTarget.ToString() );
                        break;
                    }
                // MAX_COUNT is inserted raw from the main skill row.
                case "#MAX_COUNT#":
                    {
                        desc.Replace( tagString, sd.MAX_COUNT.ToString() );
                        break;
                    }
                case "#SUB_MAX_COUNT#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
                            desc.Replace( tagString, subData1.MAX_COUNT.ToString() );
                        }
                        break;
                    }
                case "#SUB2_MAX_COUNT#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
                            desc.Replace( tagString, subData2.MAX_COUNT.ToString() );
                        }
                        break;
                    }
                case "#SUB_SKILL_RATE#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							// Sub skill rates follow the same rule as the main skill: power-up
							// level, raw text.
							var iTarget = M2TablesExt.GetEffectRate(subData1, 0, skillPowerUp);
							desc.Replace( tagString, iTarget.ToString() );
                        }
                        break;
                    }
                case "#SUB_EFFECT_RATE2#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iTarget = M2TablesExt.GetEffectRate(subData1, 1, skillPowerUp);
							desc.Replace( tagString, iTarget.ToString() );
                        }
                        break;
                    }
                case "#SUB_EFFECT_RATE3#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iTarget = M2TablesExt.GetEffectRate(subData1, 2, skillPowerUp);
							desc.Replace( tagString, iTarget.ToString() );
                        }
                        break;
                    }
                case "#SUB2_SKILL_RATE#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iTarget = M2TablesExt.GetEffectRate(subData2, 0, skillPowerUp);
							desc.Replace( tagString, iTarget.ToString() );
                        }
                        break;
                    }
                case "#SUB2_EFFECT_RATE2#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iTarget = M2TablesExt.GetEffectRate(subData2, 1, skillPowerUp);
							desc.Replace( tagString, iTarget.ToString() );
                        }
                        break;
                    }
                case "#SUB2_EFFECT_RATE3#":
                    {
                        if ( subData2 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
							var iTarget = M2TablesExt.GetEffectRate(subData2, 2, skillPowerUp);
							desc.Replace( tagString, iTarget.ToString() );
                        }
                        break;
                    }

                case "#DURATION#":
                    {
                        // The raw value is divided by 1000 and truncated to one decimal. Example:
                        // DURATION 12345 gives floor(123.45) = 123, shown as 12.3.
                        var durationIntPart = Mathf.Floor( sd.DURATION * 0.01f );
                        desc.Replace( tagString, string.Format( "{0}", durationIntPart * 0.1f ) );
                        break;
                    }
                case "#CHECKTIME#":
                    {
                        // The same truncation as DURATION: CHECKTIME 2500 gives floor(25) = 25,
                        // shown as 2.5.
                        var checkTimeIntPart = Mathf.Floor( sd.CHECKTIME * 0.01f );
                        desc.Replace( tagString, string.Format( "{0}", checkTimeIntPart * 0.1f ) );
                        break;
                    }

                case "#SUB_DURATION#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
                            // Unlike the SUB checktime effect tags, this reads subData1's own
                            // DURATION.
                            var durationIntPart = Mathf.Floor(subData1.DURATION * 0.01f);
                            desc.Replace(tagString, string.Format("{0}", durationIntPart * 0.1f));
                        }

                        break;
                    }
                case "#SUB_CHECKTIME#":
                    {
                        if ( subData1 == null ) {
                            desc.Replace( tagString, "0" );
                        } else {
                            var checkTimeIntPart = Mathf.Floor(subData1.CHECKTIME * 0.01f);
                            desc.Replace(tagString, string.Format("{0}", checkTimeIntPart * 0.1f));
                        }

                        break;
                    }

                default:
                    {
                        // An unknown tag is left unchanged. The scan then restarts at its closing
                        // '#', which may be the opening '#' of a real tag.
                        isReplaceOccured = false;
                        break;
                    }
            }

            // Example with the text "50# #LEVEL#": "# #" is unknown, so the next search starts at
            // the second '#', and "#LEVEL#" is then found and replaced. After a real replacement
            // the scan moves past the closing '#'.
            nextStart = isReplaceOccured ? tagEnd + 1 : tagEnd;
        }
	}

    /// <summary>
    /// Formats one numeric value and replaces every copy of findString in desc with it. Improved
    /// values are wrapped in buff colour.
    /// </summary>
    private static void ReplaceSkillDescValue(StringBuilder desc, string findString, int value, bool isImproved,
                                               EffectFormulaType type = EffectFormulaType.BASIC)
    {
        if (isImproved) {
            var improved = GSkillHelper.GetSkillDescValue(value, type);

            var valueText = string.Empty;
            // When the value is improved, it is shown in buff colour.
            if (type == EffectFormulaType.PCT) {
                // All three branches use BuffText, so an improved value looks the same for every
                // formula type.
                valueText = GUIHelper.GetColoredString(improved, GUIColor.BuffText);
            }
            else if (type == EffectFormulaType.MILLIPCT || type == EffectFormulaType.BASIC ) {
                valueText = GUIHelper.GetColoredString(improved, GUIColor.BuffText);
            }
            else {
                valueText = GUIHelper.GetColoredString(improved, GUIColor.BuffText);
            }

            desc.Replace(findString, valueText);
        }
        else {
            // Unimproved values are inserted as plain formatted text.
            var normal = GSkillHelper.GetSkillDescValue(value, type);
            desc.Replace(findString, normal );
        }
    }

    private static string GetSkillDescValue(int value, EffectFormulaType type = EffectFormulaType.BASIC)
    {
        var text = string.Empty;

        // PCT, BASIC and MILLIPCT are shown as a whole number. Other types are divided by 10 with
        // one decimal place, for example 125 shows as "12.5".
        if (type == EffectFormulaType.PCT) {
            // The "n0" format rounds to a whole number and adds group separators from the current
            // culture. Example: 12345 shows as "12,345" where the separator is a comma.
            text = string.Format("{0:n0}", GSkillHelper.GetSkillValueConvert(value, type));
        }
        else if (type == EffectFormulaType.MILLIPCT || type == EffectFormulaType.BASIC) {
            text = string.Format("{0:n0}", GSkillHelper.GetSkillValueConvert(value, type));
        }
        else {
            // "#,##0.#" drops a zero decimal. Example: 1200 converts to 120 and shows as "120".
            text = string.Format("{0:#,##0.#}", GSkillHelper.GetSkillValueConvert(value, type));
        }

        return text;
    }

	/// <summary>
	/// Converts a stored integer into a display value. PCT, MILLIPCT and BASIC pass through
	/// unchanged; every other type is multiplied by 0.1, so 125 becomes 12.5.
	/// </summary>
	public static float GetSkillValueConvert(int value, EffectFormulaType type = EffectFormulaType.BASIC)
	{
		switch (type) {
			case EffectFormulaType.PCT:
			case EffectFormulaType.MILLIPCT:
			case EffectFormulaType.BASIC:
				return value;
			default:
				return value * 0.1f;
		}
	}

    /// <summary>
    /// Returns the first skill in list order whose GroupName equals requireSkillGroup. A null list
    /// or no match gives null. ChainSkill lists are not searched.
    /// </summary>
    public static SkillData GetHarvestSkillData(List<SkillData> skillList, string requireSkillGroup)
    {
        if (skillList != null)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                SkillData sk = skillList[i];
                // Every element must be non-null, because GroupName is read without a check.
                if (sk.GroupName == requireSkillGroup)
                {
                    return sk;
                }
            }
        }
        return null;
    }

    // 스킬 최대레벨 체크
    public static int GetMaxSkillLevel( Skill_Data skillTableData )
    {
        // A skill without a level-up type cannot go above level 1. AddSkill and CanSkillUp both
        // rely on this cap.
        if ( StringExt.IsNullOrEmtpyOrZero( skillTableData.SKILL_LEVEL_UP_TYPE ) ) {
            return 1;
        }

        // Otherwise the cap is MAX_LEVEL of the named level-up type row.
        Skill_Level_Up_Type_Data sluType = M2TableDB.Skill_Level_Up_Type.GetDataByNAME( skillTableData.SKILL_LEVEL_UP_TYPE );
        return ( int ) sluType.MAX_LEVEL;
    }

    // 스킬 강화 체크
    static public bool CanSkillUp( SkillData skillData, BaseClassData baseData, bool costCheck = false )
    {
        // The checks run in order and any failure returns false. A skill that is missing, has
        // SkillId 0 or cannot be learned never qualifies.
        if ( skillData == null || skillData.SkillId == 0 ||
             skillData.CanLearn == false ) {
            return false;
        }

        // 직업 등급에 따른 최대 제한치
        if ( baseData.ClassEnum == BaseClassEnum.PCCLASS && skillData.Level >= M2TableDB.PC_Class_Grade.GetDataByGRADE( ( int ) baseData.Grade ).MAX_SKILL_LEVEL ) {
            // For PC classes, the class grade sets the highest Level a skill may reach.
            return false;
        }

        // NPC classes use the NPC grade table for the same cap.
        if ( baseData.ClassEnum == BaseClassEnum.NPC && skillData.Level >= M2TableDB.NPC_Grade_Current.GetDataByGRADE( ( int ) baseData.Grade ).MAX_SKILL_LEVEL ) {
            return false;
        }

        // Any lock state other than UNLOCK for skill level-up blocks every skill.
        if ( GContentLockHelper.GetContentsLockType( ContentsLock.SKILL_LEVEL_UP ) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK ) {
            return false;
        }

        // A skill with no level-up type cannot be levelled, even when its level is below 1.
        Skill_Data skillTableData = M2TableDB.Skill.GetDataByID( ( int ) skillData.SkillId );
        if ( skillTableData == null || StringExt.IsNullOrEmtpyOrZero( skillTableData.SKILL_LEVEL_UP_TYPE ) ) {
            return false;
        }

        int maxSkillLevel = GSkillHelper.GetMaxSkillLevel( skillTableData );
        // Only levels from 1 to max minus 1 can be raised. Level 0 also fails, so skills that were
        // never learned are excluded.
        if ( skillData.SkillLevel >= maxSkillLevel ||
             skillData.SkillLevel <= 0   ) {
            return false;
        }

        // 스킬 강화 비용/재료 정리
        Skill_Level_Up_Cost_Data skillCostData = M2TableDB.Skill_Level_Up_Cost.GetDataByNAME( skillTableData.SKILL_LEVEL_UP_COST );

        Item_Data costItemTableData = M2TableDB.Item.GetDataByNAME( skillCostData.COST_ITEM ); // 강화재료 아이템 정보 받아옴
        int haveCount = Player.Instance.GetAsset( ItemCategory.SK_POINT ); // 강화재료 보유량
        // Cost arrays are indexed by the current level minus 1. Example: SkillLevel 3 reads
        // COST_LV[2], the cost of going from 3 to 4.
        int reqCount = ( int ) skillCostData.COST_LV[ skillData.SkillLevel - 1 ]; // 강화에 필요한 양

        // 강화부적
        Item_Data skillUpScroll = GItemHelper.GetFirstItemTableDataByCategory( ItemCategory.ITEM_SCROLL ); // 강화 부적 아이템 정보
        // Holding one scroll is enough to make it usable.
        bool haveScroll = Player.Instance.GetAsset( skillUpScroll.ID ) >= 1; // 강화부적 보유 유무

        // 강화 가능한 최대 레벨이라면 부적은 제외
        if ( skillData.SkillLevel >= skillUpScroll.POINT ) {
            // Example: a scroll with POINT 10 no longer counts once SkillLevel reaches 10, so the
            // material check alone decides from then on.
            haveScroll = false;
        }

        // 재료+루빗 비용
        if ( costCheck && haveScroll == false ) {
            // The currency check runs only when costCheck is set and no scroll is usable. A usable
            // scroll skips it.
            int needRubits = ( int ) skillCostData.RUBIT_LV[ skillData.SkillLevel - 1 ];
            // The base cost goes through the player's operation-event adjustment for this class
            // kind, then is checked against the GEM asset.
            needRubits = Player.Instance.GetOperationEventCalculatedValue( OperationEventType.SKILL_SK_RELIC_LEVEL_COST, needRubits, new CharacterOperationEventParam( baseData.ClassEnum ) );
            bool isEnoughRubits = Player.Instance.IsEnoughAsset( ItemCategory.GEM, needRubits );
            if ( isEnoughRubits == false ) {
                return false;
            }
        }

        // Passes when the player holds enough SK_POINT for this level or has a usable scroll. The
        // level test repeats the earlier bound.
        return skillData.SkillLevel < maxSkillLevel && ( haveCount >= reqCount || haveScroll );
    }

    /// <summary>
    /// Appends learnable or levelled skills to gather, depth first. Each skill is followed at once
    /// by its chain skills. Nothing is de-duplicated, and gather is filled in place.
    /// </summary>
    static public void GatherSkillData( ref List<SkillData> gather, List<SkillData> skills )
    {
        for ( int i = 0; i < skills.Count; ++i ) {
            // A skill is dropped only when it is both unlearnable and at level 0. When it is
            // dropped, its chain skills are not visited either.
            if ( skills[ i ].CanLearn == false &&
                 skills[ i ].SkillLevel == 0 ) {
                continue;
            }

            gather.Add( skills[ i ] );

            if ( skills[ i ].ChainSkill == null ||
                 skills[ i ].ChainSkill.Count == 0 ) {
                continue;
            }

            // Recursion follows the ChainSkill links set by GetClassSkillSet.
            GatherSkillData( ref gather, skills[ i ].ChainSkill );

        }
    }

    /// <summary>
    /// Checks whether a target fits the skill's TARGET_COND, with TARGET_COND_TYPE parsed into the
    /// matching enum for comparison. Conditions not listed in the switch always pass.
    /// </summary>
    static public bool MeetTargetCondition( Skill_Data skillData, ClassAttribute attribute, ClassRole classRole,
                                            Class _class, Race race )
    {
        SkillTargetCondition condition = M2Util.GetSkillTargetCondition( skillData.TARGET_COND );
        string conditionType = skillData.TARGET_COND_TYPE;

        switch ( condition ) {
            case SkillTargetCondition.CLASS_ATTRIBUTE:  return attribute == M2Util.GetClassAttribute( conditionType );
            case SkillTargetCondition.CLASS_ROLE:
                // A SUPPORT role passes every CLASS_ROLE condition. Other roles must equal the
                // parsed role.
                return classRole == ClassRole.SUPPORT || classRole == M2Util.GetClassRole( conditionType );
            case SkillTargetCondition.CLASS:            return _class == M2Util.GetClass( conditionType );
            case SkillTargetCondition.RACE:             return race == M2Util.GetRace( conditionType );
        }
        return true;
    }

    static public bool MeetTargetCondition( this SkillData skillData, ClassAttribute attribute, ClassRole classRole,
                                            Class _class, Race race )
    {
        // Extension form that checks through the SkillData's table row.
        return GSkillHelper.MeetTargetCondition( skillData.SkillTableData, attribute, classRole, _class, race );
    }
    #endregion

    /// <summary>
    /// 세트 아이템 효과에 의해 증가되는 스킬수치 반환
    /// </summary>
    /// <param name="data">세트효과 테이블 데이터</param>
    /// <param name="skillLevel">착용세트아이템개수</param>
    /// <returns></returns>
    public static float GetSetItemSkillIncreaseValue( Item_Set_Data data, int skillLevel )
    {
        // Sums LV_VALUE entries before index skillLevel minus 1 and scales the sum by 0.1. A skill
        // without a level-up type gives 0.
        float fResult = 0.0f;
        Skill_Data skillData = M2TableDB.Skill.GetDataByNAME( data.SKILL );
        if (StringExt.IsNullOrEmtpyOrZero( skillData.SKILL_LEVEL_UP_TYPE ))
            return fResult;
        
        Skill_Level_Up_Type_Data sludata = M2TableDB.Skill_Level_Up_Type.GetDataByNAME( skillData.SKILL_LEVEL_UP_TYPE );
        // A skillLevel above MAX_LEVEL gives 0, not the full sum.
        if (skillLevel > sludata.MAX_LEVEL)
            return fResult;

        // Example: skillLevel 3 adds LV_VALUE[0] and LV_VALUE[1], so 50 and 30 make 80, returned
        // as 8.0. A skillLevel of 1 or less adds nothing and returns 0.
        int nIndex = skillLevel - 1;
        for (int i = 0; i < sludata.LV_VALUE.Length; ++i)
        {
            if (i >= nIndex)
                break;
            
            fResult = fResult + ( int ) sludata.LV_VALUE[ i ];
        }

        // 소수점 1정확도
        fResult *= 0.1f;

        // The result keeps one decimal place of precision from the 0.1 scaling.
        return fResult;
    }

    /// <summary>
    /// PASSIVE and PROCESSADD count as passive. GetCoolTime uses this, and GetClassSkillSet sorts
    /// the same two types into PassiveSkillList.
    /// </summary>
    public static bool IsPassiveSkill( SkillType type )
    {
        switch ( type ) {
            case SkillType.PASSIVE:
            case SkillType.PROCESSADD: {
                    return true;
                }
        }
        return false;
    }

    /// <summary>
    /// Maps a skill id to an index into Player.Instance.GuildSkillLv, using the guild skill row's
    /// ID minus 1.
    /// </summary>
    public static int GetGuildSkillIndex( int skillId )
    {
        Skill_Data skillData = M2TableDB.Skill.GetDataByID( skillId );
        Guild_Skill_Data guildSkillData = M2TableDB.Guild_Skill.GetDataBySKILL( skillData.NAME );
        // A skill with no guild skill row gives 0.
        if ( guildSkillData == null ) {
            return 0;
        }

        // Example: a guild skill row with ID 3 gives index 2, provided GuildSkillLv has at least 3
        // entries. Otherwise the result is 0, the same value returned for row ID 1, so 0 alone
        // does not show whether the lookup succeeded.
        int idx = ( int ) guildSkillData.ID - 1;
        if ( idx < 0 || Player.Instance.GuildSkillLv.Count <= idx ) {
            return 0;
        }

        return idx;
    }
}
