using System;
using System.IO.Ports;

namespace PosCommons.CommonMethod
{
    /// <summary>
    /// The JY scale on the serial port of pos.ini ([Config] PortName), 9600 8N1, taking the ASCII
    /// command "Z" + CR to set its display to zero.
    /// </summary>
    public class JYScaleHelper
    {
        private SerialPort port;

        private string openError = "no scale port in pos.ini";

        public void InitSerialPort()
        {
            string portName = PosCommons.OperateIniFile.OperateIniFile.ReadIniData("Config", "PortName", "", ".\\pos.ini");
            port = portName == "" ? null : new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
        }

        public void Open()
        {
            try
            {
                if (port != null && !port.IsOpen)
                {
                    port.Open();
                }
            }
            catch (Exception ex)
            {
                openError = ex.Message;
            }
        }

        /// <summary>
        /// Sends the zero command; error tells why it could not be sent.
        /// </summary>
        public bool ClearScale(ref string error)
        {
            if (port == null || !port.IsOpen)
            {
                error = openError;
                return false;
            }
            try
            {
                port.WriteTimeout = 500;
                port.Write("Z\r");
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        public void Close()
        {
            if (port != null)
            {
                port.Dispose();
                port = null;
            }
        }
    }
}
