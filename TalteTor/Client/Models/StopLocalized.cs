/*
 * A point carrying a stop Id and one already chosen name.
 */
namespace TalteTor.Client.Models
{
    public class StopLocalized : Point
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
