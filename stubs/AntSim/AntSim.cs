// Stand-in for the antenna selector on the Tuner's antenna port (ComPort_ANT): it reports the
// chosen antenna as the 10 bytes "Antenne NN" once a second, as Ant_COM_Port_DataReceived reads it.
// Usage: mono AntSim.exe PORT [NUMBER]; a number typed on standard input selects another antenna.
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

class AntSim
{
    static volatile int antenna = 1;

    static void Main(string[] args)
    {
        if (args.Length < 1) { Console.Error.WriteLine("usage: AntSim PORT [NUMBER]"); Environment.Exit(2); }
        if (args.Length > 1) antenna = int.Parse(args[1]);
        var port = new SerialPort { PortName = args[0], BaudRate = 9600 };
        port.Open();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                int n;
                if (int.TryParse(line.Trim(), out n)) { antenna = n; Console.WriteLine("Antenne " + n.ToString("D2")); }
            }
        }) { IsBackground = true }.Start();
        while (true)
        {
            byte[] message = Encoding.ASCII.GetBytes("Antenne " + antenna.ToString("D2"));
            port.Write(message, 0, message.Length);
            Thread.Sleep(1000);
        }
    }
}
