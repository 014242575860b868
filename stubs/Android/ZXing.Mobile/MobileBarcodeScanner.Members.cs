// Stands in for the members of ZXing.Net.Mobile's MobileBarcodeScanner, MobileBarcodeScanningOptions and
// its scanning activity that the app calls. Scan opens the scanning activity, which shows the custom
// overlay and decodes each camera frame (Android.Hardware.Camera) with ZXing.Net's BarcodeReaderGeneric;
// a found barcode, Cancel or back closes it and ends the scan it was opened for. The torch is recorded.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using ZXing.Common;

namespace ZXing.Mobile
{
    public partial class MobileBarcodeScanningOptions
    {
        public bool AutoRotate { get; set; }
        public List<BarcodeFormat> PossibleFormats { get; set; }
    }

    public partial class MobileBarcodeScanner
    {
        static Context context;
        internal TaskCompletionSource<Result> scan;
        BarcodeReaderGeneric reader;
        internal ZxingActivity Activity;

        /// <summary>The scanner whose activity opens next.</summary>
        internal static MobileBarcodeScanner Opening { get; private set; }

        public static void Initialize(Application application) => context = application;

        public bool UseCustomOverlay { get; set; }
        public View CustomOverlay { get; set; }

        /// <summary>On only while the camera is open.</summary>
        public bool IsTorchOn { get; private set; }

        public void Torch(bool on) => IsTorchOn = on && Activity != null;

        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            if (context == null)
                throw new InvalidOperationException("MobileBarcodeScanner.Initialize was not called");
            reader = new BarcodeReaderGeneric
            {
                AutoRotate = options.AutoRotate,
                Options = new DecodingOptions { PossibleFormats = options.PossibleFormats, TryHarder = true },
            };
            scan = new TaskCompletionSource<Result>(TaskCreationOptions.RunContinuationsAsynchronously);
            Opening = this;
            context.StartActivity(new Intent(context, typeof(ZxingActivity)));
            return scan.Task;
        }

        public void Cancel() => Looper.MainLooper.Post(() =>
        {
            if (Activity != null)
                End(Activity, null);
        });

        /// <summary>Decodes one frame of the open screen; a barcode ends that screen's scan on the main looper.</summary>
        internal void Analyze(byte[] frame, int width, int height)
        {
            var activity = Activity;
            var result = reader.Decode(new PlanarYUVLuminanceSource(frame, width, height, 0, 0, width, height, false));
            if (result != null && activity != null)
                Looper.MainLooper.Post(() => End(activity, result));
        }

        /// <summary>Ends the scan a screen was opened for: its caller hears the result before the screen closes.</summary>
        internal void End(ZxingActivity activity, Result result)
        {
            activity.Scan.TrySetResult(result);
            activity.Finish();
        }

        internal void Closed(ZxingActivity activity)
        {
            if (Activity == activity)
            {
                Activity = null;
                IsTorchOn = false;
            }
            activity.Scan.TrySetResult(null);
        }
    }

    /// <summary>The scanning screen: the camera preview under the overlay.</summary>
    public class ZxingActivity : Activity
    {
        MobileBarcodeScanner scanner;
        bool attached;

        /// <summary>The scan this screen was opened for.</summary>
        internal TaskCompletionSource<Result> Scan { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            scanner = MobileBarcodeScanner.Opening;
            Scan = scanner.scan;
            scanner.Activity = this;
            SetContentView(scanner.UseCustomOverlay && scanner.CustomOverlay != null ? scanner.CustomOverlay : new Android.Widget.FrameLayout(this));
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (!attached)
            {
                attached = true;
                scanner.CustomOverlay?.DispatchAttachedToWindow();
            }
            Android.Hardware.Camera.Open(scanner);
        }

        protected override void OnPause()
        {
            Android.Hardware.Camera.Close(scanner);
            base.OnPause();
        }

        public override void OnBackPressed() => scanner.End(this, null);

        protected override void OnDestroy()
        {
            scanner.Closed(this);
            base.OnDestroy();
        }
    }
}

namespace Android.Hardware
{
    /// <summary>
    /// Stands in for the device camera: the starter or a test shows it a frame (NV21, or just the
    /// luminance plane), which the open scanner analyses once; a frame shown while no scanner is open
    /// waits for the next one.
    /// </summary>
    public static class Camera
    {
        static readonly object sync = new object();
        static ZXing.Mobile.MobileBarcodeScanner open;
        static (byte[] Data, int Width, int Height)? waiting;

        public static void ShowFrame(byte[] data, int width, int height)
        {
            ZXing.Mobile.MobileBarcodeScanner scanner;
            lock (sync)
            {
                scanner = open;
                if (scanner == null)
                {
                    waiting = (data, width, height);
                    return;
                }
            }
            scanner.Analyze(data, width, height);
        }

        internal static void Open(ZXing.Mobile.MobileBarcodeScanner scanner)
        {
            (byte[] Data, int Width, int Height)? frame;
            lock (sync)
            {
                open = scanner;
                frame = waiting;
                waiting = null;
            }
            if (frame is { } f)
                scanner.Analyze(f.Data, f.Width, f.Height);
        }

        internal static void Close(ZXing.Mobile.MobileBarcodeScanner scanner)
        {
            lock (sync)
                if (open == scanner)
                    open = null;
        }
    }
}
