// Stands in for android.support.v4.app.ActivityCompat: the permission request, which the user answers
// (PackageManager.PermissionAnswer) before the activity's OnRequestPermissionsResult runs on the looper.
// The permission dialog pauses the activity and resumes it after the result, as on a device; a permission
// this activity has asked the user for once is not asked again (answered at once, no dialog).
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Android.Support.V4.App
{
    public static partial class ActivityCompat
    {
        static readonly ConditionalWeakTable<Activity, HashSet<string>> asked = new ConditionalWeakTable<Activity, HashSet<string>>();

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            Looper.MainLooper.Post(() =>
            {
                var ask = permissions.Where(p => !PackageManager.GrantedPermissions.Contains(p) && asked.GetOrCreateValue(activity).Add(p)).ToList();
                if (ask.Count > 0)
                    activity.PerformPause();
                foreach (var permission in ask.Where(PackageManager.PermissionAnswer))
                    PackageManager.GrantedPermissions.Add(permission);
                var results = permissions.Select(p => PackageManager.GrantedPermissions.Contains(p) ? Permission.Granted : Permission.Denied).ToArray();
                activity.OnRequestPermissionsResult(requestCode, permissions, results);
                if (ask.Count > 0 && !activity.IsFinishing)
                    activity.PerformResume();
            });
        }
    }
}
