/*
 * Lists the serial port names the system reports: Get returns them sorted for display, and
 * IsSerialPortNameExist checks one exact name against a fresh scan.
 */
using System;
using System.IO.Ports;

namespace FENROTRA.User.Tool
{
    /// <summary>
    /// 扫描系统串口名称
    /// </summary>
    public class SerialPortNameHandle
    {
        public String[] Get()
        {
            String[] names = SerialPort.GetPortNames();
            Array.Sort(names);
            return names;
        }

        public static bool IsSerialPortNameExist(string name)
        {
            return Array.IndexOf(SerialPort.GetPortNames(), name) >= 0;
        }
    }
}
