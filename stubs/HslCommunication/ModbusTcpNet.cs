// Stand-in for HslCommunication (HslCommunication.ModBus.ModbusTcpNet, OperateResult): a Modbus TCP
// client with the calls the POS makes (connect, read coil, read holding register, close), station 1.
using System;
using System.IO;
using System.Net.Sockets;

namespace HslCommunication
{
    public class OperateResult
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }

    public class OperateResult<T> : OperateResult
    {
        public T Content { get; set; }
    }
}

namespace HslCommunication.ModBus
{
    public class ModbusTcpNet
    {
        private readonly string ip;
        private readonly int port;
        private TcpClient client;
        private ushort transaction;
        /// <summary>
        /// The station is fixed at 1 here, while HslCommunication's ModbusTcpNet takes the station
        /// from its constructor or its Station property.
        /// </summary>
        private const byte Station = 1;

        public ModbusTcpNet(string ipAddress, int port)
        {
            ip = ipAddress;
            this.port = port;
        }


        public OperateResult ConnectServer()
        {
            try
            {
                client = new TcpClient(ip, port);
                client.ReceiveTimeout = 3000;
                return new OperateResult { IsSuccess = true };
            }
            catch (Exception ex)
            {
                return new OperateResult { Message = ex.Message };
            }
        }

        public OperateResult ConnectClose()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
            return new OperateResult { IsSuccess = true };
        }

        public OperateResult<bool> ReadCoil(string address)
        {
            // The address must be a plain decimal number, unlike HslCommunication, which also
            // accepts prefixed addresses such as "s=2;100". A malformed address makes ushort.Parse
            // throw outside the try, so the caller gets an exception, not a failed OperateResult.
            OperateResult<byte[]> read = Request(0x01, ushort.Parse(address), 1);
            return new OperateResult<bool> { IsSuccess = read.IsSuccess, Message = read.Message, Content = read.IsSuccess && (read.Content[1] & 1) == 1 };
        }

        public OperateResult<ushort> ReadUInt16(string address)
        {
            OperateResult<byte[]> read = Request(0x03, ushort.Parse(address), 1);
            return new OperateResult<ushort> { IsSuccess = read.IsSuccess, Message = read.Message, Content = read.IsSuccess ? (ushort)(read.Content[1] << 8 | read.Content[2]) : (ushort)0 };
        }

        /// <summary>
        /// Sends one request (function, address, count) and returns the reply's data part: the
        /// byte count followed by the values.
        /// </summary>
        private OperateResult<byte[]> Request(byte function, ushort address, ushort count)
        {
            try
            {
                if (client == null)
                {
                    client = new TcpClient(ip, port);
                }
                transaction++;
                byte[] frame = { (byte)(transaction >> 8), (byte)transaction, 0, 0, 0, 6, Station, function, (byte)(address >> 8), (byte)address, (byte)(count >> 8), (byte)count };
                NetworkStream stream = client.GetStream();
                stream.Write(frame, 0, frame.Length);
                byte[] head = ReadExactly(stream, 7);
                byte[] body = ReadExactly(stream, (head[4] << 8 | head[5]) - 1);
                if ((body[0] & 0x80) != 0)
                {
                    return new OperateResult<byte[]> { Message = "Modbus exception " + body[1] };
                }
                byte[] data = new byte[body.Length - 1];
                Array.Copy(body, 1, data, 0, data.Length);
                return new OperateResult<byte[]> { IsSuccess = true, Content = data };
            }
            catch (Exception ex)
            {
                return new OperateResult<byte[]> { Message = ex.Message };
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
