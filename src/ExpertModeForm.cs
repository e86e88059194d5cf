/*************************************************************************
* Class File	: ExpertModeForm.cs
*
* - Act as a hmi for setting the modbus address of a device
* - Act as a new hmi for setting the unit to frequency band
*
*************************************************************************/
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace ModbusReceiverSetup
{
    public partial class ExpertModeForm : Form // MUST be public
    {
        /// <summary>
        /// The bootloader and memory values below are fixed at compile time. MAX_FLASH_MEMORY works
        /// out to 14 × 1024 + 1 = 14337. CRC_PAGE_LOC works out to 14336 − 128 = 14208, which is
        /// the start of the last 128-byte page inside 14 KiB (14208 / 128 = 111).
        /// </summary>
        public const ushort ALLOCATED_BOOTLOADER_SPACE = 2047;   // Prog memory allocation for bootloader
        public const byte BYTES_PER_PAGE = 128;                  // Memory bytes per EEPROM page
        public const uint MAX_FLASH_MEMORY = ((1024 * 14) + 1);  // Memory available for program storage
        public const uint CRC_PAGE_LOC = ((1024 * 14) - 128);    // Page containing CRC used.
        public const byte GET_BOOT_VERSION = 0x42;
        public const byte ENTER_UPDATE_MODE = 0x60;
        public const byte ERASE_MEMORY = 0x61;
        public const byte WRITE_MEMORY = 0x62;
        public const byte UPDATE_MODE_EXIT = 0x63;
        public const byte BOOTLOADER_NAK = 0x6F;                 // NAK response
        public const ushort RESET_SEQUENCE = 0xFFAA;             // Bootloader reset key - Reset Sequence
        public const byte STX = 0x02;                            //START
        public const byte ETX = 0x03;                            //END


        /// <summary>
        /// Every frame this form builds goes out through this interface. The form receives it from
        /// its creator and hands the same instance to the firmware update dialog. Nothing here
        /// opens, closes or disposes it.
        /// </summary>
        CommsInterface port;
        
        // password entry sequence to enable 'RESET totals'
        private Int32 passwordSequenceState = 0;
        private System.Timers.Timer passwordSequenceTimer;

        /// <summary>
        /// InitializeComponent has to run first because it creates textBox3. Setting the address
        /// afterwards replaces the designer default of "1" with the address the caller is already
        /// using.
        /// </summary>
        public ExpertModeForm(CommsInterface _port, int modbusaddress)
        {
            InitializeComponent();
            port = _port;
            this.textBox3.Text = modbusaddress.ToString();
        }

        /// <summary>
        /// A thin pass-through to the port. Each caller sizes the response buffer for the frame it
        /// expects, and the timeout is in milliseconds. Write handlers that pass null and 0 ignore
        /// the result, while others only update the status label when it returns true.
        /// </summary>
        private Boolean SendRequestGetResponse(byte[] request, int requestlength, byte[] response, int timeoutms)
        {
            return port.SendRequestGetResponse(request, requestlength, response, timeoutms);
        }

        /// <summary>
        /// Called only after every field of a frame has been filled in, because the CRC has to
        /// cover the final bytes.
        /// </summary>
        private void AddCRC(byte[] message)
        {
            port.AddCRC(message);
        }

        /// <summary>
        /// Returns -1 after telling the user the text did not parse or is above 255. Callers return
        /// on any negative value, including a typed negative number.
        /// </summary>
        private int GetModbusAddress()
        {
            // The default integer parse accepts surrounding whitespace and a sign, so " 12 " gives
            // 12. "300" parses but fails the upper bound, so it reaches the message box and
            // returns -1. A result of 0 to 255 is what lets callers cast to byte without losing
            // bits.
            if (int.TryParse(textBox3.Text, out int modbusaddress) && modbusaddress <= 255)
                return modbusaddress;
            else
                MessageBox.Show("Invalid data entry for MODBUS address! Must decimal 0 to 255.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);

            return -1;
        }

        /// <summary>
        /// This handler never reads the MODBUS address box. The first byte of its frame stays 0x00
        /// whatever address is entered.
        /// </summary>
        public void button_freq_prog_Click(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show("Invalid data entry for frequency band! Must be chosen from the list.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Combo items are in the order 153, 169, 433 and 869 MHz, so the index 0 to 3 is the
            // band code. The read handler decodes it with the same order.
            ushort freqtoprg = (ushort)comboBox1.SelectedIndex;

            if (chb_radioMetrix.Checked)
            {
                // Example: 433 MHz with Radiometrix ticked gives 2 + 0x10 = 0x12. That is sent as
                // byte [3] = 0x00 and byte [4] = 0x12.
                freqtoprg = (ushort)(freqtoprg + 0x10);
            }

            byte[] msg_freq_prog = { 0x00, 0x43, 0x02, 0x14, 0xB1, 0x04, 0x68 };
            msg_freq_prog[4] = (byte)(freqtoprg & 0xFF);
            msg_freq_prog[3] = (byte)(freqtoprg >> 8);

            AddCRC(msg_freq_prog);

            // The result is not checked, so the status label below reads "programmed" whether or
            // not the unit answered.
            SendRequestGetResponse(msg_freq_prog, msg_freq_prog.Length, null, 0);

            toolStripLabel1.Text = "Unit programmed - Frequency band";
        }

        /// <summary>
        /// Builds a one-register read of 0x1002 from the address in textBox3. The template's first
        /// byte and register fields are all overwritten before the CRC is added.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            byte[] msg_freq_read = { 0xF0, 0x03, 0x03, 0x10, 0x00, 0x40, 0x50, 0x9A };

            ushort reg_address = 0;
            int modaddr = GetModbusAddress();

            if (modaddr < 0)
                return;

            msg_freq_read[0] = (byte)modaddr;

            // Fields are written high byte first: 0x1002 becomes [2] = 0x10 and [3] = 0x02. A
            // count of 1 becomes [4] = 0x00 and [5] = 0x01.
            reg_address = 0x1002;
            msg_freq_read[3] = (byte)(reg_address & 0xFF);
            msg_freq_read[2] = (byte)(reg_address >> 8);
            reg_address = 1;
            msg_freq_read[5] = (byte)(reg_address & 0xFF);
            msg_freq_read[4] = (byte)(reg_address >> 8);

            AddCRC(msg_freq_read);

            toolStripLabel1.Text = "Read - Frequency band";

            // A one-register reply is 7 bytes: address, function, byte count, two data bytes and
            // two CRC bytes.
            byte[] response = new byte[7];

            if (SendRequestGetResponse(msg_freq_read, msg_freq_read.Length, response, 100))
            {
                // Only the low data byte is used. The high byte in response[3] plays no part in
                // the band or the flag.
                int freqband = response[4];
                // The high nibble carries the Radiometrix flag and the low nibble the band index.
                // Example: 0x12 ticks the box and shows 433 MHz. A reply without the flag unticks
                // it.
                if ((freqband / 16) == 1)
                {
                    chb_radioMetrix.Checked = true;
                }
                else
                {
                    chb_radioMetrix.Checked = false;
                }

                // After the modulo only the band index is left. An index above 3 matches no
                // branch, so textBox1 keeps whatever it showed before while the checkbox is still
                // updated.
                freqband = freqband % 16;
                if (freqband == 3)
                {
                    textBox1.Text = "869 MHz";
                }
                else if (freqband == 2)
                {
                    textBox1.Text = "433 MHz";
                }
                else if (freqband == 1)
                {
                    textBox1.Text = "169 MHz";
                }
                else if (freqband == 0)
                {
                    textBox1.Text = "153 MHz";
                    freqband = 9;
                }
            }
        }

        /// <summary>
        /// Writing the unit ID is the first step of the enabling chain. It turns on the MODBUS
        /// address button, and that button in turn enables the read and write buttons that start
        /// disabled.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // Send new unit ID
            ushort unit_id = 0;
            byte[] msg_unitID_prog = { 0x00, 0x43, 0x01, 0x14, 0xB1, 0x04, 0x68 };

            // The HexNumber parse decides validity and rejects text over FFFF or with non-hex
            // characters. The designer limits the box to 4 characters and forces upper case, so
            // "1a2b" arrives as "1A2B".
            if (ushort.TryParse(textBox2.Text, System.Globalization.NumberStyles.HexNumber, null, out _))
            {
                unit_id = System.Convert.ToUInt16(textBox2.Text, 16);
            }
            else
            {
                MessageBox.Show("Invalid data entry for unit ID! Must be hex 16 bit (i.e. 4 digits).", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Example: "1A2B" puts 0x1A in byte [3] and 0x2B in byte [4], high byte first as in
            // the other frames.
            msg_unitID_prog[4] = (byte)(unit_id & 0xFF);
            msg_unitID_prog[3] = (byte)(unit_id >> 8);

            AddCRC(msg_unitID_prog);

            SendRequestGetResponse(msg_unitID_prog, msg_unitID_prog.Length, null, 0);
            button_write_mod_addr.Enabled = true;
            toolStripLabel1.Text = "Unit programmed - new ID in register 0x1003.";
        }

        /// <summary>
        /// Builds an 11-byte frame. Byte [0] is the address, bytes [2..3] the register and bytes
        /// [4..5] the register count. Byte [6] is the data byte count, bytes [7..8] the value, and
        /// the last two bytes are left for the CRC. The address is checked first, so a bad address
        /// is reported before the register or data boxes are looked at.
        /// </summary>
        private void button_wr_single_reg_Click(object sender, EventArgs e)
        {
            //write value to specific single register
            ushort reg_address = 0;
            int modaddr = GetModbusAddress();

            if (modaddr < 0)
                return;

            byte[] msg_wr_single_regs = { 0x00, 0x10, 0x10, 0x20, 0x00, 0x01, 0x02, 0x00,
                0x00, 0x00, 0x00 };

            msg_wr_single_regs[0] = (byte)modaddr;

            if (ushort.TryParse(textBox_wr_reg_add.Text, System.Globalization.NumberStyles.HexNumber, null, out _))
            {
                reg_address = System.Convert.ToUInt16(textBox_wr_reg_add.Text, 16);
            }
            else
            {
                MessageBox.Show("Invalid data entry for register address! Must be hex 16 bit (i.e. 4 digits).", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            msg_wr_single_regs[3] = (byte)(reg_address & 0xFF);
            msg_wr_single_regs[2] = (byte)(reg_address >> 8);

            reg_address = 1;
            msg_wr_single_regs[5] = (byte)(reg_address & 0xFF);
            msg_wr_single_regs[4] = (byte)(reg_address >> 8);

            // The byte count is two bytes per register, so a count of 1 gives 2.
            msg_wr_single_regs[6] = (byte)(reg_address * 2);

            if (!ushort.TryParse(textBox4.Text, System.Globalization.NumberStyles.HexNumber, null, out ushort reg_data))
            {
                MessageBox.Show("Invalid data entry for register data! Must be hex 16 bit (i.e. 4 digits).", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Example: data "00FF" gives [7] = 0x00 and [8] = 0xFF.
            msg_wr_single_regs[8] = (byte)reg_data;
            msg_wr_single_regs[7] = (byte)(reg_data >> 8);

            AddCRC(msg_wr_single_regs);

            toolStripLabel1.Text = "Write to register 0x" + textBox_wr_reg_add.Text;

            byte[] response = new byte[8];
            // The 8-byte reply buffer is filled but never read, and no status depends on the
            // result.
            SendRequestGetResponse(msg_wr_single_regs, msg_wr_single_regs.Length, response, 100);
        }

        /// <summary>
        /// Uses the same register box as the write handler, and puts its result in the data box the
        /// write handler reads. A read followed by a write therefore resends the value just read
        /// unless the user edits it.
        /// </summary>
        private void button_rd_sing_reg_Click(object sender, EventArgs e)
        {
            ushort reg_address = 0;
            int modaddr = GetModbusAddress();

            byte[] msg_rd_sing_reg = { 0xF0, 0x03, 0x03, 0x10, 0x00, 0x40, 0x50, 0x9A };

            if (modaddr < 0)
                return;

            msg_rd_sing_reg[0] = (byte)modaddr;

            // This re-sets the function byte to 0x03, which is the value the template already
            // holds.
            msg_rd_sing_reg[1] = 0x03;
            if (ushort.TryParse(textBox_wr_reg_add.Text, System.Globalization.NumberStyles.HexNumber, null, out _))
            {
                reg_address = System.Convert.ToUInt16 (textBox_wr_reg_add.Text, 16);
            }
            else
            {
                MessageBox.Show("Invalid data entry for register address! Must be hex 16 bit (i.e. 4 digits).", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
                msg_rd_sing_reg[3] = (byte)(reg_address & 0xFF);
            msg_rd_sing_reg[2] = (byte)(reg_address >> 8);

            reg_address = 1;
            msg_rd_sing_reg[5] = (byte)(reg_address & 0xFF);
            msg_rd_sing_reg[4] = (byte)(reg_address >> 8);

            AddCRC(msg_rd_sing_reg);

            toolStripLabel1.Text = "Read from register 0x" + textBox_wr_reg_add.Text;

            byte[] response = new byte[7];

            if (SendRequestGetResponse(msg_rd_sing_reg, msg_rd_sing_reg.Length, response, 100))
            {
                // The two data bytes are combined high byte first and shown as four hex digits.
                // For example, 0x00 and 0x2A show as "002A", which the write handler can parse
                // back.
                textBox4.Text = ((response[3] << 8) | (response[4])).ToString("X4");
            }

        }

        /// <summary>
        /// Reads register 0x1003, the register the unit-ID write reports as holding the new ID. The
        /// result lands in textBox2, which the MODBUS address handler then reads.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            ushort reg_address = 0;
            int modaddr = GetModbusAddress();

            byte[] msg_unitID_read = { 0xF0, 0x03, 0x03, 0x10, 0x00, 0x40, 0x50, 0x9A };

            // The box is cleared before the address check. An invalid address therefore leaves it
            // empty rather than showing a stale ID.
            textBox2.Text = "";

            if (modaddr < 0)
                return;

            msg_unitID_read[0] = (byte)modaddr;
            msg_unitID_read[1] = 0x03;

            reg_address = 0x1003;
            msg_unitID_read[3] = (byte)(reg_address & 0xFF);
            msg_unitID_read[2] = (byte)(reg_address >> 8);
            reg_address = 1;
            msg_unitID_read[5] = (byte)(reg_address & 0xFF);
            msg_unitID_read[4] = (byte)(reg_address >> 8);

            AddCRC(msg_unitID_read);

            toolStripLabel1.Text = "Read from register 0x1003";

            byte[] response = new byte[7];
            if (SendRequestGetResponse(msg_unitID_read, msg_unitID_read.Length, response, 100))
            {
                textBox2.Text = ((response[3] << 8) | (response[4])).ToString("X4");
            }

        }


        /// <summary>
        /// Sends the unit ID in bytes [2..3], high byte first, and the new MODBUS address in byte
        /// [4]. It uses the ID in textBox2, which may have come from the read handler or been typed
        /// in.
        /// </summary>
        private void button_write_mod_addr_Click(object sender, EventArgs e)
        {
            //create the command to change the Modbus address
            ushort unit_id = 0;
            int modaddr = GetModbusAddress();

            byte[] msg_change_addr = { 0x00, 0x42, 0x14, 0xB1, 0xF0, 0x04, 0x68, 0x00 };

            // The trimmed text is written back to the box, so the user sees exactly what was
            // parsed.
            textBox2.Text = textBox2.Text.Trim();

            if (ushort.TryParse(textBox2.Text, System.Globalization.NumberStyles.HexNumber, null, out _))
            {
                unit_id = System.Convert.ToUInt16(textBox2.Text, 16);
            }
            else
            {
                MessageBox.Show("Invalid data entry for unit ID! Must be hex 16 bit (i.e. 4 digits).", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            msg_change_addr[3] = (byte)(unit_id & 0xFF);
            msg_change_addr[2] = (byte)(unit_id >> 8);

            // An invalid address was reported when it was read above, and stops the frame only
            // after the unit ID is checked. A negative address returns without any message.
            if (modaddr < 0)
                return;

            msg_change_addr[4] = (byte)(modaddr & 0xFF);

            AddCRC(msg_change_addr);

            SendRequestGetResponse(msg_change_addr, msg_change_addr.Length, null, 0);

            // These seven buttons are enabled once the frame has been sent, whether or not the
            // unit answered. Nothing here disables them again.
            button4.Enabled = true;
            button_freq_prog.Enabled = true;
            button2.Enabled = true;
            button_wr_single_reg.Enabled = true;
            button_rd_sing_reg.Enabled = true;
            button_get_ch_num.Enabled = true;
            button_prog_ch_num.Enabled = true;
        }

        /// <summary>
        /// Same read frame as the frequency read, but for register 0x1004. The 16-bit value is
        /// shown in decimal so that it can be edited and written back.
        /// </summary>
        private void button_get_ch_num_Click(object sender, EventArgs e)
        {
            byte[] msg_ch_read = { 0xF0, 0x03, 0x03, 0x10, 0x00, 0x40, 0x50, 0x9A };

            ushort reg_address = 0;
            int modaddr = GetModbusAddress();

            if (modaddr < 0)
                return;

            msg_ch_read[0] = (byte)modaddr;

            reg_address = 0x1004;
            msg_ch_read[3] = (byte)(reg_address & 0xFF);
            msg_ch_read[2] = (byte)(reg_address >> 8);
            reg_address = 1;
            msg_ch_read[5] = (byte)(reg_address & 0xFF);
            msg_ch_read[4] = (byte)(reg_address >> 8);

            AddCRC(msg_ch_read);

            toolStripLabel1.Text = "Read - Number of channels";

            byte[] response = new byte[7];

            if (SendRequestGetResponse(msg_ch_read, msg_ch_read.Length, response, 100))
            {
                textBox_num_channels.Text = ((response[3] << 8) | (response[4])).ToString();
            }
        }

        private void button_prog_ch_num_Click(object sender, EventArgs e)
        {
            bool valIsOk;
            ushort ch_num_to_prog;

            // A failed parse leaves 0, which the next check also rejects. The only values accepted
            // are 32 and 255.
            valIsOk = ushort.TryParse(textBox_num_channels.Text, out ch_num_to_prog);

            if (ch_num_to_prog != 255 && ch_num_to_prog != 32)
            {
                valIsOk = false;
            }

            if(valIsOk)
            {
                // At this point the text is known to be "32" or "255", so parsing it again gives
                // the same value.
                ch_num_to_prog = System.Convert.ToUInt16(textBox_num_channels.Text, 10);
            }
            else
            {
                MessageBox.Show("Invalid data entry for number of channels! Must be 32 or 255.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            byte[] msg_ch_prog = { 0x00, 0x43, 0x03, 0x14, 0xB1, 0x04, 0x68 };

            // Example: 255 gives [3] = 0x00 and [4] = 0xFF. 32 gives [3] = 0x00 and [4] = 0x20.
            msg_ch_prog[4] = (byte)(ch_num_to_prog & 0xFF);
            msg_ch_prog[3] = (byte)(ch_num_to_prog >> 8);

            AddCRC(msg_ch_prog);

            // Unlike the frequency and ID writes, this one passes a 100 ms timeout and only sets
            // the status label when the call returns true.
            if (SendRequestGetResponse(msg_ch_prog, msg_ch_prog.Length, null, 100))
            {
                toolStripLabel1.Text = "Unit programmed - Number of channels";
            }
        }

        private void button_fw_update_Click(object sender, EventArgs e)
        {
            int modaddr = GetModbusAddress();

            if (modaddr < 0)
                return;

            // The dialog runs modally on the same port, so this form gets no clicks until it
            // closes.
            FirmwareUpdate upDateForm = new FirmwareUpdate(port, modaddr, 0, null);
            upDateForm.ShowDialog();
        }

        private void btn_writeMinPulseWidth_Click(object sender, EventArgs e)
        {
            bool valIsOk;
            ushort min_pulse_width;

            // A failed parse leaves 0, which fails the "< 11" test. The accepted range is
            // therefore 11 to 65535.
            valIsOk = ushort.TryParse(tb_minPulseWidth.Text, out min_pulse_width);

            if (min_pulse_width < 11)
            {
                valIsOk = false;
            }

            if (!valIsOk)
            {
                MessageBox.Show("Invalid value for minimum pulse width. Value must be greater than 10ms and less than 65535ms.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            byte[] msg_min_pulse_width = { 0x00, 0x43, 0x04, 0x14, 0xB1, 0x04, 0x68 };

            // Example: 250 ms is 0x00FA, so [3] = 0x00 and [4] = 0xFA.
            msg_min_pulse_width[4] = (byte)(min_pulse_width & 0xFF);
            msg_min_pulse_width[3] = (byte)(min_pulse_width >> 8);

            AddCRC(msg_min_pulse_width);
            
            if (SendRequestGetResponse(msg_min_pulse_width, msg_min_pulse_width.Length, null, 100))
            {
                toolStripLabel1.Text = "Unit programmed - Minimum pulse width";
            }
        }

        private void btn_writeMaxPulseDiff_Click(object sender, EventArgs e)
        {
            bool valIsOk;
            uint max_pulse_diff;

            valIsOk = uint.TryParse(tb_maxPulseDiff.Text, out max_pulse_diff);

            // A failed parse leaves 0, which this check also rejects, so the accepted range is 5
            // to 16777215, the largest value that fits the 24 bits sent.
            if (max_pulse_diff < 5 || max_pulse_diff > 0xFFFFFF)
            {
                valIsOk = false;
            }

            if (!valIsOk)
            {
                MessageBox.Show("Invalid value for maximum pulse difference. Value must be greater than 4 and less than 16777216.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            byte[] msg_max_pulse_diff = { 0x00, 0x43, 0x05, 0xFF, 0xFF, 0xFF, 0x68, 0x68 };

            // The 24-bit value is written high byte first. Example: 1000000 = 0x0F4240 gives [3] =
            // 0x0F, [4] = 0x42 and [5] = 0x40.
            msg_max_pulse_diff[5] = (byte)(max_pulse_diff & 0xFF);
            msg_max_pulse_diff[4] = (byte)(max_pulse_diff >> 8);
            msg_max_pulse_diff[3] = (byte)(max_pulse_diff >> 16);

            AddCRC(msg_max_pulse_diff);

            if (SendRequestGetResponse(msg_max_pulse_diff, msg_max_pulse_diff.Length, null, 100))
            {
                toolStripLabel1.Text = "Unit programmed - Maximum pulse difference";
            }
        }

        private void btn_readMaxPulseDiff_Click(object sender, EventArgs e)
        {
            byte[] msg_max_pulse_diff = { 0xF0, 0x44, 0x03, 0x10, 0x00, 0x40, 0x50, 0x9A };

            int modaddr = GetModbusAddress();

            if (modaddr < 0)
                return;

            msg_max_pulse_diff[0] = (byte)modaddr;

            // Start 0x0014 goes in bytes [2..3] and the length 3 in bytes [4..5], replacing the
            // template values. Function byte 0x44 is kept from the template.
            msg_max_pulse_diff[2] = 0x00;
            msg_max_pulse_diff[3] = 0x14;
            msg_max_pulse_diff[4] = 0x00;
            msg_max_pulse_diff[5] = 0x03;

            AddCRC(msg_max_pulse_diff);

            toolStripLabel1.Text = "Read - Max pulse difference";

            // The reply is 4 leading bytes, the 3 value bytes and a 2-byte CRC, which makes 9.
            byte[] response = new byte[9];

            if (SendRequestGetResponse(msg_max_pulse_diff, msg_max_pulse_diff.Length, response, 100))
            {
                // The value comes back low byte first, the opposite order to the write frame.
                // Example: bytes 0x40, 0x42, 0x0F give 0x0F4240 = 1000000.
                tb_maxPulseDiff.Text = (response[4] + (response[5] << 8) + (response[6] << 16)).ToString();
            }
        }

        private void btn_readMinPulseWidth_Click(object sender, EventArgs e)
        {
            byte[] msg_min_pulse_width = { 0xF0, 0x44, 0x03, 0x10, 0x00, 0x40, 0x50, 0x9A };

            int modaddr = GetModbusAddress();

            if (modaddr < 0)
                return;

            msg_min_pulse_width[0] = (byte)modaddr;

            msg_min_pulse_width[2] = 0x00;
            // Start 0x0012 and length 2, so the reply is 4 + 2 + 2 = 8 bytes.
            msg_min_pulse_width[3] = 0x12;
            msg_min_pulse_width[4] = 0x00;
            msg_min_pulse_width[5] = 0x02;

            AddCRC(msg_min_pulse_width);

            toolStripLabel1.Text = "Read - Min pulse width";

            byte[] response = new byte[8];

            if (SendRequestGetResponse(msg_min_pulse_width, msg_min_pulse_width.Length, response, 100))
            {
                // The reply is decoded low byte first. Example: 0xFA, 0x00 gives 250.
                tb_minPulseWidth.Text = (response[4] + (response[5] << 8)).ToString();
            }
        }

        private void btn_readRelayTotals_Click(object sender, EventArgs e)
        {
            byte[] msg_relay_ctr_read = { 0xF0, 0x44, 0x03, 0x10, 0x00, 0x40, 0x50, 0x9A };

            int modaddr = GetModbusAddress();

            if (modaddr < 0)
                return;

            msg_relay_ctr_read[0] = (byte)modaddr;

            // The read starts at 0x0017 and runs over all eight relay counters in one frame.
            msg_relay_ctr_read[2] = 0x00;
            msg_relay_ctr_read[3] = 0x17;
            msg_relay_ctr_read[4] = 0x00;
            // 0x18 = 24 value bytes, which are 8 relays of 3 bytes each. With the 4 leading bytes
            // and the 2-byte CRC, the buffer is 30.
            msg_relay_ctr_read[5] = 0x18;

            AddCRC(msg_relay_ctr_read);

            toolStripLabel1.Text = "Read - Relay totals";

            byte[] response = new byte[30];

            if (SendRequestGetResponse(msg_relay_ctr_read, msg_relay_ctr_read.Length, response, 100))
            {
                // Relay n starts at index 4 + 3(n-1), so relay 8 occupies bytes 25-27, just before
                // the CRC.
                tb_relayVal1.Text = (response[4] + (response[5] << 8) + (response[6] << 16)).ToString();
                // Each counter is three bytes, low byte first, so it is at most 16777215 and the
                // int sum cannot overflow.
                tb_relayVal2.Text = (response[7] + (response[8] << 8) + (response[9] << 16)).ToString();
                tb_relayVal3.Text = (response[10] + (response[11] << 8) + (response[12] << 16)).ToString();
                tb_relayVal4.Text = (response[13] + (response[14] << 8) + (response[15] << 16)).ToString();
                tb_relayVal5.Text = (response[16] + (response[17] << 8) + (response[18] << 16)).ToString();
                tb_relayVal6.Text = (response[19] + (response[20] << 8) + (response[21] << 16)).ToString();
                tb_relayVal7.Text = (response[22] + (response[23] << 8) + (response[24] << 16)).ToString();
                tb_relayVal8.Text = (response[25] + (response[26] << 8) + (response[27] << 16)).ToString();
            }
        }

        private void btn_resetRelayTotals_Click(object sender, EventArgs e)
        {
            // Here "this" is the form, so the check is on the whole form being enabled. The button
            // itself only becomes enabled through the label sequence below.
            if(!this.Enabled)
                return;

            byte[] msg_relay_ctr_reset = { 0x00, 0x43, 0x06, 0xFF, 0xFF, 0xFF, 0x68, 0x68 };

            // These three fixed bytes always replace the 0xFF values in [3..5] before the CRC is
            // added.
            msg_relay_ctr_reset[3] = 0x98;
            msg_relay_ctr_reset[4] = 0x12;
            msg_relay_ctr_reset[5] = 0xE3;
            
            AddCRC(msg_relay_ctr_reset);

            if (SendRequestGetResponse(msg_relay_ctr_reset, msg_relay_ctr_reset.Length, null, 100))
            {
                toolStripLabel1.Text = "Unit programmed - Relay totals RESET!";
            }
        }

        /// <summary>
        /// All eight relay labels share this handler and are told apart by their Tag. Clicking
        /// relays 2, 5, 6, 7 and 3 in that order enables the reset button. A wrong label at any
        /// step returns to the start. The 5 second timer started by the first correct click also
        /// clears the state if the sequence is not finished in time.
        /// </summary>
        private void lb_relay_Click(object sender, EventArgs e)
        {
            switch (passwordSequenceState)
            {
                case 0:
                    if ((sender as Label).Tag.ToString() == "2")
                    {
                        passwordSequenceState++;
                        // A new one-shot timer is made each time a sequence begins. AutoReset
                        // false means it raises Elapsed only once.
                        passwordSequenceTimer = new System.Timers.Timer(5000);
                        passwordSequenceTimer.Elapsed += new System.Timers.ElapsedEventHandler(passwordEntryTimer_Elapsed);
                        passwordSequenceTimer.AutoReset = false;
                        passwordSequenceTimer.Enabled = true;
                    }
                    else
                    {
                        passwordSequenceState = 0;
                        // The timer is still null if no sequence has ever been started, hence the
                        // check. States 1 to 4 are only reached after it has been created.
                        if (passwordSequenceTimer != null)
                            passwordSequenceTimer.Enabled = false;
                    }
                    break;

                case 1:
                    if ((sender as Label).Tag.ToString() == "5")
                    {
                        passwordSequenceState++;
                    }
                    else
                    {
                        passwordSequenceState = 0;
                        passwordSequenceTimer.Enabled = false;
                    }
                    break;

                case 2:
                    if ((sender as Label).Tag.ToString() == "6")
                    {
                        passwordSequenceState++;
                    }
                    else
                    {
                        passwordSequenceState = 0;
                        passwordSequenceTimer.Enabled = false;
                    }
                    break;

                case 3:                    
                    if ((sender as Label).Tag.ToString() == "7")
                    {
                        passwordSequenceState++;
                    }
                    else
                    {
                        passwordSequenceState = 0;
                        passwordSequenceTimer.Enabled = false;
                    }
                    break;

                case 4:
                    // The state goes back to 0 whether this last click is right or wrong. Once
                    // enabled, the reset button stays enabled for the life of the form.
                    if ((sender as Label).Tag.ToString() == "3")
                    {
                        this.btn_resetRelayTotals.Enabled = true;
                    }
                    passwordSequenceState = 0;
                    passwordSequenceTimer.Enabled = false;
                    break;

                default:
                    passwordSequenceState = 0;
                    if (passwordSequenceTimer != null)
                        passwordSequenceTimer.Enabled = false;
                    break;
            }
        }

        private void passwordEntryTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Only the sequence state is cleared. A reset button that was already enabled stays
            // enabled.
            passwordSequenceState = 0;
            passwordSequenceTimer.Enabled = false;
        }
    }
}
