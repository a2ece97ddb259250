/*
 * Two helpers play the tuner board's side in tests. UdpRecorder binds a UDP socket on a given
 * address and port. Its background thread stores each datagram as ASCII in a list, and Got and
 * Find read copies of that list under the same lock. BoardSim starts an external simulator under
 * mono, passing port, address and step count. It gathers the simulator's stdout lines and waits up
 * to 10 s for the first one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tuner.Tests
{
    /// <summary>The tuner board's side of the UDP link for tests: records each datagram; Answer, if set, replies.</summary>
    public sealed class UdpRecorder : IDisposable
    {
        private readonly Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        private readonly List<string> got = new List<string>();
        private volatile bool stop;
        public Func<string, string> Answer;

        public UdpRecorder(string address, int port)
        {
            // ReuseAddress lets a later recorder bind the same address and port again while an
            // earlier socket may still hold it.
            sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            sock.Bind(new IPEndPoint(IPAddress.Parse(address), port));
            // The 100 ms timeout makes ReceiveFrom throw regularly, so the loop can recheck stop
            // even when nothing arrives.
            sock.ReceiveTimeout = 100;
            new Thread(Loop) { IsBackground = true }.Start();
        }

        private void Loop()
        {
            var buf = new byte[1500];
            while (!stop)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int n;
                // A timeout is a SocketException and just loops again. Close during a receive
                // raises ObjectDisposedException, which ends the thread.
                try { n = sock.ReceiveFrom(buf, ref from); } catch (SocketException) { continue; } catch (ObjectDisposedException) { return; }
                string m = Encoding.ASCII.GetString(buf, 0, n);
                lock (got) got.Add(m);
                // Any reply goes back to the endpoint the datagram came from.
                string r = Answer == null ? null : Answer(m);
                if (r != null) sock.SendTo(Encoding.ASCII.GetBytes(r), from);
            }
        }

        /// <summary>
        /// Returns a copy, so callers can index and iterate without holding the lock while the
        /// receive thread keeps adding.
        /// </summary>
        public List<string> Got { get { lock (got) return new List<string>(got); } }

        /// <summary>Index after the first run of seq at or after start, or -1.</summary>
        public int Find(int start, params string[] seq)
        {
            var g = Got;
            // Example: Got is [a,b,c,b,c] and Find(2,"b","c") is called. At i=2, c does not match
            // b. At i=3, b,c matches, so the result is 5.
            for (int i = start; i + seq.Length <= g.Count; i++)
                if (seq.Select((s, k) => g[i + k] == s).All(x => x)) return i + seq.Length;
            return -1;
        }

        /// <summary>
        /// The 150 ms sleep outlasts the 100 ms receive timeout, so the loop sees stop before the
        /// socket closes.
        /// </summary>
        public void Dispose() { stop = true; Thread.Sleep(150); sock.Close(); }
    }

    /// <summary>Runs the tuner-board stand-in (stubs/TunerBoardSim) and keeps its output lines.</summary>
    public sealed class BoardSim : IDisposable
    {
        private readonly Process proc;
        private readonly List<string> lines = new List<string>();

        public BoardSim(string address, int port, int steps)
        {
            // The simulator path is resolved relative to TunerHost.Dir.
            string exe = Path.GetFullPath(Path.Combine(TunerHost.Dir, "../../../../stubs/TunerBoardSim/bin/Debug/net48/TunerBoardSim.exe"));
            proc = new Process { StartInfo = new ProcessStartInfo("mono", exe + " " + port + " " + address + " " + steps) { UseShellExecute = false, RedirectStandardOutput = true } };
            proc.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            proc.Start();
            proc.BeginOutputReadLine();
            // The constructor returns after the first output line or after 10 s, and throws
            // nothing if no line came.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (Lines.Count == 0 && DateTime.Now < end) Thread.Sleep(20);
        }

        public List<string> Lines { get { lock (lines) return new List<string>(lines); } }

        /// <summary>The simulated stepper's steps from home, from the last pin line.</summary>
        public int Stepper { get { return int.Parse(Lines.Last(l => l.Contains("stepper")).Split(' ').Last()); } }

        /// <summary>
        /// Kill throws InvalidOperationException if the process has already exited; that case is
        /// ignored.
        /// </summary>
        public void Dispose() { try { proc.Kill(); proc.WaitForExit(); } catch (InvalidOperationException) { } }
    }
}
