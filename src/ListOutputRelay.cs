/*
 * Lists display outputs. Each entry gives its name, position, size and refresh rate, plus the
 * modes it supports.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class ListOutputRelay : RelayBase
    {
        public ListOutputRInfo[] ListOutput { get; set; }
    }

    public class ListOutputRInfo:RInfoBase
    {
        public string name { get; set; }

        public int x { get; set; }

        public int y { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public double refresh { get; set; }

        public OutputModes[] modes { get; set; }
    }
}
