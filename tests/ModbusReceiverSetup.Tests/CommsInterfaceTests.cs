/*
 * Checks that CommsInterface.AddCRC overwrites the last two bytes of a Modbus read frame with its
 * CRC, low byte first (0x84, then 0x0A).
 */
using Xunit;

namespace ModbusReceiverSetup.Tests
{
    public class CommsInterfaceTests
    {
        [Fact]
        public void AddCRCOnAKnownFrame()
        {
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00 };
            new CommsInterface("unused").AddCRC(frame);
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x84, 0x0A }, frame);
        }
    }
}
