/*
 * Draws an integer as a row of digit sprites on NGUI UISprite slots. Init builds one sprite name
 * per digit from a format string and hides every slot. A derived class implements ConvertNumber,
 * and SetSpriteNames shows the given names in order and lays the slots out by the Align setting.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

public abstract class BaseUISpriteNumber : MonoBehaviour
{
    #region Variables

    /// <summary>
    /// Digit slots, filled from index 0 by SetSpriteNames; slots it does not use stay hidden.
    /// </summary>
    public UISprite[] Sprites;

    public TextAlignment Align;

    /// <summary>
    /// Ten sprite names indexed by digit 0–9; stays null until Init succeeds.
    /// </summary>
    private string[] mNumberSpriteNames;

    #endregion Variables

    protected BaseUISpriteNumber()
    {
    }

    #region Methods

    public void Init(string numberSpriteNameFormat)
    {
        // A format without "{0}" would give the same name for every digit, so Init logs and
        // returns, leaving names uninitialised.
        if (numberSpriteNameFormat.Contains("{0}") == false)
        {
            Debug.LogErrorFormat("잘못 된 spriteName입니다. {0}", numberSpriteNameFormat);
            return;
        }

        StringBuilder spriteName = new StringBuilder();

        // For example, "num_{0}" yields "num_0" through "num_9".
        mNumberSpriteNames = new string[10];
        for (int i = 0; i < mNumberSpriteNames.Length; i++)
        {
            spriteName.Clear();
            spriteName.AppendFormat(numberSpriteNameFormat, i);
            mNumberSpriteNames[i] = spriteName.ToString();
        }

        ClearSprites();
    }

    public string GetNumberSpriteName(int index)
    {
        if (mNumberSpriteNames == null)
        {
            Debug.LogError("SpriteNumber가 초기화 되지 않았습니다.");
            return string.Empty;
        }

        // Valid indexes are 0–9 only; anything else is outside the array built by Init.
        return mNumberSpriteNames[index];
    }

    public abstract void ConvertNumber(int value);

    protected void ClearSprites()
    {
        for (int i = 0; i < Sprites.Length; i++)
        {
            Sprites[i].alpha = 0;
        }
    }

    protected void SetSpriteNames(List<string> spriteNames)
    {
        // Hides every slot first, so slots beyond the new count stay invisible.
        ClearSprites();

        // Extra names beyond the available slots are dropped.
        int _count = Mathf.Min(spriteNames.Count, Sprites.Length);
        float _totalWidth = 0f;
        for (int i = 0; i < _count; i++)
        {
            Sprites[i].spriteName = spriteNames[i];
            Sprites[i].alpha = 1;
            // Resizes the slot to the new sprite's own size, so the width summed below matches
            // what is shown.
            Sprites[i].MakePixelPerfect();

            _totalWidth += Sprites[i].width;
        }

        if (Align == TextAlignment.Left)
        {
            float _offset = 0f;
            for (int i = 0; i < _count; i++)
            {
                Sprites[i].transform.localPosition = new Vector3(_offset, 0f);
                _offset += Sprites[i].width;
            }
        }
        else if (Align == TextAlignment.Right)
        {
            float _offset = 0f;
            // Places the last sprite at x = 0 and steps leftward, so the row ends at the origin.
            for (int i = _count - 1; i >= 0; i--)
            {
                Sprites[i].transform.localPosition = new Vector3(_offset, 0f);
                _offset -= Sprites[i].width;
            }
        }
        else
        {
            float _offset = 0f, _spriteWidth;
            for (int i = 0; i < _count; i++)
            {
                _spriteWidth = Sprites[i].width;
                _offset += _spriteWidth;
                // Centres the row on zero: with widths 10, 20, 30 (total 60), x becomes −25, −10,
                // 15, each sprite centred in its span.
                Sprites[i].transform.localPosition = new Vector3((_offset - (_totalWidth * 0.5f)) - (_spriteWidth * 0.5f), 0f);
            }
        }
    }

    /// <summary>
    /// Tints every slot, hidden ones included, so the colour holds for later values.
    /// </summary>
    public void SetColor(Color color)
    {
        for (int i = 0; i < Sprites.Length; i++)
        {
            Sprites[i].color = color;
        }
    }

    #endregion Methods
}
