// Stands in for android.support.v4.app.ActivityCompat: the permission request, which the user answers
// (PackageManager.PermissionAnswer) before the activity's OnRequestPermissionsResult runs on the looper.
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Android.Support.V4.App
{
    public static partial class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            Looper.MainLooper.Post(() =>
            {
                foreach (var permission in permissions.Where(p => !PackageManager.GrantedPermissions.Contains(p) && PackageManager.PermissionAnswer(p)))
                    PackageManager.GrantedPermissions.Add(permission);
                var results = permissions.Select(p => PackageManager.GrantedPermissions.Contains(p) ? Permission.Granted : Permission.Denied).ToArray();
                activity.OnRequestPermissionsResult(requestCode, permissions, results);
            });
        }
    }
}
