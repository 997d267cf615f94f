/*
 * Runs the serial links end to end: socat joins two pseudo-terminals, SerialManage opens one end,
 * and a plain SerialPort plays the device on the other. Each direction carries AES-wrapped hex, as
 * the page's instructions do. The hex converter and the decryptor are also checked on edge inputs.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using DataType;
using Xunit;
using ZALDANONetWork;
using ZALDANOSerialManage;

namespace Tests
{
    /// <summary>
    /// The device's links as the bridge and the window use them; socat's pseudo-terminal pair stands in for the device.
    /// </summary>
    public class DeviceLinkTests
    {
        private const string Key = "YOUR-AES-KEY-16C";

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void InstructionReachesDeviceAndAnswerReachesPage(bool usb)
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string app = Path.Combine(dir, "app"), device = Path.Combine(dir, "device");
            using Process socat = Process.Start("socat", $"pty,raw,echo=0,link={app} pty,raw,echo=0,link={device}");
            try
            {
                // socat creates the links asynchronously, so this waits up to 100 × 50 ms = 5 s
                // for both to appear before opening them.
                for (int i = 0; i < 100 && !(File.Exists(app) && File.Exists(device)); i++) Thread.Sleep(50);
                // Only one name is given, so the other link stays null and its Send calls do
                // nothing.
                SerialManage serial = new SerialManage(usb ? app : null, usb ? null : app, 115200);
                BlockingCollection<byte> received = new BlockingCollection<byte>();
                // Events fire on the port's own thread, and the blocking collection lets the test
                // thread wait for those bytes.
                Action<object> handler = obj => { foreach (byte b in (byte[])obj) received.Add(b); };
                if (usb) serial.DataHandleUsb += handler; else serial.DataReceived += handler;
                Assert.Equal(usb, serial.IsConnectUSB());
                Assert.Equal(!usb, serial.IsOpen());
                using SerialPort dev = new SerialPort(device, 115200) { ReadTimeout = 5000 };
                dev.Open();

                // page to device, as SendInstruct and SendInstructCom do
                byte[] instruction = DataConversionUtils.strToHexByte(AESUtil.AesDecrypt("LXx0RAodK4xCTqQrv6/T8w==", Key));
                if (usb) serial.SendDataUsb(instruction); else serial.SendData(instruction);
                byte[] atDevice = new byte[4];
                // Read may return fewer bytes than asked for, so the loop continues until all four
                // arrive, and ReadTimeout bounds each wait.
                for (int n = 0; n < atDevice.Length;) n += dev.Read(atDevice, n, atDevice.Length - n);
                Assert.Equal(new byte[] { 0x5A, 0xA5, 0x01, 0xFF }, atDevice);

                // device to page, as the window's ResponseInstruction does
                dev.Write(new byte[] { 0xA1, 0xB2, 0xC3 }, 0, 3);
                byte[] answer = new byte[3];
                // The three bytes may come in several events, so each byte is taken on its own
                // with a 5 s limit.
                for (int i = 0; i < answer.Length; i++) Assert.True(received.TryTake(out answer[i], 5000));
                Assert.Equal("3ASL/OgtoczGqmvHJGJ3dA==", AESUtil.AesEncrypt(DataConversionUtils.byteToHexStr(answer), Key));
            }
            finally
            {
                // This runs even when an assertion fails, so no socat process outlives the test.
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ConversionAcceptsSpacedLowerCaseHex()
        {
            Assert.Equal(new byte[] { 0x5A, 0xA5, 0x01, 0xFF }, DataConversionUtils.strToHexByte("5a a5 01 ff"));
        }

        /// <summary>
        /// The cases are null, empty, text that is not Base64, and valid Base64 that fails to
        /// decrypt.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("not cipher text")]
        [InlineData("AAAA")]
        public void DecryptGivesNullForWhatIsNotCipherText(string text)
        {
            Assert.Null(AESUtil.AesDecrypt(text, Key));
        }
    }
}
