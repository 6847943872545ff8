/*
 * Static state shared between the serial page and the parameter pages: the open port, and the
 * queue of received frames that ParamController drains under cmdpackLock.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace FENROTRA.User.Tool
{
    /// <summary>
    /// 串口页打开的串口，供各参数页使用
    /// </summary>
    public class CommPublic
    {
        public static SerialPort serialPort;
    }

    /// <summary>
    /// 串口接收到的完整帧队列，读写都须持有 cmdpackLock
    /// </summary>
    public class CommVariable
    {
        public static object cmdpackLock = new object();
        public static List<List<byte>> readlist_recamda = new List<List<byte>>();
    }
}
