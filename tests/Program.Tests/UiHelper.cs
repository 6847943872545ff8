using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using homepage.View.SERIAL;

// Every test drives the same static serial port and message loop, one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    /// <summary>
    /// Reaches a form's private controls and handlers, pumps the message loop, answers message boxes
    /// and opens the serial-line stand-in's port through the serial page.
    /// </summary>
    static class UiHelper
    {
        public static readonly string StandInPort = Environment.GetEnvironmentVariable("STAND_IN_PORT") ?? "/dev/ttyUSB0";

        public static T Get<T>(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            FieldInfo f = null;
            for (; f == null && t != null; t = t.BaseType)
                f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(o is Type ? null : o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            return t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(o is Type ? null : o, args);
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>Pumps messages until done() holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> done, int ms = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Runs action; every message box it shows is closed and its text collected.</summary>
        public static List<string> Answering(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Get<string>(f, "msgbox_text"));
                        f.Close();
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        public static IEnumerable<T> Cast<T>(this System.Collections.IEnumerable items)
        {
            foreach (T item in items) yield return item;
        }

        /// <summary>Opens the stand-in's port on a serial page, as a user does: scan, pick, open.</summary>
        public static Port OpenStandInPort()
        {
            Port port = new Port();
            port.Show();
            if (Get<System.IO.Ports.SerialPort>(typeof(Port), "serialPort_port").IsOpen)
                return port;
            Click(port, "bu_SerialPortScanStart");
            Get<ComboBox>(port, "cb_SerialPortID").SelectedItem = StandInPort;
            Get<ComboBox>(port, "cb_SerialPortBaudRate").SelectedItem = "9600";
            Get<ComboBox>(port, "cb_SerialPortDataBits").SelectedItem = "8";
            Get<ComboBox>(port, "cb_SerialPortParity").SelectedItem = "无";
            port.OpenSerialPort();
            return port;
        }
    }
}
