/*
 * Updates a Modbus device's firmware from a .upd file over a CommsInterface serial link. The
 * Update Firmware handler loads the file into a 128KB image padded with 0xff and reads the
 * hardware ID over Modbus. It sends a reset frame twice, switches the port to 19200 8N1 and talks
 * to the boot loader in STX/ETX frames: read its hardware ID, compare it with the file, patch a
 * checksum into the image, erase, enter update mode, write every non-blank 128-byte page and exit.
 * Each failure re-enables the buttons and, once the port settings have been changed, restores them
 * through RevertCommParams. In mode 1 the Shown event starts the update by itself after a short
 * timer.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace ModbusReceiverSetup
{
    public partial class FirmwareUpdate : Form
    {
        /// <summary>
        /// 131072 bytes is 1024 pages of BYTES_PER_PAGE; it sizes the image buffer handed to the
        /// file reader.
        /// </summary>
        const uint MAX_FLASH_MEMORY          = 131072;      // 128KB internal flash
        const Byte BYTES_PER_PAGE            = 128;
        /// <summary>
        /// Used as crc_add, the end of the region that is checksummed and written: 0x3800 when the
        /// file's minor ID is 1, 0x1e000 otherwise.
        /// </summary>
        const UInt32 BOOTLOADER_ADD_HWID1    = 0x00003800;
        const UInt32 BOOTLOADER_ADD_HWID2    = 0x0001e000;

        /// <summary>
        /// Command codes go in byte 5 of boot loader frames; a reply counts as success when its
        /// byte 5 echoes the command sent.
        /// </summary>
        public const byte GET_BOOT_VERSION          = 0x42;
        public const byte ENTER_UPDATE_MODE         = 0x60;
        public const byte ERASE_MEMORY              = 0x61;
        public const byte WRITE_MEMORY              = 0x62;
        public const byte UPDATE_MODE_EXIT          = 0x63;
        /// <summary>
        /// Sent MSB first in bytes 2 and 3 of the Modbus reset frame.
        /// </summary>
        public const UInt16 RESET_SEQUENCE          = 0xFFAA;
        public const byte STX = 0x02;
        public const byte ETX = 0x03;

        /// <summary>
        /// Serial link used both for the Modbus exchanges and for the boot loader frames.
        /// </summary>
        private CommsInterface port;

        // input old port parameters for return
        int orgbaudrate;
        /// <summary>
        /// Filled just before the port is switched to 19200 baud, and read back by
        /// RevertCommParams.
        /// </summary>
        Parity orgparity;
        StopBits orgstopbits;
        /// <summary>
        /// Full path of the update file, set by the constructor in mode 1 or by bOpen_Click.
        /// </summary>
        string filename;
        /// <summary>
        /// Rebuilt on each update run; byte i holds the content for flash address i.
        /// </summary>
        Byte[] flashImage;
        int startMode = 0;                                              // 0 - listbox 1 - file

        /// <summary>
        /// modbusaddress only goes into the text box, and the update handler parses that box again,
        /// so the user can still change it. Any mode other than 1 ignores updateFile and waits for
        /// a file chosen with the browse button.
        /// </summary>
        public FirmwareUpdate(CommsInterface _if, int modbusaddress, int mode = 0, string updateFile = null)
        {
            InitializeComponent();

            port = _if;
            tbModbusAdd.Text = modbusaddress.ToString();

            if (mode == 1)                                          // if filename specified in constructor
            {
                filename = updateFile;
                // Shows the full path here, whereas bOpen_Click shows only the file name.
                tbFirmwareFile.Text = filename;
                startMode = mode;
            }
        }

        private void RevertCommParams()
        {
            // Data bits are always restored to 8, the only value used in this form.
            port.SetCommsParameters(orgbaudrate, 8, orgparity, orgstopbits);    // put port params back the way we found 'em...
        }

        /// <summary>
        /// smartLogMode is set only for the duration of this one exchange; the port's result is
        /// returned unchanged.
        /// </summary>
        bool SendRequestGetResponse(byte[] request, int requestlength, byte[] response, int timeoutms)
        {
            port.smartLogMode = true;
            var success = port.SendRequestGetResponse(request, requestlength, response, timeoutms);
            port.smartLogMode = false;
            return success;
        }

        /// <summary>
        /// Runs the whole update synchronously, step by step, on the UI thread. Both buttons are
        /// disabled at the start, so every exit path turns them back on.
        /// </summary>
        private void button_upgrade_Click(object sender, EventArgs e)
        {
            UInt16 crc;
            Byte[] request = new Byte[10];

            button_upgrade.Enabled = false;
            bCancel.Enabled = false;
            tbOutput.Clear();


            // read modbus address
            Byte modbusaddress;
            // A failed parse leaves 0, so empty text, non-digits and values above 255 all fall
            // into the same check as address 0.
            Byte.TryParse(tbModbusAdd.Text, out modbusaddress);
            if (modbusaddress == 0)
            {
                MessageBox.Show("Invalid Modbus address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                button_upgrade.Enabled = true;
                bCancel.Enabled = true;
                return;
            }

            // Filling with 0xff makes bytes the file does not cover look blank. This lets the page
            // loop skip empty pages and gives the checksum a defined filler.
            flashImage = new Byte[MAX_FLASH_MEMORY];
            // clear flash image to all 1's
            for (uint i = 0; i < MAX_FLASH_MEMORY; i++)
            {
                flashImage[i] = 0xff;
            }

            // read update file
            tbOutput.AppendText("Reading UPD file: ");
            UPDReader updReader = new UPDReader();
            UInt16 deviceID = 0;
            UInt16 deviceRev = 0;
            uint flashstart, crc_add, flashend;
            // After this call only the header IDs, the image and the return code are used; the
            // crc_add returned here is replaced further down by a value chosen from the minor ID.
            ushort updr_error = updReader.updr_file_load(filename, flashImage, MAX_FLASH_MEMORY, 0, out flashstart, out crc_add, out flashend);
            if (updr_error == 0)
            {
                deviceID = updReader.upd_header.softwareidmajor;
                deviceRev = updReader.upd_header.softwareidminor;
                tbOutput.AppendText("OK - File ID: " + deviceID + "-" +deviceRev.ToString("D3") + "\r\n");
            }
            else
            {
                tbOutput.AppendText("ERROR " + updr_error + "\r\n");
                MessageBox.Show("Cannot read update file.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                button_upgrade.Enabled = true;
                bCancel.Enabled = true;
                return;
           }

           UInt16 HWID = 0;
           UInt16 HWREV = 0;
           // try and read HW ID via Modbus
           tbOutput.AppendText("Reading H/W ID via Modbus: ");

           Byte[] response;
           {
               // A failure here does not stop the update; the code reports that the device may be
               // in its boot loader and goes on to the reset.
               response = port.SendReadHoldingRegisters(modbusaddress, 0x55E0, 4);
               if (response != null)
               {
                   // Modbus data is read MSB first from bytes 3 and 4; both values are overwritten
                   // later by the boot loader reply.
                   HWID = (UInt16)((response[3] << 8) | response[4]);
                   HWREV = response[10];
                   tbOutput.AppendText(HWID + "-" + HWREV.ToString("D3") + "\r\n");
               }
               else
               {
                   tbOutput.AppendText("FAILED! \r\nDevice may be in boot loader...\r\n");
               }
           }
           // reset
           tbOutput.AppendText("Reseting unit.\r\n");
           // The frame is sent twice, with a 500 ms pause after each send, before the port is
           // reconfigured.
           Byte[] resetrequest = new Byte[8];
           resetrequest[0] = modbusaddress;                                  // modbus address
           resetrequest[1] = 0x45;
           resetrequest[3] = (Byte)(RESET_SEQUENCE & 0xff);                  // LSB
           resetrequest[2] = (Byte)(RESET_SEQUENCE >> 8);                    // MSB
           resetrequest[5] = 0x01;                                           // LSB
           resetrequest[4] = 0x00;                                           // MSB
           port.AddCRC(resetrequest);
           if (!port.WriteData(resetrequest, 8))
           {
               tbOutput.AppendText(port.modbusStatus);
               button_upgrade.Enabled = true;
               bCancel.Enabled = true;
               return;
           }
           System.Threading.Thread.Sleep(500);
           if (!port.WriteData(resetrequest, 8))
           {
               tbOutput.AppendText(port.modbusStatus);
               button_upgrade.Enabled = true;
               bCancel.Enabled = true;
               return;
           }
           System.Threading.Thread.Sleep(500);

           // save port params so they can be restored afterwards
           orgbaudrate = port.GetPortParams().BaudRate;
           orgparity = port.GetPortParams().Parity;
           orgstopbits = port.GetPortParams().StopBits;
           // The boot loader link is fixed at 19200 8N1. Settings are saved just above, after the
           // reset succeeded; earlier exits skip RevertCommParams because nothing has changed yet,
           // while every exit from here on calls it.
           port.SetCommsParameters(19200, 8, Parity.None, StopBits.One);
           if (!port.Open())
           {
               tbOutput.AppendText(port.modbusStatus);
               button_upgrade.Enabled = true;
               bCancel.Enabled = true;
               RevertCommParams();
               return;
           }

           tbOutput.AppendText("Reading H/W ID from boot loader: ");
           // try and read boot loader H/W ID via custom comms
           request[0] = STX;
           // Boot loader frame: STX, length 5, two data bytes, helper, command, count, ETX, then
           // an ETX in the CRC position, 9 bytes in all.
           request[1] = 5;                                   // len
           request[2] = 0;                                   // data high
           request[3] = 0;                                   // data low
           request[4] = 0;                                   // helper byte - always 0
           request[5] = GET_BOOT_VERSION;                                   // mode
           request[6] = 0;                                  // count low
           request[7] = ETX;
           request[8] = ETX;                               // CRC

           byte[] blresponse = new Byte[15];
           // Waits up to 1000 ms for the reply, read into a 15-byte buffer.
           if (SendRequestGetResponse(request, 9, blresponse, 1000))
           {
               // Unlike the Modbus reply, the boot loader ID is taken LSB first from bytes 8 and
               // 9; bytes 0x34, 0x12 give 0x1234.
               HWID = (UInt16)(blresponse[8] | (blresponse[9] << 8));
               HWREV = blresponse[10];
               tbOutput.AppendText(HWID + "-" + HWREV.ToString("D3") + "\r\n");

               // check target matches device I.D.
               if (HWREV != deviceRev)
               {
                   tbOutput.AppendText("Incompatible update file.\r\nAborting update.\r\n");
                   MessageBox.Show("Incompatible update file.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   button_upgrade.Enabled = true;
                   bCancel.Enabled = true;
                   RevertCommParams();
                   return;
               }
           }
           else
           {
               tbOutput.AppendText("FAILED\r\n");
               MessageBox.Show("Could not read unit hardware ID.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               button_upgrade.Enabled = true;
               bCancel.Enabled = true;
               RevertCommParams();
               return;
           }

           // Both the major and the minor ID from the file must equal what the boot loader
           // reported, so a mismatched file is refused before anything is erased.
           if ((deviceID != HWID) || (deviceRev != HWREV))
           {
               MessageBox.Show("Incompatible update file.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               button_upgrade.Enabled = true;
               bCancel.Enabled = true;
               RevertCommParams();
               return;
           }

           // Chooses where the checksummed and written region ends; the two bytes just below this
           // address receive the checksum.
           if (deviceRev == 1)
               crc_add = BOOTLOADER_ADD_HWID1;
           else
               crc_add = BOOTLOADER_ADD_HWID2;

           crc = 0;
           // get update file crc
           for (var i = 0; i < crc_add - 2; i += 2)
           {
               // Adds 16-bit little-endian words, wrapping modulo 65536, up to but not including
               // the checksum slot. For crc_add 0x3800 that is 14334 bytes, or 7167 words.
               crc = (UInt16)(crc + flashImage[i] + (flashImage[i + 1] << 8));
           }
           // twos comp, -ve CRC
           crc = (UInt16)(~crc + 1);

           // write CRC to flash image
           flashImage[crc_add - 2] = (byte)(crc & 0xff);
           // The negated sum is stored LSB first, so all words below crc_add add up to zero: a sum
           // of 0x1234 gives 0xEDCC, and 0x1234 + 0xEDCC wraps to 0.
           flashImage[crc_add - 1] = (byte)(crc >> 8);

           // declare upgrade started...
           tbOutput.AppendText("Upgrade started.\r\n");

           // erase flash...
           request[0] = STX;
           request[1] = 5;                                   // len
           request[2] = 0;                                   // data high
           request[3] = 0;                                   // data low
           request[4] = 0;                                   // helper byte - always 0
           request[5] = ERASE_MEMORY;                                   // cmd
           request[6] = 0;                                   // count low
           request[7] = ETX;
           request[8] = ETX;                               // CRC

           // Replies from here on are read into 8 bytes, and only byte 5, the echoed command, is
           // checked.
           blresponse = new Byte[8];
           if (!SendRequestGetResponse(request, 9, blresponse, 750))
           {
               MessageBox.Show("No flash erase, COMS timeout!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               tbOutput.AppendText("Upgrade terminated.\r\n");
               button_upgrade.Enabled = true;
               bCancel.Enabled = true;
               RevertCommParams();
               return;
           }
           if (blresponse[5] == ERASE_MEMORY)
           {
               tbOutput.AppendText("Flash erased.\r\n");
           }
           else
           {
               MessageBox.Show("No flash erase, wrong reply!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               tbOutput.AppendText("Upgrade terminated.\r\n");
               button_upgrade.Enabled = true;
               bCancel.Enabled = true;
               RevertCommParams();
               return;
           }

           // delay to allow flash erase...
           System.Threading.Thread.Sleep(1000);

           // prepare for update...
           request[0] = STX;
           // This frame has no count byte, so it is 8 bytes long and the ETX pair moves up to
           // bytes 6 and 7.
           request[1] = 5;                                   // len
           request[2] = 0;                                   // data high
           request[3] = 0;                                   // data low
           request[4] = 0;                                   // helper byte - always 0
           request[5] = ENTER_UPDATE_MODE;                                   // cmd
           request[6] = ETX;
           request[7] = ETX;                               // CRC

           if (!SendRequestGetResponse(request, 8, blresponse, 300))
           {
               MessageBox.Show("Update mode error, COMS timeout!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               tbOutput.AppendText("Upgrade terminated.\r\n");
               button_upgrade.Enabled = true;
               bCancel.Enabled = true;
               RevertCommParams();
               return;
           }
           if (blresponse[5] == ENTER_UPDATE_MODE)
           {
               tbOutput.AppendText("Update mode - ready.\r\n");
           }
           else
           {
               MessageBox.Show("Update mode error, wrong reply!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               tbOutput.AppendText("Upgrade terminated.\r\n");
               button_upgrade.Enabled = true;
               bCancel.Enabled = true;
               RevertCommParams();
               return;
           }

           System.Threading.Thread.Sleep(1000);

           // start update...

           UInt32 address = 0;
           // Writes crc_add / 128 pages from address 0: 112 pages for 0x3800 and 960 for 0x1e000,
           // the last page carrying the checksum.
           for (UInt16 j = 0; j < (crc_add / BYTES_PER_PAGE); j++)
           {
               // send each page of the update
               Byte[] pagerequest = new Byte[140];
               // Frame: STX, length byte, 24-bit address MSB first, command, 128 data bytes, two
               // 0xff CRC bytes and ETX, 137 bytes used out of a 140-byte buffer.
               UInt16 bytecount = 0;
               pagerequest[bytecount++] = STX;                       // message start
               pagerequest[bytecount++] = 133;                     // length of data 
               pagerequest[bytecount++] = (byte)(address >> 16);   // firmware address
               pagerequest[bytecount++] = (byte)((address >> 8) & 0xff); // firmware address
               pagerequest[bytecount++] = (byte)(address & 0xff); // firmware address
               pagerequest[bytecount++] = WRITE_MEMORY;                 // command
               bool discardpage = true;
               for (UInt16 n = 0; n < BYTES_PER_PAGE; n++)                // Bytes per block
               {
                   Byte data = flashImage[address + n];
                   pagerequest[bytecount++] = data;                // Data
                   if (data != 0xff) discardpage = false;          // if only 0xffs in this page, then ignore it...
               }
               pagerequest[bytecount++] = 0xff;
               pagerequest[bytecount++] = 0xff;                   // 2 bytes CRC
               pagerequest[bytecount++] = ETX;
                
                // The address moves on even for skipped pages, so page j always covers address j *
                // 128; page 3, for example, starts at 0x180.
                address += BYTES_PER_PAGE;              // increment page address
                // A page whose 128 bytes are all 0xff is not sent and gets no log line.
                if (!discardpage)
                {
                    if (!SendRequestGetResponse(pagerequest, 137, blresponse, 750))
                    {
                        MessageBox.Show("Page write error, COMS timeout!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbOutput.AppendText("Upgrade terminated.\r\n");
                        button_upgrade.Enabled = true;
                        bCancel.Enabled = true;
                        RevertCommParams();
                        return;
                    }
                    if (blresponse[5] == WRITE_MEMORY)
                    {
                        tbOutput.AppendText("Flash page " + j + " write successful.\r\n");
                    }
                    else
                    {
                        // Shows the unexpected byte 5 of the reply in hex.
                        MessageBox.Show("Flash write error, page " + j + "\r\nGot response: " + blresponse[5].ToString("X2"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbOutput.AppendText("Upgrade terminated.\r\n");
                        button_upgrade.Enabled = true;
                        bCancel.Enabled = true;
                        RevertCommParams();
                        return;
                    }
                }
            }
            // delay to allow last flash write...
            System.Threading.Thread.Sleep(1000);

            request[0] = STX;
            request[1] = 5;                                   // len
            request[2] = 0;                                   // data high
            request[3] = 0;                                   // data low
            request[4] = 0;                                   // helper byte - always 0
            request[5] = UPDATE_MODE_EXIT;                                   // cmd
            request[6] = ETX;
            request[7] = ETX;                               // CRC

            // The exit command is only written, and no reply is awaited; a failed write still
            // restores the port settings.
            if (!port.WriteData(request, 8))
            {
                tbOutput.AppendText(port.modbusStatus);
                button_upgrade.Enabled = true;
                bCancel.Enabled = true;
                RevertCommParams();
                return;
            }

            tbOutput.AppendText("Update complete.\r\n");
            MessageBox.Show("Update complete.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            button_upgrade.Enabled = true;
            bCancel.Enabled = true;
            RevertCommParams();
            // The form closes only after a completed update; failures leave it open with its log.
            Close();
        }

        /// <summary>
        /// In mode 0, choosing a file is what enables the update button. Cancelling the dialog
        /// keeps the previous choice.
        /// </summary>
        private void bOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filename = openFileDialog.FileName;
                tbFirmwareFile.Text = openFileDialog.SafeFileName;
                button_upgrade.Enabled = true;
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, and clicking it sets the form's
        /// DialogResult, which closes a modally shown form; this handler adds nothing.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// In mode 1 the update starts from a 250 ms timer, so it begins only after the form has
        /// been shown.
        /// </summary>
        private void FirmwareUpdate_Shown(object sender, EventArgs e)
        {
            if (startMode == 1)
            {
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = 250;
                t.Tick += (object o, EventArgs e1) => {
                    // Stopping and disposing the timer in its first tick makes it fire only once.
                    t.Stop();
                    t.Dispose();
                    // The designer creates this button disabled, and PerformClick raises Click
                    // only for an enabled button, so the button is enabled first.
                    button_upgrade.Enabled = true;
                    button_upgrade.PerformClick();
                };
                t.Start();          // start the timer
            }
        }
    }
}
