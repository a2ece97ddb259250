// Stand-in for System.IO.Ports.SerialPort off Windows (compiled into both projects, it wins over
// System.dll's type, warning CS0436). Mono's own SerialPort never raises DataReceived and cannot
// open a pseudo-terminal. Only the members the program calls: PortName is opened as a file path
// ("COM1" is a link in the working folder, e.g. made by socat), a reader thread raises DataReceived.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.IO.Ports
{
    internal class SerialPort
    {
        private static readonly HashSet<string> OpenPaths = new HashSet<string>();
        private readonly List<byte> received = new List<byte>();
        private int fd = -1;
        private string path;
        private Thread reader;
        private volatile bool reading;

        public string PortName { get; set; } = "COM1";
        /// <summary>
        /// This stub only stores BaudRate, DataBits, Parity, StopBits, Handshake and RtsEnable and
        /// never applies them to the opened file, whereas System.IO.Ports.SerialPort applies them
        /// to the device.
        /// </summary>
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; } = Parity.None;
        public StopBits StopBits { get; set; } = StopBits.One;
        public Handshake Handshake { get; set; } = Handshake.None;
        public bool RtsEnable { get; set; }
        public int ReadTimeout { get; set; } = -1;
        public bool IsOpen { get { return fd >= 0; } }

        /// <summary>Raised on the reader thread when bytes have arrived; the event data is not used.</summary>
        public event SerialDataReceivedEventHandler DataReceived;

        public void Open()
        {
            if (IsOpen) throw new InvalidOperationException("Der Port ist bereits geöffnet.");
            string full = Path.GetFullPath(PortName);
            if (!File.Exists(full)) throw new IOException("Der Port '" + PortName + "' ist nicht vorhanden.");
            lock (OpenPaths)
            {
                if (OpenPaths.Contains(full)) throw new UnauthorizedAccessException("Zugriff auf den Anschluss '" + PortName + "' verweigert.");
                int handle = open(full, O_RDWR | O_NOCTTY);
                if (handle < 0) throw new IOException("Der Port '" + PortName + "' kann nicht geöffnet werden.");
                OpenPaths.Add(full);
                path = full;
                fd = handle;
            }
            reading = true;
            reader = new Thread(ReadLoop) { IsBackground = true, Name = "SerialPort " + PortName };
            reader.Start();
        }

        public void Close()
        {
            if (!IsOpen) return;
            reading = false;
            if (Thread.CurrentThread != reader) reader.Join();
            lock (OpenPaths)
            {
                close(fd);
                fd = -1;
                OpenPaths.Remove(path);
            }
            lock (received) received.Clear();
        }

        public int BytesToRead
        {
            get { CheckOpen(); lock (received) return received.Count; }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            DateTime end = DateTime.Now.AddMilliseconds(ReadTimeout < 0 ? int.MaxValue : ReadTimeout);
            lock (received)
            {
                while (received.Count == 0)
                {
                    int wait = (int)Math.Max(0, Math.Min(100, (end - DateTime.Now).TotalMilliseconds));
                    if (wait == 0) throw new TimeoutException();
                    Monitor.Wait(received, wait);
                }
                int n = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, n);
                received.RemoveRange(0, n);
                return n;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            int done = 0;
            while (done < count)
            {
                byte[] rest = new byte[count - done];
                Array.Copy(buffer, offset + done, rest, 0, rest.Length);
                long n = (long)write(fd, rest, (IntPtr)rest.Length);
                if (n < 0) throw new IOException("Schreibfehler auf '" + PortName + "'.");
                done += (int)n;
            }
        }

        public void DiscardInBuffer() { CheckOpen(); lock (received) received.Clear(); }

        /// <summary>
        /// Only checks that the port is open, because Write hands bytes straight to the file
        /// descriptor; the library's version discards bytes still waiting in the transmit buffer.
        /// </summary>
        public void DiscardOutBuffer() { CheckOpen(); }

        private void CheckOpen()
        {
            if (!IsOpen) throw new InvalidOperationException("Der Port ist geschlossen.");
        }

        private void ReadLoop()
        {
            byte[] chunk = new byte[4096];
            var fds = new PollFd[1];
            while (reading)
            {
                fds[0].fd = fd; fds[0].events = POLLIN; fds[0].revents = 0;
                if (poll(fds, 1, 50) <= 0 || (fds[0].revents & POLLIN) == 0)
                {
                    if (fds[0].revents != 0) Thread.Sleep(50);   // far end not open yet (POLLHUP)
                    continue;
                }
                long n = (long)read(fd, chunk, (IntPtr)chunk.Length);
                if (n <= 0) { Thread.Sleep(50); continue; }
                lock (received)
                {
                    for (int i = 0; i < n; i++) received.Add(chunk[i]);
                    Monitor.PulseAll(received);
                }
                var handler = DataReceived;
                // The handler gets null as event data here, whereas the library passes a
                // SerialDataReceivedEventArgs naming the event type.
                if (handler != null) handler(this, null);
            }
        }

        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int fd; public short events; public short revents; }

        [DllImport("libc", SetLastError = true)] private static extern int open(string pathname, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);
    }
}
