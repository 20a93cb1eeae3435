/*
 * Tests that the design tables load and that lookups return the expected rows, plus a check on how
 * the M2Int number type behaves. Each table test first calls LoadTables, which runs
 * M2TableDB.LoadTables to its end on the calling thread. The checks cover unique-key and
 * duplicate-key lookups, the default row returned for a missing key, and M2SharedConfig reading
 * its rows.
 */
using System.Collections;
using System.Collections.Generic;
using M2;
using Xunit;

// The client's design tables loaded from the shipped data (Resources/Patch/Table/<name>.json, copied
// next to the test output by the client project) through M2TableDB.LoadTables and ResourceMgr.LoadTable.
public class TableTests
{
    /// <summary>
    /// Held while a load runs, so concurrent callers cannot interleave the reset and the load of
    /// M2TableDB's static state.
    /// </summary>
    static readonly object Gate = new object();

    static void LoadTables()
    {
        lock (Gate)
        {
            // Reset first, so LoadComplete afterwards reflects this load rather than an earlier
            // one.
            M2TableDB.LoadComplete = false;
            IEnumerator load = M2TableDB.LoadTables();
            // LoadTables is an iterator; calling MoveNext until it returns false runs every step
            // with no frame loop, and the yielded values are ignored.
            while (load.MoveNext())
            {
            }
        }
    }

    [Fact]
    public void LoadTablesLoadsEveryTable()
    {
        LoadTables();

        Assert.True(M2TableDB.LoadComplete);
        Assert.True(M2TableDB.Validate());
        Assert.True(M2TableDB.Item.IsCreated);
        // A table with no rows still loads, and Race is expected to be empty.
        Assert.Equal(0, M2TableDB.Race.RowCount);
    }

    [Fact]
    public void UniqueKeyLookups()
    {
        LoadTables();
        Language_Table language = M2TableDB.Language;

        Assert.Equal(3, language.RowCount);
        Assert.Equal("ZH_TW", language.GetDataByID(3).NAME);
        Assert.Equal(1, (int)language.GetDataByNAME("KR").ID);
        // Assert.Single returns the only element, so a unique key's SelectByID yields exactly one
        // row.
        Language_Data single = Assert.Single(language.SelectByID(2));
        Assert.Equal("ZH_CN", single.NAME);

        List<Language_Data> disabled = language.SelectByENABLE("FALSE");
        // Only two of the three rows match, in table order (IDs 1 and 2), so ZH_TW's ENABLE is not
        // "FALSE".
        Assert.Equal(new[] { "KR", "ZH_CN" }, disabled.ConvertAll(row => row.NAME).ToArray());

        SharedConfig_Data maxGrade = M2TableDB.SharedConfig.GetDataByNAME("MAX_GRADE_ITEM");
        Assert.Equal(6, (int)maxGrade.INTVALUE);
    }

    [Fact]
    public void DuplicateKeyLookups()
    {
        LoadTables();
        NPC_Class_Stat_Table stat = M2TableDB.NPC_Class_Stat;

        List<NPC_Class_Stat_Data> knight = stat.SelectByNAME("STAT_KNIGHT");
        Assert.Equal(2, knight.Count);
        // Of the two knight rows, this picks the one whose level range covers 40.
        NPC_Class_Stat_Data level40 = knight.Find(x => x.LEVEL_MIN <= 40 && x.LEVEL_MAX >= 40);
        Assert.Equal(2500, (int)level40.MAX_HP);
        Assert.Equal(250, (int)level40.ATK);

        // Rows sharing a key come back in table order, and the first of them answers a single look-up.
        List<NPC_Class_Stat_Data> sniper = stat.SelectByNAME("STAT_SNIPER");
        Assert.Equal(new[] { 3, 4 }, sniper.ConvertAll(x => (int)x.ID).ToArray());
        // Column 1 is searched by name here, and FindRow returns the first matching row, so its
        // LEVEL_MIN is 1.
        Assert.Equal(1, (int)stat.GetStringColumn(1).FindRow("STAT_SNIPER").LEVEL_MIN);
        Assert.Empty(stat.SelectByNAME("STAT_NONE"));
    }

    [Fact]
    public void MissingKeyReturnsTheDefaultRow()
    {
        LoadTables();

        // A missing ID returns a row with every field at its default, never null.
        Language_Data missing = M2TableDB.Language.GetDataByID(999);
        Assert.NotNull(missing);
        Assert.Equal(0, (int)missing.ID);
        Assert.Null(missing.NAME);

        Assert.Equal(0, (int)M2TableDB.SharedConfig.GetDataByNAME("NO_SUCH_KEY").INTVALUE);
    }

    [Fact]
    public void SharedConfigReadsItsRows()
    {
        LoadTables();
        M2SharedConfig.CreateInstance();
        M2SharedConfig config = M2SharedConfig.Instance;

        Assert.Equal(300, (int)config.AP_REGEN_TIME);
        Assert.Equal(6, (int)config.MAX_ITEM_GRADE);
        Assert.Equal("FALSE", config.PACKET_ENCRYPT);
        Assert.Equal("support@example.com", config.CS_MAIL_ADDRESS);
        Assert.Equal(new[] { 5, 15 }, config.UNLOCK_PARTY_PC_SUB_SLOT.ConvertAll(x => (int)x).ToArray());
        // The comparison holds to 3 decimal places.
        Assert.Equal(15f, (float)config.DEFAULT_SIGHT_RANGE, 3);
    }

    [Fact]
    public void EncryptedNumbersCountFromADefault()
    {
        // A field never assigned, as the player's stage defeat count before the server's first
        // count, reads 0: one loss makes it 1, and it equals an assigned 0.
        M2Int count = default(M2Int);
        count++;
        Assert.Equal(1, (int)count);
        Assert.True(default(M2Int).Equals((M2Int)0));
    }
}
