// Stands in for android.os.Build: the stand-in host reports API level 28 (Android 9).
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        JellyBean = 16,
        JellyBeanMr1 = 17,
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }
}
