/*
 * Checks the UDP link to the tuner board. The first test starts from a file ending in .A01. With
 * no coupler row, the address box shows the base address. After Koppler.dat puts antenna 1 on
 * coupler 3 and the file is reloaded, the address shifts and traffic goes to the new receiver. The
 * second test sets Ping_Timeout to 0 so polls fail, and expects a red box, the connect button and
 * error 11. With the timeout restored, the button must bring the link back.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tuner.Tests
{
    public class LinkTests
    {
        [Fact]
        public void Connect_GreenBox_CouplerShiftsLastOctet()
        {
            using (var base0 = new UdpRecorder("127.0.0.40", 54140))
            using (var coupler3 = new UdpRecorder("127.0.0.42", 54140))
            using (var host = new TunerHost(TunerHost.DataText("Link", tunerIp: "127.0.0.40", tunerPort: 54140, antCom: "1,COM3,9600,0"), "Link.dat.A01"))
            {
                var box = host.Get<TextBox>("TBx_Tuner");
                Assert.True(Ui.WaitFor(() => box.BackColor == Color.LightGreen));
                Assert.Equal("127.0.0.40:54140", Ui.Run(() => box.Text));
                // c5=1 reaching the base receiver shows messages go to the address the box
                // displays.
                Assert.True(Ui.WaitFor(() => base0.Got.Contains("c5=1")));

                // Antenna 1 of the file name sits on coupler 3: the board address moves up by 2.
                File.WriteAllText(Path.Combine(host.DataDir, "Koppler.dat"), "1|Dipol|3\n");
                // Reloading the same file is what makes the new coupler table take effect.
                host.Load(host.DataFile);
                Assert.Equal("127.0.0.42:54140", Ui.Run(() => box.Text));
                Assert.True(Ui.WaitFor(() => coupler3.Got.Contains("c5=1")));
                Assert.True(Ui.Run(() => box.BackColor == Color.LightGreen && host.Form.Tuner_Comms));
            }
        }

        [Fact]
        public void FailedPings_RedBoxAndButton_ButtonReconnects()
        {
            using (var board = new UdpRecorder("127.0.0.41", 54141))
            using (var host = new TunerHost(TunerHost.DataText("Link", tunerIp: "127.0.0.41", tunerPort: 54141)))
            {
                var box = host.Get<TextBox>("TBx_Tuner");
                var button = host.Get<Button>("Btn_TunerConnect");
                // The main window is shown so the connect button's visibility can be checked.
                host.Call("Show_TunerMain");
                Assert.True(Ui.WaitFor(() => box.BackColor == Color.LightGreen && !button.Visible));

                host.Set("Ping_Timeout", 0); // every poll's ping now times out
                Assert.True(Ui.WaitFor(() => box.BackColor == Color.Red && button.Visible));
                Assert.False(host.Form.Tuner_Comms);
                Assert.StartsWith("11 ", Ui.Run(() => host.Get<TextBox>("Tbx_ErrorMessage").Text));

                // The timeout is restored before the click, otherwise the reconnect would fail
                // again.
                host.Set("Ping_Timeout", 400);
                Ui.Run(() => button.PerformClick());
                Assert.True(Ui.WaitFor(() => box.BackColor == Color.LightGreen && !button.Visible && host.Form.Tuner_Comms));
            }
        }
    }
}
