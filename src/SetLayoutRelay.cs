/*
 * SetLayout response holding screen and layout values plus inherited code and msg.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class SetLayoutRelay : RelayBase
    {
        public SetLayoutRInfo SetLayout { get; set; }
    }

    public class SetLayoutRInfo : RInfoBase
    {
        public int screen { get; set; }

        public string layout { get; set; }
    }
}
