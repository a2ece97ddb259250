using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Serial_CAT;
using Xunit;

namespace Tuner.Tests
{
    public class TrcvTests
    {
        static readonly string MHz14 = 14.074.ToString(), MHz7 = 7.1.ToString(), MHz7074 = 7.074.ToString();

        // Stand-in state: A 14.074 MHz USB, B 7.1 MHz, TX on B; B and TX as far as each model reports them.
        [Theory]
        [InlineData("Yaesu FT-2000", true, "B")]
        [InlineData("Elecraft K3", true, "B")]
        [InlineData("Yaesu FT-1000MP Mk-V Field", true, "B")]
        [InlineData("Kenwood TS-480", true, "B")]
        [InlineData("Yaesu FT-817", false, "A")]
        [InlineData("Yaesu FT-847", false, "A")]
        [InlineData("Icom IC-7400", false, "A")]
        [InlineData("Icom IC-706", false, "A")]
        [InlineData("Icom IC-735", false, "A")]
        [InlineData("SDR TS-480", true, "B")]
        [InlineData("Yaesu FT-991", true, "B")]
        [InlineData("Yaesu FT-920", true, "B")]
        [InlineData("TenTec Orion 565", true, "B")]
        [InlineData("Yaesu FT-990", true, "B")]
        [InlineData("PowerSDR", true, "A")]
        public void Model_IsPolled_AndTakesFrequencyAndModeWrites(string model, bool reportsB, string tx)
        {
            using (var radio = new Radio(model, model == "PowerSDR" ? 2 : 1))
            {
                var cat = Cat.Open(Cat.Init(radio.Port, model, trx2: radio.Port2));
                try
                {
                    var r = Cat.Poll(cat, x => x[0] == MHz14 && x[1] == "USB" && x[4] == (reportsB ? MHz7 : "0") && x[5] == tx && x[3] == "connected");
                    Assert.Equal(new[] { MHz14, "USB", reportsB ? MHz7 : "0", tx, "connected" }, new[] { r[0], r[1], r[4], r[5], r[3] });

                    cat.Set_TrcvCommand(7074000, 0, 0, "");
                    cat.Set_TrcvCommand(0, 1, 0, "");
                    r = Cat.Poll(cat, x => x[0] == MHz7074 && x[1] == "LSB");
                    Assert.Equal(new[] { MHz7074, "LSB" }, new[] { r[0], r[1] });
                }
                finally { Cat.Close(cat); }
            }
        }

        [Theory]
        [InlineData("1200", "8", "N", "1", 1)]
        [InlineData("9600", "9", "N", "1", 2)]
        [InlineData("9600", "8", "X", "1", 4)]
        [InlineData("9600", "8", "N", "3", 8)]
        [InlineData("9600", "8", "N", "1", 16)]      // TRX port held by another program
        [InlineData("9600", "8", "N", "1", 4096)]    // RCP1A port held
        [InlineData("9600", "8", "N", "1", 16384)]   // RCP2 port held
        public void InitializeSerialPort_ReturnsErrorCodes(string baud, string data, string parity, string stop, int code)
        {
            using (var radio = new Radio("Kenwood TS-480", 2))
            {
                var other = Cat.Open(Cat.Init(code == 16 ? radio.Port : radio.Port2, "Kenwood TS-480"));
                var cat = new CAT_DLL();
                cat.GetAvailable_Transceivers();
                try
                {
                    Assert.Equal(code, cat.InitializeSerialPort(Cat.Init(radio.Port, "Kenwood TS-480", baud, data, parity, stop,
                        rcp1a: code == 4096 ? radio.Port2 : "---", rcp2: code == 16384 ? radio.Port2 : "---")));
                }
                finally { Cat.Close(cat); Cat.Close(other); }
            }
        }

        // Init_Trcv's messages: a busy or missing TRX port, a busy RCP port, and a port name too short to be one.
        [Theory]
        [InlineData("TRX", "Schnittstelle TRX bereits belegt!")]
        [InlineData("none", "Schnittstelle TRX bereits belegt!")]   // the CAT layer's open error, as for a busy port
        [InlineData("RCP", "Schnittstelle RCP bereits belegt!")]
        [InlineData("COM", "Schnittstelleneinstellung TRX prüfen!")]
        public void InitTrcv_ShowsPortMessages(string busy, string message)
        {
            using (var radio = new Radio("Kenwood TS-480", 2))
            using (var host = new TunerHost(TunerHost.DataText("Init", tunerIp: "127.0.0.30", tunerPort: 54130)))
            {
                var other = Cat.Open(Cat.Init(busy == "TRX" ? radio.Port : radio.Port2, "Kenwood TS-480"));
                try
                {
                    host.Set("Selected_Port_TRX1", busy == "COM" ? "COM" : busy == "none" ? radio.Port + "_none" : radio.Port);
                    host.Set("Selected_Port_RCP1", busy == "RCP" ? radio.Port2 : "---");
                    var boxes = Modal.Run(() => host.Call("Init_Trcv"));
                    Assert.Equal(message, boxes.FirstOrDefault());
                }
                finally { Cat.Close(other); Cat.Close(host.Get<CAT_DLL>("CAT")); }
            }
        }

        /// <summary>Reads the sharing program's end on a thread until done holds; false after 5 s. A read
        /// still waiting when the stream is closed ends quietly, so a failing test does not end the run.</summary>
        static bool ReadUntil(System.IO.Stream other, System.Collections.Generic.List<byte> got, Func<System.Collections.Generic.List<byte>, bool> done)
        {
            var reader = new Thread(() => { try { int b; while (!done(got) && (b = other.ReadByte()) >= 0) got.Add((byte)b); } catch (System.IO.IOException) { } }) { IsBackground = true };
            reader.Start();
            return reader.Join(5000) && done(got);
        }

        // Another program polls through RCP1A: its query reaches the radio, the answer comes back to it and is read here too.
        [Fact]
        public void Rcp1A_ForwardsQueryToRadio_AndAnswerBack()
        {
            using (var radio = new Radio("Kenwood TS-480"))
            using (var rcp = new PtyPair(TunerHost.Dir, "rcpA", "rcpB"))
            {
                string[] init = Cat.Init(radio.Port, "Kenwood TS-480", rcp1a: rcp.PathA);
                init[8] = "10";                 // the long time-out (Timeout_XL): no tick drops half a reply of a slow first start
                var cat = Cat.Open(init);
                try
                {
                    using (var other = new System.IO.FileStream(rcp.PathB, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite))
                    {
                        other.Write(new byte[] { (byte)'I', (byte)'F', (byte)';' }, 0, 3);
                        other.Flush();
                        var answer = new System.Collections.Generic.List<byte>();
                        Assert.True(ReadUntil(other, answer, a => a.Count > 0 && a[a.Count - 1] == ';'));
                        Assert.StartsWith("IF00014074000", System.Text.Encoding.ASCII.GetString(answer.ToArray()));
                    }
                    Assert.Equal(MHz14, Cat.Poll(cat, x => x[0] == MHz14)[0]);
                }
                finally { Cat.Close(cat); }
            }
        }

        // An FT-817 command of the sharing program that arrives in two reads still reaches the radio, whose answer goes back.
        [Fact]
        public void Rcp1A_Ft817CommandInTwoReads_ReachesRadio()
        {
            using (var radio = new Radio("Yaesu FT-817"))
            using (var rcp = new PtyPair(TunerHost.Dir, "rcp817A", "rcp817B"))
            {
                var cat = Cat.Open(Cat.Init(radio.Port, "Yaesu FT-817", rcp1a: rcp.PathA));
                try
                {
                    using (var other = new System.IO.FileStream(rcp.PathB, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite))
                    {
                        other.Write(new byte[] { 0, 0, 0 }, 0, 3); other.Flush();
                        Thread.Sleep(300);
                        other.Write(new byte[] { 0, 3 }, 0, 2); other.Flush();
                        var answer = new System.Collections.Generic.List<byte>();
                        Assert.True(ReadUntil(other, answer, a => a.Count == 4));
                        Assert.Equal(new byte[] { 0x01, 0x40, 0x74, 0x00 }, answer);       // 14.074 MHz in 10 Hz BCD
                    }
                }
                finally { Cat.Close(cat); }
            }
        }

        // Initialising again, as every Setup "Auswahl übernehmen" and file load does, keeps one handler on each port and timer.
        [Fact]
        public void InitializeSerialPort_Again_KeepsOneHandlerEach()
        {
            using (var radio = new Radio("Kenwood TS-480"))
            using (var rcp = new PtyPair(TunerHost.Dir, "rcpAgainA", "rcpAgainB"))
            {
                string[] init = Cat.Init(radio.Port, "Kenwood TS-480", rcp1a: rcp.PathA);
                var cat = Cat.Open(init);
                try
                {
                    Assert.Equal(0, cat.InitializeSerialPort(init));
                    System.Func<string, string, int> handlers = (field, ev) =>
                    {
                        object o = Cat.Field<object>(cat, field);
                        var d = (System.Delegate)o.GetType().GetField(ev, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o);
                        return d.GetInvocationList().Length;
                    };
                    Assert.Equal(new[] { 1, 1, 1 }, new[] { handlers("TRX1_COM_Port", "DataReceived"), handlers("RCP1A_COM_Port", "DataReceived"), handlers("COM_TRX1_Timeout", "onIntervalElapsed") });
                }
                finally { Cat.Close(cat); }
            }
        }

        // A 02 10 query from a program on RCP2 is answered, and the library's own polling goes on.
        [Theory]
        [InlineData("Yaesu FT-920")]
        [InlineData("Yaesu FT-1000MP Mk-V Field")]
        public void Rcp2_ModeQuery_DoesNotStopPolling(string model)
        {
            using (var radio = new Radio(model))
            using (var rcp = new PtyPair(TunerHost.Dir, "rcp2A", "rcp2B"))
            {
                var cat = Cat.Open(Cat.Init(radio.Port, model, rcp2: rcp.PathA));
                try
                {
                    Cat.Poll(cat, x => x[3] == "connected");
                    Thread.Sleep(300);
                    using (var other = new System.IO.FileStream(rcp.PathB, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite))
                    {
                        other.Write(new byte[] { 0, 0, 0, 0x02, 0x10 }, 0, 5);
                        other.Flush();
                        Thread.Sleep(500);
                        radio.Tell("A 7.1");
                        Assert.Equal(MHz7, Cat.Poll(cat, x => x[0] == MHz7)[0]);
                    }
                }
                finally { Cat.Close(cat); }
            }
        }

        // PowerSDR with its second port (TRX2) and a sharing program's RCP1B: B comes from TRX2 and rounds go on.
        [Fact]
        public void PowerSdr_Trx2WithRcp1B_KeepsPolling()
        {
            using (var radio = new Radio("PowerSDR", 2))
            using (var rcp = new PtyPair(TunerHost.Dir, "rcp1bA", "rcp1bB"))
            {
                var cat = Cat.Open(Cat.Init(radio.Port, "PowerSDR", trx2: radio.Port2, rcp1b: rcp.PathA));
                try
                {
                    Assert.Equal(MHz7, Cat.Poll(cat, x => x[4] == MHz7)[4]);
                    radio.Tell("A 7.074");
                    Assert.Equal(MHz7074, Cat.Poll(cat, x => x[0] == MHz7074)[0]);
                    var trx2 = Cat.Field<object>(cat, "TRX2_COM_Port");
                    Assert.Equal(115200, trx2.GetType().GetProperty("BaudRate").GetValue(trx2));
                }
                finally { Cat.Close(cat); }
            }
        }

        [Fact]
        public void GetAvailable_Lists()
        {
            var cat = new CAT_DLL();
            Assert.Equal(new[] { "COM1", "COM2", "COM3", "COM4" }, cat.GetAvailable_PortNames());
            Assert.Equal(16, cat.GetAvailable_Transceivers().Length);
            Assert.Equal(new[] { "115200", "57600", "56000", "38400", "19200", "9600", "4800", "2400" }, cat.GetAvailable_Baudrates());
            Assert.Equal(new[] { "5", "6", "7", "8" }, cat.GetAvailable_DataBits());
            Assert.Equal(new[] { "N", "O", "E" }, cat.GetAvailable_Parity());
            Assert.Equal(new[] { "1", "2" }, cat.GetAvailable_StopBits());

            // A machine without serial ports has no SERIALCOMM key: an empty list. A new domain reads the registry afresh.
            string old = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            string none = System.IO.Path.Combine(TunerHost.Dir, "registry_none");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", none);
            var domain = AppDomain.CreateDomain("registry_none", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(CountPorts);
                Assert.Equal(0, domain.GetData("ports"));
            }
            finally { AppDomain.Unload(domain); Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", old); }
        }

        static void CountPorts() { AppDomain.CurrentDomain.SetData("ports", new CAT_DLL().GetAvailable_PortNames().Length); }

        // The Tuner follows the radio: VFO A in both windows, the row for the frequency sets the sliders and
        // is made current again after a sort, a frequency in no row is error 32, a silent radio turns the COM box grey.
        [Fact]
        public void Tuner_FollowsRadio_RowSlidersError32AndLoss()
        {
            using (var radio = new Radio("Kenwood TS-480", 1, "A=14.074 B=7.1 M=USB TX=A"))
            {
                string data = TunerHost.DataText("Folgen", port: radio.Port, tunerIp: "127.0.0.31", tunerPort: 54131,
                    rows: "7000 7200 60 200 1\n3500 3800 100 250 1\n14000 14350 37 120 0\n").Replace("Baudrate 9600", "Baudrate 115200");
                using (var board = new UdpRecorder("127.0.0.31", 54131))
                using (var host = new TunerHost(data))
                {
                    var mini = host.Get<Form>("MiniViewDlg");
                    var sliderL = host.Get<TrackBar>("Tune_Slider_L");
                    var sliderC = host.Get<TrackBar>("Tune_Slider_C");
                    try
                    {
                        Assert.True(Ui.WaitFor(() => mini.Controls["TBx_Frequency_A"].Text == "14.074.000" && host.Get<TextBox>("TBx_ActFrequency_A").Text == "14.074.000"));
                        Assert.True(Ui.WaitFor(() => sliderL.Value == 37 && sliderC.Value == 120));

                        var grid = host.Get<DataGridView>("Grid_Tuner");      // another row current, then sorted: the match stays row 2
                        Ui.Run(() => { grid.CurrentCell = grid[0, 0]; grid.Sort(grid.Columns[0], System.ComponentModel.ListSortDirection.Ascending); });
                        Assert.True(Ui.WaitFor(() => grid.CurrentCell.RowIndex == 2 && (int)grid[0, 2].Value == 14000));

                        int sent = board.Got.Count;
                        radio.Tell("A 7.1");
                        Assert.True(Ui.WaitFor(() => sliderL.Value == 60 && sliderC.Value == 200));
                        Assert.True(Ui.WaitFor(() => board.Got.Count > sent));     // the new values go to the tuner board

                        radio.Tell("A 10.1");
                        Assert.True(Ui.WaitFor(() => host.Get<TextBox>("Tbx_ErrorMessage").Text.StartsWith("32 ")));

                        radio.Stop();
                        Assert.True(Ui.WaitFor(() => host.Get<TextBox>("TBx_COM").BackColor == Color.Gray));
                    }
                    finally { Cat.Close(host.Get<CAT_DLL>("CAT")); }
                }
            }
        }
    }
}
