// The host's part and no more: points the app's CommunicationManager at the transit server (host:port,
// default 127.0.0.1:7443), starts the app on the Android stand-in through its launcher activity, pumps the
// main looper until the screen settles, prints that screen (title, visible texts, an open dialog), exits.
// Run: dotnet run --project examples/Launch -- 127.0.0.1:7443
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using TalteTor.Helpers;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DialogButtonType = Android.Support.V7.App.DialogButtonType;

var address = (args.Length > 0 ? args[0] : "127.0.0.1:7443").Split(':');
CommunicationManager.DEFAULT_HOST = address[0];
CommunicationManager.DEFAULT_PORT = address.Length > 1 ? int.Parse(address[1]) : 7443;

// A device gives the app its personal folder, where the app keeps its database.
Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
Resources.ResourceClass = typeof(TalteTor.Resource);
var launcher = typeof(TalteTor.Resource).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
Looper.MainLooper.Post(() => Application.Context.StartActivity(new Intent(Application.Context, launcher)));
Looper.MainLooper.PumpUntilIdle(1500, 30000);

var activity = Application.CurrentActivity;
Console.WriteLine($"[{activity?.GetType().Name}] {activity?.Title}");
Print(activity?.ContentView, "  ");
foreach (var dialog in Dialog.Open)
{
    Console.WriteLine($"  [dialog] {dialog.Title}");
    if (dialog is AlertDialog alert)
    {
        if (alert.Message != null)
            Console.WriteLine("    " + alert.Message);
        for (int i = 0; i < (alert.Items?.Length ?? 0); i++)
            Console.WriteLine($"    ({(i == alert.CheckedItem ? "x" : " ")}) {alert.Items[i]}");
        foreach (var which in new[] { DialogButtonType.Negative, DialogButtonType.Positive })
            if (alert.GetButtonText(which) != null)
                Console.WriteLine($"    [{alert.GetButton((int)which).Text}]");
    }
    Print(dialog.ContentView, "    ");
}

static void Print(View view, string indent)
{
    if (view == null || view.Visibility != ViewStates.Visible)
        return;
    if (view is TextView text && !string.IsNullOrEmpty(text.Text))
        Console.WriteLine(indent + text.Text);
    if (view is ViewGroup group)
        for (int i = 0; i < group.ChildCount; i++)
            Print(group.GetChildAt(i), indent);
}
