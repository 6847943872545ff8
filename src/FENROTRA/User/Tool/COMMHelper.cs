/*
 * Opens and closes a SerialPort for the rest of the program. If opening fails, openCOMM reports
 * why through openCOMMStatus instead of throwing. The baud rate and encoding are set before Open
 * so the port opens with them. On Mono a background thread also polls this open every 10 ms and
 * raises the port's own DataReceived handlers through reflection, so receive code written for the
 * event works on either runtime. Closing the port through closeCOMM ends that thread.
 */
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
        /// <summary>
        /// Result of openCOMM; SUC is returned only after Open has returned without an exception.
        /// </summary>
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
                Stream stream = port.BaseStream;
                Thread poll = new Thread(delegate () { PollDataReceived(port, stream); });
                poll.IsBackground = true;
                poll.Start();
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

        /// <summary>
        /// 只轮询这一次打开（stream）：串口关闭后即使随即重新打开，也由新的轮询线程接手，
        /// 两个线程不会同时进入接收处理函数
        /// </summary>
        private static void PollDataReceived(SerialPort port, Stream stream)
        {
            // Looked up once before the loop: the non-public OnDataReceived and one event args
            // object for SerialData.Chars, reused for every raise.
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);
            object[] args = { Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null) };
            while (port.IsOpen)
            {
                try
                {
                    if (port.BaseStream != stream)
                    {
                        return;
                    }
                    if (port.BytesToRead > 0)
                    {
                        // Invoked on this poll thread, so the handlers run off the UI thread.
                        raise.Invoke(port, args);
                    }
                }
                catch (Exception)
                {
                }
                // Any exception in the checks, such as the port closing between IsOpen and
                // BytesToRead, is ignored, and the loop retries after this pause until IsOpen
                // turns false.
                Thread.Sleep(10);
            }
        }
    }
}
