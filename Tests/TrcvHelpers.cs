using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Serial_CAT;

namespace Tuner.Tests
{
    /// <summary>The transceiver stand-in stubs/TrcvSim on pty pairs: Port (and Port2) is the program's end.</summary>
    public sealed class Radio : IDisposable
    {
        /// <summary>
        /// Resolved from the test assembly's directory, four levels up and into the stubs tree.
        /// </summary>
        static readonly string Exe = Path.GetFullPath(Path.Combine(TunerHost.Dir, "../../../../stubs/TrcvSim/bin/Debug/net48/TrcvSim.exe"));
        readonly PtyPair[] pairs;
        readonly Process sim;
        public string Port { get { return pairs[0].PathA; } }
        /// <summary>
        /// This is "" with a single pair, the same value Cat.Init uses when no second transceiver
        /// port is given.
        /// </summary>
        public string Port2 { get { return pairs.Length > 1 ? pairs[1].PathA : ""; } }

        public Radio(string model, int ports = 1, string state = "A=14.074 B=7.1 M=USB TX=B")
        {
            // A random suffix keeps the pty links of different Radio instances from colliding in
            // the shared directory.
            string id = Guid.NewGuid().ToString("N").Substring(0, 6);
            pairs = Enumerable.Range(0, ports).Select(i => new PtyPair(TunerHost.Dir, "trx" + i + id, "sim" + i + id)).ToArray();
            sim = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" \"" + model + "\" " + string.Join(" ", pairs.Select(p => p.PathB)) + " " + state)
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            sim.OutputDataReceived += (s, e) => { };
            sim.BeginOutputReadLine();
        }

        /// <summary>Retunes the stand-in, e.g. "A 7.1".</summary>
        public void Tell(string line) { sim.StandardInput.WriteLine(line); sim.StandardInput.Flush(); }

        /// <summary>The radio goes silent: the stand-in ends, the pty links stay.</summary>
        public void Stop() { try { sim.Kill(); sim.WaitForExit(); } catch (InvalidOperationException) { } }

        /// <summary>
        /// The process is stopped before the pty pairs are removed.
        /// </summary>
        public void Dispose() { Stop(); foreach (var p in pairs) p.Dispose(); }
    }

    public static class Cat
    {
        /// <summary>CAT_Init as Tuner.Init_Trcv builds it (timeout factor 1).</summary>
        public static string[] Init(string port, string trcv, string baud = "115200", string data = "8", string parity = "N", string stop = "1",
            string rcp1a = "---", string rcp2 = "---", string trx2 = "", string rcp1b = "---")
        {
            // Index 8 holds the timeout factor, which a test may raise. The other positions follow
            // the order CAT_Init expects from the Tuner.
            return new[] { port, baud, data, parity, stop, "0", trcv, "100", "1", "0", "0", rcp1a, rcp2, trx2, rcp1b, null };
        }

        public static CAT_DLL Open(string[] init)
        {
            var cat = new CAT_DLL();
            // This is called before InitializeSerialPort, the same order the error-code test uses
            // for its own CAT_DLL.
            cat.GetAvailable_Transceivers();
            int rc = cat.InitializeSerialPort(init);
            // A non-zero code aborts the test and includes the code in the message.
            if (rc != 0) throw new InvalidOperationException("InitializeSerialPort " + rc);
            return cat;
        }

        /// <summary>Polls as the Tuner's timer does until cond holds; the last answer either way.</summary>
        public static string[] Poll(CAT_DLL cat, Func<string[], bool> cond, int timeoutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            string[] r = cat.Get_TrcvData();
            // The first answer is read at once, then polled every 50 ms. The last answer is
            // returned even when cond never held, so callers can assert on the actual values.
            while (!cond(r) && DateTime.Now < end) { Thread.Sleep(50); r = cat.Get_TrcvData(); }
            return r;
        }

        public static void Close(CAT_DLL cat)
        {
            // Only private instance fields are visited. Every System.Timers.Timer among them is
            // disabled, and Close is called on each object whose type is named SerialPort.
            foreach (var f in typeof(CAT_DLL).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                object v = f.GetValue(cat);
                var timer = v as System.Timers.Timer;
                if (timer != null) timer.Enabled = false;
                var m = v == null ? null : v.GetType().GetMethod("Close");
                if (m != null && v.GetType().Name == "SerialPort") m.Invoke(v, null);
            }
        }

        public static T Field<T>(CAT_DLL cat, string name)
        {
            // A wrong name makes GetField return null, so GetValue then throws. A wrong T throws
            // an InvalidCastException.
            return (T)typeof(CAT_DLL).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cat);
        }
    }
}
