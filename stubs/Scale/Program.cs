// Stand-in for the shop scale (a weighing indicator that sends its weight continuously) and for the
// IDNET_Service through which pos_ad_dll clears the tare, without a serial port: it serves on
// 127.0.0.1:port (--port, else SCALE_PORT, else 18101). Every client gets the net weight (gross less
// tare) in kg as a line "0.500 kg" ten times a second. A client line "W 0.500" puts that gross weight
// on the plate (answered "W 0.500"); "T" takes the gross now on the plate as the tare (answered "T 240",
// or "T 3" when the plate is over the capacity, as IDNET_Service codes them). Each command is logged on
// standard output. --weight (else SCALE_WEIGHT, else 0.500) is the gross weight at the start.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Scale
{
    public static class Program
    {
        private const decimal CapacityKg = 30M;
        private static readonly object sync = new object();
        private static decimal gross;
        private static decimal tare;

        public static void Main(string[] args)
        {
            int port = int.Parse(Setting(args, "--port", "SCALE_PORT", "18101"));
            gross = decimal.Parse(Setting(args, "--weight", "SCALE_WEIGHT", "0.500"), CultureInfo.InvariantCulture);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("scale on 127.0.0.1:" + port + ", " + gross + " kg on the plate");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Commands(client)) { IsBackground = true }.Start();
                new Thread(() => Send(client)) { IsBackground = true }.Start();
            }
        }

        private static string Setting(string[] args, string option, string variable, string fallback)
        {
            int i = Array.IndexOf(args, option);
            return i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable(variable) ?? fallback;
        }

        /// <summary>Sends the net weight every 100 ms until the client goes.</summary>
        private static void Send(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                while (true)
                {
                    Thread.Sleep(100);
                    string line;
                    lock (sync)
                    {
                        line = (gross - tare).ToString("0.000", CultureInfo.InvariantCulture) + " kg";
                    }
                    Write(stream, line);
                }
            }
            catch (Exception)
            {
                client.Close();
            }
        }

        private static void Commands(TcpClient client)
        {
            try
            {
                StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Trim().Split(' ');
                    string answer = null;
                    lock (sync)
                    {
                        if (parts[0] == "W" && parts.Length == 2)
                        {
                            gross = decimal.Parse(parts[1], CultureInfo.InvariantCulture);
                            answer = "W " + gross.ToString("0.000", CultureInfo.InvariantCulture);
                        }
                        else if (parts[0] == "T")
                        {
                            answer = gross > CapacityKg ? "T 3" : "T 240";
                            tare = gross > CapacityKg ? tare : gross;
                        }
                    }
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + line.Trim() + " -> " + (answer ?? "unknown command") + ", tare " + tare + " kg");
                    if (answer != null)
                    {
                        Write(client.GetStream(), answer);
                    }
                }
            }
            catch (Exception)
            {
                client.Close();
            }
        }

        private static void Write(NetworkStream stream, string line)
        {
            byte[] data = Encoding.ASCII.GetBytes(line + "\r\n");
            lock (stream)
            {
                stream.Write(data, 0, data.Length);
            }
        }
    }
}
