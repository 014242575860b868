/*
 * Three integer sizes, mini, normal and large, each with a matching stroke value.
 */
namespace TalteTor.Client.Models
{
    public class StopSizeSet
    {
        public int Mini { get; set; }
        public int Normal { get; set; }
        public int Large { get; set; }

        public int StrokeMini { get; set; }
        public int StrokeNormal { get; set; }
        public int StrokeLarge { get; set; }
    }
}
