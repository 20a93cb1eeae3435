/*
 * Abstract base for Fx elements that are MonoBehaviours, which lets them use Update, Invoke and
 * coroutines.
 */
using UnityEngine;

public abstract class FxMonoElement : MonoBehaviour, IFxElement
{
	public abstract void Init(Fx fx);
	public abstract void Play(Transform targetTm);
	public abstract void Stop(bool immediately);

	public abstract bool Loop { get;  set; }
	public abstract bool Alive { get; }
}
