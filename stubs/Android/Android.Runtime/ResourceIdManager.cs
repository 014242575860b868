// Stands in for Android.Runtime.ResourceIdManager of Xamarin.Android: the ids are the Resource class's own.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
