// Stand-in for NModbus4 (Modbus.Device.ModbusIpMaster): a Modbus TCP master over a connected
// TcpClient with the writes the POS makes (single coil, single register, multiple registers).
using System;
using System.IO;
using System.Net.Sockets;

namespace Modbus.Device
{
    public class ModbusIpMaster
    {
        private readonly TcpClient client;
        private ushort transaction;

        private ModbusIpMaster(TcpClient client)
        {
            this.client = client;
        }

        public static ModbusIpMaster CreateIp(TcpClient tcpClient)
        {
            return new ModbusIpMaster(tcpClient);
        }

        public void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value)
        {
            Send(slaveAddress, 0x05, new byte[] { (byte)(coilAddress >> 8), (byte)coilAddress, (byte)(value ? 0xFF : 0), 0 });
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            Send(slaveAddress, 0x06, new byte[] { (byte)(registerAddress >> 8), (byte)registerAddress, (byte)(value >> 8), (byte)value });
        }

        /// <summary>
        /// NModbus4 throws for null data or for a count outside 1 to 123 registers; this stub
        /// checks neither.
        /// </summary>
        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] pdu = new byte[5 + data.Length * 2];
            pdu[0] = (byte)(startAddress >> 8);
            pdu[1] = (byte)startAddress;
            pdu[2] = (byte)(data.Length >> 8);
            pdu[3] = (byte)data.Length;
            pdu[4] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                pdu[5 + i * 2] = (byte)(data[i] >> 8);
                pdu[6 + i * 2] = (byte)data[i];
            }
            Send(slaveAddress, 0x10, pdu);
        }

        /// <summary>
        /// Sends one request and reads its reply; a Modbus exception reply throws.
        /// </summary>
        private void Send(byte unit, byte function, byte[] data)
        {
            transaction++;
            int length = data.Length + 2;
            byte[] frame = new byte[6 + length];
            frame[0] = (byte)(transaction >> 8);
            frame[1] = (byte)transaction;
            frame[4] = (byte)(length >> 8);
            frame[5] = (byte)length;
            frame[6] = unit;
            frame[7] = function;
            Array.Copy(data, 0, frame, 8, data.Length);
            NetworkStream stream = client.GetStream();
            stream.Write(frame, 0, frame.Length);
            byte[] head = ReadExactly(stream, 7);
            byte[] body = ReadExactly(stream, (head[4] << 8 | head[5]) - 1);
            // A Modbus exception reply throws IOException here, where NModbus4 throws
            // SlaveException; unlike NModbus4, this stub does not compare the reply's transaction
            // id or function code with the request's.
            if ((body[0] & 0x80) != 0)
            {
                throw new IOException("Modbus exception " + body[1] + " on function " + function);
            }
        }

        private static byte[] ReadExactly(Stream stream, int length)
        {
            byte[] buffer = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(buffer, read, length - read);
                if (n == 0)
                {
                    throw new IOException("connection closed");
                }
                read += n;
            }
            return buffer;
        }
    }
}
