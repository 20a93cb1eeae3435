// Stand-in for Unity's Android player class com.unity3d.player.UnityPlayer: its static
// currentActivity, the game's activity (DalbezaActivity).
namespace M2Android
{
    public static class UnityPlayer
    {
        public static readonly DalbezaActivity currentActivity = new DalbezaActivity();
    }
}
