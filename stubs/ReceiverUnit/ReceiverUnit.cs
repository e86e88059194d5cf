/*
 * Stand-in for a Modbus radio receiver unit, the device that ModbusReceiverSetup sets up. It
 * answers on one serial port (one end of a socat pty pair) to the frames that the Expert Mode
 * and Firmware Update dialogs send, and prints each frame it gets and what it did.
 *
 *   ReceiverUnit PORT [address=N] [hwid=N] [rev=N] [totals=T1,T2,T3,T4,T5,T6,T7,T8] [erase=nak]
 *
 * Modbus address 1, hardware ID 1, revision 1 and totals 0 unless given (all decimal). With
 * erase=nak the boot loader refuses to erase its flash, answering NAK (0x6F).
 */
using System;
using System.IO;
using System.IO.Ports;

namespace ReceiverUnit
{
    public class Unit
    {
        const byte STX = 0x02;
        const byte ETX = 0x03;

        public byte address = 1;
        public ushort[] registers = new ushort[0x10000];      // 0x1002 band, 0x1003 unit ID, 0x1004 channels, 0x55E0 H/W ID, 0x55E3 revision
        public byte[] settings = new byte[0x2F];              // 0x12 min pulse width, 0x14 max pulse difference, 0x17 8 relay totals; low byte first
        public byte[] flash = new byte[0x20000];
        public bool bootLoader;
        public int frames;
        public int pagesWritten;
        public bool imageOk;
        public bool eraseNak;
        private SerialPort port;

        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: ReceiverUnit PORT [address=N] [hwid=N] [rev=N] [totals=T1,...,T8] [erase=nak]");
                return;
            }
            string[] settings = new string[args.Length - 1];
            Array.Copy(args, 1, settings, 0, settings.Length);
            new Unit(args[0], settings).Run();
        }

        /// <summary>
        /// Opens the port and takes the settings given.
        /// </summary>
        public Unit(string portName, params string[] args)
        {
            registers[0x55E0] = 1;
            registers[0x55E3] = 1;
            foreach (string arg in args)
            {
                string[] pair = arg.Split('=');
                if (pair[0] == "address")
                    address = byte.Parse(pair[1]);
                else if (pair[0] == "hwid")
                    registers[0x55E0] = ushort.Parse(pair[1]);
                else if (pair[0] == "rev")
                    registers[0x55E3] = ushort.Parse(pair[1]);
                else if (arg == "erase=nak")
                    eraseNak = true;
                else if (pair[0] == "totals")
                {
                    string[] totals = pair[1].Split(',');
                    for (int relay = 0; relay < 8; relay++)
                        SetBytes(0x17 + 3 * relay, uint.Parse(totals[relay]), 3);
                }
                else
                    throw new ArgumentException("Unknown setting: " + arg);
            }
            port = new SerialPort(portName);
            port.Open();
            port.ReadTimeout = 10;                            // a frame ends after 10 ms of quiet
        }

        /// <summary>
        /// Answers frames until the line fails or the port is closed.
        /// </summary>
        public void Run()
        {
            byte[] chunk = new byte[256];
            MemoryStream frame = new MemoryStream();
            while (true)
            {
                try
                {
                    int read = port.Read(chunk, 0, chunk.Length);
                    if (read == 0)
                        throw new IOException("The line is gone.");
                    frame.Write(chunk, 0, read);
                }
                catch (TimeoutException)
                {
                    if (frame.Length > 0)
                        Receive(frame.ToArray());
                    frame.SetLength(0);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Stopped: " + ex.Message);
                    port.Close();
                    return;
                }
            }
        }

        void Receive(byte[] frame)
        {
            frames++;
            Console.WriteLine("<- " + BitConverter.ToString(frame));
            string done;
            try
            {
                done = bootLoader ? BootLoader(frame) : Modbus(frame);
            }
            catch (Exception ex)
            {
                done = "ignored: " + ex.Message;
            }
            Console.WriteLine("   " + done);
        }

        string Modbus(byte[] f)
        {
            if (f.Length < 4 || Crc(f, f.Length - 2) != (f[f.Length - 2] | f[f.Length - 1] << 8))
                return "ignored: bad CRC";
            if (f[0] != address && f[0] != 0)
                return "ignored: for address " + f[0];

            int start = f[2] << 8 | f[3];
            int count = f.Length > 7 ? f[4] << 8 | f[5] : 0;
            byte[] reply;
            switch (f[1])
            {
                case 0x03:
                    reply = new byte[5 + 2 * count];
                    reply[2] = (byte)(2 * count);
                    // A read that runs past register 0xFFFF throws here and gets no reply at all,
                    // whereas a Modbus server answers exception code 02 (illegal data address), so
                    // the tool sees only a timeout.
                    for (int i = 0; i < count; i++)
                    {
                        reply[3 + 2 * i] = (byte)(registers[start + i] >> 8);
                        reply[4 + 2 * i] = (byte)registers[start + i];
                    }
                    return Reply(f, reply, "read " + count + " register(s) from 0x" + start.ToString("X4"));
                case 0x10:
                    for (int i = 0; i < count; i++)
                        registers[start + i] = (ushort)(f[7 + 2 * i] << 8 | f[8 + 2 * i]);
                    return Reply(f, new byte[] { 0, 0x10, f[2], f[3], f[4], f[5], 0, 0 }, "wrote " + count + " register(s) from 0x" + start.ToString("X4"));
                case 0x42:
                    if (start != registers[0x1003])
                        return "ignored: address for unit ID " + start.ToString("X4");
                    address = f[4];
                    return "Modbus address now " + address;
                case 0x43:
                    return Setting(f);
                case 0x44:
                    reply = new byte[6 + count];
                    Array.Copy(settings, start, reply, 4, count);
                    reply[2] = f[2];
                    reply[3] = f[3];
                    return Reply(f, reply, "read " + count + " settings byte(s) from 0x" + start.ToString("X4"));
                case 0x45:
                    if (start != 0xFFAA || count != 1)
                        return "ignored: wrong reset key";
                    bootLoader = true;
                    pagesWritten = 0;
                    return "reset into the boot loader";
            }
            // A function this stub does not handle gets no reply, whereas a Modbus server answers
            // exception code 01 (illegal function); the tool's request then just times out with
            // "No reply from the unit."
            return "ignored: function 0x" + f[1].ToString("X2");
        }

        /// <summary>
        /// Function 0x43: byte 2 selects the setting, its value follows high byte first.
        /// </summary>
        string Setting(byte[] f)
        {
            switch (f[2])
            {
                case 1:
                    registers[0x1003] = (ushort)(f[3] << 8 | f[4]);
                    return "unit ID now " + registers[0x1003].ToString("X4");
                case 2:
                    registers[0x1002] = (ushort)(f[3] << 8 | f[4]);
                    return "frequency band now 0x" + registers[0x1002].ToString("X4");
                case 3:
                    registers[0x1004] = (ushort)(f[3] << 8 | f[4]);
                    return "channels now " + registers[0x1004];
                case 4:
                    SetBytes(0x12, (uint)(f[3] << 8 | f[4]), 2);
                    return "minimum pulse width now " + (f[3] << 8 | f[4]);
                case 5:
                    SetBytes(0x14, (uint)(f[3] << 16 | f[4] << 8 | f[5]), 3);
                    return "maximum pulse difference now " + (f[3] << 16 | f[4] << 8 | f[5]);
                case 6:
                    if (f[3] != 0x98 || f[4] != 0x12 || f[5] != 0xE3)
                        return "ignored: wrong key for the totals reset";
                    Array.Clear(settings, 0x17, 24);
                    return "relay totals reset";
            }
            return "ignored: setting " + f[2];
        }

        /// <summary>
        /// Boot loader frames: STX first, the command in byte 5.
        /// </summary>
        string BootLoader(byte[] f)
        {
            if (f[0] != STX || f.Length < 8)
                return "ignored: not a boot loader frame";

            byte[] reply = { STX, 5, 0, 0, 0, f[5], ETX, ETX };
            switch (f[5])
            {
                case 0x42:
                    reply = new byte[] { STX, 12, 0, 0, 0, f[5], 0, 0, (byte)registers[0x55E0], (byte)(registers[0x55E0] >> 8), (byte)registers[0x55E3], 0, ETX, ETX, ETX };
                    port.Write(reply, 0, reply.Length);
                    return "boot version sent";
                case 0x60:
                    port.Write(reply, 0, reply.Length);
                    return "update mode";
                case 0x61:
                    if (eraseNak)
                    {
                        reply[5] = 0x6F;
                        port.Write(reply, 0, reply.Length);
                        return "flash erase refused";
                    }
                    for (int i = 0; i < flash.Length; i++)
                        flash[i] = 0xFF;
                    port.Write(reply, 0, reply.Length);
                    return "flash erased";
                case 0x62:
                    int page = f[2] << 16 | f[3] << 8 | f[4];
                    Array.Copy(f, 6, flash, page, 128);
                    pagesWritten++;
                    port.Write(reply, 0, reply.Length);
                    return "page at 0x" + page.ToString("X5") + " written";
                case 0x63:
                    int end = (registers[0x55E3] & 0xFF) == 1 ? 0x3800 : 0x1E000;
                    ushort sum = 0;
                    for (int i = 0; i < end; i += 2)
                        sum += (ushort)(flash[i] | flash[i + 1] << 8);
                    imageOk = sum == 0;
                    bootLoader = false;
                    return "left the boot loader: " + pagesWritten + " page(s) written, image check " + (imageOk ? "passed" : "FAILED");
            }
            return "ignored: boot loader command 0x" + f[5].ToString("X2");
        }

        /// <summary>
        /// Sends a Modbus reply from this unit's address with its CRC, unless the frame went to 0.
        /// </summary>
        string Reply(byte[] request, byte[] reply, string done)
        {
            if (request[0] == 0)
                return done + ", no reply to address 0";
            reply[0] = address;
            reply[1] = request[1];
            int crc = Crc(reply, reply.Length - 2);
            reply[reply.Length - 2] = (byte)crc;
            reply[reply.Length - 1] = (byte)(crc >> 8);
            port.Write(reply, 0, reply.Length);
            return done;
        }

        void SetBytes(int start, uint value, int count)
        {
            for (int i = 0; i < count; i++)
                settings[start + i] = (byte)(value >> (8 * i));
        }

        static int Crc(byte[] data, int length)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }
    }
}
