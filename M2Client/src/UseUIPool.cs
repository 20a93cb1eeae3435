/*
 * Pooled components hand back their pooled UI in FreePool on every disable.
 */
using UnityEngine;

public abstract class UseUIPool : MonoBehaviour, IUseUIPool {
	public abstract void SetPool();
	public abstract void FreePool();

	protected virtual void OnDisable() {
		FreePool();
	}
}
