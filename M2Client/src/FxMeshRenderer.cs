/*
 * Wraps a MeshRenderer's GameObject as a looping Fx element. Set hides it and caches its Animator.
 * Play shows it and restarts the animation from the beginning, and Stop hides it again.
 */
using UnityEngine;

public class FxMeshRenderer : IFxElement
{
	MeshRenderer mMesh;
	Animator mAnimator;

	public void Set(MeshRenderer mesh)
	{
		mMesh = mesh;
		mMesh.gameObject.SetActive(false);

		mAnimator = mMesh.gameObject.GetComponent<Animator>();
	}

	// IFxElement
	public void Init(Fx fx) { }

	public void Play(Transform targetTm)
	{
		mMesh.gameObject.SetActive(true);

		if (mAnimator != null)
		{
			mAnimator.Play(0, 0, 0f);
			// Updating with zero time applies the restarted pose in the same frame.
			mAnimator.Update(0f);
		}
	}

	public void Stop(bool immediately)
	{
		mMesh.gameObject.SetActive(false);
	}

	public bool Loop
	{
		get { return true; }
		set { }
	}

	public bool Alive
	{
		get { return mMesh.gameObject.activeSelf; }
	}
}
