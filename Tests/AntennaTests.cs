/*
 * Feeds antenna-selection messages to the tuner form through a pseudo-terminal pair and checks how
 * the form reacts. Start writes a main data set, a coupler table and one data set per antenna into
 * the host's data directory, then loads the main set. That main set names the pty's first end in
 * its ANT line. Send writes raw text to the second end, which the form reads as one message.
 * Couplers binds UDP receivers on the base board address and the coupler-3 address. Each test
 * disposes those receivers only after the host has closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tuner.Tests
{
    public class AntennaTests
    {
        // Tuner.dat with the COM antenna selection on the pty, Koppler.dat and one data set per antenna (3 untuned, 4 without coupler).
        static TunerHost Start(PtyPair pty)
        {
            // The host starts from a data set without an ANT line; the files the test needs are
            // written afterwards and loaded explicitly.
            var host = new TunerHost(TunerHost.DataText("Ohne", tunerIp: "127.0.0.50", tunerPort: 54157));
            // Rows are number|name|coupler. Antenna 2 sits on coupler 3 and antenna 3 on coupler
            // 0. The first test expects coupler 0 to disable the tuner client.
            File.WriteAllText(Path.Combine(host.DataDir, "Koppler.dat"), "1|Dipol|1\n2|Beam|3\n3|untuned|0\n");
            // Per-antenna sets take the main file name plus .A01 to .A04; a message for antenna 02
            // must load the .A02 file.
            for (int n = 1; n <= 4; n++)
                File.WriteAllText(host.DataFile + ".A0" + n, TunerHost.DataText("Ant" + n, tunerIp: "127.0.0.50", tunerPort: 54157, antCom: "1," + pty.PathA + ",9600,0"));
            // The main set is written last and then loaded, so the form opens the pty only once
            // all antenna files exist.
            File.WriteAllText(host.DataFile, TunerHost.DataText("Mit", tunerIp: "127.0.0.50", tunerPort: 54157, antCom: "1," + pty.PathA + ",9600,0"));
            host.Load(host.DataFile);
            return host;
        }

        // Boards on the coupler addresses take the tuner messages, so sending them gives no error.
        static UdpRecorder[] Couplers()
        {
            return new[] { new UdpRecorder("127.0.0.50", 54157), new UdpRecorder("127.0.0.52", 54157) };
        }

        static void Send(PtyPair pty, string text)
        {
            // Each call opens and closes the device end, so one Send is one write; the byte count
            // uses text.Length, which matches only for ASCII text.
            using (var s = new FileStream(pty.PathB, FileMode.Open, FileAccess.Write)) { s.Write(Encoding.ASCII.GetBytes(text), 0, text.Length); }
        }

        [Fact]
        public void AntennaMessage_LoadsItsFile_AddressesItsCoupler_UntunedDisablesTuner_SilenceGivesError35()
        {
            var couplers = Couplers();
            using (var pty = new PtyPair(TunerHost.Dir, "ANT5a", "ANT5a_DEV"))
            using (var host = Start(pty))
            {
                // Before any message arrives, the ANT box shows only the port path.
                Assert.Equal(pty.PathA, host.Get<TextBox>("TBx_AntKoppler").Text);
                Send(pty, "Antenne 02");
                Assert.True(Ui.WaitFor(() => host.Get<string>("Title") == "Ant2"));
                Assert.Equal(host.DataFile + ".A02", host.Get<TextBox>("TBx_Dataset").Text);
                Assert.Equal("127.0.0.52:54157", host.Get<TextBox>("TBx_Tuner").Text);           // coupler 3: last octet + 2
                Assert.Equal(new[] { "2", "3", pty.PathA + ", Antenne 02, Koppler 3" }, new[] { host.Get<string>("sAnt_Nr"), host.Get<string>("sAnt_Koppler_Nr"), host.Get<TextBox>("TBx_AntKoppler").Text });

                // Antenna 3 maps to coupler 0, so the tuner client is disabled and the address box
                // is emptied rather than shifted.
                Send(pty, "Antenne 03");
                Assert.True(Ui.WaitFor(() => host.Get<string>("Title") == "Ant3"));
                Assert.True(host.Get<bool>("Disable_SBC_Client"));
                Assert.Equal("", host.Get<TextBox>("TBx_Tuner").Text);

                // Four messages 900 ms apart cover about 3.6 s without error 35. The wait below
                // then allows up to 3.5 s of silence for the error to appear.
                for (int i = 0; i < 4; i++) { Send(pty, "Antenne 03"); Thread.Sleep(900); }     // the same antenna keeps the link alive
                Assert.NotEqual(35, host.Get<int>("Last_ErrorCode"));
                Assert.True(Ui.WaitFor(() => host.Get<int>("Last_ErrorCode") == 35, 3500));
            }
            // Receivers close after the host so the form's last sends still reach a bound socket.
            foreach (var u in couplers) u.Dispose();
        }

        [Fact]
        public void BadMessages_GiveErrors27To33_FirstErrorShownRedInBothWindows_ResetClears()
        {
            var couplers = Couplers();
            using (var pty = new PtyPair(TunerHost.Dir, "ANT5b", "ANT5b_DEV"))
            using (var host = Start(pty))
            {
                var mini = host.Get<Form>("MiniViewDlg");
                // Each pair is a message and the error code it must raise. Antenna 4 has a data
                // set but no coupler row, and antenna 9 has neither. 21 characters gives 27.
                foreach (var c in new[] { Tuple.Create("Antenne_01", 28), Tuple.Create("Antenne 00", 29), Tuple.Create("Antenne xy", 30),
                                          Tuple.Create("Antenne 04", 31), Tuple.Create("Antenne 09", 33), Tuple.Create(new string('x', 21), 27) })
                {
                    Send(pty, c.Item1);
                    // The failure text carries the last code and the error box text, to show what
                    // the form reported instead.
                    Assert.True(Ui.WaitFor(() => host.Get<int>("Last_ErrorCode") == c.Item2), c.Item1 + " " + host.Get<int>("Last_ErrorCode") + host.Get<TextBox>("Tbx_ErrorMessage").Text);
                    Assert.StartsWith(c.Item2 + " ", host.Get<TextBox>("Tbx_ErrorMessage").Text);
                    host.Call("ErrorMessage_Text", 4, "", false);                      // a later error does not replace the first
                    Assert.Equal(c.Item2, host.Get<int>("Last_ErrorCode"));
                    // The MiniView warning must mirror the main window's warning text and become
                    // visible.
                    Assert.True(Ui.WaitFor(() => mini.Controls["TBx_Warnung"].Visible && mini.Controls["TBx_Warnung"].Text == host.Get<TextBox>("TBx_Warnung").Text));
                    Assert.Equal(System.Drawing.Color.Red, host.Get<TextBox>("TBx_Warnung").BackColor);
                    // Reset is needed before the next case, since the first error is kept and a
                    // later one would not replace it.
                    host.Call("Btn_ErrorReset_Click", null, null);
                    Assert.Equal(0, host.Get<int>("Last_ErrorCode"));
                    Assert.True(Ui.WaitFor(() => !mini.Controls["TBx_Warnung"].Visible));
                }
            }
            foreach (var u in couplers) u.Dispose();
        }
    }
}
