/*
 * Drives a server-select page. Start reads the bundled ServerConnection XML into a list, hands it
 * to the game-server selector, restores the last choice from a binary ServerConfig file and marks
 * the page as initialised. Picking a server from the popup switches to list mode, while editing
 * the address or port, or pressing a lobby, game or platform button, switches to custom mode; each
 * path ends in UpdateCurrentServerAddress, which refreshes mConfig and the input fields. The Start
 * button saves mConfig, and GetSelectedServerData turns it into connection data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class PageServerSelect : PageView
{
	private enum SelectType
	{
		XML,
		CUSTOM
	}

	/// <summary>
	/// The choice saved between runs. Name is "CUSTOM" for a hand-typed server; otherwise it is the
	/// name of a list entry, and the address comes from that entry.
	/// </summary>
	[Serializable]
	private class EditorServerConfig
	{
		public string Name;
		public string Type;
		public string Address;
		public int Port;
		public SytaVia.PlatformType PlatformType = PatchConfig.CurrentPlatformType;

		public EditorServerConfig ()
		{
		}
		
		public void Clear ()
		{
			Name = string.Empty;
			Type = string.Empty;
			Address = string.Empty;
			Port = 0;
			PlatformType = PatchConfig.CurrentPlatformType;
		}
	}

	/// <summary>
	/// Static handle to the last page that ran Awake. GameStart is raised only by the Start button.
	/// </summary>
	public static PageServerSelect mInstance;
	public static bool GameStart;

	public UIEventListener StartListener;
	public UIEventListener ResetClientDataListener;
	public UIGrid RootServerKindList;
	public ServerSelector GameServerSelector;

	public GameObject LobbyServerSelect;
	public GameObject GameServerSelect;
	public UIEventListener LobbyServerListener;
	public UIEventListener GameServerListener;

	public UIEventListener[] PlatformTypeListeners;
	public GameObject[] PlatformTypeSelects;
	public UILabel[] PlatformTypeLabels;
	public UIInput CurrentServerName;
	public UIInput CurrentServerAddress;
	public UIInput CurrentServerPort;
		
	public GameObject PopupSelecterRoot;
	public UIRecyclingContent PopupRecycling;

	public UIToggle ApprovalToggle;

	[NonSerialized]
	public ServerSelector CurrentSelector;

	/// <summary>
	/// Cleared while UpdateCurrentServerAddress writes the inputs, so any change callbacks this
	/// triggers do not flip the page to custom mode and call back into it.
	/// </summary>
	private bool mUseChangeAction = true;
	
	/// <summary>
	/// Start replaces this with the machine's first IPv4 address, if it has one. mLocalPort is used
	/// only by the fallback in GetSelectedServerData.
	/// </summary>
	private string mLocalAddress = "127.0.0.1";
	private int mLocalPort = 20000;

	/// <summary>
	/// Set at the end of Start; until then UpdateCurrentServerAddress returns at once.
	/// </summary>
	private bool mIsInit = false;

	private Dictionary<string, ServerSelector> mServerTypeList = new Dictionary<string, ServerSelector> ();
	private List<ServerConnectionData> mServerConnectionDataList;

	private EditorServerConfig mConfig = new EditorServerConfig ();

	private SelectType mCurrentSelectType;

	public override UIPageKind GetPageKind ()
	{
		return UIPageKind.Main_ServerSelecter;
	}
	
	public override void OnPostEnable ()
	{}

	public static PageServerSelect Instance {
		get {
			return mInstance;
		}
	}

    public UIInput MachineIdInput;
    public UIEventListener ResetMachineId;

	void Awake ()
	{
		mInstance = this;
		
		User.Instance.LoadSystemData ();
		
		StartListener.onClick = OnClickStart;
		ResetClientDataListener.onClick = OnClickResetClientData;

        ResetMachineId.onClick = OnClickResetMachineId;
        
		LobbyServerListener.onClick = OnClickLobbyServer;
		GameServerListener.onClick = OnClickGameServer;

		CurrentServerAddress.AddOnChangeAction (OnSelectCustom);
		CurrentServerAddress.AddOnSubmitAction (OnSelectCustom);
		CurrentServerPort.AddOnChangeAction (OnSelectCustom);
		CurrentServerPort.AddOnSubmitAction (OnSelectCustom);
		
		UIAutoTestButton.SetAutoTestButton (StartListener, AutoTestSystem.ButtonKind.DEBUG_SERVER_SELECTOR_START);
	}
	
	private void Start ()
	{
		IPHostEntry ipHostEntry = Dns.GetHostEntry (Dns.GetHostName ());
		foreach (IPAddress ipAddress in ipHostEntry.AddressList)
		{
			if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
			{
				mLocalAddress = ipAddress.ToString ();
				break;
			}
		}
		
		TextAsset xml = (TextAsset)Resources.Load ("ServerConnection", typeof(TextAsset));
		string xmlText = xml.text;
		// With empty XML the server list stays empty; mIsInit is still false here, so the call returns
		// at once.
		if (string.IsNullOrEmpty (xmlText))
		{
			mServerConnectionDataList = new List<ServerConnectionData> ();
			UpdateCurrentServerAddress ();
			return;
		}

		TableDataMgr.Instance.ReadServerConnection (xmlText);

		foreach (KeyValuePair<string, ServerConnectionData> item in TableDataMgr.Instance.ServerConnectTable)
		{
			if (mServerConnectionDataList != null)
			{
				if (item.Value.DEFAULT)
				{
					ServerConnectionData target = mServerConnectionDataList.Find (x => x.NAME.Equals ("LOCAL SERVER"));
					// A null or empty NAME on the found entry is treated as no match.
					if (!string.IsNullOrEmpty(target.NAME))
					{
						target.NAME = item.Value.NAME;
						target.SERVERPATH = item.Value.SERVERPATH;
						target.PORT = item.Value.PORT;
						target.TYPE = item.Value.TYPE;
						
						mServerConnectionDataList[0] = target;
					}
				}
				else
				{
					mServerConnectionDataList.Add (item.Value);
				}
			}
			else
			{
				mServerConnectionDataList = new List<ServerConnectionData> ();

				ServerConnectionData localData = new ServerConnectionData ();
				localData.TYPE = item.Value.TYPE;
				if (item.Value.DEFAULT)
				{
					localData.NAME = item.Value.NAME;
					localData.SERVERPATH = item.Value.SERVERPATH;
					localData.PORT = item.Value.PORT;

					mServerConnectionDataList.Add (localData);
				}
				else
				{
					localData.NAME = "LOCAL SERVER";
					localData.PORT = 20060;
					localData.SERVERPATH = "127.0.0.1";
					mServerConnectionDataList.Add (localData);
					mServerConnectionDataList.Add (item.Value);
				}
			}
		}

		CreateServerSelectors ();
		
		LoadServerConfig ();
		
		SettingConfig ();
		
		// A saved custom server restores its address and port. Its Type shows the lobby panel only
		// for LOBBY_SERVER; any other value shows the game panel. If these assignments fire the
		// change callbacks, nothing further happens, because mIsInit is still false.
		if (mConfig.Name == "CUSTOM")
		{
			mCurrentSelectType = SelectType.CUSTOM;
			if (mConfig.Type == "LOBBY_SERVER")
			{
				LobbyServerSelect.SetActive (true);
				GameServerSelect.SetActive (false);
			}
			else if (mConfig.Type == "GAME_SERVER")
			{
				LobbyServerSelect.SetActive (false);
				GameServerSelect.SetActive (true);
			}
			else
			{
				LobbyServerSelect.SetActive (false);
				GameServerSelect.SetActive (true);
			}
			
			CurrentServerAddress.value = mConfig.Address;
			CurrentServerPort.value = mConfig.Port.ToString ();
		}
		else
		{
			mCurrentSelectType = SelectType.XML;
		}
		
		// Only from here on can UpdateCurrentServerAddress run; it fills the inputs from the
		// restored choice.
		mIsInit = true;
		UpdateCurrentServerAddress ();
        
        MachineIdInput.value = SDKBinderManager.Instance.MachineId;

		UpdatePlatformInfo (true);
	}

	private void UpdatePlatformInfo (bool init = false)
	{
		// Indices 0 to 4 stand for the platform types in enum order, so each of the three arrays
		// needs at least five entries. Only the entry at the saved type's index shows its selected
		// marker.
		int currentType = (int)mConfig.PlatformType;
		
		for (int i = 0; i <= 4; i++)
		{
			if (init)
			{
				PlatformTypeLabels [i].text = ((SytaVia.PlatformType)i).ToString ();
				PlatformTypeListeners [i].onClick = OnClickPlatform;
			}
			
			PlatformTypeSelects [i].SafeSetActive (currentType == i);
		}
	}

	private void OnClickStart (GameObject obj)
	{
        SDKBinderManager.Instance.MachineId = MachineIdInput.value;
        
		GameStart = true;
		SaveServerConfig ();
	}
	
	private void OnClickResetClientData (GameObject obj)
	{
		string folder = GFileUtility.PathForDocumentsFile (string.Empty);
		// Deletes files in the documents folder whose names contain at least two underscores and
		// have no extension. For example, "a_b_c" is removed, while "a_b_c.dat" and "ab_c" are
		// kept.
		string[] deleteTargetFileArray = Directory.GetFiles (folder, "*_*_*");

		foreach (string filePath in deleteTargetFileArray)
		{
			string extension = Path.GetExtension (filePath);
			if (!string.IsNullOrEmpty (extension))
			{
				continue;
			}
			
			File.Delete (filePath);
		}
	}
	
	private void OnClickPlatform (GameObject obj)
	{
		// Choosing a platform counts as a custom server, so the typed address and port are kept
		// and saved with the new platform type.
		mCurrentSelectType = SelectType.CUSTOM;

		for (int i = 0; i <= 4; i++)
		{
			if (PlatformTypeListeners [i].gameObject == obj)
			{
				mConfig.PlatformType = (SytaVia.PlatformType)i;
				break;
			}
		}

		UpdateCurrentServerAddress ();
	}
	
	private void OnClickResetMachineId (GameObject obj)
	{
	    SDKBinderManager.Instance.MachineId = M2Util.GetDeviceUniqueIdentifier ();
        MachineIdInput.value = SDKBinderManager.Instance.MachineId;
	}

	public void OnServerSelect (ServerSelector severSelector)
	{
		CurrentSelector = severSelector;
		
		PopupSelecterRoot.SetActive (true);
		PopupRecycling.SortAlphabetically ();
	}

	public void OnSelect (string serverName)
	{
		// Called by a popup row with its label text. Returning to list mode makes the address come
		// from the list entry again.
		mCurrentSelectType = SelectType.XML;

		CurrentSelector.SelectString (serverName);
		PopupSelecterRoot.SetActive (false);
			
		UpdateCurrentServerAddress ();
	}

	private void OnSelectCustom ()
	{
		if (mUseChangeAction)
		{
			mCurrentSelectType = SelectType.CUSTOM;
			UpdateCurrentServerAddress ();
		}
	}

	private void OnClickLobbyServer (GameObject obj)
	{
		mCurrentSelectType = SelectType.CUSTOM;
		
		LobbyServerSelect.SetActive (true);
		GameServerSelect.SetActive (false);

		UpdateCurrentServerAddress ();
	}

	private void OnClickGameServer (GameObject obj)
	{
		mCurrentSelectType = SelectType.CUSTOM;
		
		LobbyServerSelect.SetActive (false);
		GameServerSelect.SetActive (true);

		UpdateCurrentServerAddress ();
	}
	
	private void UpdateCurrentServerAddress ()
	{
		if (!mIsInit)
		{
			return;
		}

		string name = string.Empty;
		string address = string.Empty;
		string portString = string.Empty;
		
		foreach (KeyValuePair<string, ServerSelector> serverSelector in mServerTypeList)
		{
			// Only the game-server selector is registered, so this loop runs once. In custom mode
			// the typed address and port go straight into mConfig: a port that does not parse is
			// stored as 0, and the panel currently shown decides between LOBBY_SERVER and
			// GAME_SERVER.
			if (mCurrentSelectType == SelectType.CUSTOM)
			{
				name = "CUSTOM";
				address = CurrentServerAddress.value;
				portString = CurrentServerPort.value;

				int port = 0;
				int.TryParse (portString, out port);

				mConfig.Name = name;
				mConfig.Type = LobbyServerSelect.activeSelf ? "LOBBY_SERVER" : "GAME_SERVER";
				mConfig.Address = address;
				mConfig.Port = port;
			}
			else
			{
				// In list mode the selected name is resolved to its entry. A null SERVERPATH means
				// no entry was found, and the selector is skipped.
				string selectServerName = serverSelector.Value.SelectServerName ();
				
				if (string.IsNullOrEmpty (selectServerName))
				{
					continue;
				}
				
				ServerConnectionData data = mServerConnectionDataList.Find (x => x.NAME == serverSelector.Value.SelectServerName ());
				if (data.SERVERPATH == null)
				{
					continue;
				}
				
				address = data.SERVERPATH;
				// Loopback addresses and the LOCAL SERVER entry are shown with this machine's
				// address from Start. Address and port are not kept in mConfig, because
				// GetSelectedServerData looks the entry up by Name.
				if (address.Equals ("127.0.0.1"))
				{
					address = mLocalAddress;
				}
				
				if (selectServerName == "LOCAL SERVER")
				{
					address = mLocalAddress;
				}

				name = data.NAME;
				portString = data.PORT.ToString ();
				
				mConfig.Clear ();
				mConfig.Name = data.NAME;
				mConfig.Type = data.TYPE;
				mConfig.Address = string.Empty;
				mConfig.Port = 0;
			}
		}

		if (mConfig.Type == "LOBBY_SERVER")
		{
			LobbyServerSelect.SetActive (true);
			GameServerSelect.SetActive (false);
		}
		else if (mConfig.Type == "GAME_SERVER")
		{
			LobbyServerSelect.SetActive (false);
			GameServerSelect.SetActive (true);
		}
		
		mUseChangeAction = false;
		
		CurrentServerName.value = name;
		CurrentServerAddress.value = address;
		CurrentServerPort.value = portString;

		mUseChangeAction = true;

		UpdatePlatformInfo ();
	}

	private void SettingConfig ()
	{
		GameServerSelector.SelectString (mConfig.Name);
	}
	
	private void CreateServerSelectors ()
	{
		mServerTypeList.Add ("GAME_SERVER", GameServerSelector);
		GameServerSelector.InitServerList (this, mServerConnectionDataList);
		
		RootServerKindList.RepositionImmediately ();
	}
	
	private void LoadServerConfig ()
	{
		// ServerConfig layout, shared with SaveServerConfig: Name, Type and Address as
		// length-prefixed strings, then Port and PlatformType as 32-bit integers, in that order.
		string path = GFileUtility.PathForDocumentsFile ("ServerConfig");
		
		if (!File.Exists (path))
		{
			if (mConfig == null)
			{
				mConfig = new EditorServerConfig ();
			}
			
			return;
		}
		
		using (FileStream file = new FileStream (GFileUtility.PathForDocumentsFile ("ServerConfig"), FileMode.Open))
		{
			try
			{
				BinaryReader reader = new BinaryReader (file);
				EditorServerConfig config = new EditorServerConfig ();
				config.Name = reader.ReadString ();
				config.Type = reader.ReadString ();
				config.Address = reader.ReadString ();
				config.Port = reader.ReadInt32 ();
				config.PlatformType = (SytaVia.PlatformType)reader.ReadInt32 ();
				mConfig = config;
			}
			catch (Exception)
			{
				// A short or unreadable file leaves mConfig as it was, so the earlier values stay
				// in use.
				if (mConfig == null)
				{
					mConfig = new EditorServerConfig ();
				}
			}
			finally
			{
				file.Close ();
			}
		}
	}

	private void SaveServerConfig ()
	{		
		using (FileStream file = new FileStream (GFileUtility.PathForDocumentsFile ("ServerConfig"), FileMode.Create))
		{
			try
			{
				BinaryWriter writer = new BinaryWriter (file);
				// Null strings are written as empty strings, because BinaryWriter rejects null.
				// Write errors are caught and dropped.
				writer.Write (mConfig.Name ?? string.Empty);
				writer.Write (mConfig.Type ?? string.Empty);
				writer.Write (mConfig.Address ?? string.Empty);
				writer.Write (mConfig.Port);
				writer.Write ((int)mConfig.PlatformType);
				writer.Flush ();
				file.Flush ();
			}
			catch (Exception)
			{}
			finally
			{
				file.Close ();
			}
		}
	}

	public ServerConnectionData GetSelectedServerData ()
	{
		//Config에 등록된 이름이 현제 리스트에 있다면 그 서버 정보를 넘겨준다
		if (mConfig.Name == "CUSTOM")
		{
			// A custom choice is built only from the saved fields, with no NAME set.
			ServerConnectionData tmp = new ServerConnectionData ();
			tmp.TYPE = mConfig.Type;
			tmp.SERVERPATH = mConfig.Address;
			tmp.PORT = mConfig.Port;
			tmp.PLATFORMTYPE = mConfig.PlatformType;

			return tmp;
		}
		else
		{
			ServerConnectionData reVal = mServerConnectionDataList.Find (x => x.NAME == mConfig.Name);
			
			if (reVal.SERVERPATH != null)
			{
				return reVal;
			}

			// A saved name that is missing from the current list falls back to this machine's
			// address on port 20000, with the build's platform type.
			ServerConnectionData data = new ServerConnectionData ();
			
			data.TYPE = "GAME_SEVER";
			data.SERVERPATH = mLocalAddress;
			data.PORT = mLocalPort;
			data.PLATFORMTYPE = PatchConfig.CurrentPlatformType;
			
			return data;
		}
	}
}
