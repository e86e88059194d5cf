/*
 * Drives ExpertModeForm against a ReceiverUnit reached through Link. Each test fills text boxes
 * with Set and presses buttons with Click, then checks the result in one of two places: the unit's
 * registers and settings bytes, or the text the form reads back. Changes on the unit side are
 * checked through Wait, while read-backs are checked straight after the click. Before a read-back,
 * the box is emptied or overwritten, so only a value from the unit can satisfy the assertion.
 * Tests of invalid input collect the message box texts and then check that the unit's frame count
 * stayed at 0.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ReceiverUnit;
using Xunit;
using static ModbusReceiverSetup.Tests.Ui;

namespace ModbusReceiverSetup.Tests
{
    public class ExpertModeTests
    {
        [Fact]
        public void UnitIdThenAddressThenReadBack()
        {
            using (Link link = new Link())
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            {
                // The unit ID must be written before the address, because the unit only takes a
                // 0x42 address change when the frame's start field equals register 0x1003. This
                // step makes 0x12AB the value that the address write has to match.
                Set(form, "textBox2", "12AB");
                Click(form, "button3");
                Assert.True(Wait(() => link.unit.registers[0x1003] == 0x12AB));
                Set(form, "textBox3", "7");
                Click(form, "button_write_mod_addr");
                Assert.True(Wait(() => link.unit.address == 7));
                // Reading back after the address became 7 must return 0x12AB from register 0x1003,
                // shown as the four hex digits "12AB".
                Click(form, "button4");
                Assert.Equal("12AB", Text(form, "textBox2"));
            }
        }

        [Fact]
        public void FrequencyBandWithRadiometrix()
        {
            using (Link link = new Link())
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            {
                // Index 2 with the RadioMetrix box ticked makes the form write 0x0012 to register
                // 0x1002.
                Get<ComboBox>(form, "comboBox1").SelectedIndex = 2;
                Get<CheckBox>(form, "chb_radioMetrix").Checked = true;
                Click(form, "button_freq_prog");
                Assert.True(Wait(() => link.unit.registers[0x1002] == 0x0012));
                // The box is unticked before the read, so the assertions show that the read sets
                // the box again from the stored 0x0012, together with the band text "433 MHz".
                Get<CheckBox>(form, "chb_radioMetrix").Checked = false;
                Click(form, "button2");
                Assert.Equal("433 MHz", Text(form, "textBox1"));
                Assert.True(Get<CheckBox>(form, "chb_radioMetrix").Checked);
            }
        }

        [Fact]
        public void SingleRegisterWrittenAndRead()
        {
            using (Link link = new Link())
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            {
                // Address and data are hex, so BEEF goes to register 0x2000. The data box is
                // emptied before the read, so the text can only come back from the unit.
                Set(form, "textBox_wr_reg_add", "2000");
                Set(form, "textBox4", "BEEF");
                Click(form, "button_wr_single_reg");
                Assert.Equal(0xBEEF, link.unit.registers[0x2000]);
                Set(form, "textBox4", "");
                Click(form, "button_rd_sing_reg");
                Assert.Equal("BEEF", Text(form, "textBox4"));
            }
        }

        /// <summary>
        /// Writes value from box, waits until the unit holds it, empties the box and reads it back.
        /// Returns the status line after the read.
        /// </summary>
        static string WriteThenReadBack(string box, string value, string write, string read, Func<Unit, bool> unitHoldsIt)
        {
            using (Link link = new Link())
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            {
                Set(form, box, value);
                Click(form, write);
                // The read below starts only after unitHoldsIt has held on the unit behind the
                // link.
                Assert.True(Wait(() => unitHoldsIt(link.unit)));
                Set(form, box, "");
                Click(form, read);
                Assert.Equal(value, Text(form, box));
                return Get<ToolStripLabel>(form, "toolStripLabel1").Text;
            }
        }

        [Fact]
        public void NumberOfChannels()
        {
            // 255 is written to register 0x1004 and must read back as the same decimal text.
            WriteThenReadBack("textBox_num_channels", "255", "button_prog_ch_num", "button_get_ch_num", unit => unit.registers[0x1004] == 255);
        }

        [Fact]
        public void MinimumPulseWidth()
        {
            // 1000 is 0x03E8, stored low byte first at settings 0x12 and 0x13 as 0xE8 and 0x03.
            // The returned status line names the read of this value.
            Assert.Equal("Read - Min pulse width",
                WriteThenReadBack("tb_minPulseWidth", "1000", "btn_writeMinPulseWidth", "btn_readMinPulseWidth", unit => unit.settings[0x12] == 0xE8 && unit.settings[0x13] == 0x03));
        }

        [Fact]
        public void MaximumPulseDifferenceAbove16Bits()
        {
            // 100000 is 0x0186A0, which needs three bytes: settings 0x14 to 0x16 take 0xA0, 0x86
            // and 0x01. So 0x16 being 1 shows the top byte was sent.
            WriteThenReadBack("tb_maxPulseDiff", "100000", "btn_writeMaxPulseDiff", "btn_readMaxPulseDiff", unit => unit.settings[0x16] == 0x01);
        }

        [Fact]
        public void RelayTotalsFillTheEightBoxes()
        {
            // Totals go into eight three-byte fields from settings 0x17. 16777215 is 0xFFFFFF, the
            // largest value three bytes hold, so the last box tests the full width.
            using (Link link = new Link("totals=1,20,300,4000,50000,600000,7000000,16777215"))
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            {
                Click(form, "btn_readRelayTotals");
                // Box n must show relay n's total in decimal, in relay order.
                Assert.Equal(new[] { "1", "20", "300", "4000", "50000", "600000", "7000000", "16777215" },
                    Enumerable.Range(1, 8).Select(relay => Text(form, "tb_relayVal" + relay)));
                Assert.Equal("Read - Relay totals", Get<ToolStripLabel>(form, "toolStripLabel1").Text);
            }
        }

        [Fact]
        public void RelayLabelSequenceEnablesResetThatZeroesTotals()
        {
            using (Link link = new Link("totals=1,2,3,4,5,6,7,8"))
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            {
                // Clicking the relay labels 2, 5, 6, 7 and 3 in this order must enable the reset
                // button. The reset then has to reach the unit's setting 6 with its three key
                // bytes, the only path that clears the totals.
                Click(form, "lb_relay2", "lb_relay5", "lb_relay6", "lb_relay7", "lb_relay3");
                Assert.True(Get<Button>(form, "btn_resetRelayTotals").Enabled);
                Click(form, "btn_resetRelayTotals");
                // Skip(0x17) covers bytes 0x17 to 0x2E, exactly the 24 total bytes at the end of
                // the 0x2F-byte settings array, so every total must be zero.
                Assert.True(Wait(() => link.unit.settings.Skip(0x17).All(b => b == 0)));
            }
        }

        [Fact]
        public void WrongRelayLabelLeavesResetDisabled()
        {
            using (Link link = new Link())
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            {
                // The same labels with lb_relay8 inserted after lb_relay5 must leave the reset
                // button disabled.
                Click(form, "lb_relay2", "lb_relay5", "lb_relay8", "lb_relay6", "lb_relay7", "lb_relay3");
                Assert.False(Get<Button>(form, "btn_resetRelayTotals").Enabled);
            }
        }

        [Fact]
        public void InvalidEntriesAreRefusedWithNoFrameSent()
        {
            using (Link link = new Link())
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            {
                // Each box gets a value the form refuses, and the register data box textBox4 is
                // left unset.
                Set(form, "textBox2", "XYZ");
                Set(form, "textBox_num_channels", "64");
                Set(form, "tb_minPulseWidth", "10");
                Set(form, "tb_maxPulseDiff", "4");
                Set(form, "textBox_wr_reg_add", "2000");
                // Texts are cut at the first '!' or '.', so only the wording before the
                // punctuation is compared, in click order.
                var texts = MessageBoxes(() => Click(form, "button3", "button_prog_ch_num", "btn_writeMinPulseWidth", "btn_writeMaxPulseDiff", "button_wr_single_reg", "button_freq_prog"));
                Assert.Equal(new[] { "Invalid data entry for unit ID", "Invalid data entry for number of channels", "Invalid value for minimum pulse width", "Invalid value for maximum pulse difference",
                    "Invalid data entry for register data", "Invalid data entry for frequency band" },
                    texts.Select(text => text.Split('!', '.')[0]));
                // 200 ms is well past the unit's 10 ms quiet gap that ends a frame, so any frame
                // sent by mistake would be counted by now.
                Thread.Sleep(200);
                Assert.Equal(0, link.unit.frames);
            }
        }

        [Fact]
        public void AddressAbove255IsRefusedWithNoFrameSent()
        {
            using (Link link = new Link())
            using (ExpertModeForm form = new ExpertModeForm(link.port, 256))
            {
                // All seven buttons that talk to the unit, including the firmware update, must
                // show the same refusal and send nothing.
                var texts = MessageBoxes(() => Click(form, "button4", "button2", "button_get_ch_num", "btn_readMinPulseWidth", "btn_readMaxPulseDiff", "btn_readRelayTotals", "button_fw_update"));
                Assert.Equal(Enumerable.Repeat("Invalid data entry for MODBUS address", 7), texts.Select(text => text.Split('!')[0]));
                Thread.Sleep(200);
                Assert.Equal(0, link.unit.frames);
            }
        }

        [Fact]
        public void NoUnitOnTheLineLeavesTheBoxEmpty()
        {
            using (Link link = new Link(null))
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            {
                // textBox2 holds text before the read, so an empty box afterwards shows that the
                // unanswered read cleared it.
                Set(form, "textBox2", "12AB");
                Click(form, "button4");
                Assert.Equal("", Text(form, "textBox2"));
            }
        }
    }
}
