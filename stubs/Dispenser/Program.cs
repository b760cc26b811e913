// Stand-in for the seasoning dispenser (下料机), a Modbus TCP device: it serves on 127.0.0.1:port
// (--port, else DISPENSER_PORT, else 18102) for any unit id, keeps its coils and holding registers in
// memory (all off and 0 at the start) and answers read coils (1), read holding registers (3), write
// single coil (5), write single register (6) and write multiple registers (16); any other function
// gets the exception "illegal function". Each write is logged on standard output. It dispenses
// nothing: the coils and registers change only by writes.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Dispenser
{
    public static class Program
    {
        private static readonly bool[] coils = new bool[65536];
        private static readonly ushort[] registers = new ushort[65536];

        public static void Main(string[] args)
        {
            int i = Array.IndexOf(args, "--port");
            int port = int.Parse(i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable("DISPENSER_PORT") ?? "18102");
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("dispenser on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Answers each request (MBAP header, then unit, function and data) until the client goes.</summary>
        private static void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        byte[] head = ReadExactly(stream, 7);
                        byte[] pdu = ReadExactly(stream, (head[4] << 8 | head[5]) - 1);
                        byte[] answer;
                        lock (coils)
                        {
                            answer = Answer(pdu);
                        }
                        byte[] frame = new byte[7 + answer.Length];
                        Array.Copy(head, frame, 4);
                        frame[4] = (byte)((answer.Length + 1) >> 8);
                        frame[5] = (byte)(answer.Length + 1);
                        frame[6] = head[6];
                        Array.Copy(answer, 0, frame, 7, answer.Length);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static byte[] Answer(byte[] pdu)
        {
            byte function = pdu[0];
            int address = pdu[1] << 8 | pdu[2];
            int value = pdu[3] << 8 | pdu[4];
            switch (function)
            {
                case 1:
                    byte[] bits = new byte[2 + (value + 7) / 8];
                    bits[0] = function;
                    bits[1] = (byte)(bits.Length - 2);
                    for (int i = 0; i < value; i++)
                    {
                        bits[2 + i / 8] |= (byte)(coils[(address + i) & 0xFFFF] ? 1 << (i % 8) : 0);
                    }
                    return bits;
                case 3:
                    byte[] words = new byte[2 + value * 2];
                    words[0] = function;
                    words[1] = (byte)(value * 2);
                    for (int i = 0; i < value; i++)
                    {
                        words[2 + i * 2] = (byte)(registers[(address + i) & 0xFFFF] >> 8);
                        words[3 + i * 2] = (byte)registers[(address + i) & 0xFFFF];
                    }
                    return words;
                case 5:
                    coils[address] = value == 0xFF00;
                    Log("coil " + address + " = " + (coils[address] ? "on" : "off"));
                    return Copy(pdu, 5);
                case 6:
                    registers[address] = (ushort)value;
                    Log("register " + address + " = " + value);
                    return Copy(pdu, 5);
                case 16:
                    string written = "";
                    for (int i = 0; i < value; i++)
                    {
                        registers[(address + i) & 0xFFFF] = (ushort)(pdu[6 + i * 2] << 8 | pdu[7 + i * 2]);
                        written += (i == 0 ? "" : ", ") + registers[(address + i) & 0xFFFF];
                    }
                    Log("registers " + address + ".." + (address + value - 1) + " = " + written);
                    return Copy(pdu, 5);
                default:
                    return new byte[] { (byte)(function | 0x80), 1 };
            }
        }

        private static byte[] Copy(byte[] pdu, int length)
        {
            byte[] copy = new byte[length];
            Array.Copy(pdu, copy, length);
            return copy;
        }

        private static void Log(string write)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " write " + write);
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
