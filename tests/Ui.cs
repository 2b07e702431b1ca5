using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share fixed files, folders and registry keys, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives Windows Forms under the display: private members, modal dialogs, waiting.
    /// </summary>
    static class Ui
    {
        public static T Field<T>(object o, string sName)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (fi != null)
                    return (T)fi.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, sName);
        }

        public static void Pump(int iMs = 200)
        {
            for (Stopwatch sw = Stopwatch.StartNew(); sw.ElapsedMilliseconds < iMs; Thread.Sleep(10))
                Application.DoEvents();
        }

        public static bool WaitFor(Func<bool> done, int iMs = 20000)
        {
            for (Stopwatch sw = Stopwatch.StartNew(); !done(); Pump(50))
                if (sw.ElapsedMilliseconds > iMs)
                    return false;
            return true;
        }

        /// <summary>
        /// Once a window that isIt picks opens (a modal one, as a rule), hands it to answer, which
        /// must close it. Disposing the timer stops the watch.
        /// </summary>
        public static System.Windows.Forms.Timer Answer(Func<Form, bool> isIt, Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(isIt);
                if (f != null)
                {
                    timer.Stop();
                    answer(f);
                }
            };
            timer.Start();
            return timer;
        }

        public static void Run(string sProgram, string sArgs)
        {
            Output(sProgram, sArgs);
        }

        /// <summary>
        /// Runs a program to its end and returns the lines that it printed.
        /// </summary>
        public static string[] Output(string sProgram, string sArgs)
        {
            Process p = Process.Start(new ProcessStartInfo(sProgram, sArgs) { UseShellExecute = false, RedirectStandardOutput = true });
            string sOut = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return sOut.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
