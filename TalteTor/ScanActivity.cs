/*
 * Scans a Code 128 barcode with the ZXing camera scanner and returns a 19-character result to the
 * calling activity. OnCreate initialises the scanner and inflates the Scan layout as its custom
 * overlay, so the toolbar and the flash button live on that overlay rather than on a content view.
 * Each OnResume either asks for camera permission through PermissionsHandler or starts a scan. The
 * awaited result is then checked, and the activity finishes with or without a result. The torch
 * state and the flash button icon are kept in step.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using ZXing;
using ZXing.Mobile;
using ZXing.Net.Mobile.Android;

using Android.Support.V7.Widget;
using Android.Support.Design.Widget;

namespace TalteTor
{
    [Activity(Label = "@string/scan", Theme = "@style/TalteTorTheme", ConfigurationChanges = ConfigChanges.Orientation)]
    public class ScanActivity : BaseActivity
    {
        FloatingActionButton toggleFlashButton;
        View scanAreaView;
        MobileBarcodeScanner scanner;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MobileBarcodeScanner.Initialize(Application);
            scanner = new MobileBarcodeScanner();

            InitUI();
        }

        void InitUI()
        {
            // Inflated without a parent, because the view is handed to the scanner as its overlay
            // below instead of being set as content.
            scanAreaView = LayoutInflater.FromContext(this).Inflate(Resource.Layout.Scan, null);

            scanner.UseCustomOverlay = true;
            scanner.CustomOverlay = scanAreaView;
            scanAreaView.ViewAttachedToWindow += ScanAreaView_ViewAttachedToWindow;

            var toolbar = scanAreaView.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            toggleFlashButton = scanAreaView.FindViewById<FloatingActionButton>(Resource.Id.toggleFlashButton);
            // On devices without a camera flash the button is hidden and never gets a click
            // handler.
            if (!PackageManager.HasSystemFeature(PackageManager.FeatureCameraFlash))
            {
                toggleFlashButton.Visibility = ViewStates.Invisible;
            }
            else
            {
                toggleFlashButton.Click += ToggleFlashButton_Click;
            }
        }

        void ScanAreaView_ViewAttachedToWindow(object sender, View.ViewAttachedToWindowEventArgs e)
        {
            // Torch and icon are reset together, so each time the overlay is attached the button
            // starts in the off state.
            scanner.Torch(false);
            toggleFlashButton.SetImageResource(Resource.Mipmap.ic_flash_off_white_24dp);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // When a permission request is needed, no scan is started here; a denial finishes the
            // activity in OnRequestPermissionsResult.
            if (PermissionsHandler.NeedsPermissionRequest(this))
            {
                PermissionsHandler.RequestPermissionsAsync(this);
            }
            else
            {
                StartScanning();
            }
        }

        async void StartScanning()
        {
            var toolbar = scanAreaView.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // Only CODE_128 barcodes are decoded; a null or empty result is passed on and ends the
            // activity without a result.
            var result = await scanner.Scan(new MobileBarcodeScanningOptions() { AutoRotate = true, PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.CODE_128 } });

            HandleScanResult(result);
        }

        void HandleScanResult(ZXing.Result result)
        {
            if (null != result && !string.IsNullOrEmpty(result.Text))
            {
                // FinishWithResult works on the activity, so it is run on the UI thread.
                RunOnUiThread(() => { FinishWithResult(result.Text); });
            }
            else
            {
                Finish();
            }
        }

        void FinishWithResult(string pan)
        {
            // Only a 19-character text counts, and it is returned as the "CardPan" extra with Ok;
            // a text of any other length sets no result and does not finish the activity here.
            if (pan.Length == 19)
            {
                var intent = new Intent(this, typeof(CardActivity));
                intent.PutExtra("CardPan", pan);
                SetResult(Android.App.Result.Ok, intent);

                Finish();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            // Only the first grant result is checked, and an empty array is treated as a denial
            // that closes the scanner.
            if (grantResults.Length < 1 || grantResults[0] != Permission.Granted)
            {
                Finish();
            }
            else
            {
                PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;
            if (id == Android.Resource.Id.Home)
            {
                // The running scan is cancelled before the activity finishes.
                scanner.Cancel();
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        void ToggleFlashButton_Click(object sender, EventArgs e)
        {
            // IsTorchOn is read back after switching, so the icon follows the state the scanner
            // reports rather than the requested one.
            scanner.Torch(!scanner.IsTorchOn);

            if (scanner.IsTorchOn)
            {
                toggleFlashButton.SetImageResource(Resource.Mipmap.ic_flash_on_white_24dp);
            }
            else
            {
                toggleFlashButton.SetImageResource(Resource.Mipmap.ic_flash_off_white_24dp);
            }
        }
    }
}
