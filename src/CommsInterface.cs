using System;
using System.IO.Ports;

namespace ModbusReceiverSetup
{
    /// <summary>
    /// The Modbus RTU link to the receiver units over one serial port. A failure comes back as
    /// false or null, with its reason in modbusStatus; nothing here throws into the forms.
    /// </summary>
    public class CommsInterface
    {
        public string modbusStatus = "";
        public bool smartLogMode;                               // set around boot loader exchanges
        private SerialPort serialPort;

        public CommsInterface(string portName)
        {
            serialPort = new SerialPort(portName);
        }

        public bool Open()
        {
            try
            {
                if (!serialPort.IsOpen)
                    serialPort.Open();
                return true;
            }
            catch (Exception ex)
            {
                modbusStatus = "Cannot open " + serialPort.PortName + ": " + ex.Message + "\r\n";
                return false;
            }
        }

        public SerialPort GetPortParams()
        {
            return serialPort;
        }

        public void SetCommsParameters(int baudrate, int databits, Parity parity, StopBits stopbits)
        {
            try
            {
                serialPort.BaudRate = baudrate;
                serialPort.DataBits = databits;
                serialPort.Parity = parity;
                serialPort.StopBits = stopbits;
            }
            catch (Exception ex)
            {
                modbusStatus = ex.Message + "\r\n";
            }
        }

        /// <summary>
        /// Modbus CRC-16 over all but the last two bytes, stored low byte first in those two.
        /// </summary>
        public void AddCRC(byte[] message)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < message.Length - 2; i++)
            {
                crc ^= message[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            message[message.Length - 2] = (byte)(crc & 0xFF);
            message[message.Length - 1] = (byte)(crc >> 8);
        }

        public bool WriteData(byte[] data, int length)
        {
            try
            {
                serialPort.Write(data, 0, length);
                return true;
            }
            catch (Exception ex)
            {
                modbusStatus = ex.Message + "\r\n";
                return false;
            }
        }

        /// <summary>
        /// Drops unread input and sends the request. With no response buffer, true when the
        /// request went out; otherwise true only when the whole buffer arrived within timeoutms.
        /// </summary>
        public bool SendRequestGetResponse(byte[] request, int requestlength, byte[] response, int timeoutms)
        {
            DateTime deadline = DateTime.Now.AddMilliseconds(timeoutms);
            try
            {
                serialPort.DiscardInBuffer();
                if (!WriteData(request, requestlength))
                    return false;
                for (int received = 0; response != null && received < response.Length; )
                {
                    int left = (int)(deadline - DateTime.Now).TotalMilliseconds;
                    if (left <= 0)
                    {
                        modbusStatus = "No reply from the unit.\r\n";
                        return false;
                    }
                    serialPort.ReadTimeout = left;
                    received += serialPort.Read(response, received, response.Length - received);
                }
                return true;
            }
            catch (Exception ex)
            {
                modbusStatus = ex.Message + "\r\n";
                return false;
            }
        }

        /// <summary>
        /// Reads count holding registers (function 0x03). Returns the whole reply, 5 + 2 x count
        /// bytes, or null when none came.
        /// </summary>
        public byte[] SendReadHoldingRegisters(byte address, ushort start, ushort count)
        {
            byte[] request = { address, 0x03, (byte)(start >> 8), (byte)start, (byte)(count >> 8), (byte)count, 0, 0 };
            byte[] response = new byte[5 + 2 * count];
            AddCRC(request);
            return SendRequestGetResponse(request, request.Length, response, 100) ? response : null;
        }
    }
}
