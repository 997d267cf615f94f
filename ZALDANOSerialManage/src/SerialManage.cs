using System;
using System.IO.Ports;

namespace ZALDANOSerialManage
{
    /// <summary>
    /// The device's two links: the USB link and the COM link, each a serial port; a null name leaves that link closed.
    /// Received bytes are raised as a byte[] passed as object.
    /// </summary>
    public class SerialManage
    {
        private readonly SerialPort usbPort;
        private readonly SerialPort comPort;

        public event Action<object> DataHandleUsb;
        public event Action<object> DataReceived;

        public SerialManage(string usbPortName, string comPortName, int baudRate)
        {
            usbPort = Open(usbPortName, baudRate, true);
            comPort = Open(comPortName, baudRate, false);
        }

        private SerialPort Open(string name, int baudRate, bool usb)
        {
            if (name == null) return null;
            SerialPort port = new SerialPort(name, baudRate);
            port.DataReceived += (s, e) =>
            {
                byte[] data = new byte[port.BytesToRead];
                if (data.Length == 0) return;
                Array.Resize(ref data, port.Read(data, 0, data.Length));
                (usb ? DataHandleUsb : DataReceived)?.Invoke(data);
            };
            port.Open();
            return port;
        }

        public void SendDataUsb(byte[] data)
        {
            Send(usbPort, data);
        }

        public void SendData(byte[] data)
        {
            Send(comPort, data);
        }

        private static void Send(SerialPort port, byte[] data)
        {
            if (port != null && port.IsOpen) port.Write(data, 0, data.Length);
        }

        public bool IsConnectUSB()
        {
            return usbPort != null && usbPort.IsOpen;
        }

        public bool IsOpen()
        {
            return comPort != null && comPort.IsOpen;
        }
    }
}
