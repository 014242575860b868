// Stands in for android.os.Vibrator and VibrationEffect: the device has one vibrator (Device), whose
// vibrations are recorded, not felt.
using System.Collections.Generic;

namespace Android.OS
{
    public class VibrationEffect : Java.Lang.Object
    {
        VibrationEffect(long milliseconds, int amplitude)
        {
            Milliseconds = milliseconds;
            Amplitude = amplitude;
        }

        public long Milliseconds { get; }
        /// <summary>1 to 255, or -1 for the device's default.</summary>
        public int Amplitude { get; }

        public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect(milliseconds, amplitude);
    }

    public partial class Vibrator : Java.Lang.Object
    {
        readonly List<VibrationEffect> vibrations = new List<VibrationEffect>();

        Vibrator() { }

        public static Vibrator Device { get; } = new Vibrator();

        /// <summary>The vibrations made, oldest first.</summary>
        public IReadOnlyList<VibrationEffect> Vibrations
        {
            get { lock (vibrations) return vibrations.ToArray(); }
        }

        public void Vibrate(VibrationEffect vibe)
        {
            lock (vibrations)
                vibrations.Add(vibe);
        }

        public void Vibrate(long milliseconds) => Vibrate(VibrationEffect.CreateOneShot(milliseconds, -1));
    }
}
