/*
 * Keeps the network sync state for one combat character, sends its battle request packets and
 * applies remote updates to it. UpdateNetworkPosition is called repeatedly. It adds each frame's
 * delta time to a timer and, for a server-side owner that is idle or moving, asks TrySyncPosition
 * whether a destination sync is due. That call only marks a sync as pending and stores an offset.
 * SendSyncDestinationReqPacket then sends the current position plus that offset and clears the
 * pending state. The other Send methods stamp packets with RepSpawnSlotId, and the Remote methods
 * apply incoming state to Owner.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Network;
using M2Share;
using M2Share.Packet.CBPacket;
using UnityEngine;

public class M2CharacterNetworkInfo
{
	/// <summary>
	/// Owner is set only here, and every other method acts on it, so most of them return early when
	/// it is null.
	/// </summary>
	public M2CharacterNetworkInfo(M2CombatCharacterBase target)
	{
		this.Owner = target;
	}

	/// <summary>
	/// Changes only through SetSyncOwnerReplaced, and only while Disconnected is true.
	/// </summary>
	public bool SyncOwnerReplaced { get; private set; }

	/// <summary>
	/// Clears only the disconnect and replacement flags; a pending sync, its offset and the timer
	/// are left as they are.
	/// </summary>
	public void InitCharacterNetworkInfo()
	{
		this.Disconnected = false;
		this.SyncOwnerReplaced = false;
	}

	/// <summary>
	/// Sends nothing itself: returning true means a sync is now pending, to be sent by the next
	/// SendSyncDestinationReqPacket.
	/// </summary>
	public bool TrySyncPosition(Vector3 distance, float timeInterval, float distInterval = 0f)
	{
		if (this.Owner == null)
		{
			return false;
		}
		if (!LevelController.Instance.EnableAI)
		{
			return false;
		}
		if (this.Owner.IsDead)
		{
			return false;
		}
		if (this.Owner.MoveSystem.State == MoveState.Action || this.Owner.MoveSystem.State == MoveState.Force)
		{
			return false;
		}
		// Both thresholds must pass, with distance compared squared. Example with 0.35 s and 0.5:
		// after 0.4 s and 0.6 units moved, 0.36 >= 0.25, so the sync is marked pending. A
		// distInterval of 0 lets any position pass, even an unchanged one.
		if (this.NetworkSendPostionTime >= timeInterval && (this.Owner.Tm.position - this.NetworkSendPosition).sqrMagnitude >= distInterval * distInterval)
		{
			this.mSyncDestinationFlag = true;
			this.NetworkDistanceVector = distance;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Skips every check in TrySyncPosition, and the forced flag also lets the next send bypass
	/// IsAbleToSendActionNetwork.
	/// </summary>
	public void ForcedTrySyncPosition(Vector3 distance)
	{
		this.mForcedSyncDestinationFlag = true;
		this.mSyncDestinationFlag = true;
		this.NetworkDistanceVector = distance;
	}

	public void UpdateNetworkPosition()
	{
		if (this.Owner == null)
		{
			return;
		}
		// The timer grows until a send resets it, so it measures time since the last sent
		// destination.
		this.NetworkSendPostionTime += TimeUtil.DeltaTime;
		if (this.Owner.MoveSystem.State == MoveState.Idle)
		{
			this.IdleSyncPosition();
		}
		else if (this.Owner.MoveSystem.State == MoveState.Move)
		{
			this.MovingSyncPosition();
		}
		this.PreMoveState = this.Owner.MoveSystem.State;
		// Runs whatever the move state, so a sync marked earlier or by ForcedTrySyncPosition is
		// also sent here.
		this.SendSyncDestinationReqPacket();
	}

	private void IdleSyncPosition()
	{
		if (this.Owner == null)
		{
			return;
		}
		if (this.Owner.IsServer())
		{
			this.TrySyncPosition(Vector3.zero, 0.35f, 0.5f);
		}
	}

	private void MovingSyncPosition()
	{
		if (this.Owner == null)
		{
			return;
		}
		if (this.Owner.IsServer())
		{
			// Sends a point ahead of the character: facing (0,0,1) gives a destination of position
			// + (0,0,1.575).
			this.TrySyncPosition(this.Owner.Tm.forward * 1.575f, 0.35f, 0.5f);
		}
	}

	private bool IsAbleToSendActionNetwork()
	{
		// Same gates as TrySyncPosition, minus the move-state check.
		return !(this.Owner == null) && LevelController.Instance.EnableAI && !this.Owner.IsDead;
	}

	public void SendSyncDestinationReqPacket()
	{
		if (!this.mSyncDestinationFlag)
		{
			return;
		}
		if (!this.mForcedSyncDestinationFlag && !this.IsAbleToSendActionNetwork())
		{
			return;
		}
		// The destination is taken from the position at send time, not from when the sync was
		// marked pending.
		this.NetworkSendPosition = this.Owner.transform.position + this.NetworkDistanceVector;
		this.NetworkSendPostionTime = 0f;
		CBSyncDestinationReqPacket cbsyncDestinationReqPacket = new CBSyncDestinationReqPacket();
		cbsyncDestinationReqPacket.CasterIndex = this.RepSpawnSlotId;
		cbsyncDestinationReqPacket.Destination = this.NetworkSendPosition.ToSharedVector3();
		GBattleServer.Instance.Send(cbsyncDestinationReqPacket, null, null, null, -1, true);
		// Clearing the offset and both flags means each pending mark produces one packet.
		this.NetworkDistanceVector = Vector3.zero;
		this.mSyncDestinationFlag = false;
		this.mForcedSyncDestinationFlag = false;
	}

	public void SendTryAttackReqPacket(int comboIdx, int syncId, int targetId)
	{
		if (!this.IsAbleToSendActionNetwork())
		{
			return;
		}
		CBTryAttackReqPacket cbtryAttackReqPacket = new CBTryAttackReqPacket();
		cbtryAttackReqPacket.CasterIndex = this.RepSpawnSlotId;
		cbtryAttackReqPacket.Position = this.Owner.transform.position.ToSharedVector3();
		// Only the yaw is sent; pitch and roll are dropped.
		cbtryAttackReqPacket.Rotation = this.Owner.transform.rotation.eulerAngles.y;
		cbtryAttackReqPacket.ComboIndex = comboIdx;
		cbtryAttackReqPacket.SyncId = syncId;
		cbtryAttackReqPacket.TargetId = targetId;
		GBattleServer.Instance.Send(cbtryAttackReqPacket, null, null, null, -1, true);
	}

	public void SendSpawnPetReqPacket()
	{
		if (!this.IsAbleToSendActionNetwork())
		{
			return;
		}
		CBSpawnPetReqPacket cbspawnPetReqPacket = new CBSpawnPetReqPacket();
		cbspawnPetReqPacket.CasterIndex = this.RepSpawnSlotId;
		cbspawnPetReqPacket.Position = this.Owner.transform.position.ToSharedVector3();
		cbspawnPetReqPacket.Rotation = this.Owner.transform.rotation.eulerAngles.y;
		GBattleServer.Instance.Send(cbspawnPetReqPacket, null, null, null, -1, true);
	}

	public void SendDespawnPetReqPacket()
	{
		if (!this.IsAbleToSendActionNetwork())
		{
			return;
		}
		CBDespawnPetReqPacket cbdespawnPetReqPacket = new CBDespawnPetReqPacket();
		cbdespawnPetReqPacket.CasterIndex = this.RepSpawnSlotId;
		GBattleServer.Instance.Send(cbdespawnPetReqPacket, null, null, null, -1, true);
	}

	public void SendPlayKnockdownReqPacket()
	{
		if (!this.IsAbleToSendActionNetwork())
		{
			return;
		}
		CBPlayKnockdownReqPacket cbplayKnockdownReqPacket = new CBPlayKnockdownReqPacket();
		cbplayKnockdownReqPacket.CasterIndex = this.RepSpawnSlotId;
		cbplayKnockdownReqPacket.Position = this.Owner.transform.position.ToSharedVector3();
		cbplayKnockdownReqPacket.Rotation = this.Owner.transform.rotation.eulerAngles.y;
		GBattleServer.Instance.Send(cbplayKnockdownReqPacket, null, null, null, -1, true);
	}

	public void RemotePlayKnockdown(Vector3 pos, float rotY)
	{
		if (this.Owner == null)
		{
			return;
		}
		// A remote knockdown is ignored unless the local action state is already Knockdown.
		if (this.Owner.ActionSystem.State != ActionState.Knockdown)
		{
			return;
		}
		WorldMgr.PlaceOnGround(this.Owner.gameObject, pos, this.Owner.gameObject.transform.rotation, 1f, true);
		// PlaceOnGround keeps the old rotation, so the remote yaw is applied afterwards.
		this.Owner.transform.rotation = Quaternion.Euler(0f, rotY, 0f);
		this.Owner.AnimSystem.StartKnockdown();
	}

	public void RemoteMoveDestination(Vector3 dest)
	{
		if (this.Owner == null)
		{
			return;
		}
		this.Owner.MoveSystem.SetDestination(dest, MoveSyncType.Realtime);
	}

	/// <summary>
	/// Searches every active character list by RoomObjId. It returns null when targetId is 0 or
	/// nothing matches, and then the given yaw is used instead of facing a target.
	/// </summary>
	public M2CombatCharacterBase RemoteLookAt(float rotY, int targetId)
	{
		if (this.Owner == null)
		{
			return null;
		}
		M2CombatCharacterBase m2CombatCharacterBase = null;
		if (targetId != 0)
		{
			Dictionary<int, List<M2CombatCharacterBase>> activeCharacterList = LevelController.Instance.ActiveCharacterList;
			using (Dictionary<int, List<M2CombatCharacterBase>>.Enumerator enumerator = activeCharacterList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, List<M2CombatCharacterBase>> keyValuePair = enumerator.Current;
					List<M2CombatCharacterBase> value = keyValuePair.Value;
					for (int i = 0; i < value.Count; i++)
					{
						if (value[i].RoomObjId == targetId)
						{
							m2CombatCharacterBase = value[i];
							// Leaves only the inner loop; the outer loop still goes through the
							// remaining lists.
							break;
						}
					}
				}
			}
		}
		if (m2CombatCharacterBase != null)
		{
			this.Owner.LookAt(m2CombatCharacterBase.Tm);
		}
		else
		{
			this.Owner.transform.rotation = Quaternion.Euler(0f, rotY, 0f);
		}
		return m2CombatCharacterBase;
	}

	public void RemoteSlideAction(Vector3 pos, M2CombatCharacterBase target)
	{
		this.Owner.MoveSystem.SlideAction(pos, target, 0.2f);
	}

	public void RemoteForcePosition(Vector3 pos)
	{
		// Snaps only when the character is more than 5 units off (25 is 5 squared). For example, 4
		// units gives 16, so the character is left in place.
		float sqrMagnitude = (this.Owner.Tm.position - pos).sqrMagnitude;
		if (sqrMagnitude > 25f)
		{
			WorldMgr.PlaceOnGround(this.Owner.gameObject, pos, this.Owner.gameObject.transform.rotation, 1f, true);
		}
	}

	public void RemoteTryAttack(Vector3 pos, float rotY, int comboIdx, int syncId, int targetId)
	{
		if (this.Owner == null)
		{
			return;
		}
		// Order matters: face the target first, then slide toward pos with that target, then start
		// the attack.
		M2CombatCharacterBase nearestTarget = this.RemoteLookAt(rotY, targetId);
		this.RemoteSlideAction(pos, nearestTarget);
		this.Owner.NetTryAttack(syncId, comboIdx);
	}

	public void RemoteDespawnPet()
	{
		if (this.Owner == null)
		{
			return;
		}
		if (this.Owner.Type != M2ObjectType.Pet)
		{
			return;
		}
		// Despawn starts only when the summon manager has data for this pet's ObjectKey.
		SummonData summonData = LevelController.Instance.SummonManager.GetSummonData(this.Owner.ObjectKey);
		if (summonData != null)
		{
			this.Owner.AISystem.ChangeState(CharacterAIState.DESPAWN);
		}
	}

	public void RemoteSpawnPet(Vector3 pos, float rotY)
	{
		if (this.Owner == null)
		{
			return;
		}
		if (this.Owner.Type != M2ObjectType.Pet)
		{
			return;
		}
		SummonData summonData = LevelController.Instance.SummonManager.GetSummonData(this.Owner.ObjectKey);
		if (this.Owner.IsAlive)
		{
			this.Owner.AnimSystem.ResetAnimation();
		}
		// An inactive pet stores the position and yaw in its summon data instead. An active one is
		// placed on the ground at once.
		if (!this.Owner.gameObject.activeInHierarchy)
		{
			if (summonData != null)
			{
				summonData.SetRemoteSummonData(pos, rotY);
			}
		}
		else
		{
			WorldMgr.PlaceOnGround(this.Owner.gameObject, pos, rotY, true);
		}
	}

	public void RemoteDead()
	{
		if (this.Owner == null)
		{
			return;
		}
		// The guard keeps ForceKill from running on an owner that is already dead.
		if (!this.Owner.IsDead)
		{
			this.Owner.ForceKill();
		}
	}

	public void SetSyncOwnerReplaced(bool replaced)
	{
		if (!this.Disconnected)
		{
			return;
		}
		// When replacement ends (true to false), any pending sync is flushed at once rather than
		// waiting for the next update.
		if (this.SyncOwnerReplaced && !replaced)
		{
			this.SendSyncDestinationReqPacket();
		}
		this.SyncOwnerReplaced = replaced;
	}

	[NonSerialized]
	public float NetworkSendPostionTime;

	[NonSerialized]
	public Vector3 NetworkSendPosition;

	[NonSerialized]
	public Vector3 NetworkDistanceVector;

	[NonSerialized]
	public short BattleRoomSlotId;

	/// <summary>
	/// Sent as CasterIndex in every outgoing packet built here.
	/// </summary>
	[NonSerialized]
	public byte RepSpawnSlotId;

	[NonSerialized]
	public MoveState PreMoveState = MoveState.Idle;

	[NonSerialized]
	public M2CombatCharacterBase Pet;

	[NonSerialized]
	public BattleTeamType Team;

	[NonSerialized]
	private M2CombatCharacterBase Owner;

	[NonSerialized]
	private bool mSyncDestinationFlag;

	[NonSerialized]
	private bool mForcedSyncDestinationFlag;

	[NonSerialized]
	public bool Disconnected;
}
