/*
 * Drives the Setup dialog through Modal.Run and reflection. Buttons are pressed on their own tab
 * pages, controls are edited, and the private handlers Btn_Init_Click and Grid_Koppler_CellEndEdit
 * are called directly. Each Init with a bad value raises one message box; the boxes are collected
 * in order and compared at the end. steps records what the dialog showed between actions. Once
 * Init accepts, the dialog closes, and the host fields, coupler tables and tuner address are
 * checked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tuner.Tests
{
    public class SetupTests
    {
        static void Press(Control form, string name)
        {
            // Walks up the parents to the enclosing TabPage, which throws if the control sits on
            // none. PerformClick is invoked by reflection because Control itself has no such
            // method.
            Control b = Modal.Find<Control>(form, name), p = b;                       // on its tab page, as a user sees it
            while (!(p is TabPage)) p = p.Parent;
            ((TabControl)p.Parent).SelectedTab = (TabPage)p;
            b.GetType().GetMethod("PerformClick").Invoke(b, null);
        }

        [Fact]
        public void Init_ChecksEachBadValueWithItsMessage_ThenWritesBackAndConnects_CouplerGrid_TypePanels()
        {
            using (var host = new TunerHost(TunerHost.DataText("Setup Alt", tunerIp: "127.0.0.50", tunerPort: 54156)))
            {
                // Choosing AT-515 and closing without Init must be discarded: on reopening,
                // Christian LNC is still checked and the AT-515 panel is hidden.
                Modal.Run(() => host.Call("Btn_Setup_Click", null, null), f => { Press(f, "RBtn_AT515"); f.Close(); });   // AT-515, then Abbruch
                var steps = new List<string>();
                bool closed = false;
                var boxes = Modal.Run(() => host.Call("Btn_Setup_Click", null, null), f =>
                {
                    var setup = (Setup)f;
                    System.Action init = () => setup.GetType().GetMethod("Btn_Init_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(setup, new object[] { null, null });
                    System.Func<string, Control> c = n => Modal.Find<Control>(setup, n);
                    var grid = (DataGridView)c("Grid_Koppler");
                    System.Action<string> press = n => Press(setup, n);

                    steps.Add("reopened " + ((RadioButton)c("RBtn_Christian_LNC")).Checked + " " + c("Gbx_AT515_Parameter").Visible);
                    press("RBtn_AT515");
                    steps.Add("AT515 " + c("Gbx_AT515_Parameter").Visible);
                    press("RBtn_AAG");
                    steps.Add("AAG " + c("Gbx_AT515_Parameter").Visible);

                    // G1 is not hex and gives the ICOM message. 5e is accepted and later reads as
                    // 94 (0x5E), while abc for the interval gives the input message.
                    c("ICAddress").Text = "G1"; init();
                    c("ICAddress").Text = "5e"; c("Set_Interval").Text = "abc"; init();
                    c("Set_Interval").Text = "50";
                    ((CheckBox)c("Cbx_AntSelection_HW")).Checked = true; c("Tbx_AntSelection_Bit_0").Text = "a1"; c("Tbx_AntSelection_Bit_1").Text = "D1"; c("Tbx_AntSelection_Bit_2").Text = "C3"; c("Tbx_AntSelection_Bit_3").Text = "G7"; init();
                    c("Tbx_AntSelection_Bit_1").Text = "b2";

                    press("Btn_Grid_AddLine"); press("Btn_Grid_AddLine"); press("Btn_Grid_AddLine");
                    grid.Rows[1].Cells[3].Value = true; grid.Rows[1].Cells[5].Value = true;     // one coupler per row: 4 replaces 2
                    steps.Add("row " + string.Join(",", grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(x => x.Value)));
                    // Giving row 3 the number 2 duplicates row 2 and raises the duplicate message;
                    // that row is then deleted.
                    grid.Rows[2].Cells[0].Value = 2;
                    setup.GetType().GetMethod("Grid_Koppler_CellEndEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(setup, new object[] { null, new DataGridViewCellEventArgs(0, 2) });
                    grid.CurrentCell = grid[0, 2]; press("Btn_Grid_DeleteLine");
                    init();                                                                   // row 1 has no coupler
                    // Column 2 is coupler 1, and column 5 holds antenna 2's coupler 4, so the
                    // coupler number is the column index minus one.
                    grid.Rows[0].Cells[2].Value = true;
                    c("TBx_Title").Text = "Setup Neu"; c("TBx_IpAddress").Text = "127.0.0.51";
                    init();
                    // The dialog is hidden only when Init accepts everything.
                    closed = !setup.Visible;
                });
                Assert.Equal(new[] { "ICOM-Adresse ungültig!", "Eingabe unzulässig!", "Antennenauswahl Bitadresse 2 fehlerhaft!",
                                     "Eingegebene Antennennummer bereits vorhanden!", "Kopplerzuordnung fehlt in Zeile 1!" }, boxes);
                Assert.Equal(new[] { "reopened True False", "AT515 True", "AAG False", "row 2,Antenne 2,False,False,False,True," + string.Join(",", Enumerable.Repeat("False", 16)) }, steps);
                Assert.True(closed);
                // IcomAddress 94 comes from 5e, AntSelection_Bits 1 comes from the hardware
                // checkbox, and antenna 1 on coupler 1 leaves the IP unshifted.
                Assert.Equal(new object[] { "Setup Neu", 2, 94, 100, "A1", "G7", "1", "Antenne 2", 4, "127.0.0.51:54156" },
                    new object[] { host.Get<string>("Title"), host.Get<int>("TunerType"), host.Get<int>("IcomAddress"), host.Get<int>("Interval"),
                                   host.Get<string>("AntSelection_Bit_0"), host.Get<string>("AntSelection_Bit_3"), host.Get<string>("AntSelection_Bits"),
                                   host.Get<string[]>("Ant_Bezeichner")[1], host.Get<int[]>("Ant_Koppler")[1], host.Get<TextBox>("TBx_Tuner").Text });
                Assert.True(host.Get<bool>("DataChanged"));
            }
        }
        // A stored baud rate missing from its list leaves that list empty. An antenna number that was cleared as a
        // duplicate or lies outside 1-99, and an AT-515 value that is no number, are refused by Init with a message.
        [Fact]
        public void BaudNotInList_Opens_InitRefusesBadAntennaNumbersAndAt515Values()
        {
            // 1234 is in neither baud list, so both the main and the ANT baud boxes open empty.
            string data = TunerHost.DataText("Setup Fremd", tunerIp: "127.0.0.50", tunerPort: 54158, antCom: "0,COM3,1234,0").Replace("Baudrate 9600", "Baudrate 1234");
            using (var host = new TunerHost(data))
            {
                var steps = new List<string>();
                var boxes = Modal.Run(() => host.Call("Btn_Setup_Click", null, null), f =>
                {
                    var setup = (Setup)f;
                    System.Func<string, System.Reflection.MethodInfo> method = n => setup.GetType().GetMethod(n, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    System.Action init = () => method("Btn_Init_Click").Invoke(setup, new object[] { null, null });
                    System.Func<string, Control> c = n => Modal.Find<Control>(setup, n);
                    var grid = (DataGridView)c("Grid_Koppler");
                    // Sets a number cell and then runs the end-edit handler, as the grid would
                    // after a user edit.
                    System.Action<int, object> number = (row, v) => { grid.Rows[row].Cells[0].Value = v; method("Grid_Koppler_CellEndEdit").Invoke(setup, new object[] { null, new DataGridViewCellEventArgs(0, row) }); };

                    steps.Add("lists '" + c("Baudrate_List").Text + "' '" + c("Baudrate_List_ANT").Text + "'");
                    Press(setup, "Btn_Grid_AddLine"); Press(setup, "Btn_Grid_AddLine");
                    // Row 2 repeats 1 and is cleared; the row added next gets number 3 and the
                    // default name Antenne 3.
                    number(1, 1);                                                           // a duplicate: cleared
                    Press(setup, "Btn_Grid_AddLine");
                    steps.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value)));
                    // 100 is outside 1-99: it raises a message but stays in the cell.
                    number(2, 100);                                                         // warned, kept
                    foreach (DataGridViewRow r in grid.Rows) r.Cells[2].Value = true;

                    // An empty AT-515 max impulse gives the input message. After it is fixed, Init
                    // complains about row 2's empty number and then row 3's 100, and accepts on
                    // the last try.
                    Press(setup, "RBtn_AT515"); c("Tbx_AT515_MaxImpulse").Text = ""; init();
                    c("Tbx_AT515_MaxImpulse").Text = "150";
                    init();                                                                 // row 2 has no number
                    grid.Rows[1].Cells[0].Value = 2; init();                                // row 3 has 100
                    grid.Rows[2].Cells[0].Value = 3; init();
                });
                Assert.Equal(new[] { "lists '' ''", "1 Antenne 1, Antenne 2,3 Antenne 3" }, steps);
                Assert.Equal(new[] { "Eingegebene Antennennummer bereits vorhanden!", "Eingegebene Antennennummer muss im Bereich 1 - 99 sein!", "Eingabe unzulässig!",
                                     "Eingegebene Antennennummer muss im Bereich 1 - 99 sein!", "Eingegebene Antennennummer muss im Bereich 1 - 99 sein!" }, boxes);
                Assert.Equal(new[] { "Antenne 1", "Antenne 2", "Antenne 3" }, host.Get<string[]>("Ant_Bezeichner").Take(3).ToArray());
                Assert.Equal(150, host.Get<int>("AT515_MaxImpulse"));
            }
        }
    }
}
