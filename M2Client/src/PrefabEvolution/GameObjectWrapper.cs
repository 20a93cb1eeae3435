/*
 * Wraps a GameObject so that m_IsActive reads its activeSelf, which stays true under an inactive
 * parent, and calls SetActive when it is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace PrefabEvolution
{
	public class GameObjectWrapper
	{
		public GameObject target;

		public GameObjectWrapper(GameObject target)
		{
			this.target = target;
		}

		public bool m_IsActive
		{
			get { return target.activeSelf; }
			set { target.SetActive(value); }
		}
	}
}
