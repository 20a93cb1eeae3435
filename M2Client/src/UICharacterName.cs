/*
 * Fills the character name plate for the selected character: the class line, the level-and-name
 * line, and either the attribute/role display for player classes or the NPC rank display for NPC
 * kinds. The first UpdateAttribute turns class data into a kind and an id. The second looks up the
 * player's data and the master tables by that pair and sets the labels. The honor title shows only
 * for a player class whose chosen title is set, and is hidden for NPC kinds.
 */
using UnityEngine;
using M2Client;

/// <summary>
/// キャラクター名表示
/// </summary>
public class UICharacterName : MonoBehaviour
{
    /// <summary>
    /// 職名
    /// </summary>
    public UILabel ClassName = null;

    /// <summary>
    /// 個別名
    /// </summary>
    public UILabel Name = null;

    /// <summary>
    /// 属性表示
    /// </summary>
    public UIClassAttributeRole AttributeRole = null;

    /// <summary>
    /// NPC専用表示
    /// </summary>
    public UINpcRank NpcRank = null;

    /// <summary>
    /// 名声タイトル
    /// </summary>
    public UIHonorTitle HonorTitle = null;


    /// <summary>
    /// データを反映する
    /// </summary>
    public void UpdateAttribute(BasePlayer playerData, M2Client.BaseClassData classData)
    {
        // The same id rules as UICharacterModel.UpdateShapeData; both must change together.
        long id = 0;
        // Each kind keys its data differently, so the id is chosen per kind and stays 0 for any
        // kind not checked here.
        if (classData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            id = classData.ClassId;
        }
        else if (classData.ClassEnum == BaseClassEnum.NPC ||
                 classData.ClassEnum == BaseClassEnum.NPCSTORAGE)
        {
            id = classData.DbId;
        }
        else if (classData.ClassEnum == BaseClassEnum.NPCSOULSTONE)
        {
            // A soul stone kind must arrive as NpcSoulStoneData; otherwise the as-cast gives null
            // and reading ItemTableData throws.
            id = (classData as M2Client.NpcSoulStoneData).ItemTableData.ID;
        }
        else if (classData.ClassEnum == BaseClassEnum.NPCILLUSTRATE)
        {
            id = classData.ClassId;
        }

        UpdateAttribute(playerData, classData.ClassEnum, id);
    }

    /// <summary>
    /// データを反映する
    /// </summary>
    public void UpdateAttribute(BasePlayer playerData, BaseClassEnum classEnum, long id)
    {

        // A kind outside these cases matches nothing, so every label keeps whatever it showed
        // before.
        switch (classEnum)
        {
            case BaseClassEnum.PCCLASS: // PCクラス
                {
                    // PCデータの取得
                    M2Client.PcClassData classData = null;
                    int classId = (int)id;
                    // A class the player does not own is shown at the starting level.
                    if (playerData.HasPcClassByClassId((int)id))
                    {
                        classData = playerData.GetPcClassDataByClassId(classId);
                    }
                    else
                    {
                        // 未取得は初期レベルで生成
                        classData = new M2Client.PcClassData(classId);
                    }

                    // PCマスタのクラスデータ取得
                    PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(classId);

                    // The class label text comes from the PC master table row, looked up by the
                    // same class id.
                    ClassName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CLASS, M2Util.OutputString(pcClassData.STRING, StringType.NORMAL, true));
                    // For a class the player does not own, this shows the level of the newly built
                    // PcClassData next to the player's name.
                    Name.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_NAME, classData.Level, playerData.Name);
                    // Player classes show the attribute/role display and hide the NPC rank, and
                    // the NPC branch does the reverse. Each path sets both so a view from an
                    // earlier selection does not stay visible.
                    AttributeRole.gameObject.SetActive(true);
                    AttributeRole.SetDataByClassData(classData);
                    NpcRank.gameObject.SetActive(false);

                    // 名声タイトルの表示を行う
                    if (!playerData.UseHonorTitle.IsNullOrEmtpyOrZero())
                    {
                        // The title row is found by the name stored in UseHonorTitle, not by an
                        // id.
                        Item_Title_Data itemTitleData = M2TableDB.Item_Title.GetDataByNAME(playerData.UseHonorTitle);
                        HonorTitle.SafeSetActive(true);
                        HonorTitle.SetHonorTitleData(itemTitleData);
                    }
                    else
                    {
                        HonorTitle.SafeSetActive(false);
                    }


                    break;
                }
            case BaseClassEnum.NPC: // NPC
            case BaseClassEnum.NPCSTORAGE:
            case BaseClassEnum.NPCSOULSTONE:
            case BaseClassEnum.NPCILLUSTRATE:
                {
                    // If no NPC data is found, all labels keep their previous text.
                    M2Client.NpcClassBaseData classData = playerData.GetNpcClassData(classEnum, id);
                    if (classData != null)
                    {
                        // All four NPC kinds share this lookup of the NPC class row through the
                        // ClassId of the data that was found.
                        NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(classData.ClassId);

                        if (classEnum == BaseClassEnum.NPCILLUSTRATE)
                        {
                            float averageScore = 0f;
                            // The data is cast to NpcIllustrateData because only that type carries
                            // the average score.
                            M2Client.NpcIllustrateData illustrateData = classData as M2Client.NpcIllustrateData;
                            if (illustrateData != null)
                            {
                                averageScore = illustrateData.AverageScore;
                            }
                            // Illustrate entries show the average score out of 5; 0 is used when
                            // the data is not illustrate data.
                            ClassName.text = M2Util.OutputStringFormat(
                                M2StrID.COMMON_TEXT_CLASS_EVALUATION,
                                M2Util.OutputString(npcClassData.STRING, StringType.NORMAL, true),
                                averageScore,
                                5
                                );
                        }
                        else
                        {
                            ClassName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CLASS, M2Util.OutputString(npcClassData.STRING, StringType.NORMAL, true));
                        }

                        // Unlike the PC branch, the shown name comes from the NPC class id rather
                        // than from playerData.Name.
                        Name.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_NAME, classData.Level, GClassHelper.GetNpcClassName(classData.ClassId));

                        AttributeRole.gameObject.SetActive(false);
                        NpcRank.gameObject.SetActive(true);
                        // The rank display is filled from the same class data as the labels, so
                        // rank and level stay consistent.
                        NpcRank.SetRankWithCircle(classData);

                        // NPCキャラでは名声タイトルはOFFとする
                        HonorTitle.SafeSetActive(false);
                    }
                    break;
                }
        }
    }
}
