using System;
using System.IO;

namespace ModbusReceiverSetup
{
    /// <summary>
    /// The hardware ID (major) and revision (minor) that a .upd image is for.
    /// </summary>
    public class UPDHeader
    {
        public UInt16 softwareidmajor;
        public UInt16 softwareidminor;
    }

    /// <summary>
    /// Reads a .upd file. Numbers are little-endian: bytes 0-1 softwareidmajor, 2-3
    /// softwareidminor, 4-7 the flash start address, 8-11 the image length n, then the n image
    /// bytes.
    /// </summary>
    public class UPDReader
    {
        public UPDHeader upd_header = new UPDHeader();

        /// <summary>
        /// Returns 0, or 1 when the file cannot be read, 2 when it is shorter than its header or
        /// than its length says, 3 when the image does not fit in imagesize.
        /// </summary>
        public ushort updr_file_load(string filename, byte[] image, uint imagesize, uint baseaddress, out uint flashstart, out uint crc_add, out uint flashend)
        {
            byte[] file;
            flashstart = crc_add = flashend = 0;
            try
            {
                file = File.ReadAllBytes(filename);
            }
            catch (Exception)
            {
                return 1;
            }

            if (file.Length < 12 || file.Length - 12 < BitConverter.ToUInt32(file, 8))
                return 2;

            uint length = BitConverter.ToUInt32(file, 8);
            flashstart = BitConverter.ToUInt32(file, 4);
            if ((ulong)(flashstart - baseaddress) + length > imagesize)
                return 3;

            upd_header.softwareidmajor = BitConverter.ToUInt16(file, 0);
            upd_header.softwareidminor = BitConverter.ToUInt16(file, 2);
            Array.Copy(file, 12, image, flashstart - baseaddress, length);
            flashend = flashstart + length;
            crc_add = flashend;
            return 0;
        }
    }
}
