using UnityEngine;

public static class ScreenUtil
{
    public const float HIGH_RESOLUTION_DPI_THRESHOLD_PHONE = 480f;
    public const float HIGH_RESOLUTION_DPI_THRESHOLD_TABLET = 280f;
    
    public static Resolution OriginalResolution { get; private set; }
    public static float OriginalDpi { get; private set; }
    public static ScreenSizeType ScreenSizeType { get; private set; }
    public static ScreenResolutionType ScreenResolutionType { get; private set; }

    public static void Init()
    {
        OriginalResolution = Screen.currentResolution;
        OriginalDpi = Screen.dpi;

        // 대각선 길이
        float diagonalLengthPX = Mathf.Sqrt(OriginalResolution.width * OriginalResolution.width + OriginalResolution.height * OriginalResolution.height);

        // 대각선 길이(인치)
        float diagonalLengthInch = diagonalLengthPX / OriginalDpi;

        // 대각선 길이가 7인치 미만이면 phone, 아니면 tablet
        ScreenSizeType = (diagonalLengthInch < 7) ? ScreenSizeType.Phone : ScreenSizeType.Tablet;

        // 화질 저하 일으킬 DPI 임계점
        float thresholdDpi = ScreenSizeType == ScreenSizeType.Phone ? HIGH_RESOLUTION_DPI_THRESHOLD_PHONE : HIGH_RESOLUTION_DPI_THRESHOLD_TABLET;

        // DPI 임계점보다 높냐, 낮냐로 화질 변경
        ScreenResolutionType = OriginalDpi >= thresholdDpi ? ScreenResolutionType.Low : ScreenResolutionType.High;

#if true // 웹에서는 화질을 바꾼다고 리사이즈가 안되는건 같기때문에 해상도 변경하도록 요청해주신 파트너사당담자님 요구 사항에 따라
        Apply();
#endif
    }

#if true // 웹에서는 화질을 바꾼다고 리사이즈가 안되는건 같기때문에 해상도 변경하도록 요청해주신 파트너사당담자님 요구 사항에 따라
    public static void Apply()
    {
        // 화질저하라면 해상도 0.75배
        var ratio = ScreenResolutionType == ScreenResolutionType.Low ? 0.75f : 1f;

        int width = Mathf.FloorToInt(OriginalResolution.width * ratio);
        int height = Mathf.FloorToInt(OriginalResolution.height * ratio);

        if (height > width)
        {
            int tmp = width;
            width = height;
            height = tmp;
        }

        // 해상도 바꿔주기
        Screen.SetResolution(width, height, true);
    }
#endif
}
