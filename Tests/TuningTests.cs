/*
 * Drives the tuner form through a TunerHost built from data text and checks what reaches a
 * UdpRecorder bound to the tuner address and port. Each test first waits until
 * host.Form.Tuner_Comms is true, then changes sliders, plus/minus buttons or value boxes and
 * checks slider values, recorded messages and the rewrite log. The expected messages carry each
 * value as bits, lowest first, under keys such as a0 or f3.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tuner.Tests
{
    public class TuningTests
    {
        /// <summary>
        /// Reads the whole log file from the Log folder under TunerHost.Dir, so each Contains check
        /// sees every line written so far.
        /// </summary>
        private static string Log(string file) { return File.ReadAllText(Path.Combine(TunerHost.Dir, "Log", file)); }

        /// <summary>
        /// Columns: tuner type, L, C, AUX, the message parts for each, and the log file. Type 1
        /// sends L = 37 (100101) as a0=1&amp;a1=0&amp;a2=1&amp;a3=0&amp;a4=0&amp;a5=1 with bit 6 in
        /// b0, and C = 200 (11001000) from b1 up to c2. Type 4 sends L = 10 with every bit
        /// inverted. Type 2 spreads L = 2085 over a0–a5, b0, f4–f7 and g0=1 for bit 11.
        /// </summary>
        [Theory]
        [InlineData(1, 37, 200, 1, "a0=1&a1=0&a2=1&a3=0&a4=0&a5=1 b0=0", "b1=0&b2=0&b3=0&b4=1&b5=0 c0=0&c1=1&c2=1", "c5=1", "Tuner_CLNC.txt")]
        [InlineData(2, 2085, 300, 101, "a0=1&a1=0&a2=1&a3=0&a4=0&a5=1 b0=0 f4=0&f5=0&f6=0&f7=0 g0=1", "b2=0&b3=0&b4=1&b5=1&b7=0 c0=1&c1=0&c2=0 c5=1", "f0=1&f1=0&f2=1&f3=0", "Tuner_AAG100.txt")]
        [InlineData(3, 37, 200, 165, "a0=1&a1=0&a2=1&a3=0&a4=0&a5=1 b0=0", "b1=0&b2=0&b3=0&b4=1&b5=0 c0=0&c1=1&c2=1", "f0=1&f1=0&f2=1&f3=0&f4=0&f5=1&f6=0&f7=1", "Tuner_AT-502.txt")]
        [InlineData(4, 10, 200, 1, "a0=1&a1=0&a2=1&a3=0&a4=1&a5=1 b0=1", "b1=0&b2=0&b3=0&b4=1&b5=0 c0=0&c1=1&c2=1", "c5=1", "Tuner_CLNO.txt")]
        [InlineData(5, 21, 200, 0, "a0=1&a1=0&a2=1&a3=0&a4=1", "b2=0&b3=0&b4=0&b5=1 c0=0&c1=0&c2=1 c5=1", null, "Tuner_AT-515.txt")]
        public void Sliders_SendTypeEncoding_RewriteLog(int type, int l, int c, int aux, string lMsgs, string cMsgs, string auxMsgs, string log)
        {
            string row = "3500 3800 0 0 " + (type == 2 ? "0000" : "0") + "\n";
            using (var board = new UdpRecorder("127.0.0.43", 54143))
            using (var host = new TunerHost(TunerHost.DataText("Tuning", tunerType: type, tunerIp: "127.0.0.43", tunerPort: 54143, rows: row)))
            {
                Assert.True(Ui.WaitFor(() => host.Form.Tuner_Comms));
                if (type == 2) Ui.Run(() => host.Get<CheckBox>("Cbx_AAG100_SetUp").Checked = true); // set-up mode sends at once
                // The count of messages recorded before the first slider change is handed to every
                // later Find.
                int at = board.Got.Count;
                Ui.Run(() => host.Get<TrackBar>("Tune_Slider_L").Value = l);
                Assert.True(Ui.WaitFor(() => board.Find(at, lMsgs.Split(' ')) > 0));
                // C is still 0 in the log here, so the L change is logged before C is touched.
                Assert.Contains("L = " + l + ", C = 0,", Log(log));
                Ui.Run(() => host.Get<TrackBar>("Tune_Slider_C").Value = c);
                Assert.True(Ui.WaitFor(() => board.Find(at, cMsgs.Split(' ')) > 0));
                Assert.Contains("L = " + l + ", C = " + c + ", A = 0,", Log(log));
                if (auxMsgs == null) return;
                Ui.Run(() => host.Get<TrackBar>("Tune_Slider_AUX").Value = aux);
                Assert.True(Ui.WaitFor(() => board.Find(at, auxMsgs.Split(' ')) > 0));
                Assert.Contains("L = " + l + ", C = " + c + ", A = " + aux + ",", Log(log));
            }
        }

        [Fact]
        public void PlusMinusButtons_HeldRepeatByTimer_ClampAtLimits()
        {
            using (var board = new UdpRecorder("127.0.0.43", 54143))
            using (var host = new TunerHost(TunerHost.DataText("Tuning", tunerIp: "127.0.0.43", tunerPort: 54143, rows: "3500 3800 0 0 0\n")))
            {
                var l = host.Get<TrackBar>("Tune_Slider_L");
                var down = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                Assert.True(Ui.WaitFor(() => host.Form.Tuner_Comms));
                // A press steps L once at once, from 0 to 1; holding it lets the repeat timer go
                // on to 3.
                host.Call("Tune_LP_MouseDown", null, down);
                Assert.Equal(1, Ui.Run(() => l.Value));
                Assert.True(Ui.WaitFor(() => l.Value == 3)); // held: the timer repeats the step
                host.Call("Tune_LP_MouseUp", null, down);
                // After release the value stays at 3 for 900 ms, so releasing stops the repeat.
                System.Threading.Thread.Sleep(900);
                Assert.Equal(3, Ui.Run(() => l.Value));
                // 3 is 11 in binary, hence a0=1&a1=1 and zeros above; after the minus click L = 2
                // gives a0=0&a1=1.
                Assert.Equal("a0=1&a1=1&a2=0&a3=0&a4=0&a5=0", board.Got.FindLast(m => m.StartsWith("a0=")));
                host.Call("Tune_LM_MouseDown", null, down);
                host.Call("Tune_LM_MouseUp", null, down);
                Assert.Equal("2", Ui.Run(() => host.Get<TextBox>("Val_L").Text));
                Assert.True(Ui.WaitFor(() => board.Got.FindLast(m => m.StartsWith("a0=")) == "a0=0&a1=1&a2=0&a3=0&a4=0&a5=0"));

                // C at 0 cannot go lower, and two AUX plus clicks stop at 1.
                host.Call("Tune_CM_MouseDown", null, down);
                host.Call("Tune_CM_MouseUp", null, down);
                host.Call("Tune_AUXp_MouseDown", null, down);
                host.Call("Tune_AUXp_MouseUp", null, down);
                host.Call("Tune_AUXp_MouseDown", null, down);
                host.Call("Tune_AUXp_MouseUp", null, down);
                Assert.Equal(0, Ui.Run(() => host.Get<TrackBar>("Tune_Slider_C").Value));
                Assert.Equal(1, Ui.Run(() => host.Get<TrackBar>("Tune_Slider_AUX").Value));
            }
        }

        /// <summary>
        /// The data row starts L and C at 5 and AUX at 0. Numbers are clamped to the slider range
        /// (300 to 127, -7 to 0, 5 to 1) with error code 0; text that is no number sets 0 and
        /// leaves a code per box: 19, 20 or 21.
        /// </summary>
        [Theory]
        [InlineData("Val_L", "Tune_Slider_L", "300", 127, 0)]
        [InlineData("Val_L", "Tune_Slider_L", "x1", 0, 19)]
        [InlineData("Val_C", "Tune_Slider_C", "-7", 0, 0)]
        [InlineData("Val_C", "Tune_Slider_C", "zz", 0, 20)]
        [InlineData("Val_AUX", "Tune_Slider_AUX", "5", 1, 0)]
        [InlineData("Val_AUX", "Tune_Slider_AUX", "?", 0, 21)]
        public void ValueBoxLeave_ParsesAndClamps_FlagsBadText(string box, string slider, string text, int value, int error)
        {
            using (var board = new UdpRecorder("127.0.0.44", 54144))
            using (var host = new TunerHost(TunerHost.DataText("Tuning", tunerIp: "127.0.0.44", tunerPort: 54144, rows: "3500 3800 5 5 0\n")))
            {
                Assert.True(Ui.WaitFor(() => host.Form.Tuner_Comms));
                int at = board.Got.Count;
                Ui.Run(() => host.Get<TextBox>(box).Text = text);
                host.Call(box + "_Leave", null, System.EventArgs.Empty);
                Assert.Equal(value, Ui.Run(() => host.Get<TrackBar>(slider).Value));
                Assert.Equal(value.ToString(), Ui.Run(() => host.Get<TextBox>(box).Text));
                Assert.Equal(error, host.Get<int>("Last_ErrorCode"));
                if (value != (box == "Val_AUX" ? 0 : 5)) Assert.True(Ui.WaitFor(() => board.Got.Count > at)); // a new value is sent
            }
        }
    }
}
