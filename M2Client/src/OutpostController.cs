/*
 * Runs the outpost town. It spawns remote players from buffered render data and function NPCs from
 * the world's spawn data, tracks the login handshake with the game server, and streams the local
 * player's position. Update drives it each frame: it fades nearby characters, retries login every
 * 30 seconds while offline, and once online spawns pending characters, ages the detail-info cache
 * and sends position updates. Detail info for a character stays cached for up to 70 seconds; a new
 * request goes out when the entry is missing or older than 60 seconds, and the answer returns
 * through HandlePacket.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CFPacket;
using M2;
using EquipItem = M2Client.EquipItem;

//---------------------------------------------------------------------------------------------------
public class OutpostController : IWorldController
{
	#region Nested classes & enums
	/// <summary>
	/// Cached detail stats for one remote player. LifeTime is the entry's age in seconds and is
	/// advanced only by IsExpired.
	/// </summary>
	public class DetailInfo
    {
        public float LifeTime = 0f;
		public int Level = 0;
		public byte Grade = 0;
        public int Rebirth = 0;
        public long CombatPower = 0;
		public long GuildId = 0;
		public string GuildName = null;
        public EquipItem[] EquipItemData = null;
		public UnitStat Stat = null;

		/// <summary>
		/// Adds this frame's delta on each call, so it must run once per frame (RenewDetailInfos
		/// does this) for LifeTime to count seconds. Returns true from 70 seconds on.
		/// </summary>
		public bool IsExpired()
		{
			this.LifeTime += Time.deltaTime;
			return this.LifeTime >= 70f;
		}

		/// <summary>
		/// Read-only check that turns true at 60 seconds, ten seconds before expiry. An entry in
		/// that window is still present, but TryShowDetailInfo treats it as stale.
		/// </summary>
		public bool IsOutOfDate()
		{
			return this.LifeTime >= 60f;
		}

		/// <summary>
		/// Resets the age to zero. When the packet has no equipment array, the method returns
		/// before touching EquipItemData, so a refreshed entry keeps its earlier items.
		/// </summary>
		public void SetDetailInfo(GCDetailPcClassInfoAnsPacket packet)
        {
			this.LifeTime = 0f;
			this.Level = packet.Level;
			this.Grade = packet.Grade;
            this.Rebirth = packet.RebirthCount;
            this.CombatPower = packet.CombatPower;
			this.GuildId = packet.GuildId;
			this.GuildName = packet.GuildName;
			this.Stat = new UnitStat(packet.Stat);

            if (packet.EquipItemData == null) return;

            this.EquipItemData = new EquipItem[packet.EquipItemData.Length];

            for (int i = 0; i < packet.EquipItemData.Length; i++)
            {
                this.EquipItemData[i] = new EquipItem(packet.EquipItemData[i]);
            }
        }
	}

    public enum LoginState
    {
        Offline,
        TryLogin,
        Online
    }
	#endregion

	//---------------------------------------------------------------------------------------------------
	#region Fields
    private ListableDictionary<M2Int64, M2OutpostRemotePlayer> mOutpostCharacterDic = new ListableDictionary<M2Int64, M2OutpostRemotePlayer>();
    /// <summary>
    /// Cache keyed by character id. SetDetailInfo adds and refreshes entries; RenewDetailInfos
    /// removes them once expired.
    /// </summary>
    private Dictionary<M2Int64, DetailInfo> mOutpostCharacterDetailInfoDic = new Dictionary<M2Int64, DetailInfo>();
	private List<M2OutpostNpc> mOutpostNpcList = new List<M2OutpostNpc>();

    /// <summary>
    /// Render data waiting to be spawned. SetRenderInfo and SetRenderInfos fill it;
    /// InitOutpostCharacters or SetOutpostCharacters drain it.
    /// </summary>
    private List<RenderInfo> mRenderInfos = new List<RenderInfo>();
    /// <summary>
    /// Working copy for InitOutpostCharacters, so that new arrivals keep collecting in mRenderInfos
    /// while it spawns over several frames.
    /// </summary>
    private List<RenderInfo> mTempRenderInfos = new List<RenderInfo>();

    private List<SpawnPointData> mSpawnPointDataList = new List<SpawnPointData>();

    private float mLastSendPositionTime = 0f;
    private Vector3 mLastSendPosition;

    /// <summary>
    /// Seconds since the last login attempt while not online; reset when it reaches 30.
    /// </summary>
    private float mLastSendLoginReqTime = 0f;

    /// <summary>
    /// Set once characters have been restored to full opacity after leaving the lobby cameras, so
    /// that restore runs only once.
    /// </summary>
    private bool mAllVisibleCharacter = false;

    private LoginState mCurrentLoginState = LoginState.Offline;
    /// <summary>
    /// Scratch set reused by RenewDetailInfos to hold expired keys.
    /// </summary>
    private HashSet<long> mDetailInfoChecker = new HashSet<long>();
	#endregion

	//---------------------------------------------------------------------------------------------------
	#region Properties
	public static OutpostController Instance { get { return WorldMgr.Instance.GetOutpostController(); } }
    public long OutpostChannel { get; private set; }
    /// <summary>
    /// Reading this property has side effects. If the state is Online but the front server is
    /// disconnected, it logs out, which sends a logout packet and despawns characters, becomes
    /// Offline, and refreshes the town page icon before returning.
    /// </summary>
    public LoginState CurrentLoginState
    {
        get
        {
            if (this.mCurrentLoginState == LoginState.Online && (GFrontServer.Instance.Connected == false))
            {
                this.LogoutOutpost();

                if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
                {
                    //ChageSceneBtn갱신
                    PageTown pageTown = M2.UI.GetCurrentPage<PageTown>();
                    pageTown.OutpostLoginIconRoot.UpdateIcon();
                }
            }

            return mCurrentLoginState;
        }
        private set { this.mCurrentLoginState = value; }
    }

	public Vector3 EnterPosition { get; private set; }
	public Quaternion EnterRotation { get; private set; }
	public bool ShowWing { get; private set; }
	#endregion

	//---------------------------------------------------------------------------------------------------
	#region Methods
	//---------------------------------------------------------------------------------------------------
	#region Base
	public override void Initialize()
	{
		this.mWorldMgr.bDisplayMaxDistance = true;
	}

	/// <summary>
	/// Unlike Release, this also logs out when online. The state read can itself log out if the
	/// front server has dropped, and in that case the check then sees Offline.
	/// </summary>
	public override void CleanUp()
	{
        this.ClearOutpostCharacterDic();
        this.ClearOutpostNpcList();
        this.ResetLastLoginReqTime();

        if(this.CurrentLoginState == LoginState.Online)
        {
            this.LogoutOutpost();
        }
    }

    public override void Release()
    {
        this.ClearOutpostCharacterDic();
        this.ClearOutpostNpcList();
        this.ResetLastLoginReqTime();
    }

	public override WorldControllerType Type { get { return WorldControllerType.OUTPOST; } }
    #endregion

	//---------------------------------------------------------------------------------------------------
	#region Unity methods
    private void Update()
    {
        //타운 상황에서만 동작
        if(WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.NONE)
            return;

		if (WorldMgr.Instance.PlayerInstance == null)
			return;

        if (WorldMgr.Instance.CurrentTownType != TownType.Outpost)
            return;
        
        if (TownController.Instance.IsTownFlying)
            return;

        // Lobby cameras recompute fading every frame. Any other camera restores full opacity once,
        // because SetVisibleOutpostCharacter sets every character to alpha 1 while
        // mAllVisibleCharacter is true.
        if (OrbitGameObject.Instance.GetCameraType() == OrbitGameObject.CameraType.TOWN_LOBBY_MALE
            || OrbitGameObject.Instance.GetCameraType() == OrbitGameObject.CameraType.TOWN_LOBBY_FEMALE)
        {
            mAllVisibleCharacter = false;
            this.SetVisibleOutpostCharacter();
        }
        else if (mAllVisibleCharacter == false)
        {
            mAllVisibleCharacter = true;
            this.SetVisibleOutpostCharacter();
        }
            
        // While not online, only the login retry runs and the method returns early, so no
        // characters spawn and no position is sent. Example: at 60 fps the timer passes 30 after
        // about 1800 frames, resets, and sends a login request unless chat uses reconnect packets.
        if (this.CurrentLoginState != LoginState.Online && GFrontServer.Instance.ChatServerConnected)
        {
            this.mLastSendLoginReqTime += Time.deltaTime;

            if (this.mLastSendLoginReqTime >= 30f)
            {
                this.ResetLastLoginReqTime();

                if (ChattingHelper.UseReconnectPacket() == false)
                {
                    this.SendOutpostLoginReqPacket();

                    if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
                    {
                        //ChageSceneBtn갱신
                        PageTown pageTown = M2.UI.GetCurrentPage<PageTown>();
                        pageTown.OutpostLoginIconRoot.UpdateIcon();
                    }
                }
            }

            return;
        }

        // Pending characters spawn each frame only while the outpost controller is the active one.
        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.OUTPOST)
        {
            this.SetOutpostCharacters();
        }

        this.RenewDetailInfos();

        //계속 위치 정보를 보냄
        this.mLastSendPositionTime += Time.deltaTime;

        //계속 위치를 가져옴
        Vector3 currentPosition = M2.Player.Instance.Tm.position;

        //전송할 위치와, 마지막으로 보낸 위치 거리를 구해서 특정 거리이상 떨어졌고, 패킷 보낸 시간을 구해서 좌표를 보냈으면 체크 안함
        //또는 오래 보고 있으면 무조건 보냄
        if (((currentPosition - this.mLastSendPosition).sqrMagnitude >= 0.25f
            && this.mLastSendPositionTime >= 0.35f) 
            || this.mLastSendPositionTime >= 595f)
        {
            // Reached when the player has moved at least 0.5 units (0.25 squared) and 0.35 seconds
            // have passed, or after 595 seconds regardless. Example: a 0.6 unit move 0.2 seconds
            // after a send waits until 0.35 seconds.
            this.mLastSendPosition = currentPosition;
            this.mLastSendPositionTime = 0f;

            CFOutpostPositionReqPacket sendPacket = new CFOutpostPositionReqPacket()
            {
                Position = currentPosition.ToSharedVector3()
            };

            GFrontServer.Instance.Send(sendPacket);
        }
    }
    #endregion
    //---------------------------------------------------------------------------------------------------
    public M2OutpostRemotePlayer GetOutpostCharacter(long pcDbId)
    {
        M2OutpostRemotePlayer outpostCharacter = null;
        this.mOutpostCharacterDic.TryGetValue(pcDbId, out outpostCharacter);
        return outpostCharacter;
    }

    public DetailInfo GetOutpostDetailInfo(long pcDbId)
    {
        DetailInfo detailInfo = null;
        this.mOutpostCharacterDetailInfoDic.TryGetValue(pcDbId, out detailInfo);
        return detailInfo;
    }

    //타겟 대상 반환
    public M2CharacterBase GetTarget(Transform pcTrans)
    {
        M2CharacterBase targetBase = null;
        float currentDistance = float.PositiveInfinity;

        // Returns the first NPC that InteractionSystem.IsNearest accepts with the shared
        // currentDistance; later NPCs are not checked.
        for (int i = 0; i < this.mOutpostNpcList.Count; i++)
        {
            M2OutpostNpc npc = this.mOutpostNpcList[i];
            //npc의 콜라이더로 클릭했으므로, HitInteresting을 체크할 필요없음

            if (InteractionSystem.Instance.IsNearest(pcTrans, npc.Tm, ref currentDistance) == false) continue;

            targetBase = npc;
            break;
        }

        return targetBase;
    }

	/// <summary>
	/// currentDistance carries across the loop. A character fades only if it is inside radius 2 and
	/// at least as close as every earlier faded one in iteration order. The rest, and every
	/// character while mAllVisibleCharacter is true, go back to alpha 1. Inside radius 1 the alpha
	/// is set on every call; between the two radii it is set only when Parts[0] differs.
	/// </summary>
	public void SetVisibleOutpostCharacter()
	{
        float currentDistance = float.PositiveInfinity;

        foreach (var data in mOutpostCharacterDic)
        {
            var target = data.Value;

            if (IsVisibleNearest(WorldMgr.Instance.PlayerInstance.Tm, target.Tm, ref currentDistance) == true && mAllVisibleCharacter == false)
            {
                // The alpha radii are squared to match the squared distance held in
                // currentDistance.
                if ((float)M2SharedConfig.Instance.OUTPOST_ALPHA_RADIUS_1 * (float)M2SharedConfig.Instance.OUTPOST_ALPHA_RADIUS_1 > currentDistance)
                {
                    target.PartsSystem.SetAlpha((float)M2SharedConfig.Instance.OUTPOST_ALPHA_VALUE_1);
                }
                else if ((float)M2SharedConfig.Instance.OUTPOST_ALPHA_RADIUS_2 * (float)M2SharedConfig.Instance.OUTPOST_ALPHA_RADIUS_2 > currentDistance)
                {
                    if (target.PartsSystem.Parts[0].GetAlpha() != (float)M2SharedConfig.Instance.OUTPOST_ALPHA_VALUE_2)
                    {
                        target.PartsSystem.SetAlpha((float)M2SharedConfig.Instance.OUTPOST_ALPHA_VALUE_2);
                    }
                }
            }
            else
            {
                if (target.PartsSystem.Parts[0].GetAlpha() != 1f)
                {
                    target.PartsSystem.SetAlpha(1f);
                }
            }
        }
    }

    /// <summary>
    /// Compares squared distances against radius 2 squared. When the target is no farther than
    /// currentDistance, it narrows currentDistance and returns true, so equal distances also pass.
    /// </summary>
    public bool IsVisibleNearest(Transform pcTrans, Transform targetTrans, ref float currentDistance)
    {
        float fAlpharRadius = (float)M2SharedConfig.Instance.OUTPOST_ALPHA_RADIUS_2;
        float fRadiusSquare = fAlpharRadius * fAlpharRadius;
        float distance = (pcTrans.position - targetTrans.position).sqrMagnitude;
        if (distance <= fRadiusSquare)
        {
            if (distance <= currentDistance)
            {
                currentDistance = distance;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Leaves at once when there is no spawn data. Otherwise it spawns NPCs for named function
    /// spawn points, one per frame, skipping any that fail to spawn. It then steps through
    /// InitOutpostCharacters, yielding a frame per step.
    /// </summary>
    public IEnumerator Co_Initialize()
    {
        SpawnData spawnData = this.mWorldMgr.SpawnData;
        if (spawnData == null) yield break;

        this.ClearOutpostNpcList();

        List<SpawnPointData> spawnPointList = SpawnDataUtil.GetSpawnPointsOfKind(spawnData, SpawnPointKind.Function);
        for (int i = 0; i < spawnPointList.Count; i++)
        {
            SpawnPointData spawnPoint = spawnPointList[i];
            if (spawnPoint.NpcName.IsNullOrEmtpyOrZero()) continue;

            M2OutpostNpc npc = this.mWorldMgr.SpawnOutpostNpc(spawnPoint.NpcName,
                                                              SpawnDataUtil.GetPosition(spawnPoint, 0.01f),
                                                              SpawnDataUtil.GetDirection(spawnPoint));
            if (npc == null) continue;

            this.mOutpostNpcList.Add(npc);
            yield return null;
        }
 
        yield return null;

        IEnumerator enumerator = this.InitOutpostCharacters();
        while (enumerator.MoveNext())
        {
            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// Does nothing without a front server connection. Otherwise it marks TryLogin before the
    /// request goes to the game server, and LoginOutpost later sets Online.
    /// </summary>
    public void SendOutpostLoginReqPacket(int channel = 0)
    {
        if (GFrontServer.Instance.Connected == false) return;

        ChattingHelper.ResetBroadCastPorundRank();

        this.CurrentLoginState = LoginState.TryLogin;

        GameServerSessionController gameServerSessionController = GGameServer.Instance;

        CGOutpostLoginReqPacket sendPacket = new CGOutpostLoginReqPacket()
        {
            Channel = channel
        };

        gameServerSessionController.Send(sendPacket);
    }

    public void SendOutpostChangeChannelReqPacket(int channel)
    {
        ChattingHelper.ResetBroadCastPorundRank();

        GameServerSessionController gameServerSessionController = GGameServer.Instance;

        CGChangeOutpostChannelReqPacket sendPacket = new CGChangeOutpostChannelReqPacket()
        {
            Channel = channel
        };

        gameServerSessionController.Send(sendPacket);
    }

    /// <summary>
    /// Ignored once online, so the entry position set by LoginOutpost is not overwritten.
    /// </summary>
    public void SetPlayerEnterPositionOffLine(Vector3 enterPos, Quaternion enterRot)
	{
        if (this.CurrentLoginState != LoginState.Online)
        {
            this.EnterPosition = enterPos;
            this.EnterRotation = enterRot;
        }
	}
	
    public void SetRenderInfo(RenderInfo renderInfo)
    {
        this.mRenderInfos.Add(renderInfo);
    }

    public void SetRenderInfos(List<RenderInfo> renderInfos)
    {
        this.mRenderInfos.AddRange(renderInfos);
    }

    /// <summary>
    /// Moves the buffer into mTempRenderInfos and clears it before spawning one character per
    /// frame. Infos that arrive meanwhile stay queued for SetOutpostCharacters.
    /// </summary>
    private IEnumerator InitOutpostCharacters()
    {
        if (this.mRenderInfos.Count == 0) yield break;

        this.mTempRenderInfos.AddRange(this.mRenderInfos);
        this.mRenderInfos.Clear();

        yield return null;

        for (int i = 0; i < this.mTempRenderInfos.Count; i++)
        {
            this.AddOutpostCharacter(this.mTempRenderInfos[i]);
            yield return null;
        }

        this.mTempRenderInfos.Clear();
    }

    private void SetOutpostCharacters()
    {
        if (this.mRenderInfos.Count == 0) return;

        for (int i = 0; i < this.mRenderInfos.Count; i++)
        {
            this.AddOutpostCharacter(this.mRenderInfos[i]);
        }

        this.mRenderInfos.Clear();
    }

    /// <summary>
    /// An existing character is updated in place. A failed spawn is not stored, so nothing is added
    /// for that id.
    /// </summary>
    private void AddOutpostCharacter(RenderInfo renderInfo)
    {
        M2OutpostRemotePlayer outpostCharacter = this.GetOutpostCharacter(renderInfo.PcId);
        if (outpostCharacter != null)
        {
            outpostCharacter.SetRenderInfo(renderInfo, false);
        }
        else
        {
            outpostCharacter = this.mWorldMgr.SpawnOutpostRemotePlayer(renderInfo);
            if (outpostCharacter != null)
            {
                this.mOutpostCharacterDic.Add(renderInfo.PcId, outpostCharacter);
            }
        }
    }

    /// <summary>
    /// Failed answers leave the cache alone. Otherwise the entry is refreshed or created, and its
    /// age restarts at zero.
    /// </summary>
    public void SetDetailInfo(GCDetailPcClassInfoAnsPacket packet)
    {
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            return;
        }

        long pcId = packet.PcId;

        var detailInfo = this.GetOutpostDetailInfo(pcId);
        if (detailInfo != null)
        {
            detailInfo.SetDetailInfo(packet);
        }
        else
        {
            detailInfo = new DetailInfo();
            detailInfo.SetDetailInfo(packet);

            this.mOutpostCharacterDetailInfoDic.Add(pcId, detailInfo);
        }
    }

    /// <summary>
    /// Wings are reset before each despawn. The collection is cleared after the loop, since it
    /// cannot change while being enumerated.
    /// </summary>
    public void ClearOutpostCharacterDic()
    {
        foreach(var item in this.mOutpostCharacterDic)
        {
            item.Value.PartsSystem.ResetWingVisible(0f);
            this.mWorldMgr.DespawnObject(item.Value);
        }

        this.mOutpostCharacterDic.Clear();
    }
    
    public void ClearOutpostNpcList()
    {
        for (int i = 0; i < this.mOutpostNpcList.Count; i++)
        {
            this.mWorldMgr.DespawnObject(this.mOutpostNpcList[i]);
        }

        this.mOutpostNpcList.Clear();
    }

    /// <summary>
    /// For a character not yet spawned, this updates its pending render info so it appears at the
    /// latest position; an id found in neither place is ignored. The visibility passed to
    /// SetDestination requires both the unit root and the character to be active.
    /// </summary>
    public void SetDestinationOutpostCharacter(long pcId, Vector3 pos)
    {
        if (this.mOutpostCharacterDic.ContainsKey(pcId) == false)
        {
            for(int i = 0; i < this.mRenderInfos.Count; i++)
            {
                if(this.mRenderInfos[i].PcId == pcId)
                {
                    this.mRenderInfos[i].Position = pos.ToSharedVector3();
                    break;
                }
            }
            return;
        }

        if (this.mOutpostCharacterDic.ContainsKey(pcId))
        {
            bool isVisible = WorldMgr.Instance.UnitRoot.gameObject.activeSelf && this.mOutpostCharacterDic[pcId].gameObject.activeSelf;

            this.mOutpostCharacterDic[pcId].SetDestination(pos, isVisible);
        }
    }

    /// <summary>
    /// A message for the local player's id goes to the player; ids without a spawned character are
    /// ignored.
    /// </summary>
    public void ShowBalloonMessage(long pcId, string message)
    {
        if(Player.Instance.PcDbId == pcId)
        {
            M2.Player.Instance.ShowBalloonMessage(message, ChatChannelType.GuildSay);
        }
        else
        {
            if (this.mOutpostCharacterDic.ContainsKey(pcId) == false) return;

            this.mOutpostCharacterDic[pcId].ShowBalloonMessage(message, ChatChannelType.GuildSay);
        }
    }

    public void RemoveOutpostCharacter(long pcId)
    {
        if (this.mOutpostCharacterDic.ContainsKey(pcId))
        {
            this.mWorldMgr.DespawnObject(this.mOutpostCharacterDic[pcId]);
            this.mOutpostCharacterDic.Remove(pcId);
        }
    }

    /// <summary>
    /// Always turns on ForceSetVisible and sets ForceInvisible to the opposite of isVisible;
    /// SetOutpostNpcVisible does the same for NPCs.
    /// </summary>
    public void SetRemotePlayerVisible(bool isVisible)
    {
        foreach (var item in this.mOutpostCharacterDic)
        {
            M2OutpostRemotePlayer character = item.Value;
            character.ForceSetVisible = true;
            if (isVisible)
                character.ForceInvisible = false;
            else
                character.ForceInvisible = true;
        }
    }

    public void SetOutpostNpcVisible(bool isVisible)
    {
        for (int i = 0; i < this.mOutpostNpcList.Count; i++)
        {
            M2OutpostNpc character = this.mOutpostNpcList[i];

            character.ForceSetVisible = true;
            if (isVisible)
                character.ForceInvisible = false;
            else
                character.ForceInvisible = true;
        }
    }

    /// <summary>
    /// Returns early when nothing changes. Otherwise it toggles the Back parts on the local player
    /// and on each currently spawned character.
    /// </summary>
    public void SetShowWing(bool show)
    {
        if (ShowWing == show)
            return;

        ShowWing = show;

        M2.Player.Instance.PartsSystem.SetVisibleParts(PartsNameDef.Back, show);
        foreach (var character in mOutpostCharacterDic)
        {
            character.Value.PartsSystem.SetVisibleParts(PartsNameDef.Back, show);
        }
    }

    public void ResetLastLoginReqTime()
    {
        this.mLastSendLoginReqTime = 0f;
    }

    /// <summary>
    /// Ages every entry by one frame through IsExpired. It collects expired keys first and removes
    /// them afterwards, because a Dictionary cannot be modified while it is being enumerated.
    /// </summary>
    void RenewDetailInfos()
    {
        if (mOutpostCharacterDetailInfoDic.Count <= 0)
            return;

        mDetailInfoChecker.Clear();

        foreach (var item in mOutpostCharacterDetailInfoDic)
        {
            if (item.Value.IsExpired() == true)
                mDetailInfoChecker.Add((long) item.Key);
        }

        foreach (var item in mDetailInfoChecker)
        {
            mOutpostCharacterDetailInfoDic.Remove(item);
        }
    }

    /// <summary>
    /// Only works for spawned characters. A cache entry younger than 60 seconds opens the page at
    /// once; a missing or older entry sends a request whose answer reaches ShowDetailInfo through
    /// HandlePacket.
    /// </summary>
    public void TryShowDetailInfo(long pcDbId)
    {
        if (this.mOutpostCharacterDic.ContainsKey(pcDbId) == false)
            return;

        if (this.mOutpostCharacterDetailInfoDic.ContainsKey(pcDbId) && !mOutpostCharacterDetailInfoDic[pcDbId].IsOutOfDate())
        {
            PageOutpostDetailInfo.PageData pageData = new PageOutpostDetailInfo.PageData(pcDbId);
            M2.UI.PushAdditivePage(UIPageKind.Page_Outpost_DetailInfo, pageData); 
        }
        else
        {
            GameServerSessionController gameServerSessionController = GGameServer.Instance;

            var request = new CGDetailPcClassInfoReqPacket()
            {
                PcId = pcDbId
            };

            gameServerSessionController.Send(request, this.HandlePacket);
        }
    }

    /// <summary>
    /// Ignores the answer if the character despawned in the meantime. On error, a still-cached
    /// entry between 60 and 70 seconds old opens the page anyway; with no entry, a system error
    /// dialog is shown.
    /// </summary>
    private void ShowDetailInfo(GCDetailPcClassInfoAnsPacket packet)
    {
        if (this.mOutpostCharacterDic.ContainsKey(packet.PcId) == false)
            return;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            PageOutpostDetailInfo.PageData pageData = new PageOutpostDetailInfo.PageData(packet.PcId);
            M2.UI.PushAdditivePage(UIPageKind.Page_Outpost_DetailInfo, pageData); 
        }
        else if (this.mOutpostCharacterDetailInfoDic.ContainsKey(packet.PcId))
        {
            PageOutpostDetailInfo.PageData pageData = new PageOutpostDetailInfo.PageData(packet.PcId);
            M2.UI.PushAdditivePage(UIPageKind.Page_Outpost_DetailInfo, pageData); 
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    public void LoginOutpost(long channel, Vector3 enterPosition)
    {
        this.OutpostChannel = channel;
        this.EnterPosition = enterPosition;

        this.CurrentLoginState = LoginState.Online;
    }

    /// <summary>
    /// Clears characters and sends the logout packet before setting Offline and channel 0.
    /// </summary>
    public void LogoutOutpost()
    {
        Player.Instance.ClearHighestProudRank();
        this.ClearOutpostCharacterDic();

        GameServerSessionController gameServerSessionController = GGameServer.Instance;

        CGOutpostLogoutReqPacket sendPacket = new CGOutpostLogoutReqPacket();

        gameServerSessionController.Send(sendPacket);

        this.CurrentLoginState = LoginState.Offline;
        this.OutpostChannel = 0L;
    }

    /// <summary>
    /// 이 함수로 받은 리스트는 풀링되어 있지 않은 리스트이다.
    /// </summary>
    public List<SpawnPointData> GetFunctionHaveNpc()
    {
        // Returns null rather than an empty list when there is no spawn data. Otherwise it keeps
        // named function spawn points whose table entry parses to a function other than None.
        List<SpawnPointData> functionNpc = new List<SpawnPointData>();

        SpawnData spawnData = this.mWorldMgr.SpawnData;
        if (spawnData == null) return null;

        List<SpawnPointData> spawnPointList = SpawnDataUtil.GetSpawnPointsOfKind(spawnData, SpawnPointKind.Function);
        for (int i = 0; i < spawnPointList.Count; i++)
        {
            SpawnPointData spawnPoint = spawnPointList[i];
            if (spawnPoint.NpcName.IsNullOrEmtpyOrZero()) continue;

            //기능 캐릭터 대상
            NPC_Spawn_Data npcSpawnData = M2TableDB.NPC_Spawn.GetDataByNAME(spawnPoint.NpcName);
            NpcFunction_Type function = npcSpawnData.FUNCTION_TYPE.ToEnumFast<NpcFunction_Type>(NpcFunction_Type.None);
            if (function == NpcFunction_Type.None) continue;

            functionNpc.Add(spawnPoint);
        }

        return functionNpc;
    }

    /// <summary>
    /// Returns the position of the first function NPC whose function matches, or Vector4.zero when
    /// there is no spawn data or no match.
    /// </summary>
    public Vector4 GetFunctionCharacterPath(NpcFunction_Type function)
    {
        SpawnData spawnData = this.mWorldMgr.SpawnData;
        if (spawnData == null) return Vector4.zero;

        List<SpawnPointData> spawnPointList = this.GetFunctionHaveNpc();

        for (int i = 0; i < spawnPointList.Count; i++)
        {
            NPC_Spawn_Data npcSpawnData = M2TableDB.NPC_Spawn.GetDataByNAME(spawnPointList[i].NpcName);
            NpcFunction_Type mFunction = npcSpawnData.FUNCTION_TYPE.ToEnumFast<NpcFunction_Type>(NpcFunction_Type.None);

            if (mFunction == function)
            {
                return SpawnDataUtil.GetPosition(spawnPointList[i], 0.01f);
            }
        }

        return Vector4.zero;
    }

    public M2CharacterBase GetPCTarget(long pcId)
    {
        if(this.mOutpostCharacterDic.ContainsKey(pcId))
        {
            return this.mOutpostCharacterDic[pcId];
        }

        return null;
    }

    /// <summary>
    /// Unpacks a batched answer and dispatches each contained packet by id. Only detail-info
    /// answers are handled; others are skipped.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var responsePacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < responsePacket.ResultList.Count; i++)
        {
            PacketBase packetBase = responsePacket.ResultList[i];

            switch ((CGPacketId)packetBase.PacketId)
            {
                //상세보기 개인
                case CGPacketId.GC_DetailPcClassInfoAnsPacketId:
                    DetailPcClassInfoAnsPacketHandler(packetBase);
                    break;
            }
        }
    }

    private void DetailPcClassInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDetailPcClassInfoAnsPacket responsePacket = recvedPacket as GCDetailPcClassInfoAnsPacket;

        this.ShowDetailInfo(responsePacket);
    }
	#endregion
}
