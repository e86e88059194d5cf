using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ReceiverUnit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModbusReceiverSetup.Tests
{
    /// <summary>
    /// One socat pty pair: the real CommsInterface on the tool's end and, unless the settings are
    /// null, the stand-in unit answering on the other.
    /// </summary>
    public sealed class Link : IDisposable
    {
        public readonly string toolPath;
        public readonly CommsInterface port;
        public readonly Unit unit;
        readonly Process socat;

        public Link(params string[] unitSettings)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            toolPath = dir + "/tool";
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + toolPath + " pty,raw,echo=0,link=" + dir + "/unit") { UseShellExecute = false });
            Assert.True(Ui.Wait(() => File.Exists(toolPath) && File.Exists(dir + "/unit")));
            if (unitSettings != null)
            {
                unit = new Unit(dir + "/unit", unitSettings);
                new Thread(unit.Run) { IsBackground = true }.Start();
            }
            port = new CommsInterface(toolPath);
            Assert.True(port.Open(), port.modbusStatus);
        }

        public void Dispose()
        {
            port.GetPortParams().Close();
            socat.Kill();
            socat.WaitForExit();
        }
    }

    /// <summary>
    /// Drives the dialogs as a user would: boxes by their field names, clicks through the
    /// handlers that the designer wired.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        public static string Text(Form form, string name)
        {
            return Get<Control>(form, name).Text;
        }

        public static void Set(Form form, string name, string text)
        {
            Get<Control>(form, name).Text = text;
        }

        public static void Click(Form form, params string[] names)
        {
            foreach (string name in names)
                typeof(Control).GetMethod("InvokeOnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Get<Control>(form, name), EventArgs.Empty });
        }

        public static bool Wait(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
                Thread.Sleep(10);
            return condition();
        }

        /// <summary>
        /// Runs action, closing each message box it shows and keeping its text. A dialog still
        /// open after 30 s is closed too, so a broken update fails instead of hanging.
        /// </summary>
        public static List<string> MessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            DateTime deadline = DateTime.Now.AddSeconds(30);
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null)
                            texts.Add((string)text.GetValue(form));
                        if (text != null || DateTime.Now > deadline)
                            form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
