/*
 * Tests of the colour control on a VideoCell and of MDNSDKErrorHelper's error text. The shared
 * xUnit collection keeps this class from running in parallel with WallTests, since both write and
 * read the process-wide ErrorMsgCom slot.
 */
using DALMELIO.Model.Common;
using DALMELIO.Model.MDNSDK;
using Xunit;

namespace MDNSDK.Tests
{
    [Collection("ErrorMsgCom")]
    public class ColourAndErrorTests
    {
        [Fact]
        public void ColourSettingsGoOnTheCell()
        {
            var cell = new VideoCell();
            var effect = new MVideoEffectControl(cell, null);

            effect.Bright = 200;
            effect.Hue = 30;

            // Setting colour values is expected to mark the cell for a client colour change;
            // values not set stay at 127.
            Assert.Equal(VideoCell.VideoOperType.SetClientColor, cell.OperType);
            Assert.Equal(200, cell.brightness);
            Assert.Equal(30, cell.hue);
            Assert.Equal(127, cell.contrast);
            Assert.Equal(127, cell.saturation);
        }

        [Fact]
        public void ErrorCodesFillTheSharedSlot()
        {
            // A known negative code gives the prefix, the code's text and the code in brackets;
            // the unknown -9999 gives "Error:" and the code, without the prefix.
            Assert.False(MDNSDKErrorHelper.TestErrorNum(-29, "AddStream: "));
            Assert.Equal("AddStream: IO operation timed out(-29)", ErrorMsgCom.GetErrorStr());

            Assert.False(MDNSDKErrorHelper.TestErrorNum(-9999));
            Assert.Equal("Error:(-9999)", ErrorMsgCom.GetErrorStr());

            // Zero and positive codes count as success and leave the last message in place.
            Assert.True(MDNSDKErrorHelper.TestErrorNum(0, "x"));
            Assert.True(MDNSDKErrorHelper.TestErrorNum(7777, "x"));
            Assert.Equal("Error:(-9999)", ErrorMsgCom.GetErrorStr());
        }
    }
}
