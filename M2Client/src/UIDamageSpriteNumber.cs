/*
 * Draws a non-negative damage value as a row of digit sprites. Set clamps the value, splits it
 * into decimal digits, takes each digit's sprite name from
 * UIDamageEffectMgr.Instance.NumberFileNames, then lays the sprites out and stores their total
 * Width. Reposition stops at the first sprite whose alpha is 0, which is how Clear hides digits.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDamageSpriteNumber : MonoBehaviour 
{
    public UISprite[] Numbers;

    protected const int MAX_DAMAGE = 9999999;
    /// <summary>
    /// Used both as the decimal base in SetDigits and as the pixel overlap between neighbouring
    /// digits in Reposition.
    /// </summary>
    protected const int DigitPadding = 10;
    protected List<int> mDigits = new List<int>();
    
    public int Width 
    {
        get;
        private set;
    }

    public void Set(int damage, ref Color32 color)
    {
        ConvertNumbers(damage, ref color);

        Reposition();
    }

    public void ReloadAtlas(UIAtlas atlas)
    {
        for (int i = 0; i < Numbers.Length; ++i)
            Numbers[i].atlas = atlas;
    }

    public void Clear()
    {
        Width = 0;

        mDigits.Clear();

        for (int i = 0; i < Numbers.Length; ++i)
            Numbers[i].alpha = 0;
    }

    protected void SetDigits(int damage)
    {
        mDigits.Clear();
        // The do-while gives at least one digit, so 0 becomes [0]. Inserting at the front keeps
        // the most significant digit first, so 405 becomes [4,0,5].
        do
        {
            int digit = damage % DigitPadding;
            damage /= DigitPadding;
            mDigits.Insert(0, digit);
        } while (damage > 0);
    }

    protected void SetSprite(UISprite target, string spriteName, ref Color32 color)
    {
        target.spriteName = spriteName;
        target.MakePixelPerfect();
        target.color = color;
        target.alpha = 1.0f;
    }

    protected virtual void ConvertNumbers(int value, ref Color32 color)
    {
        // Clamped to seven digits at most, and each digit writes to Numbers[i].
        value = Mathf.Min(value, MAX_DAMAGE);

        SetDigits(value);

        for (int i = 0; i < mDigits.Count; ++i)
            SetSprite(Numbers[i], UIDamageEffectMgr.Instance.NumberFileNames[mDigits[i]], ref color);
    }

    protected virtual void Reposition()
    {
        int numWidth = 0;
        int activeNumberCount = 0;

        for (int i = 0; i < Numbers.Length; ++i)
        {
            if (Numbers[i].alpha <= 0)
                break;

            ++activeNumberCount;

            if (i > 0)
                numWidth += Numbers[i-1].width - DigitPadding;
            Numbers[i].transform.localPosition = Vector3.right * numWidth;
        }

        // 숫자의 총 넓이 (앵커가 center라 숫자 하나의 크기/2 만큼 왼쪽으로 더 이동해야한다.)
        Width = 0;

        for( int i=0; i<activeNumberCount; ++i )
            Width += Numbers[i].width;
            
        // Three 20-wide digits give 60 - 2*10 = 40.
        if( Width > 0 )
            Width -= DigitPadding * (activeNumberCount - 1);
    }
}
