/*
 * Keeps a table of tuner settings in sync with the L, C and auxiliary controls of the main form,
 * and connects to the tuner controller over the network. The table buttons copy slider and text
 * box values into Grid_Tuner, whose columns 0 to 4 hold QRG start, QRG end, L, C and the auxiliary
 * value; GridToSlider copies a clicked row back into the controls. TunerType (1 to 5) decides how
 * the auxiliary value is encoded in each direction. TunerConnect rebuilds the UdpClient, works out
 * the target address from the base IP and the coupler number, and checks the device with
 * Ping_Tuner before it connects and starts an asynchronous receive. SBC65_Message_L turns an L
 * value into ASCII key=value bit messages held in shared byte buffers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;   //Datei-IO
using System.Net;
using System.Net.Sockets;  //Internet-IO
using System.Net.NetworkInformation;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace Tuner
{
    public partial class Tuner : Form
    {
        #region Event_Schreibtisch

        /// <summary>
        /// Stores the current slider positions in the table. If rows exist, it writes into the
        /// current row, and only when a row is selected. If the grid is empty, it creates the first
        /// row. Columns 0 and 1 (QRG) are not touched here.
        /// </summary>
        private void Btn_SaveSet_Click(object sender, EventArgs e)
        {
            if (Grid_Tuner.Rows.Count > 0)
            {
                //wenn eine Zeile selektiert ist, Wertepaar in die selektierte Zeile schreiben
                if (Grid_Tuner.SelectedRows.Count > 0)   // full-row selection; Mono counts no selected cells for it
                {
                    // The write targets CurrentRow, not SelectedRows[0]. With full-row selection
                    // the two normally match.
                    int intSelectRow = Grid_Tuner.CurrentRow.Index;
                    Grid_Tuner.Rows[intSelectRow].Cells[2].Value = Tune_Slider_L.Value;
                    Grid_Tuner.Rows[intSelectRow].Cells[3].Value = Tune_Slider_C.Value;

                    // Models 1, 4 and 5 store the AUX slider as a plain integer. Model 2 builds a
                    // flag string and model 3 builds a marker string instead.
                    if (TunerType == 1)
                    {
                        Grid_Tuner.Rows[intSelectRow].Cells[4].Value = Tune_Slider_AUX.Value;
                        TBx_AUX.Text = Tune_Slider_AUX.Value.ToString();
                    }

                    // Model 2 stores four '0'/'1' characters in the fixed order Zusatz_L,
                    // Zusatz_C, Hochpass, Tiefpass. For example, L and Hochpass checked with the
                    // others clear gives "1010". Cell.Value is typed object, so += concatenates
                    // strings. GridToSlider reads the flags back in this same order.
                    if (TunerType == 2)
                    {
                        if (Cbx_Zusatz_L.Checked)
                        {
                            Grid_Tuner.Rows[intSelectRow].Cells[4].Value = "1";
                        }
                        else
                        {
                            Grid_Tuner.Rows[intSelectRow].Cells[4].Value = "0";
                        }
                        if (Cbx_Zusatz_C.Checked)
                        {
                            Grid_Tuner.Rows[intSelectRow].Cells[4].Value += "1";
                        }
                        else
                        {
                            Grid_Tuner.Rows[intSelectRow].Cells[4].Value += "0";
                        }
                        if (Cbx_Hochpass.Checked)
                        {
                            Grid_Tuner.Rows[intSelectRow].Cells[4].Value += "1";
                        }
                        else
                        {
                            Grid_Tuner.Rows[intSelectRow].Cells[4].Value += "0";
                        }
                        if (Cbx_Tiefpass.Checked)
                        {
                            Grid_Tuner.Rows[intSelectRow].Cells[4].Value += "1";
                        }
                        else
                        {
                            Grid_Tuner.Rows[intSelectRow].Cells[4].Value += "0";
                        }
                        TBx_AUX.Text = Convert.ToString(Grid_Tuner.Rows[intSelectRow].Cells[4].Value);
                    }

                    if (TunerType == 3)
                    {
                        // IntToBCD replaces this array, so only its result is used below.
                        byte[] byteMess_byte = new byte[4];
                        byteMess_byte = IntToBCD(Convert.ToInt16(Tune_Slider_AUX.Value));

                        // Byte 0 of the converted AUX value is overwritten with the antenna
                        // marker, 0x31 for antenna 1 or 0x32 for antenna 2. If neither radio
                        // button is checked, byte 0 keeps what IntToBCD produced.
                        if (RBtn_Antenne_1.Checked)
                        {
                            byteMess_byte[0] = 0x31;
                        }

                        if (RBtn_Antenne_2.Checked)
                        {
                            byteMess_byte[0] = 0x32;
                        }
                        // The whole buffer, marker included, is decoded as UTF-8 and stored as a
                        // string. GridToSlider later converts the cell back with Convert.ToInt16,
                        // so it must decode to digits.
                        Grid_Tuner.Rows[intSelectRow].Cells[4].Value = Encoding.UTF8.GetString(byteMess_byte, 0, byteMess_byte.Length);
                        TBx_AUX.Text = Encoding.UTF8.GetString(byteMess_byte, 0, byteMess_byte.Length);
                    }

                    if (TunerType == 4)
                    {
                        Grid_Tuner.Rows[intSelectRow].Cells[4].Value = Tune_Slider_AUX.Value;
                        TBx_AUX.Text = Tune_Slider_AUX.Value.ToString();
                    }

                    if (TunerType == 5)
                    {
                        Grid_Tuner.Rows[intSelectRow].Cells[4].Value = Tune_Slider_AUX.Value;
                        TBx_AUX.Text = Tune_Slider_AUX.Value.ToString();
                    }
                    // The text boxes are refreshed only on this path after a successful write. If
                    // rows exist but none is selected, nothing in this block runs.
                    TBx_L.Text = Tune_Slider_L.Value.ToString();
                    TBx_C.Text = Tune_Slider_C.Value.ToString();
                }
            }
            else //Wenn keine Zeile vorhanden, erste Zeile anlegen
            {
                // AllowUserToAddRows is enabled only for the Insert call and disabled again right
                // after it. The grid ends with one data row and no new-row placeholder.
                Grid_Tuner.AllowUserToAddRows = true;
                Grid_Tuner.Rows.Insert(0);
                Grid_Tuner.AllowUserToAddRows = false;
                Grid_Tuner.Rows[0].Cells[2].Value = Tune_Slider_L.Value;
                Grid_Tuner.Rows[0].Cells[3].Value = Tune_Slider_C.Value;

                // The auxiliary value is stored as on the selected-row path; model 3 with its
                // antenna marker.
                if (TunerType == 1)
                {
                    Grid_Tuner.Rows[0].Cells[4].Value = Tune_Slider_AUX.Value;
                }

                if (TunerType == 3)
                {
                    byte[] byteMess_byte = IntToBCD(Convert.ToInt16(Tune_Slider_AUX.Value));
                    if (RBtn_Antenne_1.Checked) byteMess_byte[0] = 0x31;
                    if (RBtn_Antenne_2.Checked) byteMess_byte[0] = 0x32;
                    Grid_Tuner.Rows[0].Cells[4].Value = Encoding.UTF8.GetString(byteMess_byte, 0, byteMess_byte.Length);
                }

                // Models 4 and 5 store the plain slider value here, just as on the selected-row
                // path.
                if (TunerType == 4 || TunerType == 5)
                {
                    Grid_Tuner.Rows[0].Cells[4].Value = Tune_Slider_AUX.Value;
                }

                if (TunerType == 2)
                {
                    if (Cbx_Zusatz_L.Checked)
                    {
                        Grid_Tuner.Rows[0].Cells[4].Value = "1";
                    }
                    else
                    {
                        Grid_Tuner.Rows[0].Cells[4].Value = "0";
                    }
                    if (Cbx_Zusatz_C.Checked)
                    {
                        Grid_Tuner.Rows[0].Cells[4].Value += "1";
                    }
                    else
                    {
                        Grid_Tuner.Rows[0].Cells[4].Value += "0";
                    }
                    if (Cbx_Hochpass.Checked)
                    {
                        Grid_Tuner.Rows[0].Cells[4].Value += "1";
                    }
                    else
                    {
                        Grid_Tuner.Rows[0].Cells[4].Value += "0";
                    }
                    if (Cbx_Tiefpass.Checked)
                    {
                        Grid_Tuner.Rows[0].Cells[4].Value += "1";
                    }
                    else
                    {
                        Grid_Tuner.Rows[0].Cells[4].Value += "0";
                    }
                    TBx_AUX.Text = Convert.ToString(Grid_Tuner.Rows[0].Cells[4].Value);
                }
                else
                {
                    // For every model except 2, including model 3, the AUX box gets the plain
                    // slider number rather than the string stored in the cell.
                    TBx_AUX.Text = Tune_Slider_AUX.Value.ToString();
                }
                TBx_L.Text = Tune_Slider_L.Value.ToString();
                TBx_C.Text = Tune_Slider_C.Value.ToString();
            }
            // DataChanged is set on every call, even when rows exist but none is selected and
            // nothing was written.
            DataChanged = true;
        }

        /// <summary>
        /// Appends an empty row at the end, scrolls it into view and makes its first cell current.
        /// The save and accept handlers write to CurrentRow, so they then target this row.
        /// </summary>
        private void Btn_NewLine_Click(object sender, EventArgs e)
        {
            Grid_Tuner.Rows.Add();
            Grid_Tuner.FirstDisplayedScrollingRowIndex = Grid_Tuner.RowCount - 1;
            Grid_Tuner.CurrentCell = Grid_Tuner[0, Grid_Tuner.RowCount - 1];
        }

        private void Btn_Insert_Click(object sender, EventArgs e)
        {
            //eine leere Zeile einfügen
            if (Grid_Tuner.Rows.Count > 0)
            {
                //Zeile einfügen zwischen aktueller zeile und folgezeile
                // The new empty row goes directly below the current row, not at the end of the
                // table.
                Grid_Tuner.Rows.Insert(Grid_Tuner.CurrentRow.Index + 1);
            }
        }

        /// <summary>
        /// Deleting moves the rows below up by one index, and the grid chooses a new current row.
        /// </summary>
        private void Btn_DeleteLine_Click(object sender, EventArgs e)
        {
            if (Grid_Tuner.Rows.Count > 0)
            {
                //aktuelle Zeile löschen
                // Removes the current row. The check above only guards against an empty grid; it
                // does not check for a current row.
                Grid_Tuner.Rows.RemoveAt(Grid_Tuner.CurrentRow.Index);
            }
        }

        /// <summary>
        /// Loads the clicked row into the text boxes, labels and sliders. The error 9 flag reports
        /// whether a current row could be read.
        /// </summary>
        private void Grid_Tuner_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int intSelectRow = 0;
            try
            {
                // CurrentRow is null when the grid has no current row. The NullReferenceException
                // is caught and intSelectRow stays 0.
                intSelectRow = Grid_Tuner.CurrentRow.Index;
                ErrorMessage_Text(9, "", true);
            }
            catch (Exception)
            {
                ErrorMessage_Text(9, "", false);
            }

            // This runs even after the catch, so row 0 is loaded. If the grid is empty,
            // GridToSlider's own catches reset the boxes to "0".
            GridToSlider(intSelectRow);
        }

        /// <summary>
        /// Checks the typed L, C and AUX values, writes the clamped values back into the text
        /// boxes, and then stores QRG start, QRG end, L, C and AUX as integers in the current row,
        /// or in a new first row if the grid is empty.
        /// </summary>
        private void Btn_AccData_Click(object sender, EventArgs e)
        {
            Grid_Tuner.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid_Tuner.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            int intSelectRow;
            //Werte prüfen und übernehmen
            int intVal_L = 0;
            try
            {
                intVal_L = Convert.ToInt32(TBx_L.Text);
            }
            catch (Exception)
            {
                TBx_L.Text = "0";
            }
            if (intVal_L > Tune_Slider_L.Maximum)
            {
                intVal_L = Tune_Slider_L.Maximum;
            }

            if (intVal_L < Tune_Slider_L.Minimum)
            {
                intVal_L = Tune_Slider_L.Minimum;
            }

            TBx_L.Text = Convert.ToString(intVal_L);

            int intVal_C = 0;
            try
            {
                intVal_C = Convert.ToInt32(TBx_C.Text);
            }
            catch (Exception)
            {
                TBx_C.Text = "0";
            }
            if (intVal_C > Tune_Slider_C.Maximum)
            {
                intVal_C = Tune_Slider_C.Maximum;
            }

            if (intVal_C < Tune_Slider_C.Minimum)
            {
                intVal_C = Tune_Slider_C.Minimum;
            }
            TBx_C.Text = Convert.ToString(intVal_C);

            if (TunerType == 1) //JUMA A1
            {
                int intVal_AUX = 0;
                try
                {
                    intVal_AUX = Convert.ToInt32(TBx_AUX.Text);
                }
                catch (Exception)
                {
                    TBx_AUX.Text = "0";
                }
                if (intVal_AUX > Tune_Slider_AUX.Maximum)
                {
                    intVal_AUX = Tune_Slider_AUX.Maximum;
                }
                if (intVal_AUX < Tune_Slider_AUX.Minimum)
                {
                    intVal_AUX = Tune_Slider_AUX.Minimum;
                }
                TBx_AUX.Text = Convert.ToString(intVal_AUX);
            }

            // Model 2 accepts only four-digit flag patterns read as a decimal number. The leading
            // zeros are dropped, so "0101" parses as 101. Any other number, or text that does not
            // parse, becomes 0.
            if (TunerType == 2)//AAG100
            {
                int intVal_AUX = 0;
                try
                {
                    intVal_AUX = Convert.ToInt32(TBx_AUX.Text);
                    switch (intVal_AUX) //Nur diese Werte zulässig
                    {
                        case 0:
                        case 1:
                        case 10:
                        case 11:
                        case 100:
                        case 101:
                        case 110:
                        case 111:
                        case 1000:
                        case 1001:
                        case 1010:
                        case 1011:
                        case 1100:
                        case 1101:
                        case 1110:
                        case 1111:
                            break;
                        default:
                            intVal_AUX = 0;
                            break;
                    }
                }
                catch (Exception)
                {
                    TBx_AUX.Text = "0";
                }
                // This overwrites the catch's "0" in every case, so the box always ends with the
                // validated pattern or 0.
                TBx_AUX.Text = Convert.ToString(intVal_AUX);
            }

            if (TunerType == 3) //AT-502
            {
                int intVal_AUX = 0;
                byte[] byteBCDVal = new byte[4];
                try
                {
                    // The typed value goes through IntToBCD. The digits after byte 0 are then
                    // parsed as the AUX amount to clamp, and byte 0 is checked for an antenna
                    // marker.
                    byteBCDVal = IntToBCD(Convert.ToInt16(TBx_AUX.Text));
                    intVal_AUX = Convert.ToInt32(Encoding.UTF8.GetString(byteBCDVal, 1, byteBCDVal.Length - 1));
                }
                catch (Exception)
                {
                    // If parsing fails, intVal_AUX stays 0 and is clamped to the minimum.
                    // byteBCDVal keeps either the zeroed array or IntToBCD's result, depending on
                    // which call threw.
                    TBx_AUX.Text = "1000"; //Initilawert Antenne 1, lSPULE 0, kAP 0
                }

                if (intVal_AUX > Tune_Slider_AUX.Maximum)
                {
                    intVal_AUX = Tune_Slider_AUX.Maximum;
                }
                if (intVal_AUX < Tune_Slider_AUX.Minimum)
                {
                    intVal_AUX = Tune_Slider_AUX.Minimum;
                }

                // Without a valid marker, antenna 1 is selected and 1000 is added to the clamped
                // amount. For example, an amount of 234 becomes "1234". When a marker is present,
                // the box keeps the typed text and the clamped value is not written back.
                if ((byteBCDVal[0] != 0x31) && (byteBCDVal[0] != 0x32))
                {
                    RBtn_Antenne_1.Checked = true;
                    TBx_AUX.Text = Convert.ToString(intVal_AUX + 1000);
                }
            }

            // Model 4 here, and model 5 below, use the same parse and clamp pattern as model 1.
            if (TunerType == 4) //JUMA COAX
            {
                int intVal_AUX = 0;
                try
                {
                    intVal_AUX = Convert.ToInt32(TBx_AUX.Text);
                }
                catch (Exception)
                {
                    TBx_AUX.Text = "0";
                }
                if (intVal_AUX > Tune_Slider_AUX.Maximum)
                {
                    intVal_AUX = Tune_Slider_AUX.Maximum;
                }
                if (intVal_AUX < Tune_Slider_AUX.Minimum)
                {
                    intVal_AUX = Tune_Slider_AUX.Minimum;
                }
                TBx_AUX.Text = Convert.ToString(intVal_AUX);
            }

            if (TunerType == 5) //JUMA AT-515
            {
                int intVal_AUX = 0;
                try
                {
                    intVal_AUX = Convert.ToInt32(TBx_AUX.Text);
                }
                catch (Exception)
                {
                    TBx_AUX.Text = "0";
                }
                if (intVal_AUX > Tune_Slider_AUX.Maximum)
                {
                    intVal_AUX = Tune_Slider_AUX.Maximum;
                }
                if (intVal_AUX < Tune_Slider_AUX.Minimum)
                {
                    intVal_AUX = Tune_Slider_AUX.Minimum;
                }
                TBx_AUX.Text = Convert.ToString(intVal_AUX);
            }
            //wenn eine Zeile selektiert ist, Wertepaar in die selektierte Zeile schreiben
            if (Grid_Tuner.Rows.Count > 0)
            {
                if (Grid_Tuner.SelectedRows.Count > 0)   // full-row selection; Mono counts no selected cells for it
                {
                    // Every box is converted with Convert.ToInt32 without a catch, so the QRG
                    // boxes must hold integers. Model 2 and model 3 AUX values are stored as
                    // numbers here, not as the strings the save button writes.
                    intSelectRow = Grid_Tuner.CurrentRow.Index;
                    Grid_Tuner.Rows[intSelectRow].Cells[0].Value = Convert.ToInt32(TBx_QRGStart.Text);
                    Grid_Tuner.Rows[intSelectRow].Cells[1].Value = Convert.ToInt32(TBx_QRGEnd.Text);
                    Grid_Tuner.Rows[intSelectRow].Cells[2].Value = Convert.ToInt32(TBx_L.Text);
                    Grid_Tuner.Rows[intSelectRow].Cells[3].Value = Convert.ToInt32(TBx_C.Text);
                    Grid_Tuner.Rows[intSelectRow].Cells[4].Value = Convert.ToInt32(TBx_AUX.Text);
                    //Zelle formatieren
                    DGStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Grid_Tuner.Columns[0].DefaultCellStyle = DGStyle;
                    Grid_Tuner.Columns[1].DefaultCellStyle = DGStyle;
                }
            }
            else //Wenn keine Zeile vorhanden, erste Zeile anlegen
            {
                // The placeholder row is handled as in Btn_SaveSet_Click, so the grid ends with
                // exactly one data row.
                Grid_Tuner.AllowUserToAddRows = true;
                Grid_Tuner.Rows.Insert(0);
                Grid_Tuner.AllowUserToAddRows = false;
                Grid_Tuner.Rows[0].Cells[0].Value = Convert.ToInt32(TBx_QRGStart.Text);
                Grid_Tuner.Rows[0].Cells[1].Value = Convert.ToInt32(TBx_QRGEnd.Text);
                Grid_Tuner.Rows[0].Cells[2].Value = Convert.ToInt32(TBx_L.Text);
                Grid_Tuner.Rows[0].Cells[3].Value = Convert.ToInt32(TBx_C.Text);
                Grid_Tuner.Rows[0].Cells[4].Value = Convert.ToInt32(TBx_AUX.Text);
                DGStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                Grid_Tuner.Columns[0].DefaultCellStyle = DGStyle;
                Grid_Tuner.Columns[1].DefaultCellStyle = DGStyle;
            }
            DataChanged = true;
        }

        #endregion Event_Schreibtisch

        #region Gridsteuerung

        /// <summary>
        /// Copies one table row into the QRG, AUX, L and C text boxes, the Val_ labels and the
        /// sliders. QRG, AUX, L and C are each read in their own try, so a null cell or failed
        /// conversion resets only that group's text box to "0". A null cell makes Value.ToString
        /// throw. A group that throws partway may leave its label or slider already updated.
        /// </summary>
        private void GridToSlider(int SelectedRow)
        {
            try
            {
                TBx_QRGStart.Text = Grid_Tuner.Rows[SelectedRow].Cells[0].Value.ToString();
            }
            catch (Exception)
            {
                TBx_QRGStart.Text = "0";
            }
            try
            {
                TBx_QRGEnd.Text = Grid_Tuner.Rows[SelectedRow].Cells[1].Value.ToString();
            }
            catch (Exception)
            {
                TBx_QRGEnd.Text = "0";
            }

            // The AUX group is read before L and C, and a single try covers all five models.
            try
            {
                int intVal;
                if (TunerType == 1)
                {
                    TBx_AUX.Text = Grid_Tuner.Rows[SelectedRow].Cells[4].Value.ToString();
                    Val_AUX.Text = Grid_Tuner.Rows[SelectedRow].Cells[4].Value.ToString();
                    intVal = Convert.ToInt32(Grid_Tuner.Rows[SelectedRow].Cells[4].Value);
                    // Each slider is assigned only when its value differs from the cell.
                    if (Tune_Slider_AUX.Value != intVal)
                    {
                        Tune_Slider_AUX.Value = intVal;
                    }
                }
                if (TunerType == 2)
                {
                    TBx_AUX.Text = Grid_Tuner.Rows[SelectedRow].Cells[4].Value.ToString();
                    Val_AUX.Text = Grid_Tuner.Rows[SelectedRow].Cells[4].Value.ToString();
                    intVal = Convert.ToInt32(Grid_Tuner.Rows[SelectedRow].Cells[4].Value);
                    if (Tune_Slider_AUX.Value != intVal)
                    {
                        Tune_Slider_AUX.Value = intVal;
                    }
                    // The number is padded back to four digits, so a stored 101 becomes "0101":
                    // Zusatz_L off, Zusatz_C on, Hochpass off, Tiefpass on. This is the same order
                    // Btn_SaveSet_Click writes. If the slider assignment above throws, the check
                    // boxes are left unchanged.
                    string Bin = intVal.ToString("0000");
                    if (Bin[0] == '1')
                    {
                        Cbx_Zusatz_L.Checked = true;
                    }
                    else
                    {
                        Cbx_Zusatz_L.Checked = false;
                    }
                    if (Bin[1] == '1')
                    {
                        Cbx_Zusatz_C.Checked = true;
                    }
                    else
                    {
                        Cbx_Zusatz_C.Checked = false;
                    }
                    if (Bin[2] == '1')
                    {
                        Cbx_Hochpass.Checked = true;
                    }
                    else
                    {
                        Cbx_Hochpass.Checked = false;
                    }
                    if (Bin[3] == '1')
                    {
                        Cbx_Tiefpass.Checked = true;
                    }
                    else
                    {
                        Cbx_Tiefpass.Checked = false;
                    }
                }

                if (TunerType == 3)
                {
                    byte[] byteMess_byte = new byte[4];
                    // The stored model 3 value is converted again to recover the antenna marker
                    // from its first byte. The label and the slider get only the digits after that byte.
                    byteMess_byte = IntToBCD(Convert.ToInt16(Grid_Tuner.Rows[SelectedRow].Cells[4].Value));
                    string answer = Encoding.UTF8.GetString(byteMess_byte, 1, byteMess_byte.Length - 1);
                    TBx_AUX.Text = Grid_Tuner.Rows[SelectedRow].Cells[4].Value.ToString();
                    Val_AUX.Text = answer;
                    intVal = Convert.ToInt32(answer);
                    if (Tune_Slider_AUX.Value != intVal)
                    {
                        Tune_Slider_AUX.Value = intVal;
                    }
                    // The antenna radio buttons change only when byte 0 holds one of the two
                    // markers. Otherwise the current choice stays.
                    if (byteMess_byte[0] == 0x31)
                    {
                        RBtn_Antenne_1.Checked = true;
                    }
                    if (byteMess_byte[0] == 0x32)
                    {
                        RBtn_Antenne_2.Checked = true;
                    }
                }
                if (TunerType == 4)
                {
                    TBx_AUX.Text = Grid_Tuner.Rows[SelectedRow].Cells[4].Value.ToString();
                    Val_AUX.Text = Grid_Tuner.Rows[SelectedRow].Cells[4].Value.ToString();
                    intVal = Convert.ToInt32(Grid_Tuner.Rows[SelectedRow].Cells[4].Value);
                    if (Tune_Slider_AUX.Value != intVal)
                    {
                        Tune_Slider_AUX.Value = intVal;
                    }
                }
                if (TunerType == 5)
                {
                    TBx_AUX.Text = Grid_Tuner.Rows[SelectedRow].Cells[4].Value.ToString();
                    Val_AUX.Text = Grid_Tuner.Rows[SelectedRow].Cells[4].Value.ToString();
                    intVal = Convert.ToInt32(Grid_Tuner.Rows[SelectedRow].Cells[4].Value);
                    if (Tune_Slider_AUX.Value != intVal)
                    {
                        Tune_Slider_AUX.Value = intVal;
                    }
                }
            }
            catch (Exception)
            {
                TBx_AUX.Text = "0";
            }

            // L is read from column 2 and C from column 3, each group with the same
            // compare-before-assign slider update.
            try
            {
                TBx_L.Text = Grid_Tuner.Rows[SelectedRow].Cells[2].Value.ToString();
                Val_L.Text = Grid_Tuner.Rows[SelectedRow].Cells[2].Value.ToString();
                int intVal = Convert.ToInt32(Grid_Tuner.Rows[SelectedRow].Cells[2].Value);
                if (Tune_Slider_L.Value != intVal)
                {
                    Tune_Slider_L.Value = intVal;
                }
            }
            catch (Exception)
            {
                TBx_L.Text = "0";
            }
            try
            {
                TBx_C.Text = Grid_Tuner.Rows[SelectedRow].Cells[3].Value.ToString();
                Val_C.Text = Grid_Tuner.Rows[SelectedRow].Cells[3].Value.ToString();

                int intVal = Convert.ToInt32(Grid_Tuner.Rows[SelectedRow].Cells[3].Value);
                if (Tune_Slider_C.Value != intVal)
                {
                    Tune_Slider_C.Value = intVal;
                }
            }
            catch (Exception)
            {
                TBx_C.Text = "0";
            }
        }

        #endregion Gridsteuerung

        /// <summary>
        /// Handles the connect button and leaves all the work to TunerConnect, which other code can
        /// also call directly.
        /// </summary>
        private void Btn_TunerConnect_Click(object sender, EventArgs e)
        {
            TunerConnect();
        }

        public void TunerConnect()
        {
            // When Ant_Last_AntNr is between 1 and 99 and Disable_SBC_Client is set, the status
            // box is cleared and the method returns before any socket is closed or opened.
            if ((Ant_Last_AntNr >= 1) && (Ant_Last_AntNr <= 99) && (Disable_SBC_Client))
            {
                TBx_Tuner.Text = "";
                TBx_Tuner.BackColor = System.Drawing.SystemColors.Control;
                TBx_Tuner.ForeColor = System.Drawing.Color.Black;
                return;
            }

            // The old client is closed before the new one is bound. Binding a second UdpClient to
            // the same local port would otherwise fail.
            if (SBC65_Client != null)
            {
                SBC65_Client.Close();
            }

            SBC65_Client = new UdpClient(SBC65_IntPort);

            string strIP_Last = SBC65_strIP_Act;
            SBC65_strIP_Act = SBC65_strIP;

            string[] strOctet = new string[4];
            // With a coupler number, the last octet of the base IP is offset by Ant_Koppler_Nr -
            // 1. For example, octet 50 with coupler 3 gives 52, and coupler 1 keeps the base
            // address. Below 1, the base IP is used unchanged.
            if (Ant_Koppler_Nr >= 1)
            {
                strOctet[0] = SBC65_strIP.Split('.').ElementAt(0);
                strOctet[1] = SBC65_strIP.Split('.').ElementAt(1);
                strOctet[2] = SBC65_strIP.Split('.').ElementAt(2);
                strOctet[3] = SBC65_strIP.Split('.').ElementAt(3);
                int TunerID = Convert.ToInt16(strOctet[3]);
                TunerID = TunerID + Ant_Koppler_Nr - 1;
                SBC65_strIP_Act = strOctet[0] + "." + strOctet[1] + "." + strOctet[2] + "." + Convert.ToString(TunerID);
            }
            // Changing the tuner address (the coupler's, derived above) clears the pending homing
            // request, so a reference run is never started against a different device.
            if (!SBC65_strIP_Act.Equals(strIP_Last))
            {
                Stp_Referenzieren_Erforderlich = false;
            }
            TBx_Tuner.Text = SBC65_strIP_Act + ":" + SBC65_strPort;
            try
            {
                if (SBC65_Client != null)  
                {                            
                    // DirectResult true makes one missed ping return false here instead of being
                    // tolerated by the counter.
                    if (Ping_Tuner(SBC65_strIP_Act, 2000, true))
                    {
                        SBC65_IntPort = Convert.ToInt32(SBC65_strPort);

                        Tuner_ep = new IPEndPoint(IPAddress.Parse(SBC65_strIP_Act), SBC65_IntPort);

                        // Connect on a UdpClient fixes the default remote endpoint for later sends
                        // and filters incoming datagrams to that endpoint.
                        SBC65_Client.Connect(Tuner_ep);

                        // Datagrams arrive in UDP_DataReceived, and Tuner_ep is passed as the
                        // async state.
                        SBC65_Client.BeginReceive(new AsyncCallback(UDP_DataReceived), Tuner_ep);

                        Btn_TunerConnect.Visible = false;
                        TBx_Tuner.BackColor = System.Drawing.Color.LightGreen;
                        TBx_Tuner.ForeColor = System.Drawing.Color.Black;
                        Tuner_Comms = true;
                        // LastFrequencyDbl and LastGridLine are set back to 0, so values
                        // remembered from an earlier connection are not carried over.
                        LastFrequencyDbl = 0;
                        LastGridLine = 0;

                        if (SBC65_Client.Client.Connected) //DA Last Freqency und L,C eingange im Tuner gespeichert sind, wird das Stp in FCD_ON gestoppt
                        {
                            // Homing starts only for model 5, only when a reference run is still
                            // required and none is active, and always after Stp_Stopp.
                            if ((!Stp_Referenzieren_Aktiv) && (Stp_Referenzieren_Erforderlich))
                            {
                                if (TunerType == 5)
                                {
                                    Stp_Stopp();
                                    Start_Homing();
                                }
                            }
                        }
                    }
                    // Success only when the ping answered and the socket was connected.
                    ErrorMessage_Text(10, "", SBC65_Client.Client.Connected);
                }
            }
            catch (Exception)
            {
                // Any exception, from parsing the port, parsing the address, connecting or
                // receiving, is reported as a failed error 10.
                ErrorMessage_Text(10, "", false);
            }
        }

        /// <summary>
        /// Checks the tuner with an ICMP ping and tracks consecutive misses in Ping_Counter. A
        /// success resets the counter to Ping_MaxCount and returns true. With DirectResult false,
        /// misses are tolerated until the counter reaches 0. With DirectResult true, each miss
        /// returns false but still counts down.
        /// </summary>
        public bool Ping_Tuner(string TunerAddress, int PingTimeout, bool DirectResult)
        {
            try
            {
                // If there is no client yet but a port is known, a client is created and connected
                // to the given address before the ping. Error 11 is flagged meanwhile.
                if ((SBC65_Client == null) && (SBC65_IntPort>0))
                {
                    ErrorMessage_Text(11, "", false);
                    SBC65_Client = new UdpClient(SBC65_IntPort);
                    SBC65_Client.Connect(TunerAddress, SBC65_IntPort);
                }
                if (ping.Send(TunerAddress, PingTimeout).Status != IPStatus.Success)
                {
                    // For example, with Ping_MaxCount 3 and DirectResult false, the first two
                    // misses return true and the third returns false. The third also marks the
                    // link lost, shows the connect button and resets the counter to 3.
                    Ping_Counter = Ping_Counter - 1;
                    if (Ping_Counter <= 0)
                    {
                        Tuner_Comms = false;
                        TBx_Tuner.BackColor = System.Drawing.Color.Red;
                        TBx_Tuner.ForeColor = System.Drawing.Color.Yellow;
                        Btn_TunerConnect.Visible = true;
                        Ping_Counter = Ping_MaxCount;
                        ErrorMessage_Text(11, "", false);
                        return false;
                    }
                    else
                    {
                        if (DirectResult)
                        {
                            return false;
                        }
                        else
                        {
                            // A tolerated miss is reported as success for error 12, so the caller
                            // carries on as connected.
                            ErrorMessage_Text(12, "", true);
                            return true;
                        }
                    }
                }
                ErrorMessage_Text(11, "", true);
                Ping_Counter = Ping_MaxCount;
                ErrorMessage_Text(12, "", true);
                return true;
            }
            catch (Exception)
            {
                // Any exception also resets the counter, marks the link lost and turns the status
                // box red, then tries to bring MiniViewDlg to the front. The method returns false
                // on every exception path.
                Ping_Counter = Ping_MaxCount;
                ErrorMessage_Text(12, "", false);
                Tuner_Comms = false;
                TBx_Tuner.BackColor = System.Drawing.Color.Red;
                TBx_Tuner.ForeColor = System.Drawing.Color.Yellow;
                Btn_TunerConnect.Visible = true;
                try
                {
                    if (!MiniViewDlg.TopMost)
                    {
                        MiniViewDlg.TopMost = true;
                    }
                    // Error 13 records whether MiniViewDlg could be reached. It is flagged false
                    // if touching it throws, for example when it is null.
                    ErrorMessage_Text(13, "", true);
                }
                catch (Exception)
                {
                    ErrorMessage_Text(13, "", false);
                    return false;
                }
                return false;
            }
        }

        public void TunerConfig(int TType)
        {
        }

        /// <summary>
        /// Encodes the bits of Val_L as ASCII key=value messages in the shared buffers SBC65MessA,
        /// SBC65MessB, SBC65MessF and SBC65MessG1, then logs the value. Nothing is sent in this
        /// method. Each entry takes five bytes: a key letter, an index digit, '=', '0' or '1', and
        /// '&amp;'.
        /// </summary>
        public void SBC65_Message_L(int Val_L)
        {
            if (TunerType == 1)
            {
                //      12    23     6    12     12     12     12    12
                // "´a0=1&a1=0&a2=1&a3=1&a4=1&a5=1&a6=0&a7=1&aA=0&aB=0&aC=1&aD=0`";
                //  "´bA=1`";
                Array.Clear(SBC65MessA, 0, SBC65MessA.Length); //Lösche das Array
                // Bits 0 to 5 go to SBC65MessA, so the buffer must hold at least 29 bytes. For
                // example, Val_L 37 gives "a0=1&a1=0&a2=1&a3=0&a4=0&a5=1".
                for (int n = 0; n <= 5; n++)
                {
                    SBC65MessA[n * 5] = 97; //'a'
                    SBC65MessA[n * 5 + 1] = Convert.ToByte(n + 48); //'0'
                    SBC65MessA[n * 5 + 2] = 61; //'='
                    SBC65MessA[n * 5 + 3] = 48; //'0'
                    if ((Val_L & (1 << n)) != 0)
                    {
                        SBC65MessA[n * 5 + 3] = 49;
                    }
                    // The separator is skipped only for the last entry, because 5*5+4 = 29 fails
                    // the test. Bytes after index 28 stay 0 from Array.Clear.
                    if ((n * 5 + 4) < 29)
                    {
                        SBC65MessA[n * 5 + 4] = 38; //'&'
                    }
                }
                Array.Clear(SBC65MessB, 0, SBC65MessB.Length); //Lösche das Array
                SBC65MessB[0] = 98; //'b'
                SBC65MessB[1] = 48;
                SBC65MessB[2] = 61; //'='
                SBC65MessB[3] = 48;

                // Bit 6 goes into the single SBC65MessB entry. Higher bits are ignored for models
                // 1, 3 and 4.
                if (Val_L >= 64)
                {
                    if ((Val_L & (1 << 6)) != 0)
                    {
                        SBC65MessB[3] = 49;
                    }
                }
                LogData_Tuner("Tuner_CLNC.txt", "Muster, L NC", Val_L, 0, 0, 0);
            }
            if (TunerType == 4) //JUMA NO
            {
                Array.Clear(SBC65MessA, 0, SBC65MessA.Length); //Lösche das Array
                // Model 4 inverts the value within seven bits before encoding. For example, 37
                // becomes 90, which sets a1, a3, a4 and b0. The log records this inverted value.
                Val_L = 127 - Val_L;
                for (int n = 0; n <= 5; n++)
                {
                    SBC65MessA[n * 5] = 97; //'a'
                    SBC65MessA[n * 5 + 1] = Convert.ToByte(n + 48); //'0'
                    SBC65MessA[n * 5 + 2] = 61; //'='
                    SBC65MessA[n * 5 + 3] = 48; //'0'
                    if ((Val_L & (1 << n)) != 0)
                    {
                        SBC65MessA[n * 5 + 3] = 49;
                    }
                    if ((n * 5 + 4) < 29)
                    {
                        SBC65MessA[n * 5 + 4] = 38; //'&'
                    }
                }
                Array.Clear(SBC65MessB, 0, SBC65MessB.Length); //Lösche das Array
                SBC65MessB[0] = 98; //'b'
                SBC65MessB[1] = 48;
                SBC65MessB[2] = 61; //'='
                SBC65MessB[3] = 48;
                if (Val_L >= 64)
                {
                    if ((Val_L & (1 << 6)) != 0)
                    {
                        SBC65MessB[3] = 49;
                    }
                }
                LogData_Tuner("Tuner_CLNO.txt", "Muster, L NO", Val_L, 0, 0, 0);
            }
            if (TunerType == 2)
            {
                //12	23	6	12	12	12	12	12
                //'´a0=1&a1=0&a2=1&a3=1&a4=1&a5=1&a6=0&a7=1&aA=0&aB=0&aC=1&aD=0`
                //'´bA=1`
                //'´aE=1&aF=0&a4=0&a5=1`
                //'´aE=1&aF=1&a6=0&a7=1`

                //'´fA=0&fB=1&fC=0&fD=1`
                //'´gA=0`
                Array.Clear(SBC65MessA, 0, SBC65MessA.Length); //Lösche das Array
                for (int n = 0; n <= 5; n++)
                {
                    SBC65MessA[n * 5] = 97; //'a'
                    SBC65MessA[n * 5 + 1] = Convert.ToByte(n + 48); //'0'
                    SBC65MessA[n * 5 + 2] = 61; //'='
                    SBC65MessA[n * 5 + 3] = 48; //'0'
                    if ((Val_L & (1 << n)) != 0)
                    {
                        SBC65MessA[n * 5 + 3] = 49;
                    }
                    if ((n * 5 + 4) < 29)
                    {
                        SBC65MessA[n * 5 + 4] = 38; //'&'
                    }
                }
                Array.Clear(SBC65MessB, 0, SBC65MessB.Length); //Lösche das Array
                SBC65MessB[0] = 98; //'b'
                SBC65MessB[1] = 48;
                SBC65MessB[2] = 61; //'='
                SBC65MessB[3] = 48;
                if (Val_L >= 64)
                {
                    if ((Val_L & (1 << 6)) != 0)
                    {
                        SBC65MessB[3] = 49;
                    }
                }
                // Model 2 uses 12 bits. Bits 0 to 6 go to A and B as for model 1, bits 7 to 10 go
                // to SBC65MessF, and bit 11 goes to SBC65MessG1.
                Array.Clear(SBC65MessF, 0, SBC65MessF.Length); //Lösche das Array
                for (int n = 0; n <= 3; n++)
                {
                    SBC65MessF[n * 5] = 102; //'f'
                    // n + 52 gives the index digits '4' to '7', so bit 7 is written as f4 and bit
                    // 10 as f7.
                    SBC65MessF[n * 5 + 1] = Convert.ToByte(n + 52); //'4'
                    SBC65MessF[n * 5 + 2] = 61; //'='
                    SBC65MessF[n * 5 + 3] = 48; //'0'
                    if ((Val_L & (1 << (n + 7))) != 0)
                    {
                        SBC65MessF[n * 5 + 3] = 49;
                    }
                    // SBC65MessF holds four entries in 19 bytes, with no separator after the
                    // fourth.
                    if ((n * 5 + 4) < 19)
                    {
                        SBC65MessF[n * 5 + 4] = 38; //'&'
                    }
                }
                // For example, Val_L 2176 (bits 7 and 11) sets f4=1 and g0=1 and leaves everything
                // else 0.
                Array.Clear(SBC65MessG1, 0, SBC65MessG1.Length); //Lösche das Array
                SBC65MessG1[0] = 103; //'g'
                SBC65MessG1[1] = 48; //'0'
                SBC65MessG1[2] = 61; //'='
                SBC65MessG1[3] = 48; //'0'
                if ((Val_L & (1 << 11)) != 0)
                {
                    SBC65MessG1[3] = 49;
                }
                LogData_Tuner("Tuner_AAG100.txt", "AAG100", Val_L, 0, 0, 0);
            }
            if (TunerType == 3)
            {
                Array.Clear(SBC65MessA, 0, SBC65MessA.Length); //Lösche das Array
                for (int n = 0; n <= 5; n++)
                {
                    SBC65MessA[n * 5] = 97; //'a'
                    SBC65MessA[n * 5 + 1] = Convert.ToByte(n + 48); //'0'
                    SBC65MessA[n * 5 + 2] = 61; //'='
                    SBC65MessA[n * 5 + 3] = 48; //'0'
                    if ((Val_L & (1 << n)) != 0)
                    {
                        SBC65MessA[n * 5 + 3] = 49;
                    }
                    if ((n * 5 + 4) < 29)
                    {
                        SBC65MessA[n * 5 + 4] = 38; //'&'
                    }
                }
                Array.Clear(SBC65MessB, 0, SBC65MessB.Length); //Lösche das Array
                SBC65MessB[0] = 98; //'b'
                SBC65MessB[1] = 48;
                SBC65MessB[2] = 61; //'='
                SBC65MessB[3] = 48;
                if (Val_L >= 64)
                {
                    if ((Val_L & (1 << 6)) != 0)
                    {
                        SBC65MessB[3] = 49;
                    }
                }
                LogData_Tuner("Tuner_AT-502.txt", "AT-502", Val_L, 0, 0, 0);
            }
            if (TunerType == 5) //ApolloComCon
            {
                Array.Clear(SBC65MessA, 0, SBC65MessA.Length); //Lösche das Array
                // Model 5 encodes only bits 0 to 4, in 24 bytes without a trailing separator. For
                // example, 19 sets a0, a1 and a4. This branch does not clear or write SBC65MessB.
                for (int n = 0; n <= 4; n++)
                {
                    SBC65MessA[n * 5] = 97; //'a'
                    SBC65MessA[n * 5 + 1] = Convert.ToByte(n + 48); //'0'
                    SBC65MessA[n * 5 + 2] = 61; //'='
                    SBC65MessA[n * 5 + 3] = 48; //'0'
                    if ((Val_L & (1 << n)) != 0)
                    {
                        SBC65MessA[n * 5 + 3] = 49;
                    }
                    if ((n * 5 + 4) < 24)
                    {
                        SBC65MessA[n * 5 + 4] = 38; //'&'
                    }
                }
                LogData_Tuner("Tuner_AT-515.txt", "AT-515", Val_L, 0, 0, 0);
            }
        }
    }
}
