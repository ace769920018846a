using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VelriTro.Config;
using VelriTro.Data;

namespace VelriTro.Tests
{
    /// <summary>Reaches the forms' private controls and handlers, as their own events do.</summary>
    static class Private
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Flags).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Flags).Invoke(target, args);
        }
    }

    /// <summary>
    /// Runs a handler whose dialogs are modal: a timer on this thread, which their loop still
    /// serves, answers each message box with the reply given and keeps its text, and hands any
    /// other modal form to useForm.
    /// </summary>
    static class Dialogs
    {
        public static List<string> Run(Action action, DialogResult reply = DialogResult.OK, Action<Form> useForm = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> used = new HashSet<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            texts.Add(Private.Get<string>(form, "msgbox_text"));
                            form.DialogResult = reply;
                        }
                        else if (form.Modal && useForm != null && used.Add(form))
                        {
                            // Later, so that this tick ends and can answer the form's own message boxes.
                            form.BeginInvoke(useForm, form);
                        }
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }

    /// <summary>The files the program reads beside its exe, which for the tests is the runner's folder.</summary>
    static class Startup
    {
        public static string PathOf(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        public static void WriteConfig(string elements)
        {
            File.WriteAllText(PathOf("VelriTro.cfg.xml"), "<config>" + elements + "</config>");
        }

        /// <summary>
        /// What MainForm reads at start: a chosen MAC, so that no first-run dialog opens, and
        /// settings with a short guard round and the two player names.
        /// </summary>
        public static void WriteMainFormFiles(string elements)
        {
            File.WriteAllText(PathOf("LocalMac.conf"), "02FC00000001\n");
            WriteConfig("<monitortime>100</monitortime><player>p.exe</player><closemonitorplayer>c.exe</closemonitorplayer>" + elements);
        }

        /// <summary>Today's run log, read beside the program's writes; empty while there is none.</summary>
        public static string Log()
        {
            string file = PathOf("log/VelriTro_" + (int)DateTime.Now.DayOfWeek + ".log");
            if (!File.Exists(file))
            {
                return "";
            }
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>Polls, serving this thread's messages, until the condition holds or time is up.</summary>
        public static bool WaitUntil(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }

    /// <summary>
    /// Native programs for the guard, which finds a program by its name: a managed one would run as
    /// mono-sgen. Each waits until it is killed.
    /// </summary>
    static class Native
    {
        public static string Build(string fileName)
        {
            string path = Startup.PathOf(fileName);
            if (!File.Exists(path))
            {
                Run("gcc", "-x c -o \"" + path + "\" -", "#include <unistd.h>\nint main(void){for(;;)pause();}\n");
            }
            return path;
        }

        public static string Run(string file, string arguments, string input = "")
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(info))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>Whether X has the window mapped, as xwininfo reports it.</summary>
        public static string MapState(int hwnd)
        {
            return Run("xwininfo", "-id " + hwnd).Contains("IsUnMapped") ? "hidden" : "shown";
        }

        public static int Count(string name)
        {
            return Process.GetProcessesByName(name).Length;
        }

        public static void KillAll(string name)
        {
            foreach (Process process in Process.GetProcessesByName(name))
            {
                try
                {
                    process.Kill();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }

    /// <summary>
    /// MainForm as Program.Main starts it, on Startup.WriteMainFormFiles. Dispose stops its
    /// guard loop and waits for it, as 退出监控 does.
    /// </summary>
    sealed class StartedMainForm : IDisposable
    {
        public readonly MainForm Form;

        public StartedMainForm(string elements)
        {
            Startup.WriteMainFormFiles(elements);
            Form = new MainForm();
        }

        /// <summary>A MainForm the test has started itself.</summary>
        public StartedMainForm(MainForm form)
        {
            Form = form;
        }

        public void Dispose()
        {
            Private.Get<System.Windows.Forms.Timer>(Form, "timerUpdate").Stop();
            Private.Get<MonitorOperation>(Form, "monitorOperation").stop();
            Thread.Sleep(JRConfig.getInstance().iMonitorTime + 500);
            Form.Dispose();
        }
    }
}
