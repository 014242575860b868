/*
 * Pairs an integer bearing with a map position for one arrow.
 */
using System;
namespace TalteTor.Client.Models
{
	public class Arrow
	{
		public Int32 Bearing { get; set; }
		public Point Position { get; set; }
	}
}
