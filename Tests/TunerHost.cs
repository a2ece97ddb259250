/*
 * Hosts the Tuner for tests and turns off parallel test runs, because every test shares one UI
 * thread, one Tuner.ini and the COM1-COM4 pty pairs. Ui starts a single STA thread with a message
 * loop, and all work is marshalled to it through Control.Invoke. TunerHost writes a data file and
 * a Tuner.ini pointing at it, then creates and shows the Tuner on that thread. It reads and writes
 * private members by reflection. Its Dispose stops the timer, the UDP client, the mini view and
 * the form, then closes the CAT ports so that the next host can open them. PtyPair wraps one socat
 * process that links two pseudo-terminals.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tuner.Tests
{
    /// <summary>
    /// One UI thread for the whole test run, as the program has one; tests hand their work to it.
    /// </summary>
    public static class Ui
    {
        private static Control marshal;

        private static Control Marshal
        {
            get
            {
                // The thread is created on first use and then reused for the rest of the run.
                if (marshal != null) return marshal;
                Control created = null;
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    created = new Control();
                    // Reading Handle creates the window handle on this thread, and Control.Invoke
                    // needs that handle to marshal calls.
                    var handle = created.Handle;
                    // Calls made before Application.Run starts wait in the queue until the loop
                    // picks them up.
                    ready.Set();
                    Application.Run();
                });
                // WinForms controls need a single-threaded apartment.
                thread.SetApartmentState(ApartmentState.STA);
                // As a background thread, the never-ending loop does not keep the process alive.
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
                return marshal = created;
            }
        }

        /// <summary>
        /// Invoke runs f synchronously on the UI thread and returns its result boxed, which is cast
        /// back to T. Exceptions thrown inside reach the caller.
        /// </summary>
        public static T Run<T>(Func<T> f) { return (T)Marshal.Invoke(f); }
        public static void Run(Action a) { Marshal.Invoke(a); }

        /// <summary>Waits, with the UI thread running, until cond holds; false after the timeout.</summary>
        public static bool WaitFor(Func<bool> cond, int timeoutMs = 5000)
        {
            // The test thread sleeps between checks so the UI thread keeps processing.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Run(cond)) return true;
                Thread.Sleep(50);
            }
            // A last check after the deadline catches a change made during the final sleep.
            return Run(cond);
        }
    }

    /// <summary>
    /// Writes a data file and the Tuner.ini that points at it beside the running exe, then opens the
    /// Tuner as Main does. Private members are reached by name.
    /// </summary>
    public sealed class TunerHost : IDisposable
    {
        /// <summary>
        /// The test assembly's directory, which holds Tuner.ini, the pty links and the per-host
        /// data folders.
        /// </summary>
        public static readonly string Dir = Path.GetDirectoryName(typeof(TunerHost).Assembly.Location);
        /// <summary>The serial ports COM1-COM4 that the registry stand-in lists, as pty pairs beside the exe for the whole run.</summary>
        static readonly PtyPair[] Ports = new[] { 1, 2, 3, 4 }.Select(n => new PtyPair(Dir, "COM" + n, "COM" + n + "_DEV")).ToArray();
        /// <summary>
        /// Runs after the Ports initializer, so every pair exists when the ProcessExit handler is
        /// registered.
        /// </summary>
        static TunerHost() { AppDomain.CurrentDomain.ProcessExit += (s, e) => { foreach (var p in Ports) p.Dispose(); }; }
        public readonly string DataDir;
        public readonly string DataFile;
        public Tuner Form;

        public static string DataText(string title, string trcv = "Kenwood TS-480", string port = "COM1", int tunerType = 1,
            string tunerIp = "127.0.0.3", int tunerPort = 54123, string antCom = "0,COM3,9600,0", string rows = "3500 3800 100 250 1\n14000 14350 37 120 0\n")
        {
            // Every setting gets a value, and table rows (start end L C AUX) follow the settings.
            return "Title " + title + "\nTransceiver " + trcv + "\nComPort_TRX " + port + "\nBaudrate 9600\nDatabits 8\nParity N\nStopbits 1\n" +
                   "ICOM-Address 00\nInterval 100\nPinRST 0\nComPort_RCP ---\nTuner_IP " + tunerIp + "\nTuner_Port " + tunerPort + "\n" +
                   "MiniView 100 100 664 122\nTunerType " + tunerType + "\nVFO_B_Sync 1\nComPort_RCP2 ---\nTimeout_XL 0\nRotation 0\n" +
                   "MaxImpulse 200\nStpClock 100\nAnt_Bits 0,0,0,0,0\nComPort_ANT " + antCom + "\nComPort_TRX2 \nComPort_RCPB ---\n" + rows;
        }

        public TunerHost(string dataText, string fileName = "Test.dat")
        {
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            // Each host gets a fresh data folder. Tuner.ini sits in the shared Dir and is
            // overwritten by every host.
            DataDir = Path.Combine(Dir, "data_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(DataDir);
            DataFile = Path.Combine(DataDir, fileName);
            File.WriteAllText(DataFile, dataText);
            File.WriteAllText(Path.Combine(Dir, "Tuner.ini"), "[Settings]\nPath=" + DataFile + "\n");
            // The form is created and shown on the UI thread, as its later calls need.
            Ui.Run(() => { Form = new Tuner(); Form.Show(); });
        }

        /// <summary>
        /// An unknown name gives a null FieldInfo, so the lookup throws on the UI thread and the
        /// exception reaches the test.
        /// </summary>
        public T Get<T>(string name) { return Ui.Run(() => (T)Field(name).GetValue(Form)); }
        /// <summary>Loads a data file as Btn_Load_Click does after its file dialog (InitAtFileLoad with the Koppler.dat beside it).</summary>
        public void Load(string path)
        {
            // The overload with two string parameters is selected explicitly.
            MethodInfo m = typeof(Tuner).GetMethod("InitAtFileLoad", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string), typeof(string) }, null);
            // Ant_Koppler_FirstInit is set before the load.
            Ui.Run(() => { Form.Ant_Koppler_FirstInit = true; m.Invoke(Form, new object[] { path, Path.Combine(Path.GetDirectoryName(path), "Koppler.dat") }); });
        }

        public void Set(string name, object value) { Ui.Run(() => Field(name).SetValue(Form, value)); }
        public object Call(string method, params object[] args)
        {
            // A void method returns null. An overloaded name makes GetMethod throw an
            // AmbiguousMatchException.
            return Ui.Run(() => typeof(Tuner).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(Form, args));
        }

        private static FieldInfo Field(string name)
        {
            return typeof(Tuner).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                ((System.Windows.Forms.Timer)Field("COM_Interval").GetValue(Form)).Enabled = false;
                // The client can be null, and so can the mini view, so each is closed only when
                // present.
                var client = (System.Net.Sockets.UdpClient)Field("SBC65_Client").GetValue(Form);
                if (client != null) client.Close();
                var mini = (Form)Field("MiniViewDlg").GetValue(Form);
                if (mini != null) mini.Close();
                Form.Close();
                Form.Dispose();
            });
            Cat.Close(Get<Serial_CAT.CAT_DLL>("CAT"));      // its ports open again for the next Tuner
        }
    }
}

namespace Tuner.Tests
{
    /// <summary>A virtual serial cable: socat links two pseudo-terminals as dir/a and dir/b.</summary>
    public sealed class PtyPair : IDisposable
    {
        private readonly System.Diagnostics.Process socat;
        public readonly string PathA, PathB;

        public PtyPair(string dir, string a, string b)
        {
            PathA = Path.Combine(dir, a);
            PathB = Path.Combine(dir, b);
            // raw and echo=0 pass bytes unchanged and without echoing them back.
            socat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("socat",
                "pty,link=" + PathA + ",raw,echo=0 pty,link=" + PathB + ",raw,echo=0") { UseShellExecute = false });
            // The constructor waits up to 5 s for both links to appear and returns afterwards even
            // if they never do.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!(File.Exists(PathA) && File.Exists(PathB)) && DateTime.Now < end) Thread.Sleep(20);
        }

        public void Dispose()
        {
            // An InvalidOperationException is ignored, so disposing does not fail when the process
            // is no longer running.
            try { socat.Kill(); socat.WaitForExit(); } catch (InvalidOperationException) { }
            // File.Delete does not throw when a link is already gone.
            File.Delete(PathA);
            File.Delete(PathB);
        }
    }
}
