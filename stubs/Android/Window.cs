// Stand-in for Android's window classes that the client reads through the activity: Window and its
// WindowManager.LayoutParams (screenBrightness, kept), WindowManager, Display and
// android.util.DisplayMetrics (the stand-in engine's screen size).
using UnityEngine;

namespace M2Android
{
    public class Window
    {
        LayoutParams mAttributes = new LayoutParams();

        public LayoutParams getAttributes() { return mAttributes; }
        public void setAttributes(LayoutParams attributes) { mAttributes = attributes; }
    }

    public class LayoutParams
    {
        /// <summary>-1 follows the system brightness.</summary>
        public float screenBrightness = -1f;
    }

    public class WindowManager
    {
        readonly Display mDisplay = new Display();
        public Display getDefaultDisplay() { return mDisplay; }
    }

    public class Display
    {
        public void getMetrics(DisplayMetrics metrics)
        {
            metrics.widthPixels = Screen.width;
            metrics.heightPixels = Screen.height;
        }
    }

    public class DisplayMetrics
    {
        public int widthPixels;
        public int heightPixels;
    }
}
