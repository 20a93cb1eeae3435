/*
 * Builds one battle-side record of a player from any of five sources: full stage data, a battle
 * player info, a live Player, simple data plus battle infos, or break-in data. Each constructor
 * fills the identity fields it has and turns whatever class data the source carries into
 * PpcClassData objects, all of which pass through AddPpcClassData. That method keeps the list in
 * the order added and makes the first one the primary. Fields a source lacks keep their defaults,
 * and Clone shares every reference with the original.
 */
using SytaVia;
using M2;

namespace M2Client
{
    /// <summary>
    /// Battle view of a player. PpcClassData is the first class added, and PpcClassDataList holds
    /// all of them in the order added.
    /// </summary>
    public class StagePcData : System.ICloneable
    {
        /// <summary>
        /// Comes from PcId, Id or StageObjectKey.Id depending on the constructor.
        /// </summary>
        public M2Int64 PcDbId;
        public CharacterCustomizeData CustomizeData;
        public Faction Faction;
        public Gender Gender;
        public string Name;
        /// <summary>
        /// Set only by the BattlePlayerInfo and SimplePcData constructors; every other path leaves
        /// it null.
        /// </summary>
        public string HonorTitle;
        /// <summary>
        /// The profile ids stay 0 in the BattlePlayerInfo and Player constructors and in the
        /// break-in fallback.
        /// </summary>
        public M2Int ProfileImageTableId;
        public M2Int ProfileFrameTableId;

        public PpcClassData PpcClassData;
        public System.Collections.Generic.List<PpcClassData> PpcClassDataList = new System.Collections.Generic.List<PpcClassData>();
        /// <summary>
        /// Filled only from full stage data; every other path leaves it 0.
        /// </summary>
        public int Personality;

        public StagePcData(SytaVia.StagePcData data)
        {
            PcDbId = data.PcId;
            // A fresh customize object is built, and its gender is then overwritten with the
            // record's gender so the two agree.
            CustomizeData = new CharacterCustomizeData(data.CustomizeData);
            CustomizeData.Gender = data.Gender;
            Gender = data.Gender;
            Faction = data.Faction;
            Name = data.Name;
            ProfileImageTableId = data.ProfileId;
            ProfileFrameTableId = data.FrameId;
            // Main data first, then sub 1 and sub 2, which sets the list order and makes the main
            // class the primary whenever it exists.
            if (data.PcCacheData != null)
            {
                // Each slot passes its own class, equipment and skill list; PcClassData is read
                // with no null check, so a cache entry must carry class data.
                PpcClassData ppcClassData = new PpcClassData(data.PcCacheData.PcClassData, data.PcCacheData.EquipItemData, data.PcCacheData.PcClassData.SkillDataList);
                AddPpcClassData(ppcClassData);
            }
            if (data.PcCacheDataSub1 != null)
            {
                PpcClassData ppcClassData = new PpcClassData(data.PcCacheDataSub1.PcClassData, data.PcCacheDataSub1.EquipItemData, data.PcCacheDataSub1.PcClassData.SkillDataList);
                AddPpcClassData(ppcClassData);
            }
            if (data.PcCacheDataSub2 != null)
            {
                PpcClassData ppcClassData = new PpcClassData(data.PcCacheDataSub2.PcClassData, data.PcCacheDataSub2.EquipItemData, data.PcCacheDataSub2.PcClassData.SkillDataList);
                AddPpcClassData(ppcClassData);
            }
            Personality = data.Personality;
        }

        /// <summary>
        /// Leaves the class list empty, so PpcClassData stays null.
        /// </summary>
        public StagePcData(SytaVia.BattlePlayerInfo battlePlayerInfo)
        {
            PcDbId = battlePlayerInfo.PcId;
            Gender = battlePlayerInfo.SimplePcData.Gender;
            // Gender is assigned on the line above first because the next line copies it into the
            // customize data.
            CustomizeData = new CharacterCustomizeData(battlePlayerInfo.CustomizeData);
            CustomizeData.Gender = Gender;
            Faction = battlePlayerInfo.SimplePcData.Faction;
            Name = battlePlayerInfo.Name;
            HonorTitle = GItemHelper.GetHonorTitleByItmeTable(battlePlayerInfo.SimplePcData.SelectHonorTitle);
        }

        public StagePcData(Player playerInstance)
        {
            PcDbId = playerInstance.PcDbId;

            // Uses the player's own customize object instead of a copy, so later edits to it show
            // here.
            CustomizeData = playerInstance.GetPcData().CustomizeData;
            // HonorTitle, the profile ids and the class list stay unset, so PpcClassData is null
            // for a record built from a Player.
            Gender = playerInstance.Gender;
            Faction = playerInstance.Faction;
            Name = playerInstance.Name;
        }

        /// <summary>
        /// Adds one class per battle info in argument order; the first becomes the primary.
        /// </summary>
        public StagePcData(SimplePcData simpleData, BaseCustomizeData customizeData, params SimpleBattleObjInfo[] simpleBattleInfos)
        {
            PcDbId = simpleData.Id;
            Gender = simpleData.Gender;
            CustomizeData = new CharacterCustomizeData(customizeData);
            CustomizeData.Gender = Gender;
            Faction = simpleData.Faction;
            Name = simpleData.Name;
            HonorTitle = simpleData.SelectHonorTitle;
            ProfileImageTableId = simpleData.ProfileImageTableId;
            ProfileFrameTableId = simpleData.ProfileFrameTableId;
            // With no battle infos the loop adds nothing and PpcClassData stays null.
            for (int i = 0; i < simpleBattleInfos.Length; i++)
            {
                SimpleBattleObjInfo info = simpleBattleInfos[i];
                SytaVia.PcClassData pcClassData = new SytaVia.PcClassData();
                pcClassData.ClassId = info.StageObjectKey.TableId;
                pcClassData.Level = (short)info.Level;
                pcClassData.Grade = info.Grade;
                // Every class built here takes the same representative attribute from simpleData,
                // not one per class.
                pcClassData.AttrType = simpleData.RepresentClassAttribute;
                PpcClassData ppcClassData = new PpcClassData(pcClassData, info);
                // Combat power is copied from the battle info right after construction.
                ppcClassData.SetCombatPower(info.CombatPower);
                AddPpcClassData(ppcClassData);
            }
        }

        public StagePcData(BreakInPcData breakInData)
        {
            // Full stage data is used when present; otherwise one class is built from the simple
            // battle info.
            if (breakInData.StagePcData != null)
            {
                // Same steps as the SytaVia.StagePcData constructor, except that HonorTitle is
                // left null.
                SytaVia.StagePcData data = breakInData.StagePcData;
                PcDbId = data.PcId;
                CustomizeData = new CharacterCustomizeData(data.CustomizeData);
                CustomizeData.Gender = data.Gender;
                Gender = data.Gender;
                Faction = data.Faction;
                Name = data.Name;
                ProfileImageTableId = data.ProfileId;
                ProfileFrameTableId = data.FrameId;

                if (data.PcCacheData != null)
                {
                    AddPpcClassData(new PpcClassData(data.PcCacheData.PcClassData, data.PcCacheData.EquipItemData, data.PcCacheData.PcClassData.SkillDataList));
                }
                if (data.PcCacheDataSub1 != null)
                {
                    AddPpcClassData(new PpcClassData(data.PcCacheDataSub1.PcClassData, data.PcCacheDataSub1.EquipItemData, data.PcCacheDataSub1.PcClassData.SkillDataList));
                }
                if (data.PcCacheDataSub2 != null)
                {
                    AddPpcClassData(new PpcClassData(data.PcCacheDataSub2.PcClassData, data.PcCacheDataSub2.EquipItemData, data.PcCacheDataSub2.PcClassData.SkillDataList));
                }
                Personality = data.Personality;
            }
            else
            {
                // Fallback identity comes from the break-in fields; the profile ids and
                // Personality keep their defaults.
                PcDbId = breakInData.SimpleBattleObjInfo.StageObjectKey.Id;
                Gender = breakInData.Gender;
                CustomizeData = new CharacterCustomizeData(breakInData.BaseCustomizeData);
                CustomizeData.Gender = Gender;
                Faction = breakInData.Faction;
                Name = breakInData.Name;

                SytaVia.PcClassData pcClassData = new SytaVia.PcClassData();
                // The stage object's table id serves as the class id.
                pcClassData.ClassId = breakInData.SimpleBattleObjInfo.StageObjectKey.TableId;
                pcClassData.Level = (short)breakInData.SimpleBattleObjInfo.Level;
                pcClassData.Grade = breakInData.SimpleBattleObjInfo.Grade;
                // Class attribute follows the faction here; an unknown faction gives INVALID.
                switch (Faction)
                {
                    // Faction picks the attribute: a KINGDOM player gets A4 and an EMPIRE player
                    // gets A5.
                    case Faction.KINGDOM:
                        pcClassData.AttrType = ClassAttribute.A4;
                        break;
                    case Faction.EMPIRE:
                        pcClassData.AttrType = ClassAttribute.A5;
                        break;
                    // Any other faction gets ClassAttribute.NONE.
                    default:
                        pcClassData.AttrType = ClassAttribute.NONE;
                        break;
                }
                PpcClassData ppcClassData = new PpcClassData(pcClassData, breakInData.SimpleBattleObjInfo);
                ppcClassData.SetCombatPower(breakInData.SimpleBattleObjInfo.CombatPower);
                AddPpcClassData(ppcClassData);
            }

        }
        /// <summary>
        /// Only the first class added becomes PpcClassData; later ones go only into the list.
        /// </summary>
        public void AddPpcClassData(PpcClassData ppcClassData)
        {
            // A null is added to the list as well; it leaves PpcClassData null, so the next
            // non-null class becomes the primary.
            PpcClassDataList.Add(ppcClassData);
            // If main data is missing but sub 1 is present, sub 1 becomes the primary.
            if (PpcClassData == null)
            {
                PpcClassData = ppcClassData;
            }
        }


        /// <summary>
        /// The copy shares the same PpcClassDataList and CustomizeData objects, so adding a class
        /// through either record changes the list both see.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
