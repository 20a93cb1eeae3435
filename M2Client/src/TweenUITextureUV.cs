/*
 * Moves the offset of a UITexture's uvRect linearly from From to To by the tween factor, leaving
 * its width and height unchanged.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class TweenUITextureUV : UITweener {

	public Vector2	From;
	public Vector2	To;

	private UITexture	mTexture;

	void Awake()
	{
		mTexture = GetComponent<UITexture>();
	}

	protected override void OnUpdate (float factor, bool isFinished)
	{
		Vector2	uv = (From * (float)(1.0f - factor)) + (To * (float)(factor));
		Rect rect = mTexture.uvRect;
		rect.x	=	uv.x;
		rect.y	=	uv.y;
		mTexture.uvRect	= rect;
	}
}
