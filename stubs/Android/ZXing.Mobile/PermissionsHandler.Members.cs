// Stands in for the members of ZXing.Net.Mobile's PermissionsHandler that the app calls: the camera
// permission is checked and asked for through the host's permission model.
using System.Threading.Tasks;
using global::Android.App;
using global::Android.Content;
using global::Android.Content.PM;
using global::Android.Support.V4.App;
using global::Android.Support.V4.Content;

namespace ZXing.Net.Mobile.Android
{
    public static partial class PermissionsHandler
    {
        const int RequestCode = 101;
        static TaskCompletionSource<bool> request;

        public static bool NeedsPermissionRequest(Context context) => ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.Camera) != Permission.Granted;

        /// <summary>True when the user grants the camera.</summary>
        public static Task<bool> RequestPermissionsAsync(Activity activity)
        {
            request = new TaskCompletionSource<bool>();
            ActivityCompat.RequestPermissions(activity, new[] { global::Android.Manifest.Permission.Camera }, RequestCode);
            return request.Task;
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == RequestCode)
                request?.TrySetResult(grantResults.Length > 0 && grantResults[0] == Permission.Granted);
        }
    }
}
