/*
 * Holds label text heights and offsets for map markers, with separate values for the selected
 * state.
 */
using System;
namespace TalteTor.Client.Models
{
	public class MarkerLabelParameters
	{
		public Int32 TextHeight { get; set; }
		public Int32 TextSelectedHeight { get; set; }
		public Int32 TextHorizontalOffset { get; set; }
		public Int32 TextSelectedHorizontalOffset { get; set; }
		public Int32 TextVerticalOffset { get; set; }
	}
}
