/*
 * Checks the tuning table grid and its buttons. Selecting a row moves the L, C and AUX sliders;
 * rows are inserted, appended, deleted and saved from the sliders; and the accept button clamps
 * typed values. A theory checks how the AUX column is read and written for each tuner type. Row
 * reads one row's cell values on the UI thread. Click sets the current cell and the row selection
 * before calling the private click handler, so the handler sees the same state a real click
 * leaves.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tuner.Tests
{
    public class TableTests
    {
        /// <summary>
        /// Values come back in column order (start, end, L, C, AUX). Each is an int where the table
        /// holds one and null in an empty row.
        /// </summary>
        static object[] Row(TunerHost host, int i)
        {
            return Ui.Run(() => host.Get<DataGridView>("Grid_Tuner").Rows[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
        }

        static void Click(TunerHost host, int row)
        {
            Ui.Run(() => { var g = host.Get<DataGridView>("Grid_Tuner"); g.CurrentCell = g[0, row]; g.Rows[row].Selected = true; });   // as a click selects the full row
            host.Call("Grid_Tuner_CellClick", null, new DataGridViewCellEventArgs(0, row));
        }

        [Fact]
        public void NewInsertDelete_SaveSetIntoRow_AcceptClamps_RowClickMovesSliders_Sort()
        {
            using (var host = new TunerHost(TunerHost.DataText("Tabelle", tunerIp: "127.0.0.50", tunerPort: 54154, rows: "7000 7200 60 200 1\n3500 3800 100 250 0\n")))
            {
                var grid = host.Get<DataGridView>("Grid_Tuner");
                // Row 1 holds 3500 3800 100 250 0, so clicking it sets the L, C and AUX sliders to
                // 100, 250 and 0.
                Click(host, 1);
                Assert.Equal(new[] { 100, 250, 0 }, Ui.Run(() => new[] { host.Get<TrackBar>("Tune_Slider_L").Value, host.Get<TrackBar>("Tune_Slider_C").Value, host.Get<TrackBar>("Tune_Slider_AUX").Value }));
                Assert.Equal("3500", host.Get<TextBox>("TBx_QRGStart").Text);

                // An ascending sort on the start column moves the 3500 row to the top.
                Ui.Run(() => { grid.Sort(grid.Columns[0], System.ComponentModel.ListSortDirection.Ascending); });
                Assert.Equal(3500, Row(host, 0)[0]);

                host.Call("Btn_Insert_Click", null, null);            // below the current row
                host.Call("Btn_NewLine_Click", null, null);           // at the end, made current
                // Insert plus New line gives 4 rows, and the appended last row is empty. Delete
                // then removes that current row, leaving 3.
                Assert.Equal(4, Ui.Run(() => grid.Rows.Count));
                Assert.Null(Row(host, 3)[0]);
                host.Call("Btn_DeleteLine_Click", null, null);
                Assert.Equal(3, Ui.Run(() => grid.Rows.Count));

                Click(host, 0);
                Ui.Run(() => { host.Get<TrackBar>("Tune_Slider_L").Value = 90; host.Get<TrackBar>("Tune_Slider_AUX").Value = 1; });
                host.Call("Btn_SaveSet_Click", null, null);
                // SaveSet keeps start and end and writes the sliders into the row: L 90 from the
                // slider, C 250 unchanged, AUX 1.
                Assert.Equal(new object[] { 3500, 3800, 90, 250, 1 }, Row(host, 0));

                Ui.Run(() => { host.Get<TextBox>("TBx_L").Text = "300"; host.Get<TextBox>("TBx_C").Text = "-5"; host.Get<TextBox>("TBx_AUX").Text = "x"; host.Get<TextBox>("TBx_QRGEnd").Text = "3900"; });
                host.Call("Btn_AccData_Click", null, null);
                // Accepting the text boxes turns L 300 into 127, C -5 into 0 and the non-number
                // "x" into 0, and takes the new end 3900. It also sets DataChanged.
                Assert.Equal(new object[] { 3500, 3900, 127, 0, 0 }, Row(host, 0));
                Assert.True(host.Get<bool>("DataChanged"));
            }
        }

        [Theory]
        [InlineData(2, "1010", 1010, "111", "111", "0111")]     // switch string L extra and high pass; 0111 is a switch pattern too
        [InlineData(3, "2037", 37, "250", "1250", "1250")]      // antenna 2 marker; a typed value without marker goes to antenna 1
        [InlineData(5, "37", 37, "250", "200", "200")]          // clamped to MaxImpulse
        public void SaveSet_AndAccept_FollowTheTunerTypeAuxRules(int type, string aux, int slider, string typed, string accepted, string first)
        {
            // Each case stores aux in the row's AUX column, so the same text is decoded according
            // to the tuner type set in the data file.
            using (var host = new TunerHost(TunerHost.DataText("Typ", tunerType: type, tunerIp: "127.0.0.50", tunerPort: 54155, rows: "3500 3800 10 20 " + aux + "\n")))
            {
                var grid = host.Get<DataGridView>("Grid_Tuner");
                Click(host, 0);
                // For type 2 the slider holds the code 1010 as a number. For type 3, 2037 becomes
                // 37 and selects antenna 2. For type 5, 37 is taken as it is.
                Assert.Equal(slider, host.Get<TrackBar>("Tune_Slider_AUX").Value);
                System.Func<bool[]> flags = () => Ui.Run(() => new[] { "Cbx_Zusatz_L", "Cbx_Zusatz_C", "Cbx_Hochpass", "Cbx_Tiefpass" }.Select(n => host.Get<CheckBox>(n).Checked).ToArray());
                if (type == 2) Assert.Equal(new[] { true, false, true, false }, flags());
                if (type == 3) Assert.True(host.Get<RadioButton>("RBtn_Antenne_2").Checked);

                host.Call("Btn_SaveSet_Click", null, null);
                // SaveSet encodes the slider again for the type, so the stored text comes back
                // unchanged.
                Assert.Equal(aux, Row(host, 0)[4].ToString());

                Ui.Run(() => host.Get<TextBox>("TBx_AUX").Text = typed);
                host.Call("Btn_AccData_Click", null, null);
                // A typed 250 is saved as 1250 for type 3 and as 200 for type 5. The 200 is the
                // MaxImpulse that DataText writes.
                Assert.Equal(accepted, Row(host, 0)[4].ToString());
                Click(host, 0);                                           // the accepted 0111 is held as the number 111
                if (type == 2) Assert.Equal(new[] { false, true, true, true }, flags());

                Ui.Run(() => grid.Rows.Clear());                        // first row when the table is empty
                host.Call("Btn_SaveSet_Click", null, null);
                // With no rows, SaveSet adds one with empty start and end. It takes L 10 and C 20
                // from the sliders of the earlier click.
                Assert.Equal(new object[] { null, null, 10, 20 }, Row(host, 0).Take(4).ToArray());
                // Convert.ToString is used here because, unlike a plain ToString call, it also
                // handles a null cell.
                Assert.Equal(first, System.Convert.ToString(Row(host, 0)[4]));
            }
        }
    }
}
