// Stands in for android.content.pm.PackageManager: what the app's manifest ([Activity] attributes) and
// the stand-in device say.
using System;
using System.Reflection;
using Android.App;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        MetaData = 0x80,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public int LabelRes { get; internal set; }
    }

    public partial class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureCameraFlash = "android.hardware.camera.flash";

        /// <summary>The device's features; a test may change them.</summary>
        public static System.Collections.Generic.HashSet<string> Features { get; } = new System.Collections.Generic.HashSet<string> { FeatureCamera, FeatureCameraFlash };

        public bool HasSystemFeature(string name) => Features.Contains(name);

        /// <summary>The runtime permissions the user has granted; a test may change them.</summary>
        public static System.Collections.Generic.HashSet<string> GrantedPermissions { get; } = new System.Collections.Generic.HashSet<string>();

        /// <summary>The user's answer when a permission is requested (true grants it); a test may change it.</summary>
        public static Func<string, bool> PermissionAnswer { get; set; } = permission => true;

        /// <summary>The version is the app assembly's.</summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => new PackageInfo
        {
            VersionName = Android.Content.Res.Resources.ResourceClass.Assembly.GetName().Version?.ToString(3),
        };

        public ActivityInfo GetActivityInfo(ComponentName component, PackageInfoFlags flags)
        {
            var label = component.Type.GetCustomAttribute<ActivityAttribute>()?.Label;
            return new ActivityInfo { LabelRes = label == null ? 0 : Android.Content.Res.Resources.GetIdentifier(label) };
        }
    }
}
