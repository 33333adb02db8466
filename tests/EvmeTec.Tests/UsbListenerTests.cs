/*
 * Checks VidPid equality through ==, != and Equals. A VidPid returned by DeviceListenerEvent
 * equals a separately built one with the same strings, while a change to either part, null, or a
 * non-VidPid object compares unequal.
 */
using EvmeTec.Utility;
using Xunit;

namespace EvmeTec.Tests
{
    public class UsbListenerTests
    {
        [Fact]
        public void VidPid_EqualOnlyWhenVidAndPidMatch()
        {
            VidPid mouse = new VidPid("1A2B", "3C4D");
            VidPid plugged = new DeviceListenerEvent(new VidPid("1A2B", "3C4D"), true).GetVidPid();

            Assert.True(plugged == mouse);
            Assert.False(plugged != mouse);
            Assert.True(mouse.Equals(plugged));
            Assert.True(mouse != new VidPid("1A2B", "3C4E"));
            Assert.True(mouse != new VidPid("1A2C", "3C4D"));
            Assert.False(mouse == null);
            Assert.False(null == mouse);
            Assert.False(mouse.Equals(null));
            Assert.False(mouse.Equals("1A2B"));
        }
    }
}
