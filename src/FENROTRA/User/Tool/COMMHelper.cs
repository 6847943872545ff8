using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Threading;

namespace FENROTRA.User.Tool
{
    /// <summary>
    /// 串口打开与关闭
    /// </summary>
    public class COMMHelper
    {
        public enum openCOMMStatus
        {
            SUC,
            Exception,
            PortName_Invalid,
            COM_Isused
        }

        public static openCOMMStatus openCOMM(SerialPort port, int baudRate)
        {
            try
            {
                port.BaudRate = baudRate;
                // 单字节编码，ReadChar 把每个字节原样读成一个字符（默认 ASCII 会把 0xAA 读成 '?'）
                port.Encoding = Encoding.GetEncoding(28591);
                port.Open();
            }
            catch (UnauthorizedAccessException)
            {
                return openCOMMStatus.COM_Isused;
            }
            catch (ArgumentException)
            {
                return openCOMMStatus.PortName_Invalid;
            }
            catch (Exception)
            {
                return openCOMMStatus.Exception;
            }
            // Mono 从不触发 DataReceived：后台轮询，有数据时交给串口已注册的接收处理函数
            if (Type.GetType("Mono.Runtime") != null)
            {
                Thread poll = new Thread(PollDataReceived);
                poll.IsBackground = true;
                poll.Start(port);
            }
            return openCOMMStatus.SUC;
        }

        public static void closeCOMM(SerialPort port)
        {
            if (port.IsOpen)
            {
                port.Close();
            }
        }

        private static void PollDataReceived(object o)
        {
            SerialPort port = (SerialPort)o;
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);
            object[] args = { Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null) };
            while (port.IsOpen)
            {
                try
                {
                    if (port.BytesToRead > 0)
                    {
                        raise.Invoke(port, args);
                    }
                }
                catch (Exception)
                {
                }
                Thread.Sleep(10);
            }
        }
    }
}
