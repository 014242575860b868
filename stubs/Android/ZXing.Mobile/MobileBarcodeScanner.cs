// Stands in for ZXing.Net.Mobile (ZXing.Mobile, ZXing.Net.Mobile.Android): the camera scanner, whose frame is
// an image fed by the host or a test and decoded with the served ZXing.Net package.
namespace ZXing.Mobile
{
    public partial class MobileBarcodeScanner : Java.Lang.Object
    {
    }

    public partial class MobileBarcodeScanningOptions : Java.Lang.Object
    {
    }
}

namespace ZXing.Net.Mobile.Android
{
    public static partial class PermissionsHandler
    {
    }
}
