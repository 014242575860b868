// Stands in for android.view.animation.Interpolator.
namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Runtime.IJavaObject
    {
    }
}
