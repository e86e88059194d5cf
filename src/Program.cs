using System;
using System.Windows.Forms;

namespace ModbusReceiverSetup
{
    static class Program
    {
        /// <summary>
        /// ModbusReceiverSetup PORT [ADDRESS] [FILE.upd]: opens Expert Mode on the unit at ADDRESS
        /// (decimal, 1 unless given), or with FILE.upd updates its firmware straight away.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: ModbusReceiverSetup PORT [ADDRESS] [FILE.upd]");
                return;
            }

            CommsInterface port = new CommsInterface(args[0]);
            if (!port.Open())
            {
                MessageBox.Show(port.modbusStatus, "ModbusReceiverSetup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int address = args.Length > 1 ? int.Parse(args[1]) : 1;
            using (Form form = args.Length > 2 ? (Form)new FirmwareUpdate(port, address, 1, args[2]) : new ExpertModeForm(port, address))
                form.ShowDialog();
        }
    }
}
