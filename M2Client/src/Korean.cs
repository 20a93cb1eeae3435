using System.Text.RegularExpressions;

/// <summary>
/// 한글 조사 처리
/// Text marks a particle with both forms, as "을(를)" or "를(을)". ReplaceJosa keeps the form that
/// fits the syllable before it: 을/이/은/과/으로/아 after a final consonant, 를/가/는/와/로/야
/// otherwise; 으로 also becomes 로 after ㄹ. A mark after a character that is neither a Hangul
/// syllable nor a digit stays as written.
/// </summary>
public static class Korean
{
    // 받침 있음, 받침 없음
    static readonly string[,] JOSA =
    {
        { "을", "를" },
        { "이", "가" },
        { "은", "는" },
        { "과", "와" },
        { "으로", "로" },
        { "아", "야" },
    };

    static readonly Regex JOSA_MARK = new Regex(@"(으로|을|를|이|가|은|는|과|와|로|아|야)\((으로|을|를|이|가|은|는|과|와|로|아|야)\)");

    public static string ReplaceJosa(string str)
    {
        if (string.IsNullOrEmpty(str))
            return str;

        return JOSA_MARK.Replace(str, match =>
        {
            int pair = FindPair(match.Groups[1].Value, match.Groups[2].Value);
            if (pair < 0 || match.Index == 0)
                return match.Value;

            int finalConsonant = GetFinalConsonant(str[match.Index - 1]);
            if (finalConsonant < 0)
                return match.Value;

            // ㄹ (8) takes 로 like an open syllable.
            bool hasFinal = finalConsonant > 0 && !(JOSA[pair, 0] == "으로" && finalConsonant == 8);
            return JOSA[pair, hasFinal ? 0 : 1];
        });
    }

    static int FindPair(string a, string b)
    {
        for (int i = 0; i < JOSA.GetLength(0); ++i)
        {
            if ((JOSA[i, 0] == a && JOSA[i, 1] == b) || (JOSA[i, 0] == b && JOSA[i, 1] == a))
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Index of the final consonant (0 = none, 8 = ㄹ), -1 when it can't be told. Digits are read
    /// the Korean way: 영 일 이 삼 사 오 육 칠 팔 구.
    /// </summary>
    static int GetFinalConsonant(char c)
    {
        if (c >= '\uAC00' && c <= '\uD7A3')
            return (c - 0xAC00) % 28;

        switch (c)
        {
            case '0': return 21;    // 영 ㅇ
            case '1': return 8;     // 일 ㄹ
            case '3': return 16;    // 삼 ㅁ
            case '6': return 1;     // 육 ㄱ
            case '7': return 8;     // 칠 ㄹ
            case '8': return 8;     // 팔 ㄹ
            case '2':
            case '4':
            case '5':
            case '9': return 0;
        }
        return -1;
    }
}
