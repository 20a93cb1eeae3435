/*
 * Draws a boss HP bar as stacked sprite layers, with HP measured in bars from 0 up to
 * mMaxHpSliderValue. The integer part of a value picks which layer is partly filled, and the
 * fraction sets how full that layer is. A background value trails the foreground and drains in
 * Update at the speed SetHpValue chose, which shows recent damage. SetMaxHpSliderCount sets the
 * number of bars, and layer colors cycle through GUIColor.BossHpSliderColors by bar index.
 */
using UnityEngine;

public class UIMultiHpSlider : MonoBehaviour 
{
	public UIWidget		Background;
	public UISprite[]	ForegroundHP, BackgroundHP;
	public UIBossHpCountSpriteNumber CountSpriteNumber;

	private int			mHpSliderCount;
	private float		mForegroundHpValue;
	private float		mBackgroundHpValue;
	private float		mMaxHpSliderValue = 1f;
	private float		mSliderSpeed = 1f;

	void Awake()
	{
		// Only as many layers as the shorter array are used, and extra sprites are hidden by
		// alpha. Background i sits at depth base+2i+1 and foreground i at base+2i+2, so each
		// foreground is just above its own background.
		mHpSliderCount = Mathf.Min( ForegroundHP.Length, BackgroundHP.Length );

		for (int i=0; i<BackgroundHP.Length; ++i)
		{
            BackgroundHP[i].depth = Background.depth + (i * 2) + 1;
            BackgroundHP[i].alpha = i >= mHpSliderCount ? 0.0f : 1.0f;
		}

		for (int i=0; i<ForegroundHP.Length; ++i)
		{
			ForegroundHP[i].depth = Background.depth + ((i + 1) * 2);
            ForegroundHP[i].alpha = i >= mHpSliderCount ? 0.0f : 1.0f;
		}
	}

	void Update()
	{
		if (mForegroundHpValue < mBackgroundHpValue)
		{
			// Drains toward the foreground without overshooting it. Unscaled time keeps it moving
			// while timeScale is 0.
			mBackgroundHpValue = Mathf.Max( mBackgroundHpValue - (Time.unscaledDeltaTime * mSliderSpeed), mForegroundHpValue );

			// Sync slider
			UpdateHpSlider();
			UpdateHpColor();
		}
	}

	private void UpdateHpSlider()
	{
		int fValue = Mathf.FloorToInt( mForegroundHpValue );
		int bValue = Mathf.FloorToInt( mBackgroundHpValue );

		for (int i=0; i<mHpSliderCount; ++i)
		{
			// i=0 maps to the last sprite, which holds the top bar. Example with 3 sprites,
			// foreground 1.4 and background 2.3: sprite 2 gets fg 0 and bg 0.3, sprite 1 gets fg
			// 0.4 and bg 1, and sprite 0 gets fg 1 and bg 1.
			int	iValue = mHpSliderCount - i - 1; // slider의 enable을 코드에서 하면 draw call이 늘어남으로 fillAmount만 변경

			// Foreground
			if (fValue < bValue - i)
			{
				ForegroundHP[iValue].fillAmount = 0f;
			}
			else if (fValue == bValue - i)
			{
				ForegroundHP[iValue].fillAmount = mForegroundHpValue - fValue;
			}
			else if (bValue - i >= 0)
			{
				ForegroundHP[iValue].fillAmount = 1f;
			}
			else
			{
				ForegroundHP[iValue].fillAmount = 0f;
			}

			// Background
			if (i == 0)
			{
				BackgroundHP[iValue].fillAmount = mBackgroundHpValue - bValue;
			}
			else if (bValue - i >= 0)
			{
				BackgroundHP[iValue].fillAmount = 1f;
			}
			else
			{
				BackgroundHP[iValue].fillAmount = 0f;
			}
		}

		if(CountSpriteNumber != null) 
        {
            // The counter shows the ceiling of the trailing value, so 2.3 shows 3.
            CountSpriteNumber.ConvertNumber(Mathf.CeilToInt(mBackgroundHpValue));
        }
	}

	private void UpdateHpColor()
	{
		// Decide start index
		int index = Mathf.Max( Mathf.FloorToInt( mForegroundHpValue ), Mathf.FloorToInt( mBackgroundHpValue ) );
		int	colorCount = GUIColor.BossHpSliderColors.Length;

        for (int i = mHpSliderCount - 1; i >= 0 && index >= 0; --i, --index)
        {
            // The background layer uses the same color darkened 20% toward black.
            BackgroundHP[i].color = Color.Lerp(GUIColor.BossHpSliderColors[index % colorCount], Color.black, 0.2f);
            ForegroundHP[i].color = GUIColor.BossHpSliderColors[index % colorCount];
		}
	}

	public void SetMaxHpSliderCount(int count)
	{
		// At least one bar; both values are reset to full.
		mMaxHpSliderValue = Mathf.Max( count, 1f );
        
		mForegroundHpValue = mBackgroundHpValue = mMaxHpSliderValue;

		UpdateHpColor();
		UpdateHpSlider();
	}

    public void SetHpValue(int curHp, int maxHp, bool immediately)
    {
        // HP becomes bars, so 450/1000 with 5 bars gives 2.25. Negative HP clamps to 0.
        float hpValue = Mathf.Max(0f, (float)curHp / (float)maxHp * mMaxHpSliderValue);

        // A heal raises the background at once, so it never trails upward.
        if (hpValue > mBackgroundHpValue)
            mBackgroundHpValue = hpValue;
        
        mForegroundHpValue = hpValue;

        if (immediately)
            mBackgroundHpValue = mForegroundHpValue;
        else
            mSliderSpeed = Mathf.Min(5f, (mBackgroundHpValue - mForegroundHpValue) / 0.5f);

        UpdateHpColor();
        UpdateHpSlider();
    }
}
