using UnityEngine;
using System.Linq;
using System;


/// <summary>
/// Offscreen camera that swaps the scene's active lights for its own studio lights for the duration
/// of one render.
/// </summary>
[RequireComponent(typeof(Camera))]
public class PhotoCamera : MonoBehaviour
{
	Camera mCamera;			
	public Action OnPreCullDelegate;
	public Action OnPostRenderDelegate;
	public Light[] StudioLights;			// 현재자 잠깐 밝히기 하기 위한 스튜디오 조명
	Light[] mSceneLights;

	public Camera Camera
	{
		get
		{
			if ( mCamera == null )
			{
				mCamera = GetComponent<Camera>();
				// The camera stays disabled so it draws only when Render is called, never every
				// frame.
				mCamera.enabled = false;
			}

			return mCamera;
		}
	}

	void Awake()
	{
		// 스튜디오 라이트는 기본적으로 꺼져 있도록 설정
		if ( StudioLights != null )
		{
			foreach ( var light in StudioLights )
			{
				light.gameObject.SetActive( false );
			}
		}
	}

	void OnPreCull()
	{
		if ( OnPreCullDelegate != null )
		{
			OnPreCullDelegate();
		}
		
		if ( StudioLights != null )
		{
			// 스튜디오 라이트를 켜고...
			foreach ( var light in StudioLights )
			{
				light.gameObject.SetActive( true );
			}
			
			// 스튜디오 라이트를 제외한 씬의 조명을 임시로 꺼준다.
			mSceneLights = WorldMgr.Instance.GetLightsInScene().Where( l => l.gameObject.activeInHierarchy && !StudioLights.Contains( l ) ).ToArray();
		}
		else
		{
			// 스튜디오 라이트가 없다면 모든 조명을 꺼준다.
			mSceneLights = WorldMgr.Instance.GetLightsInScene().Where( l => l.gameObject.activeInHierarchy ).ToArray();
		}

		// Scene lights are switched off after the pre-cull hook runs, so that hook still sees the
		// scene's lighting state.
		for ( int i = 0; i < mSceneLights.Length; ++i )
		{
			mSceneLights[i].gameObject.SetActive( false );
		}
		// UIRoot의 경우 조명이 너무 강하게 들어와서 hitory그림처럼 "표정 캐릭터" 얼굴에 캐스팅의 그림자가 짙게 생겨서 조명을 제외해줌.
		// "표정 캐릭터"의 얼굴처럼, 조명에 굉장히 민감한 모델이 추가로 발생할 수 있으니 추후 다른 처리 방법을 찾는 법도 생각해야함.
		WorldMgr.Instance.EnableUILight(false);
	}

	/// <summary>
	/// Undoes OnPreCull in reverse: studio lights off, scene lights and UI light back on, then the
	/// post-render hook.
	/// </summary>
	void OnPostRender()
	{
		// 스튜디오 라이트는 Render 후에는 다시 꺼준다.
		if ( StudioLights != null )
		{
			foreach ( var light in StudioLights )
			{
				light.gameObject.SetActive( false );
			}
		}
		
		// 비활성화했던 조명을 다시 켜준다.
		for ( int i = 0; i < mSceneLights.Length; ++i )
		{
			mSceneLights[i].gameObject.SetActive( true );
		}
		// UILIGHT 처리 돌려놓기 
		WorldMgr.Instance.EnableUILight(true);

		if ( OnPostRenderDelegate != null )
		{
			OnPostRenderDelegate();
		}
	}

	public void Render( RenderTexture rt )
	{
		Camera.targetTexture = rt;
		Camera.Render();
		Camera.targetTexture = null;
	}

	/// <summary>
	/// Renders into rt and copies it into saveTexture; ReadPixels reads from RenderTexture.active,
	/// so rt must be made active first. saveTexture needs to be at least rt's size.
	/// </summary>
	public void Render( RenderTexture rt, Texture2D saveTexture )
	{
		Camera.targetTexture = rt;
		Camera.Render();
		RenderTexture.active = rt;
		saveTexture.ReadPixels( new Rect( 0, 0, rt.width, rt.height ), 0, 0 );
		saveTexture.Apply();
		RenderTexture.active = null;
		Camera.targetTexture = null;
	}
}
