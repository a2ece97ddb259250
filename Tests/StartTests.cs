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
                Assert.True(Ui.WaitFor(() => mini.Controls["Lbl_Title"].Text == "Start Dipol"));
                Assert.True(Ui.Run(() => mini.Visible));
                Assert.False(Ui.Run(() => host.Form.Visible));
            }
        }
    }
}
