/*
 * Keeps the client's lookup tables in one scene singleton. It holds localized string dictionaries
 * taken from LocalizeMgr by string type, restriction word dictionaries built from M2TableDB rows,
 * server connection entries parsed from an XML string, and a fixed array of info table readers
 * filled from the server. Awake publishes the instance and creates the readers, so Instance and
 * every reader accessor are unusable until it has run. ReadStringXmlData fills the string tables
 * one per frame and then sets IsLoaded. Server sequences are written into the readers, and the
 * Update methods start request coroutines only for readers whose IsLatestSequence is false.
 */
using SytaVia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

public class TableDataMgr : MonoBehaviour
{
	/// <summary>
	/// Set true only at the end of ReadStringXmlData; after that the coroutine returns at once, and
	/// ReloadStringXmlData does nothing until it is true.
	/// </summary>
	public bool IsLoaded;
	/// <summary>
	/// Names the table ReadStringXmlData is about to read, so a loading display can show progress;
	/// after loading it stays at "UIErrorString".
	/// </summary>
	public string LoadingTable = string.Empty;

	/// <summary>
	/// Assigned in Awake, so it is null before any TableDataMgr wakes and points at the last one
	/// that woke.
	/// </summary>
	private static TableDataMgr mInstance;

	/// <summary>
	/// Sizes mInfoTables and bounds every loop over readers; InitInfoTableData makes 18
	/// assignments, and each loop dereferences every slot from 0 to 17, so an InfoTableType slot
	/// left unassigned throws a NullReferenceException.
	/// </summary>
	private const int InfoTableCount = 18;

	/// <summary>
	/// The Read methods replace these string dictionaries rather than refill them, so a reference
	/// taken from a property before a reload keeps pointing at the old dictionary.
	/// </summary>
	private Dictionary<string, M2StringData> mDirUIStringTable = new Dictionary<string, M2StringData>();
	private Dictionary<string, M2StringData> mDirErrorStringTable = new Dictionary<string, M2StringData>();
	/// <summary>
	/// Unlike its neighbours this dictionary is never replaced; ReadUIErrorStringTable clears and
	/// refills it, keyed by each error entry's ID.
	/// </summary>
	private Dictionary<int, M2StringData> mDirErrorIdTable = new Dictionary<int, M2StringData>();
	private Dictionary<string, M2StringData> mDirStringTable = new Dictionary<string, M2StringData>();
	private Dictionary<string, M2StringData> mDirItemStringTable = new Dictionary<string, M2StringData>();
	private Dictionary<string, M2StringData> mDirSkillStringTable = new Dictionary<string, M2StringData>();
	private Dictionary<string, M2StringData> mDirNpcNameStringTable = new Dictionary<string, M2StringData>();
	/// <summary>
	/// Filled only by ReadServerConnection and never cleared, so a NAME that is already present
	/// makes Add throw.
	/// </summary>
	private Dictionary<string, ServerConnectionData> mDirServerConnectTable = new Dictionary<string, ServerConnectionData>();
	private Dictionary<string, M2StringData> mDirNoticeStringTable = new Dictionary<string, M2StringData>();
	private Dictionary<string, M2StringData> mDirMailStringTable = new Dictionary<string, M2StringData>();
	private Dictionary<string, M2StringData> mDirMessageStringTable = new Dictionary<string, M2StringData>();
	private Dictionary<string, M2StringData> mDirPlayerString = new Dictionary<string, M2StringData>();
	/// <summary>
	/// Both restriction tables map a word to its COMPLETE_WORD_CHECK flag converted to bool.
	/// </summary>
	private Dictionary<string, bool> mNameRestrictTable = new Dictionary<string, bool>();
	private Dictionary<string, bool> mMessageRestrictTable = new Dictionary<string, bool>();

	/// <summary>
	/// One reader per InfoTableType, indexed by the enum's integer value and created in
	/// InitInfoTableData.
	/// </summary>
	InfoTableReaderBase[] mInfoTables = new InfoTableReaderBase[InfoTableCount];

	public static TableDataMgr Instance
	{
		get { return mInstance; }
	}
	/// <summary>
	/// Each table property returns the current field, so callers should read it again after a
	/// reload rather than cache it.
	/// </summary>
	public Dictionary<string, M2StringData> UIStringTable
	{
		get { return mDirUIStringTable; }
	}

	public Dictionary<string, M2StringData> ErrorStringTable
	{
		get { return mDirErrorStringTable; }
	}

	public Dictionary<int, M2StringData> ErrorIdTable
	{
		get { return mDirErrorIdTable; }
	}
	public Dictionary<string, M2StringData> StringTable
	{
		get { return mDirStringTable; }
	}

	public Dictionary<string, M2StringData> ItemStringTable
	{
		get { return mDirItemStringTable; }
	}
	public Dictionary<string, M2StringData> SkillStringTable
	{
		get { return mDirSkillStringTable; }
	}
	public Dictionary<string, M2StringData> NpcNameTable
	{
		get { return mDirNpcNameStringTable; }
	}
	public Dictionary<string, ServerConnectionData> ServerConnectTable
	{
		get { return mDirServerConnectTable; }
	}
	public Dictionary<string, M2StringData> NoticeTable
	{
		get { return mDirNoticeStringTable; }
	}
	public Dictionary<string, M2StringData> MailStringTable
	{
		get { return mDirMailStringTable; }
	}
	public Dictionary<string, M2StringData> MessageStringTable
	{
		get { return mDirMessageStringTable; }
	}
	public Dictionary<string, M2StringData> PlayerStringTable
	{
		get { return mDirPlayerString; }
	}
	public Dictionary<string, bool> NameRestrictTable
	{
		get { return mNameRestrictTable; }
	}

	public Dictionary<string, bool> MessageRestrictTable
	{
		get { return mMessageRestrictTable; }
	}

	/// <summary>
	/// Readers are created here, before any Start or outside call, because every info table member
	/// indexes mInfoTables without a null check.
	/// </summary>
	private void Awake()
	{
		mInstance = this;

		InitInfoTableData();
	}

	/// <summary>
	/// Loads only the UI and error strings; the rest come from ReadStringXmlData.
	/// </summary>
	public void Init()
	{
		ReadUIErrorStringTable();
	}
	
	public void ReadUIErrorStringTable()
	{
		mDirUIStringTable = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.UI);
		mDirErrorStringTable = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.ERROR);
		// The ID table is reused rather than replaced, so without this Clear a second call would
		// re-add the same IDs and Add would throw on the first duplicate.
		mDirErrorIdTable.Clear();

		foreach (var item in mDirErrorStringTable)
		{
			M2StringData data = item.Value;
			// Two error entries that share one ID make Add throw an ArgumentException here and
			// leave the table partly filled.
			mDirErrorIdTable.Add(data.ID, data);
		}
	}

	/// <summary>
	/// Must run through StartCoroutine; each yield return null costs one frame, so eleven reads
	/// take at least eleven frames. The UI and error tables are read again at the end even if Init
	/// already read them.
	/// </summary>
	public IEnumerator ReadStringXmlData()
	{
		if (IsLoaded)
			yield break;

		LoadingTable = "String";
		// Yielding after LoadingTable is set and before the read lets the new name be shown for a
		// frame before the read runs.
		yield return null;
		ReadStringTable();

		LoadingTable = "ItemString";
		yield return null;
		ReadItemStringTable();
		
		LoadingTable = "SkillString";
		yield return null;
		ReadSkillStringTable();

		LoadingTable = "NpcNameString";
		yield return null;
		ReadNpcNameStringTable();

		LoadingTable = "NoticeString";
		yield return null;
		ReadNoticeStringTable();

		LoadingTable = "MailString";
		yield return null;
		ReadMailStringTable();

		LoadingTable = "MessageString";
		yield return null;
		ReadMessageStringTable();

		LoadingTable = "Player_String";
		yield return null;
		ReadPlayerStringTable();

		LoadingTable = "NameRestrict";
		yield return null;
		ReadNameRestrictTable();

		LoadingTable = "MessageRestrict";
		yield return null;
		ReadMessageRestrictTable();

		LoadingTable = "UIErrorString";
		yield return null;
		ReadUIErrorStringTable();

		IsLoaded = true;
	}

	/* TEST 전용 */
	public void ReloadStringXmlData()
	{
		// Re-reads the string and restriction tables without yielding; player name strings are not
		// re-read here.
		if (IsLoaded == false)
			return;

		ReadStringTable();
		ReadItemStringTable();
		ReadSkillStringTable();
		ReadNpcNameStringTable();
		ReadNoticeStringTable();
		ReadMailStringTable();
		ReadMessageStringTable();

		ReadNameRestrictTable();
		ReadMessageRestrictTable();

		ReadUIErrorStringTable();

		for (int i = 0; i < InfoTableCount; i++)
		{
			// The chained assignment zeroes both CurrentSequence and InfoSequence on every reader,
			// including the two request readers.
			mInfoTables[i].CurrentSequence = mInfoTables[i].InfoSequence = 0;
			mInfoTables[i].IsDownloading = false;
		}
	}

	/// <summary>
	/// Expects a root element named ServerConnection whose ServerConnection_Data children carry
	/// NAME, TYPE, DEFAULT, SERVERPATH and PORT attributes; a child with any other name is skipped.
	/// For example, DEFAULT="true" and PORT="9000" become true and 9000. A missing attribute throws
	/// a NullReferenceException, and a bad DEFAULT or PORT throws a FormatException.
	/// </summary>
	public void ReadServerConnection(string serverConnection)
	{
		using (StringReader reader = new StringReader(serverConnection))
		{
			using (var xmlReader = new XmlTextReader(reader))
			{
				// With no resolver on either the reader or the document, Load fetches no external
				// DTDs or entities.
				xmlReader.XmlResolver = null;

				XmlDocument xml = new XmlDocument();
				xml.XmlResolver = null;
				xml.Load(xmlReader);

				// The query runs from the document node, so it matches only a root element named
				// ServerConnection; any other root adds nothing and raises no error.
				var serverConnectNodeList = xml.SelectNodes("ServerConnection");
				if (serverConnectNodeList.Count > 0)
				{
					XmlNode rootNode = serverConnectNodeList[0];
					for (int i = 0; i < rootNode.ChildNodes.Count; i++)
					{
						ServerConnectionData data;
						data = new ServerConnectionData();

						XmlNode node = rootNode.ChildNodes[i];
						if (node.Name == "ServerConnection_Data")
						{
							data.NAME = node.Attributes["NAME"].Value;
							data.TYPE = node.Attributes["TYPE"].Value;
							data.DEFAULT = bool.Parse(node.Attributes["DEFAULT"].Value);
							data.SERVERPATH = node.Attributes["SERVERPATH"].Value;
							data.PORT = int.Parse(node.Attributes["PORT"].Value);
							// A NAME that already exists, from this string or an earlier call,
							// makes Add throw and stops parsing the remaining children.
							mDirServerConnectTable.Add(data.NAME, data);
						}
					}
				}
			}
		}
	}

	void ReadStringTable()
	{
		mDirStringTable = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.NORMAL);
	}

	void ReadItemStringTable()
	{
		mDirItemStringTable = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.ITEM);
	}

	void ReadSkillStringTable()
	{
		mDirSkillStringTable = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.SKILL);
	}

	void ReadNpcNameStringTable()
	{
		mDirNpcNameStringTable = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.NPC_NAME);
	}

	void ReadNoticeStringTable()
	{
		mDirNoticeStringTable = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.NOTICE);
	}

	void ReadMailStringTable()
	{
		mDirMailStringTable = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.MAIL);
	}

	void ReadMessageStringTable()
	{
		mDirMessageStringTable = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.MESSAGE);
	}

	void ReadPlayerStringTable()
	{
		// Player name strings are stored in mDirPlayerString and exposed through
		// PlayerStringTable.
		mDirPlayerString = LocalizeMgr.Instance.GetLocalizedStringNameDic(StringType.PLAYER_NAME);
	}

	private void ReadNameRestrictTable()
	{
		// Stores the table view in M2TableDB.Name_Restriction first, so other code reading that
		// field sees the same rows this method reads.
		M2TableDB.Name_Restriction = M2TableView<Name_Restriction_Table, Name_Restriction_Data>.Instance;
		var nameRestrictColumn = M2TableDB.Name_Restriction.rowsByNAME;
		// A new dictionary sized to the row count is built on every call, so reloading never runs
		// into keys left from the last read.
		mNameRestrictTable = new Dictionary<string, bool>(nameRestrictColumn.Count);
		foreach (var item in nameRestrictColumn)
		{
			Name_Restriction_Data data = item.Value;
			// Keyed by the row's NAME field; two rows that share a NAME make Add throw.
			mNameRestrictTable.Add(data.NAME, data.COMPLETE_WORD_CHECK.ToBool());
		}
	}

	private void ReadMessageRestrictTable()
	{
		M2TableDB.Message_Restriction = M2TableView<Message_Restriction_Table, Message_Restriction_Data>.Instance;
		var messageRestrictColumn = M2TableDB.Message_Restriction.rowsByNAME;
		// Same rebuild as the name restriction table, so repeated calls never clash with earlier
		// keys.
		mMessageRestrictTable = new Dictionary<string, bool>(messageRestrictColumn.Count);
		foreach (var item in messageRestrictColumn)
		{
			Message_Restriction_Data data = item.Value;
			mMessageRestrictTable.Add(data.NAME, data.COMPLETE_WORD_CHECK.ToBool());
		}
	}

	//
	// ===== 서버 통신 에서 받아온 정보 테이블 =====
	//
	public Dictionary<int, SaleCoinData> SaleCoinTable { get { return (mInfoTables[(int)InfoTableType.Coin] as InfoCoinTableReader).TableDatas; } }
	/// <summary>
	/// Each property casts its slot with as; if that slot held a different reader type, the cast
	/// would give null and reading TableDatas would throw a NullReferenceException.
	/// </summary>
	public Dictionary<int, SaleCashData> SaleCashTable { get { return (mInfoTables[(int)InfoTableType.Cash] as InfoCashTableReader).TableDatas; } }
	public Dictionary<int, SalePackageData> SalePackageTable { get { return (mInfoTables[(int)InfoTableType.Package] as InfoPackageTableReader).TableDatas; } }
	public Dictionary<int, SaleCoinPackageData> SaleCoinPackageTable { get { return (mInfoTables[(int)InfoTableType.CoinPackage] as InfoCoinPackageTableReader).TableDatas; } }
	public Dictionary<string, LobbyIconData> LobbyIconTable { get { return (mInfoTables[(int)InfoTableType.LobbyIcon] as InfoLobbyIconTableReader).TableDatas; } }
	public Dictionary<int, LoginBonusWeekInfo> LoginBonusWeekTable { get { return (mInfoTables[(int)InfoTableType.LoginBonusWeek] as InfoLoginBonusWeekTableReader).TableDatas; } }
	public Dictionary<int, ConnectionTimeBonusInfo> ConnectionTimeBonusTable { get { return (mInfoTables[(int)InfoTableType.ConnectionTimeBonus] as InfoConnectionTimeBonusInfoTableReader).TableDatas; } }
	public Dictionary<int, PVPTimeData> PVP1TimeTable { get { return (mInfoTables[(int)InfoTableType.PVP1Time] as PVP1TimeDataInfoTableReader).TableDatas; } }
	public Dictionary<int, PVPTimeData> PVP3TimeTable { get { return (mInfoTables[(int)InfoTableType.PVP3Time] as PVP3TimeDataInfoTableReader).TableDatas; } }
	public Dictionary<int, RaidTimeData> RaidTimeTable { get { return (mInfoTables[(int)InfoTableType.RaidTime] as RaidTimeDataInfoTableReader).TableDatas; } }
	public Dictionary<int, ICWorldBossEventInfo> WorldBossTable { get { return (mInfoTables[(int)InfoTableType.WorldBoss] as WorldBossEventInfoTableReader).TableDatas; } }
	public Dictionary<int, ICEpicHeroEventInfo> EpicHeroTable { get { return (mInfoTables[(int)InfoTableType.EpicHero] as EpicHeroEventInfoTableReader).TableDatas; } }
    public Dictionary<int, ICBingoEventInfo> BingoEventTable { get { return (mInfoTables[(int)InfoTableType.BingoEvent] as InfoBingoEventInfoReader).TableDatas; } }
    public Dictionary<int, ICPhoneNumberEventInfo> PhoneNumberEventTable { get { return (mInfoTables[(int)InfoTableType.PhoneNumberEvent] as InfoPhoneNumberEventInfoReader).TableDatas; } }

    /// <summary>
    /// Reset to false in InitInfoTableData. UpdateInfoServerTable sets it true in its finally
    /// block, even when starting a request failed, and so does the all-data callback in
    /// Co_RequestAllInfoData.
    /// </summary>
    public bool IsInitInfoServerData { get; set; }

	/// <summary>
	/// Every reader is given this manager. The loops visit readers by index from 0 to 17, so
	/// request order follows the InfoTableType values and not the order of these lines.
	/// </summary>
	void InitInfoTableData()
	{
		IsInitInfoServerData = false;

		mInfoTables[(int)InfoTableType.Coin] = new InfoCoinTableReader(this);
		mInfoTables[(int)InfoTableType.Cash] = new InfoCashTableReader(this);
		mInfoTables[(int)InfoTableType.Package] = new InfoPackageTableReader(this);
		mInfoTables[(int)InfoTableType.CoinPackage] = new InfoCoinPackageTableReader(this);
		mInfoTables[(int)InfoTableType.Operation] = new InfoOperationEventTableReader(this);
		mInfoTables[(int)InfoTableType.ProhibitedWord] = new InfoProhibitedWordTableReader(this);
		mInfoTables[(int)InfoTableType.LobbyIcon] = new InfoLobbyIconTableReader(this);
		mInfoTables[(int)InfoTableType.LoginBonusWeek] = new InfoLoginBonusWeekTableReader(this);
		mInfoTables[(int)InfoTableType.ConnectionTimeBonus] = new InfoConnectionTimeBonusInfoTableReader(this);
		mInfoTables[(int)InfoTableType.PVP1Time] = new PVP1TimeDataInfoTableReader(this);
		mInfoTables[(int)InfoTableType.PVP3Time] = new PVP3TimeDataInfoTableReader(this);
		mInfoTables[(int)InfoTableType.RaidTime] = new RaidTimeDataInfoTableReader(this);
		mInfoTables[(int)InfoTableType.WorldBoss] = new WorldBossEventInfoTableReader(this);
		mInfoTables[(int)InfoTableType.EpicHero] = new EpicHeroEventInfoTableReader(this);
        mInfoTables[(int)InfoTableType.BingoEvent] = new InfoBingoEventInfoReader(this);
        mInfoTables[(int)InfoTableType.PhoneNumberEvent] = new InfoPhoneNumberEventInfoReader(this);

		// Request Table 은 항상 마지막으로
		mInfoTables[(int)InfoTableType.RequestAllData] = new InfoAllDataTableReader(this);
		mInfoTables[(int)InfoTableType.RequestAllSequence] = new InfoAllSequenceTableReader(this);
	}

	/// <summary>
	/// Starts one request coroutine for each stale reader, all running at once with nothing waited
	/// on. Unity runs a coroutine only up to its first yield inside StartCoroutine, so this catch
	/// sees only exceptions raised before that point.
	/// </summary>
	public void UpdateInfoServerTable()
	{
		try
		{
			for (int i = 0; i < InfoTableCount; i++)
			{
				if (mInfoTables[i].IsLatestSequence == false)
				{
					StartCoroutine(mInfoTables[i].Co_RequestTable());
				}
			}
		}
		catch (Exception e)
		{
			ExceptionHandler_RequestTable(e);
		}
		finally
		{
			IsInitInfoServerData = true;
		}
		
	}

	/// <summary>
	/// The exception is not inspected; clearing every IsDownloading flag makes IsDownLoading report
	/// false again.
	/// </summary>
	void ExceptionHandler_RequestTable(Exception e)
	{
		for (int i = 0; i < InfoTableCount; i++)
		{
			mInfoTables[i].IsDownloading = false;
		}
	}

	/// <summary>
	/// True if any of the 18 readers, including the two request readers, reports IsLatestSequence
	/// as false.
	/// </summary>
	public bool IsChangedTableData
	{
		get
		{
			for (int i = 0; i < InfoTableCount; i++)
			{
				if (mInfoTables[i].IsLatestSequence == false)
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// True while any reader's IsDownloading flag is still set.
	/// </summary>
	public bool IsDownLoading
	{
		get
		{
			for (int i = 0; i < InfoTableCount; i++)
			{
				if (mInfoTables[i].IsDownloading)
				{
					return true;
				}
			}
			return false;
		}
	}

	public InfoTableReaderBase GetInfoTableReader(InfoTableType type)
	{
		return mInfoTables[(int)type];
	}

	/// <summary>
	/// Returns the reader's CurrentSequence, while SetInfoSequence and Co_RequestAllSequence write
	/// InfoSequence; the two are kept apart.
	/// </summary>
	public long GetCurrentSequence(InfoTableType type)
	{
		return mInfoTables[(int)type].CurrentSequence;
	}

	/// <summary>
	/// Sets only InfoSequence; nothing is fetched until an Update method finds the reader stale.
	/// </summary>
	public void SetInfoSequence(InfoTableType type, long Sequence)
	{
		mInfoTables[(int)type].InfoSequence = Sequence;
	}

	public void IncreaseInfoSequence(InfoTableType type)
	{
		// Bumps InfoSequence by one, e.g. from 4 to 5, without contacting the server.
		mInfoTables[(int)type].InfoSequence++;
	}

	public bool IsLatestData(InfoTableType type)
	{
		return mInfoTables[(int)type].IsLatestSequence;
	}

	/// <summary>
	/// Starts one Co_UpdateAllInfoTable if at least one reader is stale; the break keeps it to one.
	/// When every reader is current, uiRefresh is never called.
	/// </summary>
	public void UpdateAllInfoTable(Action uiRefresh = null)
	{
		try
		{
			for (int i = 0; i < InfoTableCount; i++)
			{
				if (mInfoTables[i].IsLatestSequence == false)
				{
					StartCoroutine(Co_UpdateAllInfoTable(uiRefresh));
					break;
				}
			}
		}
		catch (Exception e)
		{
			ExceptionHandler_RequestTable(e);
		}
	}

	/// <summary>
	/// Requests stale tables one after another, waiting on each. Afterwards IsDownloading is
	/// cleared on every reader, including those not requested, before the indicator is hidden and
	/// uiRefresh runs.
	/// </summary>
	IEnumerator Co_UpdateAllInfoTable(Action uiRefresh)
	{
        M2.UI.ShowConnecting(true);

		for (int i = 0; i < InfoTableCount; i++)
		{
			if (mInfoTables[i].IsLatestSequence == false)
			{
				yield return StartCoroutine(mInfoTables[i].Co_RequestTable());
			}
		}
		for (int i = 0; i < InfoTableCount; i++)
		{
			mInfoTables[i].IsDownloading = false;
		}

        M2.UI.ShowConnecting(false);
		if (uiRefresh != null)
		{
			uiRefresh();
		}
	}

	/// <summary>
	/// Nothing starts and uiRefresh is not called when this reader is already current.
	/// </summary>
	public void UpdateInfoTable(InfoTableType type, Action uiRefresh)
	{
		if (mInfoTables[(int)type].IsLatestSequence == false)
		{
			try
			{
				StartCoroutine(Co_UpdateInfoTable(type, uiRefresh));
			}
			catch (Exception e)
			{
				ExceptionHandler_RequestTable(e);
			}
		}
	}

	IEnumerator Co_UpdateInfoTable(InfoTableType type, Action uiRefresh)
	{
        M2.UI.ShowConnecting(true);

		// Staleness is checked again, since a frame may pass between UpdateInfoTable and this
		// point.
		if (mInfoTables[(int)type].IsLatestSequence == false)
		{
			yield return StartCoroutine(mInfoTables[(int)type].Co_RequestTable());
		}
		// Cleared even when no request ran, so IsDownLoading cannot stay true for this reader.
		mInfoTables[(int)type].IsDownloading = false;

        M2.UI.ShowConnecting(false);
		if (uiRefresh != null)
		{
			uiRefresh();
		}
	}

	/// <summary>
	/// Like the other Update methods, the catch sees only exceptions raised before the coroutine's
	/// first yield.
	/// </summary>
	public void UpdateAllSequence()
	{
		try
		{
			StartCoroutine(Co_RequestAllSequence());
		}
		catch (Exception e)
		{
			ExceptionHandler_RequestTable(e);
		}
	}

	// ALL 데이터
	public IEnumerator Co_RequestAllInfoData()
	{
		// Waits for the all-data request, then passes each reader its part of the response through
		// UpdateData's callback.
		InfoAllDataTableReader allDataReader = mInfoTables[(int)InfoTableType.RequestAllData] as InfoAllDataTableReader;
		yield return StartCoroutine(allDataReader.Co_RequestTable());
		allDataReader.UpdateData((notifySequenceData) =>
		{
			// The flag is set inside the callback, so it becomes true only when the all-data
			// reader invokes it.
			IsInitInfoServerData = true;
			(mInfoTables[(int)InfoTableType.Coin] as InfoCoinTableReader).UpdateData(notifySequenceData.CoinData);
			(mInfoTables[(int)InfoTableType.Cash] as InfoCashTableReader).UpdateData(notifySequenceData.CashData);
			(mInfoTables[(int)InfoTableType.Package] as InfoPackageTableReader).UpdateData(notifySequenceData.PackageData);
			(mInfoTables[(int)InfoTableType.CoinPackage] as InfoCoinPackageTableReader).UpdateData(notifySequenceData.CoinPackageData);
			(mInfoTables[(int)InfoTableType.Operation] as InfoOperationEventTableReader).UpdateData(notifySequenceData.OperationEventData);
			(mInfoTables[(int)InfoTableType.ProhibitedWord] as InfoProhibitedWordTableReader).UpdateData(notifySequenceData.ProhibitedWordData);
			(mInfoTables[(int)InfoTableType.LobbyIcon] as InfoLobbyIconTableReader).UpdateData(notifySequenceData.LobbyIconData);
			(mInfoTables[(int)InfoTableType.LoginBonusWeek] as InfoLoginBonusWeekTableReader).UpdateData(notifySequenceData.LoginBonusData);
			(mInfoTables[(int)InfoTableType.ConnectionTimeBonus] as InfoConnectionTimeBonusInfoTableReader).UpdateData(notifySequenceData.ConnectionTimeData);
			(mInfoTables[(int)InfoTableType.PVP1Time] as PVP1TimeDataInfoTableReader).UpdateData(notifySequenceData.PVP1TimeData);
			(mInfoTables[(int)InfoTableType.PVP3Time] as PVP3TimeDataInfoTableReader).UpdateData(notifySequenceData.PVP3TimeData);
			(mInfoTables[(int)InfoTableType.RaidTime] as RaidTimeDataInfoTableReader).UpdateData(notifySequenceData.RaidTimeData);
			(mInfoTables[(int)InfoTableType.WorldBoss] as WorldBossEventInfoTableReader).UpdateData(notifySequenceData.WorldBossEventData);
			(mInfoTables[(int)InfoTableType.EpicHero] as EpicHeroEventInfoTableReader).UpdateData(notifySequenceData.EpicHeroEventData);
            (mInfoTables[(int)InfoTableType.BingoEvent] as InfoBingoEventInfoReader).UpdateData(notifySequenceData.BingoEventData);
            (mInfoTables[(int)InfoTableType.PhoneNumberEvent] as InfoPhoneNumberEventInfoReader).UpdateData(notifySequenceData.PhoneNumberEventData);
		});
	}

	// Sequence
	public IEnumerator Co_RequestAllSequence()
	{
		// Waits for the sequence request, then copies each reported sequence into the matching
		// reader's InfoSequence.
		InfoAllSequenceTableReader allDataReader = mInfoTables[(int)InfoTableType.RequestAllSequence] as InfoAllSequenceTableReader;
		yield return StartCoroutine(allDataReader.Co_RequestTable());
		// Only the 16 data readers get a sequence; the two request readers keep theirs.
		allDataReader.UpdateData((sequenceData) =>
		{
			mInfoTables[(int)InfoTableType.Coin].InfoSequence = sequenceData.CoinSequence;
			mInfoTables[(int)InfoTableType.Cash].InfoSequence = sequenceData.CashSequence;
			mInfoTables[(int)InfoTableType.Package].InfoSequence = sequenceData.PackageSequence;
			mInfoTables[(int)InfoTableType.CoinPackage].InfoSequence = sequenceData.CoinPackageSequence;
			mInfoTables[(int)InfoTableType.Operation].InfoSequence = sequenceData.OperationSequence;
			mInfoTables[(int)InfoTableType.ProhibitedWord].InfoSequence = sequenceData.ProhibitedWordSequence;
			mInfoTables[(int)InfoTableType.LobbyIcon].InfoSequence = sequenceData.LobbyIconSequence;
			mInfoTables[(int)InfoTableType.LoginBonusWeek].InfoSequence = sequenceData.LoginBonusSequence;
			mInfoTables[(int)InfoTableType.ConnectionTimeBonus].InfoSequence = sequenceData.ConnectionTimeSequence;
			mInfoTables[(int)InfoTableType.PVP1Time].InfoSequence = sequenceData.PVP1TimeSequence;
			mInfoTables[(int)InfoTableType.PVP3Time].InfoSequence = sequenceData.PVP3TimeSequence;
			mInfoTables[(int)InfoTableType.RaidTime].InfoSequence = sequenceData.RaidTimeSequence;
			mInfoTables[(int)InfoTableType.WorldBoss].InfoSequence = sequenceData.WorldBossSequence;
			mInfoTables[(int)InfoTableType.EpicHero].InfoSequence = sequenceData.EpicHeroSequence;
		    mInfoTables[(int)InfoTableType.BingoEvent].InfoSequence = sequenceData.BingoSequence;
		    mInfoTables[(int)InfoTableType.PhoneNumberEvent].InfoSequence = sequenceData.PhoneNumberSequence;
		});
	}
}
