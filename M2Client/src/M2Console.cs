/*
 * Console panel that keeps the most recent 50 lines in one label, with a close button and a static
 * toggle reached through PageSystem.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class M2Console : MonoBehaviour
{
    private const int LOG_COUNT_MAX = 50;
    private const int CONSOLE_CHAR_LIMIT = 255;

    public UIEventListener CloseListener;
    public UILabel ConsoleLabel;

    Queue<byte> mLengthQueue = new Queue<byte>(LOG_COUNT_MAX);
    StringBuilder mSb = new StringBuilder();

    void Awake()
    {
        CloseListener.onClick = OnClickClose;
    }

    void OnClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Each line plus its trailing CRLF is held to 255 characters so its length fits in a byte: a
    /// 300-character line becomes its first 250 characters, "..." and CRLF, 255 in total.
    /// </summary>
    void ProcessPerLine(string text)
    {
        if(text.Length > CONSOLE_CHAR_LIMIT - 2)
        {
            text = string.Format("{0}...\r\n", text.Substring(0, CONSOLE_CHAR_LIMIT - 5));
        }
        else
        {
            text = string.Format("{0}\r\n", text);
        }

        // The queue stores each kept line's length, so once there are more than 50 the oldest line
        // can be cut from the front of mSb by length alone.
        mLengthQueue.Enqueue((byte)text.Length);

        if (mLengthQueue.Count > LOG_COUNT_MAX)
        {
            byte rmIndex = mLengthQueue.Dequeue();
            mSb.Remove(0, rmIndex);
        }

        mSb.Append(text);
        ConsoleLabel.text = mSb.ToString();
    }

    /// <summary>
    /// 외부함수. 로그창을 보이고 숨김.
    /// </summary>
    public static void Toggle()
    {
        // Does nothing until PageSystem exists.
        if (PageSystem.Instance == null)
            return;

        GameObject go = PageSystem.Instance.Console.gameObject;
        go.SetActive(!go.activeSelf);
    }

    public static void Log(string text)
    {
    }

    public static void LogFormat(string format, params object[] objs)
    {
        Log(string.Format(format, objs));
    }
}
