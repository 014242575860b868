/*
 * Kinds of setting control: a choice, seek bar, color or switch.
 */
namespace TalteTor.Client.Models
{
    public enum SettingType
    {
        Choice, SeekBar, Color, Switch
    }
}
