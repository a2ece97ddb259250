// The CAT library (Serial_CAT) on its own: a script for Mono's C# shell, run from the folder that holds
// the transceiver's port (see README.md, "The CAT library on its own"):
//   csharp -r:Serial_CAT/bin/Debug/net48/Serial_CAT.dll example/CatExample.cs
// It opens a Kenwood TS-480 on COM1, prints what it reads, sets VFO A to 7.05 MHz, then LSB.
using System.Threading;
using Serial_CAT;

var cat = new CAT_DLL();
// The transceiver names; InitializeSerialPort looks the name of CAT_Init[6] up in this list.
Console.WriteLine("Transceivers: " + string.Join(", ", cat.GetAvailable_Transceivers()));

// CAT_Init: [0] port, [1] baud rate, [2] data bits, [3] parity, [4] stop bits, [5] "1" for RTS,
// [6] transceiver (one name of GetAvailable_Transceivers), [7] poll interval in ms, [8] timeout factor,
// [9] Icom address, [10] receive only, [11] RCP1A, [12] RCP2, [13] TRX2 and [14] RCP1B port ("---": none).
string[] init = { "COM1", "9600", "8", "N", "1", "0", "Kenwood TS-480", "100", "1", "0", "0", "---", "---", "---", "---" };
Console.WriteLine("InitializeSerialPort: " + cat.InitializeSerialPort(init) + " (0 = ok)");

// Each call of Get_TrcvData starts the next poll round and returns the last answers: frequency A (MHz),
// mode, RX VFO, "connected", frequency B (MHz), TX VFO, last request, last answer.
Action<int> show = rounds =>
{
    for (int i = 0; i < rounds; i++)
    {
        Thread.Sleep(100);
        string[] data = cat.Get_TrcvData();
        Console.WriteLine("A " + data[0] + " MHz, B " + data[4] + " MHz, " + data[1] + ", RX " + data[2] + ", TX " + data[5] + ", " + data[3]);
    }
};
show(5);

// Set_TrcvCommand(frequency in Hz, mode, audio, CW text): a frequency goes to VFO A when no mode is
// given; a mode (TS-480: 1 LSB, 2 USB, 3 CW, 4 FM, 5 AM) is sent on its own.
cat.Set_TrcvCommand(7050000, 0, 0, "");
show(5);
cat.Set_TrcvCommand(0, 1, 0, "");
show(5);
