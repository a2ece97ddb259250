/*
 * Loads, saves and round-trips the tuner form's data files. Full gives every keyword a non-default
 * value plus two table lines. It is stored under a .A02 name, so loading also takes antenna 2 from
 * the name and looks up its coupler in Koppler.dat. The tests check that values reach fields, the
 * grid and the setup dialog. They also check that bad values raise message boxes, which Modal.Run
 * closes and collects. Saving must rewrite the file line for line, copy IP and MiniView to sibling
 * sets and write Koppler.dat. A load with unsaved changes must ask first.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tuner.Tests
{
    public class DataFileTests
    {
        // Every keyword with a value other than the program's default, tuner type 2 (switch strings).
        const string Full = "Title Voll Dipol\nTransceiver Yaesu FT-817\nComPort_TRX COM2\nBaudrate 4800\nDatabits 7\nParity E\nStopbits 2\n" +
            "ICOM-Address 5E\nInterval 200\nPinRST 1\nComPort_RCP COM4\nTuner_IP 127.0.0.50\nTuner_Port 54150\nMiniView 120 130 600 110\n" +
            "TunerType 2\nVFO_B_Sync 0\nComPort_RCP2 COM4\nTimeout_XL 1\nRotation 1\nMaxImpulse 150\nStpClock 50\nAnt_Bits 1,A0,B1,C2,F3\n" +
            "ComPort_ANT 1,ANT_none,19200,1\nComPort_TRX2 COM3\nComPort_RCPB COM2\n3500 3800 100 250 0101\n7000 7200 60 200 1000\n";

        /// <summary>
        /// Returns the full path, which the tests pass to Load and compare with the dataset box.
        /// </summary>
        static string Write(TunerHost host, string name, string text)
        {
            string path = Path.Combine(host.DataDir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void Load_EveryKeywordReachesFieldAndSetup_KopplerAndAntennaNumber_NextStartLoadsIt()
        {
            using (var host = new TunerHost(TunerHost.DataText("Erst", tunerIp: "127.0.0.50", tunerPort: 54150)))
            {
                // Antenna 2 is named Beam and sits on coupler 3; Ant_Bezeichner is zero-based, so
                // index 1 holds antenna 2's name.
                Write(host, "Koppler.dat", "1|Dipol|1\n2|Beam|3\n5|untuned|0\n");
                string path = Write(host, "Voll.dat.A02", Full);
                host.Load(path);

                Assert.Equal(path, host.Get<TextBox>("TBx_Dataset").Text);
                Assert.Equal(2, host.Get<int>("TunerType"));
                // Grid cells are read on the UI thread: the numbers come back as ints, and the
                // switch string stays as text.
                Assert.Equal(new object[] { 3500, 3800, 100, 250, "0101" }, Ui.Run(() => host.Get<DataGridView>("Grid_Tuner").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()));
                Assert.Equal(2, host.Get<int>("Ant_Last_AntNr"));
                Assert.Equal("3", host.Get<string>("sAnt_Koppler_Nr"));
                Assert.Equal("Beam", host.Get<string[]>("Ant_Bezeichner")[1]);
                Assert.Equal(new object[] { 150, 50, true, true, 120, 130, 600, 110, "54150" },
                    new object[] { host.Get<int>("AT515_MaxImpulse"), host.Get<int>("AT515_StpClock"), host.Get<bool>("AT515_Rotation"), host.Get<bool>("Only_Rec"),
                                   host.Get<int>("MiniView_PointX"), host.Get<int>("MiniView_PointY"), host.Get<int>("MiniView_SizeX"), host.Get<int>("MiniView_SizeY"), host.Get<string>("SBC65_strPort") });
                Assert.Equal("127.0.0.52:54150", host.Get<TextBox>("TBx_Tuner").Text);   // coupler 3 shifts the last octet by 2

                string[] shown = null;
                // Setup opens modally. Text is read by control name, and Checked is read by
                // reflection because the list mixes check boxes and radio buttons. The grid row
                // count 3 matches the three Koppler.dat rows.
                Modal.Run(() => host.Call("Btn_Setup_Click", null, null), f =>
                {
                    shown = new[] { "TBx_Title", "Transceiver_List", "COM_List_TRX1", "Baudrate_List", "Databit_List", "Parity_List", "StopBits_List", "ICAddress",
                                    "Set_Interval", "COM_List_RCP1", "TBx_IpAddress", "TBx_IpPort", "COM_List_RCP2", "Tbx_AT515_MaxImpulse", "Tbx_AT515_StpClock",
                                    "Tbx_AntSelection_Bit_0", "Tbx_AntSelection_Bit_3", "Baudrate_List_ANT", "COM_List_TRX2", "COM_List_RCP1B" }
                        .Select(n => Modal.Find<Control>(f, n).Text)
                        .Concat(new[] { "Chk_RTS", "Chk_VFO_B_Sync", "Chk_Timeout_XL", "RBtn_AAG", "Cbx_AntSelection_COM", "Cbx_RTS_ANT" }
                        .Select(n => Modal.Find<Control>(f, n).GetType().GetProperty("Checked").GetValue(Modal.Find<Control>(f, n)).ToString()))
                        .Concat(new[] { Modal.Find<DataGridView>(f, "Grid_Koppler").Rows.Count.ToString() }).ToArray();
                    // Closing the dialog lets Btn_Setup_Click return, and with it Modal.Run.
                    f.Close();
                });
                Assert.Equal(new[] { "Voll Dipol", "Yaesu FT-817", "COM2", "4800", "7", "E", "2", "5E", "200", "COM4", "127.0.0.50", "54150", "COM4", "150", "50",
                                     "A0", "F3", "19200", "COM3", "COM2", "True", "False", "True", "True", "True", "True", "3" }, shown);

                // The path went to Tuner.ini: the next start loads this file again.
                host.Dispose();
                // A new form is built and shown on the UI thread and assigned to host.Form, so the
                // using block disposes it too.
                host.Form = Ui.Run(() => { var t = new Tuner(); t.Show(); return t; });
                Assert.Equal(path, host.Get<TextBox>("TBx_Dataset").Text);
                Assert.Equal("Voll Dipol", host.Get<string>("Title"));
            }
        }

        // A bad keyword value asks ParameterReadError; a blank or bad table line is dropped with the row it began.
        [Fact]
        public void Load_BadKeywordValue_AsksParameterReadError_BadRowsDropped()
        {
            using (var host = new TunerHost(TunerHost.DataText("Erst", tunerIp: "127.0.0.50", tunerPort: 54151)))
            {
                // Interval gets a non-number. The table has a blank line and a row with x in its
                // second column; only the 3500 and 14000 rows should survive.
                string path = Write(host, "Bad.dat", TunerHost.DataText("Schlecht", tunerIp: "127.0.0.50", tunerPort: 54151,
                    rows: "3500 3800 100 250 1\n\n7000 x 60 200 1\n14000 14350 37 120 0\n").Replace("Interval 100", "Interval x"));
                var boxes = Modal.Run(() => host.Load(path));
                // Only one box appears, and the title is still read, so loading continues after a
                // bad keyword.
                Assert.Equal(new[] { "Parameter >Interval< fehlt" }, boxes);
                Assert.Equal("Schlecht", host.Get<string>("Title"));
                Assert.Equal(new object[] { 3500, 14000 }, Ui.Run(() => host.Get<DataGridView>("Grid_Tuner").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray()));
            }
        }

        [Fact]
        public void Save_RoundTrip_CopiesIpAndMiniViewToSiblings_WritesKoppler()
        {
            using (var host = new TunerHost(TunerHost.DataText("Erst", tunerIp: "127.0.0.50", tunerPort: 54152)))
            {
                Write(host, "Koppler.dat", "1|Dipol|1\n2|Beam|3\n");
                // The sibling starts with another IP and MiniView. Saving .A02 must copy both into
                // it but keep its own title.
                string sibling = Write(host, "Voll.dat.A01", TunerHost.DataText("Nachbar", tunerIp: "127.0.0.9", tunerPort: 54152).Replace("MiniView 100 100 664 122", "MiniView 1 2 3 4"));
                string path = Write(host, "Voll.dat.A02", Full.Replace("54150", "54152"));
                host.Load(path);
                host.Call("Btn_Save_Click", null, null);

                // Carriage returns are stripped, so the comparison does not depend on the
                // line-ending style.
                Assert.Equal(Full.Replace("54150", "54152").Replace("\r", ""), File.ReadAllText(path).Replace("\r", ""));
                string[] other = File.ReadAllLines(sibling);
                Assert.Contains("Tuner_IP 127.0.0.50", other);
                Assert.Contains("MiniView 120 130 600 110", other);
                Assert.Contains("Title Nachbar", other);
                Assert.Equal(new[] { "1|Dipol|1", "2|Beam|3" }, File.ReadAllLines(Path.Combine(host.DataDir, "Koppler.dat")));
            }
        }

        [Fact]
        public void Save_MissingCell_StopsWithMessage_LoadAsksAboutUnsavedChanges()
        {
            using (var host = new TunerHost(TunerHost.DataText("Erst", tunerIp: "127.0.0.50", tunerPort: 54153)))
            {
                // The default data set holds two table lines, so the new empty line is row 3. The
                // save stops there and the file keeps two digit-led lines.
                host.Call("Btn_NewLine_Click", null, null);
                var boxes = Modal.Run(() => host.Call("Btn_Save_Click", null, null));
                Assert.Equal(new[] { "Parameter in Tabelle Zeile 3 fehlt! \nEs konnten nicht alle Daten gespeichert werden." }, boxes);
                Assert.Equal(2, File.ReadAllLines(host.DataFile).Count(l => char.IsDigit(l[0])));

                host.Call("Btn_DeleteLine_Click", null, null);
                host.Call("Btn_SaveSet_Click", null, null);
                // Yes answers the unsaved-changes question and the file dialog is closed.
                // Afterwards the file still holds two table lines and DataChanged is cleared.
                boxes = Modal.Run(() => host.Call("Btn_Load_Click", null, null), f => f.Close(), DialogResult.Yes);
                Assert.Equal(new[] { "Geänderte Daten wurden noch nicht abgespeichert. Abspeichern?" }, boxes);
                Assert.Equal(2, File.ReadAllLines(host.DataFile).Count(l => char.IsDigit(l[0])));
                Assert.False(host.Get<bool>("DataChanged"));
            }
        }
    }
}
