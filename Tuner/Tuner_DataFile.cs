/*
 * Loads and saves a tuner data set held in a text file. Lines that start with one of the Keywords
 * entries carry serial-port, network, timing, window and antenna settings, and every other line
 * becomes a row of the Grid_Tuner table. Load_File routes each line by its first word, applies the
 * value to form fields and the setup dialog, and passes table lines to FileToGrid. It then may
 * read a pipe-separated coupler list, places the mini view, takes the antenna number from an
 * extension such as ".A3", and calls SetTuner, Init_Trcv and TunerConnect. Save_File writes the
 * same layout back, copies the IP and mini-view lines into sibling antenna files and rewrites the
 * coupler list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Linq;

namespace Tuner
{
    public partial class Tuner : Form
    {
        #region Deklarationen





        #endregion Deklarationen


        /// <summary>
        /// Returns true only when the file opened, at least one table row parsed, the coupler list
        /// (if enabled) was read cleanly and the extension check passed. Settings are applied line
        /// by line as they are read, so a false returned after the main file was read still leaves
        /// its settings and rows in place. The connection calls and the ini update run only on the
        /// true path.
        /// </summary>
        private bool Load_File(string DataFile_Path, string Ant_DataFile_Path)
        {
            // LineNumber counts the table rows kept so far and is also the grid index of the next
            // row, which works because the grid is emptied before the loop.
            string DataLine = ""; int LineNumber = 0;


            #region Start File read
            TextReader SR_DataFile;

            try
            {
                // The main file is read as UTF-8, matching Save_File; the coupler list further
                // down uses Encoding.Default on both sides.
                SR_DataFile = new StreamReader(DataFile_Path, Encoding.UTF8);
                ErrorMessage_Text(4, "", true);
            }
            catch (Exception)
            {
                // Cleared so that no antenna or coupler number from a previous data set stays on
                // display when this file cannot be opened.
                sAnt_Nr = "";
                sAnt_Koppler_Nr = "";
                ErrorMessage_Text(4, DataFile_Path, false);
                return false;
            }

            // Removing every row keeps the grid indices aligned with LineNumber, which starts at
            // 0.
            while (Grid_Tuner.Rows.Count != 0) { Grid_Tuner.Rows.RemoveAt(0); }

            // These are reset because the coupler list is read only when the antenna-COM line sets
            // AntSelection_COM to "1"; a file without that line must not inherit the flag from the
            // previously loaded file.
            AntSelection_COM = "";
            Selected_Port_ANT = "";
            Selected_Baudrate_ANT = "";

            while ((DataLine = SR_DataFile.ReadLine()) != null)
            {
                // Only the first space-separated word is looked up, so a keyword must sit at the
                // very start of the line and be followed by a space or the line end.
                string sVal = DataLine.Split(' ').ElementAt(0);
                // IndexOf gives -1 for any word that is not a keyword, and that case falls to the
                // default branch, which parses the line as a table row.
                int KeywordIndex = Array.IndexOf(Keywords, sVal);

                #region DatensatzBezeichnung
                // A keyword value that cannot be read asks ParameterReadError and the line is skipped.
                try {
                switch (KeywordIndex)
                {
                    case 0:
                        // The keyword is cut off and the rest trimmed, so everything after it,
                        // inner spaces included, becomes the title.
                        try { DataLine = DataLine.Remove(0, Keywords[0].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[0], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        Title = DataLine;
                        SetupDlg.TBx_Title.Text = Title;
                        break;

                    case 1:
                        try { DataLine = DataLine.Remove(0, Keywords[1].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[1], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        // The same text goes to the field and to the setup dialog's list, so both
                        // show the loaded transceiver; cases 2 to 6 repeat this for the first
                        // transceiver's port settings.
                        Selected_Trcv = DataLine;
                        SetupDlg.Transceiver_List.SelectedItem = Selected_Trcv;
                        break;

                    #endregion

                    #region TRX1-Port
                    case 2:
                        try { DataLine = DataLine.Remove(0, Keywords[2].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[2], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        Selected_Port_TRX1 = DataLine;
                        SetupDlg.COM_List_TRX1.SelectedItem = Selected_Port_TRX1;
                        break;

                    case 3:
                        try { DataLine = DataLine.Remove(0, Keywords[3].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[3], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        Selected_Baudrate = DataLine;
                        SetupDlg.Baudrate_List.SelectedItem = Selected_Baudrate;
                        break;

                    case 4:
                        try { DataLine = DataLine.Remove(0, Keywords[4].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[4], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        Selected_DataBits = DataLine;
                        SetupDlg.Databit_List.SelectedItem = Selected_DataBits;
                        break;

                    case 5:
                        try { DataLine = DataLine.Remove(0, Keywords[5].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[5], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        Selected_Parity = DataLine;
                        SetupDlg.Parity_List.SelectedItem = Selected_Parity;
                        break;

                    case 6:
                        try { DataLine = DataLine.Remove(0, Keywords[6].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[6], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        Selected_StopBits = DataLine;
                        SetupDlg.StopBits_List.SelectedItem = Selected_StopBits;
                        break;
                    #endregion

                    #region ICOM Address
                    case 7:
                        try { DataLine = DataLine.Remove(0, Keywords[7].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[7], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        strgIcomAdr = DataLine;
                        SetupDlg.ICAddress.Text = DataLine;
                        // The address is stored as hex text, e.g. "94" parses to 148, and
                        // Save_File writes 148 back as "94". Text that is not hex throws into the
                        // outer catch, which leaves IcomAddress unchanged, while strgIcomAdr and
                        // the dialog already hold that text.
                        IcomAddress = int.Parse(DataLine, NumberStyles.AllowHexSpecifier);
                        break;
                    #endregion

                    #region Interval
                    case 8:
                        try { DataLine = DataLine.Remove(0, Keywords[8].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[8], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        // An empty or non-numeric interval throws here into the outer catch; the
                        // dialog's text box is then not updated and Interval keeps its prior
                        // value.
                        Interval = Convert.ToInt32(DataLine);
                        SetupDlg.Set_Interval.Text = DataLine;
                        break;
                    #endregion

                    #region PTT über RTS

                    case 9:
                        try { DataLine = DataLine.Remove(0, Keywords[9].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[9], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        strgPinRTS = DataLine;
                        // The flag and checkbox are cleared first, so only the exact text "1"
                        // turns PTT over RTS on; "true", "01" or an empty value all leave it off.
                        // The VFO B, XL timeout and AT-515 rotation cases follow the same rule.
                        PinRTS = false;
                        SetupDlg.Chk_RTS.Checked = false;
                        if (strgPinRTS.Equals("1"))
                        {
                            PinRTS = true;
                            SetupDlg.Chk_RTS.Checked = true;
                        }
                        break;
                    #endregion  

                    #region RCP1-Port
                    case 10:
                        try { DataLine = DataLine.Remove(0, Keywords[10].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[10], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        // A port name needs more than three characters. "COM3" is taken and sets
                        // Only_Rec, while "---" or an empty value stores "---" and clears it. Case
                        // 16 writes Only_Rec by the same rule, so whichever of the two lines comes
                        // later in the file decides it; Save_File writes keyword 16 after keyword
                        // 10.
                        if (DataLine.Length > 3)
                        {
                            Selected_Port_RCP1 = DataLine;
                            Only_Rec = true;
                        }
                        else { Selected_Port_RCP1 = "---"; Only_Rec = false; }
                        
                        SetupDlg.COM_List_RCP1.SelectedItem = Selected_Port_RCP1;
                        break;
                    #endregion

                    #region Copy-IP-Adr.
                    case 11:
                        try { DataLine = DataLine.Remove(0, Keywords[11].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[11], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        // The IP text shares strgTuner_IP_Port with the port line of case 12. A
                        // value shorter than six characters, such as an empty one, keeps the
                        // previous SBC65_strIP; otherwise both the stored and the active address
                        // take the new text.
                        strgTuner_IP_Port = DataLine;
                        if (strgTuner_IP_Port.Length >= 6) { SBC65_strIP = DataLine; SBC65_strIP_Act = SBC65_strIP; }                      
                        break;
                    #endregion

                    #region Copy-IP-Port
                    case 12:
                        try { DataLine = DataLine.Remove(0, Keywords[12].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[12], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        strgTuner_IP_Port = DataLine;
                        // An empty value keeps the previous port. A non-numeric value asks
                        // ParameterReadError.
                        if (strgTuner_IP_Port.Length >= 1) {SBC65_IntPort = Convert.ToInt32(strgTuner_IP_Port); SBC65_strPort = strgTuner_IP_Port; }                      
                        break;
                    #endregion

                    #region MiniView-Position
                    case 13:
                        try { DataLine = DataLine.Remove(0, Keywords[13].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[13], DataFile_Path); DataLine = ""; MiniView_PointX = 100; MiniView_PointY = 100; }
                        if (KeywordIndex > -1)
                        {
                            DataLine = DataLine.Trim();
                            // Both coordinates are required: a missing or non-numeric one throws
                            // to the outer catch. The values are split on single spaces, so two
                            // spaces between numbers produce an empty part that also fails. The
                            // size pair is optional; without it only message 5 reports the gap,
                            // the position is kept and the sizes stay as they were.
                            MiniView_PointX = Convert.ToInt32(DataLine.Split(' ').ElementAt(0));
                            MiniView_PointY = Convert.ToInt32(DataLine.Split(' ').ElementAt(1));
                            try
                            {
                                MiniView_SizeX = Convert.ToInt32(DataLine.Split(' ').ElementAt(2));
                                MiniView_SizeY = Convert.ToInt32(DataLine.Split(' ').ElementAt(3));
                                ErrorMessage_Text(5, "", true);
                            }
                            catch (Exception)
                            {
                                ErrorMessage_Text(5, "", false);
                            }                            
                        }
                        break;
                    #endregion

                    #region Tunertyp
                    case 14:
                        try { DataLine = DataLine.Remove(0, Keywords[14].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[14], DataFile_Path); DataLine = ""; TunerType = 1; }
                        DataLine = DataLine.Trim();
                        // Convert.ToInt16 accepts only whole numbers from -32768 to 32767.
                        // Anything else throws to the outer catch, and TunerType keeps its value
                        // from before this line, which then decides how FileToGrid reads every
                        // following row.
                        TunerType = Convert.ToInt16(DataLine);
                        break;
                    #endregion     
  
                    #region VFO B Sync
                    case 15:
                        try { DataLine = DataLine.Remove(0, Keywords[15].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[15], DataFile_Path); DataLine = ""; VFO_B_Sync = false; SetupDlg.Chk_VFO_B_Sync.Checked = false; }
                        DataLine = DataLine.Trim();
                        strgVFO_B_Sync = DataLine;
                        VFO_B_Sync = false;
                        SetupDlg.Chk_VFO_B_Sync.Checked = false;
                        if (strgVFO_B_Sync.Equals("1")) { VFO_B_Sync = true; SetupDlg.Chk_VFO_B_Sync.Checked = true; }
                        break;
                    #endregion  
 
                    #region RCP2-Port
                    case 16:
                        try { DataLine = DataLine.Remove(0, Keywords[16].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[16], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        if (DataLine.Length > 3)
                        {
                          Selected_Port_RCP2 = DataLine;
                          Only_Rec = true;
                        }
                        else { Selected_Port_RCP2 = "---"; Only_Rec = false; }

                        SetupDlg.COM_List_RCP2.SelectedItem = Selected_Port_RCP2;

                        break;
                    #endregion

                    #region Timeout-Test für XL-Relais
                    case 17:
                        try { DataLine = DataLine.Remove(0, Keywords[17].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[17], DataFile_Path); DataLine = ""; Timeout_XL = false; SetupDlg.Chk_Timeout_XL.Checked = false; }
                        DataLine = DataLine.Trim();
                        strgTimeout_XL = DataLine;
                        Timeout_XL = false;
                        SetupDlg.Chk_Timeout_XL.Checked = false;
                        if (strgTimeout_XL.Equals("1")) { Timeout_XL = true; SetupDlg.Chk_Timeout_XL.Checked = true; }
                        break;
                    #endregion    
                
                    #region Drehknopfdrehrichtung AT-515
                    case 18:
                        try { DataLine = DataLine.Remove(0, Keywords[18].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[18], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        // Unlike the other flags, no setup-dialog checkbox is updated here; only
                        // the field and its text copy change.
                        strgAT515_Rotation = DataLine;
                        AT515_Rotation = false;
                        if (strgAT515_Rotation.Equals("1")) AT515_Rotation = true;
                        break;
                    #endregion  

                    #region MaxImpulse AT-515
                    case 19:
                        try { DataLine = DataLine.Remove(0, Keywords[19].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[19], DataFile_Path); DataLine = ""; AT515_MaxImpulse = 200; }
                        DataLine = DataLine.Trim();
                        // Building the text again from the parsed number normalises it, so "0200"
                        // is saved back as "200". Values outside the Int16 range throw to the
                        // outer catch and keep the previous setting.
                        AT515_MaxImpulse = Convert.ToInt16(DataLine);
                        AT515_strMaxImpulse = Convert.ToString(AT515_MaxImpulse);
                        break;
                    #endregion    

                    #region StpClock AT-515
                    case 20:
                        try { DataLine = DataLine.Remove(0, Keywords[20].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[20], DataFile_Path); DataLine = ""; AT515_StpClock = 100; }
                        DataLine = DataLine.Trim();
                        AT515_StpClock = Convert.ToInt16(DataLine);
                        AT515_strStpClock = Convert.ToString(AT515_StpClock);
                        break;
                    #endregion    
              
                    #region Antenne (ICOM)
                    case 21:
                        try { DataLine = DataLine.Remove(0, Keywords[21].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[21], DataFile_Path); DataLine = ""; AntSelection_Bits = "0"; }
                        DataLine = DataLine.Trim();
                        // Five comma-separated parts are expected, e.g. "1,0,1,0,1". With fewer
                        // parts, ElementAt throws on the first missing one after the earlier ones
                        // were already assigned. So "1,0,1" updates three fields, and the other
                        // two keep their old values before the outer catch reports the line.
                        AntSelection_Bits = DataLine.Split(',').ElementAt(0);
                        AntSelection_Bit_0 = DataLine.Split(',').ElementAt(1);
                        AntSelection_Bit_1= DataLine.Split(',').ElementAt(2);
                        AntSelection_Bit_2 = DataLine.Split(',').ElementAt(3);
                        AntSelection_Bit_3 = DataLine.Split(',').ElementAt(4);
                        break;
                    #endregion

                    #region Antenne (COM)
                    case 22:
                        try { DataLine = DataLine.Remove(0, Keywords[22].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[22], DataFile_Path); DataLine = ""; AntSelection_COM = ""; Selected_Port_ANT = ""; Selected_Baudrate_ANT = ""; AntSelection_RTS = ""; Disable_SBC_Client = false;}
                        DataLine = DataLine.Trim();

                        // The line reads "flag,port,baud,RTS". A line with fewer than four parts
                        // still stores the parts it has but forces the flag to "0": "1,COM5,9600"
                        // keeps COM5 and 9600 yet leaves the coupler list unread. AntSelection_RTS
                        // is not reset by Load_File, so in that case it keeps its previous value.
                        int stringParts = DataLine.Split(',').Count();
                        if (stringParts >= 1) { AntSelection_COM = DataLine.Split(',').ElementAt(0); }
                        else { AntSelection_COM = "0"; }

                        if (stringParts >= 2) { Selected_Port_ANT = DataLine.Split(',').ElementAt(1); }
                        else { AntSelection_COM = "0"; }

                        if (stringParts >= 3) { Selected_Baudrate_ANT = DataLine.Split(',').ElementAt(2); SetupDlg.Baudrate_List_ANT.SelectedItem = Selected_Baudrate_ANT; }
                        else { AntSelection_COM = "0"; }

                        if (stringParts >= 4) { AntSelection_RTS = DataLine.Split(',').ElementAt(3); }
                        else { AntSelection_COM = "0"; }

                        break;
                    #endregion

                    #region TRX2-Port
                    case 23:
                        try { DataLine = DataLine.Remove(0, Keywords[23].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[23], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        // The second transceiver port is stored and shown without the length check
                        // used for the receiver ports.
                        Selected_Port_TRX2 = DataLine;
                        SetupDlg.COM_List_TRX2.SelectedItem = Selected_Port_TRX2;
                        break;
                    #endregion

                    #region RCP1B-Port
                    case 24:
                        try { DataLine = DataLine.Remove(0, Keywords[24].Length).Insert(0, ""); }
                        catch (Exception) { ParameterReadError(Keywords[24], DataFile_Path); DataLine = ""; }
                        DataLine = DataLine.Trim();
                        // Same more-than-three-characters rule as case 10, but this port does not
                        // touch Only_Rec.
                        if (DataLine.Length > 3)
                        {
                            Selected_Port_RCP1B = DataLine;
                        }
                        else { Selected_Port_RCP1B = "---"; }

                        SetupDlg.COM_List_RCP1B.SelectedItem = Selected_Port_RCP1B;
                        break;
                    #endregion                    

                    // Any line that is not a keyword line is read as a tuning table row.
                    // LineNumber goes up only when FileToGrid finishes without an exception, and a
                    // line that fails to parse is dropped without any message, with the row it added.
                    default:
                        try { FileToGrid(TunerType, LineNumber, DataLine); LineNumber++; }
                            catch (Exception) { if (Grid_Tuner.Rows.Count > LineNumber) Grid_Tuner.Rows.RemoveAt(LineNumber); }
                        break;
                }
                } catch (Exception) { ParameterReadError(sVal, DataFile_Path); }
            }
            #endregion Parameter
     
            // The main file is closed before the coupler list reuses the same reader variable.
            SR_DataFile.Close();

            // Slots 0 to 98 are cleared on every load, even when no coupler list follows, so the
            // coupler lookup further down then yields 0 for any antenna number from 1 to 99.
            for (int x = 0; x < 99; x++)
            {
                Ant_Bezeichner[x] = "";
                Ant_Koppler[x] = 0;
            }

            #region Start ANT-Data File read
            if (AntSelection_COM.Equals("1"))
            {
                try
                {
                    // The coupler list is opened only when the antenna-COM flag is "1". Failing to
                    // open it returns false after the main file's settings and rows were already
                    // applied.
                    SR_DataFile = new StreamReader(Ant_DataFile_Path, Encoding.Default);
                    ErrorMessage_Text(6, "", true);
                }
                catch (Exception)
                {
                    ErrorMessage_Text(6, Ant_DataFile_Path, false);
                    return false;
                }
                Ant_Index = 0;
                while ((DataLine = SR_DataFile.ReadLine()) != null)
                {
                    try
                    {
                        DataLine = DataLine.Trim();
                        // Each line reads "number|name|coupler" with a 1-based number, e.g.
                        // "3|Dipol|2" fills slot 2 with coupler 2. A bad line closes the file and stops
                        // the load with false, but the main file's settings and rows are already
                        // applied at that point.
                        Ant_Index = Convert.ToInt16(DataLine.Split('|').ElementAt(0)) - 1;
                        Ant_Bezeichner[Ant_Index] = DataLine.Split('|').ElementAt(1);
                        Ant_Koppler[Ant_Index] = Convert.ToInt16(DataLine.Split('|').ElementAt(2)); 
                        ErrorMessage_Text(7, "", true);
                    }
                    catch (Exception)
                    {
                        // The number shown is Ant_Index + 1 at the moment of failure. If the
                        // line's own number could not be parsed, Ant_Index still holds the
                        // previous line's index, so the message names the preceding entry; if the
                        // name or coupler failed, it names this line. A number of 0 gives index -1
                        // and also fails.
                        ErrorMessage_Text(7, Convert.ToString(Ant_Index + 1), false);
                        SR_DataFile.Close();
                        return false;
                    }
                }
                
                SR_DataFile.Close();
            }
            #endregion
            #region Dateiname
            // The path is shown and saving is enabled before the row check, so saving stays
            // enabled even when that check returns false.
            TBx_Dataset.Text = DataFile_Path;
            Btn_Save.Enabled = true;
            #endregion

            #region Tabelle
            // A file without a single parsable row counts as failed; the mini-view placement,
            // antenna number, connection calls and ini entry are then skipped.
            if (LineNumber == 0)
            {
                return false;
            }
            // Scrolling to and selecting the first row puts the user at the top of the freshly
            // loaded table.
            if (Grid_Tuner.Rows.Count > 0)
            {
                Grid_Tuner.FirstDisplayedScrollingRowIndex = 0;
                Grid_Tuner.Refresh();

                Grid_Tuner.CurrentCell = Grid_Tuner.Rows[0].Cells[0];
                Grid_Tuner.Rows[0].Selected = true;
            }
            #endregion

            #region Anzeigen
            // The saved position is kept only if it lies at least 20 pixels inside the desktop; X
            // may equal 20 but Y must exceed 20. For example, X=1950 on a desktop 1920 wide moves
            // the mini view to (20, 20).
            if (MiniView_PointX < 20 || MiniView_PointY <= 20 || MiniView_PointX > deskWidth - 20 || MiniView_PointY > deskHeight - 20)
            {
                MiniView_PointX = 20; MiniView_PointY = 20;
            }
            // A width or height of zero or less falls back to 664 by 122; the position is applied
            // before the size.
            Size mySize = new Size(MiniView_SizeX, MiniView_SizeY);
            MiniViewDlg.Location = new Point(MiniView_PointX, MiniView_PointY);
            if (mySize.Width <= 0 || mySize.Height <= 0)
            {
                mySize.Width = 664;
                mySize.Height = 122;
            }
            MiniViewDlg.Size = mySize;
            #endregion Anzeigen

            #region Antenne
            int iCount = 0;
            // The antenna number comes from the text after the last dot, upper-cased. "set.dat.A3"
            // gives "A3", which becomes "3" once the A is removed, so antenna 3 takes the coupler
            // stored in slot 2. An extension that does not start with A, such as "DAT", sets
            // coupler 0. A path ending in a dot, a non-number after the A, or antenna 0 throws and
            // returns false.
            iCount = DataFile_Path.Split('.').Count();
            try
            {
                string ant_ext = DataFile_Path.Split('.').ElementAt(iCount - 1).ToUpper();
                if (ant_ext[0] == 'A')
                {
                    ant_ext = ant_ext.Replace("A", "");
                    Ant_Last_AntNr = Convert.ToInt16(ant_ext);

                    sAnt_Nr = Convert.ToString(Ant_Last_AntNr);
                    // The coupler comes from the list read above, so for antennas 1 to 99 it is
                    // non-zero only when that list was loaded and holds a non-zero entry for this
                    // antenna.
                    Ant_Koppler_Nr = Ant_Koppler[Ant_Last_AntNr - 1];
                    sAnt_Koppler_Nr = Convert.ToString(Ant_Koppler_Nr);
                }
                else
                {
                    // Only the coupler number is reset here; sAnt_Nr and sAnt_Koppler_Nr keep
                    // whatever text they held before.
                    Ant_Koppler_Nr = 0;
                }
                ErrorMessage_Text(8, "", true);
            }
            catch
            {
                sAnt_Nr = "";
                sAnt_Koppler_Nr = "";
                ErrorMessage_Text(8, "", false);
                return false;
            }
            #endregion Antenne

            // These run only after every check above has passed, and before the slider values are
            // sent, so the three SBC65 messages follow the tuner set-up and the connection
            // attempt.
            SetTuner();
            Init_Trcv();
            TunerConnect();

            SBC65_SendMessage_L(Tune_Slider_L.Value);
            SBC65_SendMessage_C(Tune_Slider_C.Value);
            SBC65_SendMessage_AUX(Tune_Slider_AUX.Value);

            // Only a fully successful load stores its path under Settings/Path in the ini file.
            WritePrivateProfileString("Settings", "Path", DataFile_Path, IniPath);
            return true;
        }

        /// <summary>
        /// Adds one grid row and fills it from a space-separated line: four integer columns, then a
        /// fifth column whose type depends on TunerType. The new row must land at index LineNumber,
        /// which Load_File ensures by clearing the grid and counting only kept rows. Any parse
        /// failure throws to the caller after the row was added, and the caller removes it.
        /// </summary>
        void FileToGrid(int TunerType, int LineNumber, string LineToRead)
        {
            Grid_Tuner.Rows.Add();
            Grid_Tuner.Rows[LineNumber].Cells[0].Value = Convert.ToInt32(LineToRead.Split(' ').ElementAt(0));
            Grid_Tuner.Rows[LineNumber].Cells[1].Value = Convert.ToInt32(LineToRead.Split(' ').ElementAt(1));
            Grid_Tuner.Rows[LineNumber].Cells[2].Value = Convert.ToInt32(LineToRead.Split(' ').ElementAt(2));
            Grid_Tuner.Rows[LineNumber].Cells[3].Value = Convert.ToInt32(LineToRead.Split(' ').ElementAt(3));

            // Types 1, 4 and 5 store column 4 as an integer, and types 2 and 3 keep the raw text.
            // For any other type the cell stays empty, and Save_File later stops at that row with
            // its missing-parameter message.
            if (TunerType == 1) 
            { 
                Grid_Tuner.Rows[LineNumber].Cells[4].Value = Convert.ToInt32(LineToRead.Split(' ').ElementAt(4));
            }

            if (TunerType == 2)
            { 
                Grid_Tuner.Rows[LineNumber].Cells[4].Value = LineToRead.Split(' ').ElementAt(4);
            }

            if (TunerType == 3)
            { 
                Grid_Tuner.Rows[LineNumber].Cells[4].Value = LineToRead.Split(' ').ElementAt(4);
                
                // For type 3 the fifth value also selects the ICOM antenna button. 1000 to 1999
                // checks antenna 1, 2000 or more checks antenna 2, and below 1000 neither changes;
                // "2150" checks antenna 2. This runs for every row, so the last qualifying row
                // read decides. Text that is not an Int16 throws after the cell was set, so the
                // row is dropped.
                int IComAntenna = Convert.ToInt16(LineToRead.Split(' ').ElementAt(4));
                if (IComAntenna >= 1000 && IComAntenna < 2000) { RBtn_Antenne_1.Checked = true; }
                if (IComAntenna >= 2000) { RBtn_Antenne_2.Checked = true; }
            }

            if (TunerType == 4)
            { 
                Grid_Tuner.Rows[LineNumber].Cells[4].Value = Convert.ToInt32(LineToRead.Split(' ').ElementAt(4));
            }
             if (TunerType == 5)
            { 
                Grid_Tuner.Rows[LineNumber].Cells[4].Value = Convert.ToInt32(LineToRead.Split(' ').ElementAt(4));
            }
        }

        /// <summary>
        /// Shows a modal box naming the keyword and the file; it returns once OK is pressed and
        /// does not stop the load.
        /// </summary>
        void ParameterReadError(string Keyword, string DataFile_Path)
        {
            MessageBox.Show("Parameter >" + Keyword + "< fehlt",
                    DataFile_Path + " Datei defekt!", 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
        }

        #region SaveAs_File
        /// <summary>
        /// Lets the user pick a target file, makes it the current data-file path and saves there.
        /// The ini path, status message and DataChanged are updated only when Save_File returns
        /// true.
        /// </summary>
        private void Btn_SaveAs_Click(object sender, EventArgs e)
        {
            string tmp;
            int iCount = 0;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // With no current data set the dialog starts in the program's folder; otherwise
            // InitialDirectory is left unset.
            if (DataFile_Path.Length == 0)
            {
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            }
            // The single filter entry matches every file, so both .dat files and antenna variants
            // such as .A3 are listed.
            saveFileDialog1.Filter = "Datensicherung (*.dat; *.A*)|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                iCount = saveFileDialog1.FileName.Split('.').Count();
                try
                {
                    if (iCount >= 3)
                    {
                         tmp = saveFileDialog1.FileName.Split('.').ElementAt(iCount - 1).ToUpper();
                        if (tmp.Equals("DAT"))
                        {
                            saveFileDialog1.FileName.Replace(tmp, "");
                        }
                    }
                }
                catch
                {
                }
                
                // The new path becomes current before saving, so it stays current even when
                // Save_File returns false.
                DataFile_Path = saveFileDialog1.FileName;
              
                if (!Save_File(DataFile_Path))
                    return;

                WritePrivateProfileString("Settings", "Path", DataFile_Path, IniPath);
                ErrorMessage_Text(4, "", true);
                DataChanged = false;
            }
        }
        #endregion SaveAs_File

        #region Save_File
        /// <summary>
        /// Saves to the current path. DataChanged is cleared only on success, so a failed write
        /// leaves the data set marked as changed.
        /// </summary>
        private void Btn_Save_Click(object sender, EventArgs e)
        {
            if (Save_File(DataFile_Path))
                DataChanged = false;
        }

        /// <summary>
        /// All 25 keyword lines are written first in index order, then the table rows. Load_File
        /// accepts the keywords in any order but needs the tuner type before the rows. False when
        /// a row could not be written.
        /// </summary>
        private bool Save_File(string DataFile_Path)
        {
            string DataLine = "";
            string tmp;


            #region Speicherung Dateiopf
            // Opening with append set to false replaces any existing content of the file.
            TextWriter SW_DataFile = new StreamWriter(DataFile_Path, false, Encoding.UTF8);

            DataLine = Keywords[0] + " " + Title;
            SW_DataFile.WriteLine(DataLine);

            DataLine = Keywords[1] + " " + Selected_Trcv;
            SW_DataFile.WriteLine(DataLine);
            #endregion

            #region TRX1-Port
            DataLine = Keywords[2] + " " +
                            Selected_Port_TRX1;
            SW_DataFile.WriteLine(DataLine);

            DataLine = Keywords[3] + " " + 
                            Selected_Baudrate;
            SW_DataFile.WriteLine(DataLine);

            DataLine = Keywords[4] + " " + 
                            Selected_DataBits;
            SW_DataFile.WriteLine(DataLine);

            DataLine = Keywords[5] + " " + 
                            Selected_Parity;
            SW_DataFile.WriteLine(DataLine);

            DataLine = Keywords[6] + " " + 
                            Selected_StopBits;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region ICOM Adr.
            // Written as two-digit upper-case hex, so 148 becomes "94", which case 7 of Load_File
            // parses back to 148.
            tmp = string.Format("{0:X02}", IcomAddress);
            DataLine = Keywords[7] + " " +
                            tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region Intervall
            tmp = Interval.ToString();
            DataLine = Keywords[8] + " " +
                            tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region PTT über RTS
            // Flags are written as "1" or "0"; the loader treats only "1" as on. VFO B, XL timeout
            // and rotation use the same pattern below.
            tmp = "0";
            if (PinRTS == true)
            {
                tmp = "1";
            }
            DataLine = Keywords[9] + " " +
                            tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region RCP!-Port
            // Receiver ports are written as stored, "---" included, and the loader maps any value
            // of three characters or fewer back to "---".
            DataLine = Keywords[10] + " " +
                            Selected_Port_RCP1;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region Copy-IP-Adr.
            // A string argument has no format handling, so "{0:X02}" writes the address text
            // exactly as it was read; the same holds for the port line below.
            tmp = String.Format("{0:X02}", SBC65_strIP);
            DataLine = Keywords[11] + " " +
                            tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region Copy-IP-Port
            tmp = String.Format("{0:X02}", SBC65_strPort);
            DataLine = Keywords[12] + " " +
                            tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region MiniView-Position
            // Four space-separated numbers in the order case 13 reads them: X, Y, width, height.
            tmp = Convert.ToString(MiniView_PointX) + " " +
                        Convert.ToString(MiniView_PointY) + " " +
                        Convert.ToString(MiniView_SizeX) + " " +
                        Convert.ToString(MiniView_SizeY);
            DataLine = Keywords[13] + " " +
                           tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   
  
            #region Tuner-Typ
            tmp = TunerType.ToString();
            DataLine = Keywords[14] + " " +
                           tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion 
 
            #region VFO B Sync
            tmp = "0";
            if (VFO_B_Sync == true)
            {
                tmp = "1";
            }
            DataLine = Keywords[15] + " " +
                            tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region RCP2-Port
            DataLine = Keywords[16] + " " +
                            Selected_Port_RCP2;
            SW_DataFile.WriteLine(DataLine);
            #endregion 

            #region Timeout-Test für XL-Relais
            tmp = "0";
            if (Timeout_XL == true)
            {
                tmp = "1";
            }
            DataLine = Keywords[17] + " " +
                           tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   
        
            #region Drehknopfdrehrichtung AT-515
            tmp = "0";
            if (AT515_Rotation == true)
            {
                tmp = "1";
            }
            DataLine = Keywords[18] + " " +
                            tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region MaxImpulse AT-515
            // The AT-515 values are saved from their text copies, which Load_File fills from the
            // parsed numbers.
            tmp = AT515_strMaxImpulse;
            DataLine = Keywords[19] + " " +
                           tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region StpClock AT-515
            tmp = AT515_strStpClock;
            DataLine = Keywords[20] + " " +
                           tmp;
            SW_DataFile.WriteLine(DataLine);
            #endregion   

            #region Antenne (ICOM)
            // Joined with commas in the five-part order that case 21 expects; an empty field still
            // keeps its comma, so the part count stays five.
            DataLine = Keywords[21] + " " +
                            AntSelection_Bits + "," +
                            AntSelection_Bit_0 + "," +
                            AntSelection_Bit_1 + "," +
                            AntSelection_Bit_2 + "," +
                            AntSelection_Bit_3;
            SW_DataFile.WriteLine(DataLine);
            #endregion

            #region Antenne (COM)
            // Four parts with the flag first, in the order case 22 reads them; with all four
            // present, a reload keeps the flag as saved.
            DataLine = Keywords[22] + " " +
                            AntSelection_COM + "," +
                            Selected_Port_ANT + "," +
                            Selected_Baudrate_ANT + "," +
                            AntSelection_RTS;
            SW_DataFile.WriteLine(DataLine);
            #endregion

            #region TRX2-Port
            DataLine = Keywords[23] + " " +
                            Selected_Port_TRX2;
            SW_DataFile.WriteLine(DataLine);
            #endregion  

            #region RCP1B-Port
            DataLine = Keywords[24] + " " +
                            Selected_Port_RCP1B;
            SW_DataFile.WriteLine(DataLine);
            #endregion             

            #region Speicherung Datensatz
            // Cells are joined with single spaces to match FileToGrid's split. A cell whose Value
            // is null throws on ToString and stops the loop, so the file keeps all keyword lines
            // and the rows before the failing one. An empty cell in row 3, for example, leaves
            // rows 1 and 2 saved.
            for (int i = 0; i < Grid_Tuner.Rows.Count; i++)
            {               
                try
                {
                    DataLine  = Grid_Tuner.Rows[i].Cells[0].Value.ToString() + " ";
                    DataLine += Grid_Tuner.Rows[i].Cells[1].Value.ToString() + " ";
                    DataLine += Grid_Tuner.Rows[i].Cells[2].Value.ToString() + " ";
                    DataLine += Grid_Tuner.Rows[i].Cells[3].Value.ToString() + " ";
                    DataLine += Grid_Tuner.Rows[i].Cells[4].Value.ToString();
  
                    SW_DataFile.WriteLine(DataLine);
                }
                catch(Exception)
                {                    
                    MessageBox.Show("Parameter in Tabelle Zeile " + (i + 1).ToString() + " fehlt! \nEs konnten nicht alle Daten gespeichert werden.", 
                        "Speicherfehler!", 
                        MessageBoxButtons.OK , 
                        MessageBoxIcon.Exclamation, 
                        MessageBoxDefaultButton.Button1);

                    SW_DataFile.Close();
                    return false;
                }
            }                

            SW_DataFile.Close();
            #endregion Speicherung Datensatz

            #region Koppeln und Speichern der Parameter für Antenne
            // When the saved file is an antenna variant, every "*.dat.A*" file in its folder, this
            // one included, gets its IP line and mini-view line replaced by the current values.
            // All variants thus share one address and window placement; the port line and the
            // other settings are not copied.
            if (DataFile_Path.Contains(".dat.A"))
            {
                var directory = Path.GetDirectoryName(DataFile_Path);
                IEnumerable<string> files = Directory.EnumerateFiles(directory, "*.dat.A*");

                foreach (var file in files)
                {
                    string[] lines = System.IO.File.ReadAllLines(file);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        // Contains matches the keyword anywhere in a line, not only at its start,
                        // and the line is rebuilt in the same "keyword value" form that Load_File
                        // reads.
                        if (lines[i].Contains(Keywords[11]))
                        {
                            tmp = String.Format("{0:X02}", SBC65_strIP);
                            lines[i] = Keywords[11] + " " + tmp;
                        }
                    }
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (lines[i].Contains(Keywords[13]))
                        {
                            tmp = Convert.ToString(MiniView_PointX) + " " +
                                Convert.ToString(MiniView_PointY) + " " +
                                Convert.ToString(MiniView_SizeX) + " " +
                                Convert.ToString(MiniView_SizeY);
                            lines[i] = Keywords[13] + " " + tmp;
                        }
                    }
                    System.IO.File.WriteAllLines(file, lines);
                }                
            }
            #endregion  Koppeln und Speichern der Parameter für Antenne

            #region Koppeln und Speichern der Parameter für Antenne

            // The coupler list is written under the same flag that makes Load_File read it. With
            // no path set, it defaults to "Koppler.dat" beside the data file, and that path stays
            // in Ant_DataFile_Path for later saves.
            if (AntSelection_COM.Equals("1"))
            {
                if (Ant_DataFile_Path == null) { Ant_DataFile_Path = Path.GetDirectoryName(DataFile_Path) + "\\Koppler.dat"; }

                TextWriter Antenne_File = new StreamWriter(Ant_DataFile_Path, false, Encoding.Default);

                // Only slots with a name are written, as "number|name|coupler" with a 1-based
                // number: index 4 with coupler 1 gives "5|name|1", the form Load_File parses back.
                for (int i = 0; i < Ant_Bezeichner.Count(); i++)
                {
                    if (!Ant_Bezeichner[i].Equals(""))
                    {
                        DataLine = Convert.ToString(i + 1) + "|" + Ant_Bezeichner[i] + "|" + Convert.ToString(Ant_Koppler[i]);

                        Antenne_File.WriteLine(DataLine);
                    }
                }

                Antenne_File.Close();
            }

            #endregion  Koppeln und Speichern der Parameter für Antenne

            // As after a load, saving stays enabled and the current path is shown.
            Btn_Save.Enabled = true;
            #region Dateiname
            TBx_Dataset.Text = DataFile_Path;
            #endregion
            return true;
        }
        #endregion
    }
}
