/*
 * Base for world controllers: CreateController makes a GameObject named after the type under the
 * WorldMgr, adds the component and stores the manager for subclasses, which implement Initialize,
 * Release and CleanUp.
 */
using UnityEngine;

public abstract class IWorldController : MonoBehaviour
{
	abstract public WorldControllerType Type { get; }
	protected WorldMgr mWorldMgr { get; private set; }
	public static T CreateController<T>(WorldMgr worldMgr) where T : IWorldController
	{
		GameObject controllerObject = new GameObject(typeof(T).Name);
		controllerObject.transform.parent = worldMgr.transform;

		T controller = controllerObject.AddComponent<T>();
		controller.mWorldMgr = worldMgr;

		return controller;
	}

	abstract public void Initialize();

	abstract public void Release();

	abstract public void CleanUp();
}
