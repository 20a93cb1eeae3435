/*
 * Drives a character's NavMeshAgent through four movement states, and Update picks each state's
 * per-frame handler by the State value. Move supplies a per-frame velocity, SetDestination starts
 * pathing, SetAction sets a timed lock and SetForce sets a curve-shaped push; the Can* properties
 * decide which of these the current state accepts. LateUpdate then applies any overlap correction
 * another character requested and any stop reserved during the frame. Coroutines add warp-based
 * interpolation and timed slides.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class CharacterMoveSystem : CharacterSystemBase
{
	private enum MoveType
	{
		Velocity,
		Destination
	}

	private struct StateHandlerSet
	{
		public System.Action update;
	}

	public System.Action<MoveState, MoveState> OnStateChanged;
	public NavMeshAgent Agent;
	public float Duration;    // State.Action, State.Force

	private AnimationCurve mforceMoveCurve;
	private M2CharacterBase mOwner;
	private bool mReservedStop;
	private float mSpeed = 1.0f;
	private float mSpeedInterpolation = 1.0f;
	private float mStateStartTime;
	private int mAvoidancePriority;
	public  bool FixedAvoidance = false;   // 우선순위 고정.
	private MoveType mMoveType;
	private float mNextTransitionTime;
	private int mFrameCount;

	public MoveState State { get; private set; }
	/// <summary>
	/// Reading gives the base speed times the realtime-sync factor set in SetAgentDestination;
	/// writing sets only the base and agent speed and leaves that factor unchanged.
	/// </summary>
	public float Speed
	{
		get
		{
			return mSpeed * mSpeedInterpolation;
		}
		set
		{
			mSpeed = value;
			Agent.speed = mSpeed;
		}
	}
	public int AvoidancePriority
	{
		get
		{
			return Agent.avoidancePriority;
		}
		set
		{
			mAvoidancePriority = value;
			Agent.avoidancePriority = value;
		}
	}
	public float Radius
	{
		get
		{
			return Agent.radius;
		}
		set
		{
			Agent.radius = value;
		}
	}
	public float StateDuration
	{
		get
		{
			return Time.time - mStateStartTime;
		}
	}
	public bool EnableAvoidance
	{
		get
		{
			return Agent.obstacleAvoidanceType != ObstacleAvoidanceType.NoObstacleAvoidance;
		}
	}
	public bool ForceStopCurFx
	{
		get; private set;
	}
	public Vector3 Velocity
	{
		get; private set;
	}
	public Vector3 Destination
	{
		get
		{
			return Agent.destination;
		}
		set
		{
			SetDestination(value, MoveSyncType.None);
		}
	}
	public float Timer
	{
		get; private set;
	}
	public bool IsOnGround
	{
		get
		{
			return Agent.baseOffset <= 0.2f;
		}
	}
	public bool CanMove
	{
		get
		{
			return State == MoveState.None || State == MoveState.Move;
		}
	}
	public bool CanAction
	{
		get
		{
			// CanAction and CanStop compare MoveState numerically, so its declared order matters
			// as much as its names.
			return State < MoveState.Action;
		}
	}
	public bool CanForce
	{
		get
		{
			return true;
		}
	}
	public bool CanStop
	{
		get
		{
			return State < MoveState.Force;
		}
	}

	private StateHandlerSet[] mStateHandlerSets;

	public CharacterMoveSystem()
	{
		// Update indexes this array by the integer value of State, so the entries must follow
		// MoveState's numeric order.
		StateHandlerSet[] sets =
			{
				new StateHandlerSet() { update = UpdateIdle },
				new StateHandlerSet() { update = UpdateMove },
				new StateHandlerSet() { update = UpdateAction },
				new StateHandlerSet() { update = UpdateForce },
			};
		mStateHandlerSets = sets;
	}

	public override void InitComponent()
	{
		base.InitComponent();
		mOwner = GetComponent<M2CharacterBase>();

		Agent = gameObject.SafeGetComponent<NavMeshAgent>();
		Agent.enabled = true;
		Agent.radius = 0.5f;
		Agent.speed = mSpeed;
		Agent.angularSpeed = 12000;
		Agent.height = 1.5f;
		Agent.baseOffset = 0;
		Agent.obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		AvoidancePriority = 50;

		mforceMoveCurve = AnimationCurveUtil.MakeCurve(1.75f, 0f);
		FixedAvoidance = false;
	}

	public void SetEnable(bool enable)
	{
		this.enabled = enable;
	}

	public void Reset()
	{
		ChangeState(MoveState.None);
		Velocity = Vector3.zero;
		Duration = 0;
		Timer = 0;

		if (Agent != null && Agent.isOnNavMesh)
		{
			Agent.ResetPath();
		}
	}

	public void Stop(bool immediately = false)
	{
		if (!CanMove)
			return;

		StopMove(immediately);
		ChangeState(MoveState.None);
	}

	public void StopMove(bool immediately = false)
	{
		mReservedStop = true;
		if (immediately)
		{
			UpdateStop();
		}
	}

	public void Move(Vector3 dir)
	{
		if (!CanMove)
			return;

		if (dir.sqrMagnitude <= 1e-06f)
		{
			ChangeState(MoveState.None);
			return;
		}

		// UpdateMove consumes Velocity once and then zeroes it, so Move must be called every frame
		// to keep walking; the reserved stop makes the following LateUpdate clear any agent path
		// and velocity.
		mReservedStop = true;
		mMoveType = MoveType.Velocity;
		Velocity = dir * mSpeed;
		ChangeState(MoveState.Move);
	}

	public void SetDestination(Vector3 pos, MoveSyncType sync = MoveSyncType.None)
	{
		if (!CanMove)
			return;

		// Clears a pending stop so LateUpdate does not cancel the path set here.
		mReservedStop = false;
		mMoveType = MoveType.Destination;
		SetAgentDestination(pos, sync);
		ChangeState(MoveState.Move);
	}

	private void UpdateIdle()
	{

	}

	private void UpdateMove()
	{
		if (Tm.position.y > 1000000f || Tm.position.y < -1000000f)
			Tm.position += Random.insideUnitSphere * 0.001f;

		float magnitude = 0;
		if (mMoveType == MoveType.Velocity)
		{
			if (Velocity == Vector3.zero)
			{
				ChangeState(MoveState.None);
			}
			else
			{
				magnitude = Velocity.magnitude / Speed;
				MoveAgent(Velocity * Time.deltaTime * mOwner.TimeScale);
				Rotate(Velocity);
				Velocity = Vector3.zero;
			}
		}
		else if (mMoveType == MoveType.Destination && Agent.hasPath)
		{
			Vector3 distToGoal = Vector3.zero;
			Vector3 dest;
			// On a partial or invalid path the agent heads for the steering corner. If that corner
			// and the destination lie on opposite sides along one axis while both line up on the
			// other, the path is requested again.
			if (Agent.pathStatus != NavMeshPathStatus.PathComplete)
			{
				dest = Agent.steeringTarget;
				if (!VectorUtil.Approximate(Agent.destination, Agent.steeringTarget))
				{
					Vector3 toSteering = Agent.steeringTarget - Tm.position;
					Vector3 toDestination = Agent.destination - Tm.position;
					if ((M2Math.Approximate(toSteering.x, 0, 1e-05f)
						&& M2Math.Approximate(toDestination.x, 0, 1e-05f)
						&& toSteering.z * toDestination.z < 0)
					  || (M2Math.Approximate(toSteering.z, 0, 1e-05f)
						&& M2Math.Approximate(toDestination.z, 0, 1e-05f)
						&& toSteering.x * toDestination.x < 0))
					{
						dest = Agent.destination;
						Agent.ResetPath();
						Agent.SetDestination(dest);
						Agent.isStopped = false;
					}
				}
			}
			else
			{
				dest = Agent.destination;
			}

			distToGoal = dest - Tm.position;
			// Arrival needs to be within 0.1 units (0.01 squared) of the real destination, so
			// reaching an intermediate steering corner never ends the move.
			if (distToGoal.sqrMagnitude <= 0.01f && VectorUtil.Approximate(dest, Agent.destination))
			{
				SetEnableAvoidance(true);
				ChangeState(MoveState.None);
				return;
			}

			Agent.velocity = distToGoal.normalized * Speed * mOwner.TimeScale;
			distToGoal.y = 0;
			Tm.rotation = Quaternion.LookRotation(distToGoal);
			mOwner.NetworkDestDir = distToGoal.normalized;
			if (mOwner.Type == M2ObjectType.Pc)
				OrbitGameObject.Instance.UpdateDestinationRevolve(distToGoal.normalized);

			magnitude = Speed;
		}

		mOwner.AnimSystem.SetMove(magnitude);
	}

	public void SetAction(float duration, bool ignoreNavAgent = false, bool force = false)
	{
		if (!force && !CanAction)
			return;

		// Recording the start frame keeps UpdateAction from ending the action in the frame it
		// began, even for a zero duration.
		mFrameCount = Time.frameCount;
		Duration = duration;
		Timer = 0f;
		mOwner.AnimSystem.ResetMove();
		SetEnableAvoidance(!ignoreNavAgent);
		ChangeState(MoveState.Action);
	}

	private void UpdateAction()
	{
		// Action time scales with TimeScale and AttackUpdateSpeed; e.g. with TimeScale 1,
		// AttackUpdateSpeed 1.5 and Duration 0.6, the action ends after 0.4 real seconds.
		Timer += Time.deltaTime * mOwner.TimeScale * mOwner.AttackUpdateSpeed;
		if (Timer >= Duration && mFrameCount != Time.frameCount)
		{
			ChangeState(MoveState.None);
		}
	}

	public void ApplyRootMotion(Vector3 deltaPosition)
	{
		MoveAgent(deltaPosition);
	}

	public void SetForce(Vector3 distance, float duration, bool stopCurFx = false, float nextTransitionTime = 0)
	{
		if (!CanForce)
			return;

		// When this interrupts an action (without stopCurFx) or another force, the old remaining
		// time is carried into a motionless second phase. It must read Duration and Timer before
		// they are overwritten below; e.g. old Duration 1.0, Timer 0.3 and a new duration of 0.4
		// give 1.0 - 0.7 = 0.3.
		if ((State == MoveState.Action && !stopCurFx) || State == MoveState.Force)
		{
			nextTransitionTime = Mathf.Max(nextTransitionTime, this.Duration - (Timer + duration));
		}

		ForceStopCurFx = stopCurFx;
		mNextTransitionTime = nextTransitionTime;
		Velocity = distance;
		Duration = duration;
		Timer = 0f;
		mOwner.AnimSystem.SetMove(0f);
		ChangeState(MoveState.Force);
	}

	/// <summary>
	/// Holds the Force state for the given duration without displacement; unlike the overload
	/// above, it skips the CanForce check and has no follow-up phase.
	/// </summary>
	public void SetForce(float duration, bool stopCurFx = false)
	{
		ForceStopCurFx = stopCurFx;
		mNextTransitionTime = 0;
		Velocity = Vector3.zero;
		Duration = duration;
		Timer = 0f;
		ChangeState(MoveState.Force);
	}

	private void UpdateForce()
	{
		float prevtimer = Timer;
		// Force time uses plain deltaTime, not scaled by TimeScale as the action and move timers
		// are.
		Timer += Time.deltaTime;
		if (Timer >= Duration)
		{
			// A positive follow-up time starts a second, motionless Force phase instead of ending
			// the state.
			if (mNextTransitionTime > 0)
			{
				Velocity = Vector3.zero;
				Duration = mNextTransitionTime;
				Timer = 0f;
				mNextTransitionTime = 0;
			}
			else
			{
				ChangeState(MoveState.None);
			}
		}
		else if (Velocity != Vector3.zero)
		{
			// Each frame moves by Velocity times the curve's change between the previous and
			// current normalized time, so the push follows the curve's shape; the frame that
			// reaches Duration adds no offset.
			float prev = mforceMoveCurve.Evaluate(prevtimer / Duration);
			float cur = mforceMoveCurve.Evaluate(Timer / Duration);
			Vector3 offset = Velocity * (cur - prev);
			MoveAgent(offset);
		}
	}

	/// <summary>
	/// Manual displacement: path following and braking are turned off and the agent is stopped, so
	/// only the given offset moves it; off the navmesh nothing moves.
	/// </summary>
	private void MoveAgent(Vector3 offset)
	{
		if (Agent.isOnNavMesh)
		{
			Agent.autoRepath = false;
			Agent.autoBraking = false;
			Agent.Move(offset);
			Agent.isStopped = true;
		}
	}

	private void SetAgentDestination(Vector3 pos, MoveSyncType sync)
	{
		Agent.autoRepath = true;
		Agent.autoBraking = true;
		if (Agent.isOnNavMesh)
		{
			switch (sync)
			{
				case MoveSyncType.Realtime:
					if (State < MoveState.Action)
					{
						SetEnableAvoidance(false);
					}

					// Realtime sync tries to close the gap within 0.65 s. E.g. 6.5 units away with
					// mSpeed 5 gives speed 10 and a factor of 2, and the factor never drops below
					// 1. Other sync types keep the factor from an earlier call.
					float timeRange = 0.3f;
					float speedRange = 0.35f;
					float totalTime = speedRange + timeRange;
					float distance = (mOwner.Tm.position - pos).magnitude;
					{
						float speed = distance / totalTime;
						mSpeedInterpolation = Mathf.Max(1f, speed / mSpeed);
					}
					break;
				case MoveSyncType.SpeedLimitted:
					break;
				case MoveSyncType.None:
					break;
			}

			Agent.SetDestination(pos);
			Agent.isStopped = false;
		}
	}

	private void Rotate(Vector3 dir)
	{
		Tm.rotation = Quaternion.LookRotation(dir);
	}

	public void StopMoveInterpolate()
	{
		StopAllCoroutines();
	}

	public void MoveInterpolate(Vector3 goal, float duration)
	{
		StopAllCoroutines();
		StartCoroutine(Co_MoveInterpolate(Tm.position, goal, duration));
	}

	private IEnumerator Co_MoveInterpolate(Vector3 start, Vector3 end, float duration)
	{
		if (duration > 0)
		{
			float time = duration;
			float inverseDuration = 1 / duration;
			while (time > 0)
			{
				// time counts down, so the lerp weight falls from 1 (start) to 0 (end); e.g.
				// duration 1 and time 0.25 place the agent 75% of the way. The last Warp lands
				// exactly on end.
				Vector3 pos = Vector3.Lerp(end, start, time * inverseDuration);
				Agent.Warp(pos);
				yield return null;
				time -= Time.deltaTime * mOwner.TimeScale;
			}
		}
		else
		{
			yield return null;
		}

		Agent.Warp(end);
	}

	private Coroutine mSlideAction;
	public  void SlideAction(Vector3 destination, M2CombatCharacterBase target, float duration)
	{
		if (mSlideAction != null)
		{
			this.StopCoroutine(mSlideAction);
			mSlideAction = null;
		}
		mSlideAction = this.StartCoroutine(Co_SlideAction(destination, target, duration));
	}

	private IEnumerator Co_SlideAction(Vector3 destination, M2CombatCharacterBase target, float duration)
	{
		Vector3 distVector = destination - Tm.position;
		if (duration > 0)
		{
			float time = duration;
			float inverseDuration = 1 / duration;
			while (time > 0)
			{
				// Each frame moves distVector scaled by that frame's share of duration, using
				// Agent.Move so the motion stays on the navmesh.
				Agent.Move(distVector * inverseDuration * Time.deltaTime * mOwner.TimeScale);
				if (target != null)
					mOwner.LookAt(target.Tm);
				yield return null;
				time -= Time.deltaTime * mOwner.TimeScale;
			}
		}
		else
		{
			yield return null;
		}

		mSlideAction = null;
	}

	/// <summary>
	/// Priority 99 marks an agent as not avoiding, which AntiOverrapWithAvoidanceNone checks for;
	/// static characters keep their avoidance type and change only their priority.
	/// </summary>
	public void SetEnableAvoidance(bool enable)
	{
		if (FixedAvoidance) return;

		if (!mOwner.IsStaticCharacter)
			Agent.obstacleAvoidanceType = enable ? ObstacleAvoidanceType.HighQualityObstacleAvoidance : ObstacleAvoidanceType.NoObstacleAvoidance;
		Agent.avoidancePriority = enable ? mAvoidancePriority : 99;
	}

	public void SetDisableAvoidance()
	{
		if (FixedAvoidance) return;

		Agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
		Agent.avoidancePriority = 1;
	}

	public void SetEnableAgent(bool enable)
	{
		Agent.speed = enable ? mSpeed : 0;
	}

	private void Update()
	{
		var handler = mStateHandlerSets[(int)State];
		if (handler.update != null)
			handler.update();
	}

	bool AntiOverrappedBySomeOne = false;
	Vector3 AntiOverrappedColPosition = Vector3.zero;
	Vector3 AntiOverrappedSlideVector = Vector3.zero;
	/// <summary>
	/// A correction stored by another character's AntiOverrapped call is applied here, after all
	/// Update calls; any reserved stop runs afterwards.
	/// </summary>
	private void LateUpdate()
	{
		if (AntiOverrappedBySomeOne)
		{
			AntiOverrappedBySomeOne = false;
			OldPosition = AntiOverrappedColPosition;
			Agent.Warp(AntiOverrappedColPosition + AntiOverrappedSlideVector);
		}

		UpdateStop();
	}

	private void UpdateStop()
	{
		if (mReservedStop)
		{
			mReservedStop = false;

			if (Agent.isOnNavMesh)
			{
				Agent.ResetPath();
				Agent.isStopped = true;
				Agent.autoRepath = false;
				Agent.velocity = Vector3.zero;
			}

			mOwner.AnimSystem.SetMove(0f);
		}
	}

	private void ChangeState(MoveState state)
	{
		if (state == State)
			return;

		MoveState prevState = State;
		State = state;
		mStateStartTime = Time.time;
		if (null != OnStateChanged)
			OnStateChanged(prevState, state);
	}

	Vector3 OldPosition;

	/// <summary>
	/// Returns true after moving this agent out of an XZ overlap with target: it finds where the
	/// two circles first touched during the last movement from OldPosition, then slides along the
	/// contact instead of passing through.
	/// </summary>
	private bool AntiOverrapWithAvoidanceNone(M2CharacterBase target, bool forceTarget = true)
	{
		if (target == null || target.MoveSystem == null)
			return false;

		CharacterMoveSystem targetMoveSystem = target.MoveSystem;
		// 둘다 Avoid가 진행중이면, 충돌회피는 Nav에 맡기고 패스
		if (Agent.avoidancePriority != 99 && targetMoveSystem.Agent.avoidancePriority != 99)
		{
			return false;
		}

		Vector3 curColPosition = VectorUtil.ToVec3XZ(Tm.position - target.Tm.position);
		float r1r2 = Agent.radius + targetMoveSystem.Agent.radius;
		if (curColPosition.sqrMagnitude >= r1r2 * r1r2)
		{
			return false;
		}

		Vector3 oldColPosition = VectorUtil.ToVec3XZ(OldPosition - targetMoveSystem.OldPosition);
		Vector3 oldToCur = VectorUtil.ToVec3XZ(Tm.position - OldPosition);
		Vector3 oldTargetToCurTarget = VectorUtil.ToVec3XZ(targetMoveSystem.Tm.position - targetMoveSystem.OldPosition);
		Vector3 relativeMove = oldToCur - oldTargetToCurTarget;

		if (relativeMove.IsZero())
		{
			return false;
		}

		// 충돌하는 시점의 나의 좌표는?
		float radiusSum = Agent.radius + targetMoveSystem.Agent.radius;
		float distSqr = radiusSum * radiusSum;
		// Solves |oldColPosition + t·relativeMove|² = radiusSum² as a·t² + b·t + c = 0; e.g.
		// centers 2 apart, closing by 2, with radii 0.5 each give a 4, b -8, c 3, and roots 0.5
		// and 1.5.
		float a = Vector3.Dot(relativeMove, relativeMove);
		float b = Vector3.Dot(oldColPosition, relativeMove) * 2;
		float co = Vector3.Dot(oldColPosition, oldColPosition);
		Vector3 param = new Vector3(a, b, co - distSqr);

		float root1, root2;
		if (VectorUtil.QuadraticFormula(param, out root1, out root2))
		{
			// The root nearer zero is used, e.g. 0.5, meaning contact came halfway through the
			// movement.
			float oldToColDistance = (Mathf.Abs(root1) > Mathf.Abs(root2)) ? root2 : root1;

			Vector3 colPosition = OldPosition + oldToColDistance * oldToCur;
			Vector3 targetColPosition = targetMoveSystem.OldPosition + oldToColDistance * oldTargetToCurTarget;

			// At contact the centers are radiusSum apart, so this is the unit direction toward the
			// target, and slideDir is this agent's movement with its part along that direction
			// removed.
			Vector3 slideVector = (targetColPosition - colPosition) / radiusSum;
			Vector3 slideDir = oldToCur - Vector3.Dot(oldToCur, slideVector) * slideVector;

			OldPosition = colPosition;
			Agent.Warp(colPosition + slideDir);

			if (forceTarget)
			{
				// The target keeps its own movement minus the part along slideVector turned 90°
				// about y, and applies it in its next LateUpdate.
				Vector3 normal = Quaternion.Euler(0, 90f, 0) * slideVector;
				Vector3 targetMove = oldTargetToCurTarget;
				Vector3 moveDir = targetMove - Vector3.Dot(targetMove, normal) * normal;
				targetMoveSystem.AntiOverrapped(targetColPosition, moveDir);
			}
			return true;
		}
		else
		{
			return false;
		}
	}

	void AntiOverrapped(Vector3 colPosition, Vector3 slideVector)
	{
		AntiOverrappedBySomeOne = true;
		AntiOverrappedColPosition = colPosition;
		AntiOverrappedSlideVector = slideVector;
	}
}
