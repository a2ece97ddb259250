/*
 * Checks start-up and the MiniView window. After start the main form stays hidden while MiniView
 * shows the data set's title. MiniView's tuner button toggles the main form. Moving or resizing
 * MiniView updates the four MiniView place fields.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tuner.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_HidesMainForm_ShowsMiniViewWithTitle()
        {
            using (var host = new TunerHost(TunerHost.DataText("Start Dipol")))
            {
                var mini = host.Get<Form>("MiniViewDlg");
                // The title label is polled rather than read once.
                Assert.True(Ui.WaitFor(() => mini.Controls["Lbl_Title"].Text == "Start Dipol"));
                Assert.True(Ui.Run(() => mini.Visible));
                Assert.False(Ui.Run(() => host.Form.Visible));
            }
        }

        [Fact]
        public void MiniView_TogglesMainWindow_AndStoresItsPlace()
        {
            using (var host = new TunerHost(TunerHost.DataText("Mini")))
            {
                var mini = host.Get<Form>("MiniViewDlg");
                var tuner = (Button)Ui.Run(() => mini.Controls["Btn_Tuner"]);
                // Each click flips the main form's visibility: the first shows it, the second
                // hides it again.
                Ui.Run(() => tuner.PerformClick());
                Assert.True(Ui.Run(() => host.Form.Visible));
                Ui.Run(() => tuner.PerformClick());
                Assert.False(Ui.Run(() => host.Form.Visible));

                // The four fields are read straight after the move and resize, with no wait in
                // between.
                Ui.Run(() => { mini.Location = new Point(300, 200); mini.Size = new Size(700, 130); });
                Assert.Equal(new[] { 300, 200, 700, 130 }, new[] { host.Get<int>("MiniView_PointX"), host.Get<int>("MiniView_PointY"),
                                                                   host.Get<int>("MiniView_SizeX"), host.Get<int>("MiniView_SizeY") });
            }
        }
    }
}
