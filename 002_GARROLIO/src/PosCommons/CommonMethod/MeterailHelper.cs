using PosCommons.Model.Temp;
using System;
using System.Collections.Generic;

namespace PosCommons.CommonMethod
{
    /// <summary>
    /// Frames of the seasoning mixer on the serial port:
    /// 5A A5, command, n (bytes after this one), payload, CRC16 (Modbus, high byte first, over all bytes
    /// before it), 55 AA. Commands: 01 dosing order, 03 mixer started, 04 mixer finished.
    /// </summary>
    public class MeterailHelper
    {
        private const byte OrderCommand = 0x01;

        private const byte MakingCommand = 0x03;

        private const byte FinishedCommand = 0x04;

        /// <summary>
        /// The dosing order: weight in grams (2 bytes), taste code, then the 11 ingredient values of
        /// noMetail ('^'-separated; 0 where absent).
        /// </summary>
        public byte[] GetRequestByte(DisChargeHeaderModel model, string tasteEng, string noMetail, ref DisChargeHeaderModel result)
        {
            if (model == null)
            {
                return null;
            }
            List<byte> payload = new List<byte>();
            int grams = (int)Math.Round(model.QUANTITY);
            payload.Add((byte)(grams >> 8 & 0xFF));
            payload.Add((byte)(grams & 0xFF));
            payload.Add(ToByte(tasteEng));
            string[] parts = string.IsNullOrEmpty(noMetail) ? new string[0] : noMetail.Split('^');
            for (int i = 0; i < 11; i++)
            {
                payload.Add(parts.Length == 11 ? ToByte(parts[i]) : (byte)0);
            }
            result = model;
            return BuildFrame(OrderCommand, payload.ToArray());
        }

        /// <summary>
        /// True when the bytes hold a complete "mixer started" frame.
        /// </summary>
        public bool MakingCheck(byte[] data)
        {
            return FindFrame(data, MakingCommand) >= 0;
        }

        /// <summary>
        /// True when the bytes hold a complete "mixer finished" frame; the task is then marked done.
        /// </summary>
        public bool FinishedCheck(byte[] data, DisChargeHeaderModel model, ref DisChargeHeaderModel result)
        {
            if (FindFrame(data, FinishedCommand) < 0 || model == null)
            {
                return false;
            }
            model.REMARK = "投料完成";
            result = model;
            return true;
        }

        /// <summary>
        /// CRC-16/Modbus (polynomial 0xA001 reflected, start 0xFFFF).
        /// </summary>
        public static ushort GetCrc16(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        private static byte[] BuildFrame(byte command, byte[] payload)
        {
            List<byte> frame = new List<byte> { 0x5A, 0xA5, command, (byte)(payload.Length + 4) };
            frame.AddRange(payload);
            ushort crc = GetCrc16(frame.ToArray());
            frame.Add((byte)(crc >> 8 & 0xFF));
            frame.Add((byte)(crc & 0xFF));
            frame.Add(0x55);
            frame.Add(0xAA);
            return frame.ToArray();
        }

        private static int FindFrame(byte[] data, byte command)
        {
            for (int start = 0; data != null && start + 8 <= data.Length; start++)
            {
                if (data[start] != 0x5A || data[start + 1] != 0xA5 || data[start + 2] != command)
                {
                    continue;
                }
                int end = start + 4 + data[start + 3];
                if (data[start + 3] < 4 || end > data.Length || data[end - 2] != 0x55 || data[end - 1] != 0xAA)
                {
                    continue;
                }
                byte[] body = new byte[end - 4 - start];
                Array.Copy(data, start, body, 0, body.Length);
                ushort crc = GetCrc16(body);
                if (data[end - 4] == (byte)(crc >> 8 & 0xFF) && data[end - 3] == (byte)(crc & 0xFF))
                {
                    return start;
                }
            }
            return -1;
        }

        private static byte ToByte(string text)
        {
            int value;
            return int.TryParse(text, out value) && value >= 0 && value <= 255 ? (byte)value : (byte)0;
        }
    }
}
