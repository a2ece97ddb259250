// Stand-in for the tuner controller board ("SBC65") that the Tuner drives over UDP.
// Usage: mono TunerBoardSim.exe <port> [address, default 127.0.0.2] [stepper steps from home, default 10]
// Each datagram is either fields "xN=v" joined by '&' (port letter, pin, 0 or 1), which set output
// pins, or a read "%f0N", answered with one byte '1' or '0': the state of pin fN. Pin f7 is the home
// input of a simulated stepper motor (enable f3, clock f1, direction f0): a rising clock edge while
// enabled moves it one step, direction 1 towards home; f7 reads '0' while it stands at home.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

class TunerBoardSim
{
    static readonly SortedDictionary<char, char[]> Pins = new SortedDictionary<char, char[]>();
    static int Steps;

    static char Pin(char port, char pin)
    {
        char[] p;
        return Pins.TryGetValue(port, out p) && pin >= '0' && pin <= '7' ? p[pin - '0'] : '0';
    }

    static void SetPin(char port, char pin, char v)
    {
        if (pin < '0' || pin > '7') return;
        if (!Pins.ContainsKey(port)) Pins[port] = "00000000".ToCharArray();
        bool rising = port == 'f' && pin == '1' && Pin('f', '1') == '0' && v == '1';
        Pins[port][pin - '0'] = v;
        if (rising && Pin('f', '3') == '1')
            Steps = Pin('f', '0') == '1' ? Math.Max(0, Steps - 1) : Steps + 1;
    }

    static int Main(string[] args)
    {
        if (args.Length < 1) { Console.Error.WriteLine("Usage: TunerBoardSim.exe <port> [address] [steps from home]"); return 1; }
        int port = int.Parse(args[0]);
        IPAddress addr = IPAddress.Parse(args.Length > 1 ? args[1] : "127.0.0.2");
        Steps = args.Length > 2 ? int.Parse(args[2]) : 10;
        var sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        sock.Bind(new IPEndPoint(addr, port));
        Console.WriteLine("Tuner board on " + addr + ":" + port + ", stepper " + Steps + " steps from home");
        var buf = new byte[1500];
        while (true)
        {
            EndPoint from = new IPEndPoint(IPAddress.Any, 0);
            int n = sock.ReceiveFrom(buf, ref from);
            string msg = Encoding.ASCII.GetString(buf, 0, n).TrimEnd('\0');
            if (msg.Length == 4 && msg[0] == '%')
            {
                char v = msg[1] == 'f' && msg[3] == '7' ? (Steps == 0 ? '0' : '1') : Pin(msg[1], msg[3]);
                sock.SendTo(new[] { (byte)v }, from);
                Console.WriteLine(msg + " -> " + v);
                continue;
            }
            foreach (string field in msg.Split('&'))
                if (field.Length == 4 && field[2] == '=') SetPin(field[0], field[1], field[3]);
            Console.WriteLine(msg + "   | " + string.Join(" ", Pins.Select(p => p.Key + "=" + new string(p.Value))) + "  stepper " + Steps);
        }
    }
}
