/*
 * Checks the UDP messages the form sends for tuner types 2 and 3, with a UdpRecorder bound on the
 * board address. Each test waits for Tuner_Comms before acting, then inspects only the datagrams
 * that follow its action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tuner.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void Aag100_SwitchSetsAux_RunsSequence_HochToggles()
        {
            using (var board = new UdpRecorder("127.0.0.44", 54144))
            using (var host = new TunerHost(TunerHost.DataText("AAG", tunerType: 2, tunerIp: "127.0.0.44", tunerPort: 54144, rows: "3500 3800 0 0 0000\n")))
            {
                Assert.True(Ui.WaitFor(() => host.Form.Tuner_Comms));
                // Marking the count lets Find skip traffic sent before the switch.
                int at = board.Got.Count;
                Ui.Run(() => host.Get<CheckBox>("Cbx_Zusatz_C").Checked = true);
                // Switching the aux checkbox also moves the aux slider to 100.
                Assert.Equal(100, Ui.Run(() => host.Get<TrackBar>("Tune_Slider_AUX").Value));
                // Hoch off, all values on the next tick, Hoch on the tick after.
                Assert.True(Ui.WaitFor(() => board.Find(at, "g1=0", "a0=0&a1=0&a2=0&a3=0&a4=0&a5=0", "b0=0", "f4=0&f5=0&f6=0&f7=0", "g0=0",
                    "b2=0&b3=0&b4=0&b5=0&b7=0", "c0=0&c1=0&c2=0", "c5=0", "f0=0&f1=0&f2=1&f3=0", "g1=1") > 0));

                var hoch = host.Get<Button>("Btn_AAG_Hoch");
                // The handler is called directly. The first click turns Hoch off, sending g1=0 and
                // making the button transparent; the second turns it on, sending g1=1 and making
                // it green.
                host.Call("Btn_AAG_Hoch_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => board.Got[board.Got.Count - 1] == "g1=0" && hoch.BackColor == Color.Transparent));
                host.Call("Btn_AAG_Hoch_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => board.Got[board.Got.Count - 1] == "g1=1" && hoch.BackColor == Color.Green));
            }
        }

        [Fact]
        public void At502_AntennaButtons_SendC5()
        {
            using (var board = new UdpRecorder("127.0.0.44", 54144))
            using (var host = new TunerHost(TunerHost.DataText("AT502", tunerType: 3, tunerIp: "127.0.0.44", tunerPort: 54144, rows: "3500 3800 0 0 1000\n")))
            {
                Assert.True(Ui.WaitFor(() => host.Form.Tuner_Comms));
                // Only the last datagram is checked: antenna 2 must send c5=1 and antenna 1 must
                // send c5=0.
                Ui.Run(() => host.Get<RadioButton>("RBtn_Antenne_2").Checked = true);
                Assert.True(Ui.WaitFor(() => board.Got[board.Got.Count - 1] == "c5=1"));
                Ui.Run(() => host.Get<RadioButton>("RBtn_Antenne_1").Checked = true);
                Assert.True(Ui.WaitFor(() => board.Got[board.Got.Count - 1] == "c5=0"));
            }
        }
    }
}
