/*
 * One display mode an output supports: width, height and refresh rate.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class OutputModes
    {
        public int width { get; set; }

        public int height { get; set; }

        public double refresh { get; set; }
    }
}
