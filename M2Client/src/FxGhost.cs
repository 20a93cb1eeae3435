/*
 * Spawns ghost afterimages of a character's parts through GhostMgr. With EmitInterval above zero
 * it keeps spawning at that interval from Play until Stop; otherwise Play spawns a single ghost.
 * Target selects the parts: body only, wing only, or all.
 */
using UnityEngine;

/// <summary>
/// Material.CreateInstance 에서 사용되는 각종 Effect(Dissolve, LightColor, Ghost 등) 중 Ghost 관련 처리
/// </summary>
public class FxGhost : FxMonoElement
{
	/// <summary>
	/// Static switch, read only in Init, so changing it affects Fx initialised afterwards.
	/// </summary>
	public static bool DisableFx;
	public float EmitInterval;
	public float GhostDuration = 1f;
	public FxColorTarget Target = FxColorTarget.All;
	public Gradient Gradient;
	public Material Material;
	
	private M2CharacterBase mCharacter;
	private bool mIgnore;
	private bool mLoop;
	private bool mPlaying;
	private float mStartTime;
	private float mLastSpawnedTime;

	public override void Init(Fx fx)
	{
		mCharacter = fx.Object as M2CharacterBase;

		mIgnore = DisableFx;
		mLoop = (EmitInterval > 0);
		mPlaying = false;
		mStartTime = 0f;
		mLastSpawnedTime = 0f;
	}

	public override void Play(Transform targetTm)
	{
		if (mIgnore)
			return;

		// A non-looping Play spawns once and leaves mPlaying false, so Update never spawns again.
		mPlaying = mLoop;

		mStartTime = Time.time;
		SpawnGhost();
	}

	public override void Stop(bool immediately)
	{
		mPlaying = false;
	}

	public override bool Loop
	{
		get { return mLoop; }
		set { mLoop = value; }
	}

	public override bool Alive
	{
		get { return mPlaying; }
	}

	void Update()
	{
		if (mPlaying)
		{
			float elapsedTime = Time.time - mLastSpawnedTime;
			// With EmitInterval 0.2, a new ghost appears whenever at least 0.2 s have passed since
			// the last spawn.
			if (elapsedTime >= EmitInterval)
			{
				SpawnGhost();

				// If Loop is switched off while playing, the next spawn is the last one.
				if (!mLoop)
					Stop(false);
			}
		}
	}

	void SpawnGhost()
	{
		if (mCharacter != null)
		{
			// Calls the part overload below once for each part of the character.
			mCharacter.PartsSystem.ForEachParts(SpawnGhost);
		}
		mLastSpawnedTime = Time.time;
	}

	void SpawnGhost(RendererTag part, SytaVia.PartsNameDef type)
	{
		if (Target == FxColorTarget.Body)
		{
			if (type == SytaVia.PartsNameDef.Wing)
				return;
		}
		else if (Target == FxColorTarget.Wing)
		{
			if (type != SytaVia.PartsNameDef.Wing)
				return;
		}

		GhostMgr.Instance.Spawn(part.Renderer, Material, Gradient, GhostDuration);
	}
}
