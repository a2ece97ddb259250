/*
 * Drives the Tuner's stepper controls against simulated tuner boards on loopback UDP endpoints,
 * then checks the stepper count, the position text, the panel colours and the messages the board
 * received. Each test builds its data file with Data, which fixes tuner type 5 and a single table
 * row. The first and third tests call Settle before any stepper command, so board replies from the
 * earlier socket cannot shift later replies. All handlers are private and are invoked by name
 * through TunerHost, and controls are read on the shared UI thread.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tuner.Tests
{
    public class StepperTests
    {
        /// <summary>
        /// Builds on DataText with one row (start 3500, end 3800, L 20, C 100, AUX 3). The Replace
        /// calls only take effect while DataText writes "MaxImpulse 200" and "StpClock 100"
        /// literally. Otherwise the defaults stay in the file unchanged.
        /// </summary>
        private static string Data(string ip, int port, int maxImpulse, int clock)
        {
            return TunerHost.DataText("AT515", tunerType: 5, tunerIp: ip, tunerPort: port, rows: "3500 3800 20 100 3\n")
                .Replace("MaxImpulse 200", "MaxImpulse " + maxImpulse).Replace("StpClock 100", "StpClock " + clock);
        }

        /// <summary>
        /// Manual mode on, then stop and a fresh connect: the load connects several times while its homing
        /// runs, and board replies to a socket closed meanwhile can reach the new one and shift every later reply.
        /// </summary>
        private static Setup Settle(TunerHost host)
        {
            var setup = host.Get<Setup>("SetupDlg");
            Ui.Run(() => setup.Cbx_ManualMode.Checked = true);
            Thread.Sleep(1500);
            host.Call("Btn_Stopp_Click", null, EventArgs.Empty);
            Thread.Sleep(300);
            host.Call("TunerConnect");
            return setup;
        }

        [Fact]
        public void Homing_JogStop_DebugLists_RepositionToAux()
        {
            // Each test has its own loopback address and port, so a socket left over from another
            // test cannot receive its traffic.
            using (var sim = new BoardSim("127.0.0.45", 54145, 5))
            using (var host = new TunerHost(Data("127.0.0.45", 54145, 50, 20)))
            {
                host.Call("Show_TunerMain");
                var setup = Settle(host);
                var vor = host.Get<Button>("Btn_Vor");
                // Manual mode must show both jog buttons. Leaving manual mode later hides Btn_Vor
                // again.
                Assert.True(Ui.Run(() => vor.Visible && host.Get<Button>("Btn_Stopp").Visible));
                // The debug dialog is opened before homing so that its log collects the level
                // changes checked after the jogs.
                host.Call("Btn_StpDebug_Click", null, EventArgs.Empty);
                host.Call("Btn_Homing_Click", null, EventArgs.Empty);
                // Homing counts as done only when three things hold together: Pnl_Homed is lime,
                // the position text reads "0", and the simulator's own count is 0.
                Assert.True(Ui.WaitFor(() => host.Get<Panel>("Pnl_Homed").BackColor == Color.Lime && host.Get<TextBox>("Tbx_Position").Text == "0", 15000));
                Assert.Equal(0, sim.Stepper);

                // A jog forward runs until the board has counted at least three steps, and then
                // Stop is pressed.
                host.Call("Btn_Vor_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => sim.Stepper >= 3, 10000));
                host.Call("Btn_Stopp_Click", null, EventArgs.Empty);
                Thread.Sleep(500);
                // Two readings taken 500 ms apart must match, which shows that the stop actually
                // halted the motion.
                int stopped = sim.Stepper;
                Thread.Sleep(500);
                Assert.Equal(stopped, sim.Stepper);
                host.Call("Btn_Zurueck_Click", null, EventArgs.Empty);
                // Jogging back must bring the count below the stopped value.
                Assert.True(Ui.WaitFor(() => sim.Stepper < stopped, 10000));
                host.Call("Btn_Stopp_Click", null, EventArgs.Empty);
                var debug = host.Get<Stp_Debug>("StpDebug_Dlg");
                string log = Ui.Run(() => debug.Controls["TBx_Debug"].Text);
                // The log must contain both levels of Clock, Enable, CW/CCW and Sync. The full log
                // is passed as the failure message.
                Assert.True(new[] { "Clock\t1", "Clock\t0", "Enable\t1", "Enable\t0", "CW/CCW\t0", "CW/CCW\t1", "Sync\t1", "Sync\t0" }.All(log.Contains), log);

                // A step cut off by the stop is not counted, so home again; leaving manual mode then moves
                // the stepper to the AUX slider's position.
                Thread.Sleep(500);
                // Homing is done again, and the test waits until Pnl_StpRun has returned to the
                // system control colour.
                host.Call("Btn_Homing_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => host.Get<TextBox>("Tbx_Position").Text == "0" && sim.Stepper == 0
                    && host.Get<Panel>("Pnl_StpRun").BackColor == SystemColors.Control, 15000));
                // Unchecking manual mode must move the stepper to 3, the AUX value of the only
                // row.
                Ui.Run(() => setup.Cbx_ManualMode.Checked = false);
                Assert.False(Ui.Run(() => vor.Visible));
                Assert.True(Ui.WaitFor(() => host.Get<TextBox>("Tbx_Position").Text == "3" && sim.Stepper == 3
                    && host.Get<Panel>("Pnl_StpRun").BackColor == SystemColors.Control, 10000));
                Thread.Sleep(300);
                Ui.Run(() => host.Get<TrackBar>("Tune_Slider_AUX").Value = 6); // once homed, the AUX slider moves it
                Assert.True(Ui.WaitFor(() => host.Get<TextBox>("Tbx_Position").Text == "6" && sim.Stepper == 6, 10000));
            }
        }

        [Fact]
        public void Homing_NoAnswer_TimesOut_Error22()
        {
            // No Answer is assigned to this recorder, so the homing that the load itself starts
            // gets no replies. The test then expects Btn_Homing to turn red and Last_ErrorCode to
            // be 22.
            using (var board = new UdpRecorder("127.0.0.46", 54146))
            using (var host = new TunerHost(Data("127.0.0.46", 54146, 5, 10)))
            {
                var homing = host.Get<Button>("Btn_Homing");
                Assert.True(Ui.WaitFor(() => homing.BackColor == Color.Red));
                Assert.Equal(22, host.Get<int>("Last_ErrorCode"));
                Assert.NotEqual(Color.Lime, Ui.Run(() => host.Get<Panel>("Pnl_Homed").BackColor));
            }
        }

        [Fact]
        public void DirectionReplyLost_TimeoutResendsSameLevel()
        {
            using (var board = new UdpRecorder("127.0.0.47", 54147))
            {
                // Pins read back as last written, the home input reads "at home"; one direction read is lost.
                var pins = new System.Collections.Generic.Dictionary<string, string>();
                // drop is set on the test thread and cleared in the recorder callback. It is set
                // only after Settle, so the lost read belongs to the homing click and not to the
                // load.
                bool drop = false;
                board.Answer = m =>
                {
                    // A four-character message with '=' at index 2 is a write such as "f1=0". It
                    // is stored under its two-character name and gets no reply.
                    if (m.Length == 4 && m[2] == '=') { pins[m.Substring(0, 2)] = m.Substring(3); return null; }
                    if (m == "%f07") return "0";
                    if (m == "%f00" && drop) { drop = false; return null; }
                    string v;
                    // Every other "%" query reads back the stored pin named "f" plus its fourth
                    // character. For example, "%f01" looks up "f1", and unknown pins get no reply.
                    return m.StartsWith("%") && pins.TryGetValue("f" + m[3], out v) ? v : null;
                };
                using (var host = new TunerHost(Data("127.0.0.47", 54147, 50, 20)))
                {
                    Settle(host);
                    // at records how many messages arrived before the click, so the checks below
                    // see only later ones.
                    int at = board.Got.Count;
                    drop = true;
                    host.Call("Btn_Homing_Click", null, EventArgs.Empty);
                    // The wait ends only when the dropped read has happened and "f1=0" was sent
                    // after the click. "f0=1" must never appear, so the resend keeps the level it
                    // had.
                    Assert.True(Ui.WaitFor(() => !drop && board.Got.Skip(at).Contains("f1=0"), 10000));
                    Assert.DoesNotContain("f0=1", board.Got.Skip(at));
                }
            }
        }
    }
}
