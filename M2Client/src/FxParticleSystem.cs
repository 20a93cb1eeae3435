using UnityEngine;

/// <summary> Unity 5 ParticleSystem에서 managed wrapper 적용 필요 (https://blogs.unity3d.com/kr/2015/06/15/part2-introducing-the-new-particle-system/) </summary>
public class FxParticleSystem : IFxElement
{
	private ParticleSystem mParticle;
	private float mElpasedTime;
	private float mPlayTime;

	public void Set(ParticleSystem particle)
	{
		mParticle = particle;
	}

	/// <summary>
	/// Elapsed time is measured from the play start; since this is not a MonoBehaviour, Unity does
	/// not call it, so Alive refreshes it.
	/// </summary>
	void Update()
	{
		mElpasedTime = Time.time - mPlayTime;
	}

	public void Init(Fx fx) { }

	public void Play(Transform targetTm)
	{
		mParticle.Play();

		ParticleSystem.EmissionModule emission = mParticle.emission;
		emission.enabled = true;

		mElpasedTime = 0f;
		mPlayTime = Time.time;
	}

	public void Stop(bool immediately)
	{
		mParticle.Stop();

		ParticleSystem.EmissionModule emission = mParticle.emission;
		emission.enabled = false;
	}

	public bool Loop
	{
		get { return mParticle.main.loop; }

		set
		{
			ParticleSystem.MainModule main = mParticle.main;
			main.loop = value;
		}
	}

	public bool Alive
	{
		get
		{
			// A non-looping particle stays alive one second past its duration so the particles it
			// already emitted can finish.
			Update();
			return !Loop ? (mElpasedTime < mParticle.main.duration + 1f) : true;
		}
	}
}
