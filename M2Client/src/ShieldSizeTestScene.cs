/*
 * Test scene that fits a shield around a target. Z and X recreate the target or the shield from
 * its prefab. Q and W change the fixed scale by 0.1 each frame they are held, and A and S by 0.1
 * on each release. Return applies the computed size and Space the fixed one, and the label shows
 * both values and which one is applied.
 */
using UnityEngine;

public class ShieldSizeTestScene : MonoBehaviour
{
	public Transform Target;
	public Transform Shield;
	public UILabel State;

	public float FixedScale = 45;

	private bool mUseFixedScale;
	
	private Transform mTarget;
	private Transform mShield;

	private float mCurrentScale = 1;

	void Awake ()
	{
		InstantiateTarget ();
		InstantiateShield ();
		
		mUseFixedScale = false;
		
		SetScale ();
		SetLabel ();
	}
	
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Z))
		{
			InstantiateTarget ();
			SetScale ();
			SetLabel ();
		}
		if (Input.GetKeyUp(KeyCode.X))
		{
			InstantiateShield ();
			SetScale ();
			SetLabel ();
		}
		if (Input.GetKey(KeyCode.Q))
		{
			FixedScale -= 0.1f;
			
			if (mUseFixedScale)
			{
				SetScale ();
			}

			SetLabel ();
		}
		if (Input.GetKey(KeyCode.W))
		{
			FixedScale += 0.1f;
			
			if (mUseFixedScale)
			{
				SetScale ();
			}

			SetLabel ();
		}
		if (Input.GetKeyUp(KeyCode.A))
		{
			FixedScale -= 0.1f;
			
			if (mUseFixedScale)
			{
				SetScale ();
			}

			SetLabel ();
		}
		if (Input.GetKeyUp(KeyCode.S))
		{
			FixedScale += 0.1f;
			
			if (mUseFixedScale)
			{
				SetScale ();
			}

			SetLabel ();
		}
		if (Input.GetKeyUp(KeyCode.Return))
		{
			mUseFixedScale = false;

			SetScale ();
			SetLabel ();
		}
		if (Input.GetKeyUp(KeyCode.Space))
		{
			mUseFixedScale = true;
			
			SetScale ();
			SetLabel ();
		}
	}

	private void InstantiateTarget ()
	{
		if (mTarget != null)
		{
			Destroy (mTarget.gameObject);
		}

		// Destroy takes effect at the end of the frame, but mTarget points to the new copy at
		// once, so SetScale measures only the new copy.
		mTarget = Instantiate (Target) as Transform;
		mTarget.ResetLocal ();
	}
	
	private void InstantiateShield ()
	{
		if (mShield != null)
		{
			Destroy (mShield.gameObject);
		}
		
		mShield = Instantiate (Shield) as Transform;
		mShield.ResetLocal ();
	}
	
	private void SetScale ()
	{
		// The box starts at zero, so the world origin is always inside it. Target bounds from
		// (2,0,2) to (4,1,4) give a box from (0,0,0) to (4,1,4), a scale equal to its diagonal √33
		// ≈ 5.74, and a centre of (2,0.5,2).
		Vector3 totalMin = Vector3.zero;
		Vector3 totalMax = Vector3.zero;
		Vector3 center = Vector3.zero;

		Renderer[] renderers = mTarget.GetComponentsInChildren<Renderer> ();
		foreach (Renderer renderer in renderers)
		{
			totalMin = Vector3.Min (totalMin, renderer.bounds.min);
			totalMax = Vector3.Max (totalMax, renderer.bounds.max);
		}
		
		mCurrentScale = Vector3.Distance (totalMin, totalMax);

		if (mUseFixedScale)
		{
			mShield.localScale = Vector3.one * FixedScale;
		}
		else
		{
			mShield.localScale = Vector3.one * mCurrentScale;
		}

		center = (totalMin + totalMax) * 0.5f;
		mShield.position = center;
	}
	
	private void SetLabel ()
	{
		string useScale = mUseFixedScale ? "고정값" : "계산값";
		
		string message = string.Format ("고정 스케일 : {0}\r\n계산 스케일 : {1}\r\n적용값 : {2}\r\n섬 : {3}\r\n쉴드 : {4}",
		                                FixedScale, mCurrentScale, useScale, Target.name, Shield.name);

		State.text = message;
	}
}
