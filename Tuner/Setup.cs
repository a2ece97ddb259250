/*
 * Settings dialog for the Tuner form: it copies the Tuner's stored settings into its controls,
 * lets the user edit them, validates them and writes them back to the Tuner. Setup_Load fills the
 * six COM-port lists from Ports. Setup_Shown fills the other lists from the arrays the caller put
 * into the public string[] fields, then selects the Tuner's current values, and the
 * SelectedIndexChanged handlers copy those selections into the Selected_* fields. Btn_Init_Click
 * reads the controls and those fields and checks each group in turn. It writes the values to
 * pTuner, and only when pTuner.Init_Trcv() returns 0 does it call TunerConnect and close the form.
 * The Grid_Koppler handlers keep each antenna row to at most one ticked coupler column and warn
 * about duplicate antenna numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Tuner
{
    public partial class Setup : Form
    {
        /// <summary>
        /// The owning Tuner form. Setup_Shown reads its stored values from it, and Btn_Init_Click
        /// writes the accepted values back to it.
        /// </summary>
        private Tuner pTuner = null;

        /// <summary>
        /// Item sources for the combo boxes. The caller must assign them before the form loads,
        /// because Setup_Load and Setup_Shown pass them to Items.AddRange, which needs a non-null
        /// array.
        /// </summary>
        public string[] Ports = null;
        public string[] Baudrate = null;
        public string[] Trcv = null;
        public string[] Databits = null;
        public string[] Parity = null;
        public string[] Stopbits = null;

        /// <summary>
        /// The transceiver, baud-rate and framing values are kept current by the
        /// SelectedIndexChanged handlers. The port values are read from their lists only inside
        /// Btn_Init_Click.
        /// </summary>
        public string Selected_Trcv = null;
        public string Selected_Port_TRX1 = null;
        public string Selected_Port_TRX2 = null;
        public string Selected_Port_RCP1 = null;
        public string Selected_Port_RCP1B = null;
        public string Selected_Port_RCP2 = null;
        public string Selected_Port_ANT = null;
        public string Selected_Baudrate = null;
        public string Selected_Baudrate_ANT = null;
        public string Selected_DataBits = null;
        public string Selected_Parity = null;
        public string Selected_StopBits = null;
        /// <summary>
        /// Setup_Shown puts Title into TBx_Title. The edited text goes back through pTuner.Title,
        /// not through this field.
        /// </summary>
        public string Title = null;
        public string strgInterval = null;
        public string IpAddress = null;
        public string IpPort = null;

        /// <summary>
        /// Each of these flags is rebuilt from its check box on every Btn_Init_Click that gets that
        /// far, then copied to pTuner.
        /// </summary>
        public bool PinRTS = false;
        public bool Only_Rec = false;
        public int Interval = 0;
        /// <summary>
        /// Holds 1 to 5, one value per tuner radio button. Setup_Shown checks the matching button,
        /// and the radio handlers change the value.
        /// </summary>
        public int TunerType = 0;
        public bool VFO_B_Sync = false;
        public bool Timeout_XL = false;

        public bool AT515_Rotation = false;


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        public Setup(Tuner pForm)
        {
            InitializeComponent();
            pTuner = pForm;

            // Hands the Tuner the array that Ports references at this moment; assigning a new
            // array to Ports later does not update pTuner.Ports.
            pTuner.Ports = Ports;
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Setup_Load(object sender, EventArgs e)
        {

            // Each port list is filled only while it shows no text, so its items are never added
            // twice. The "---" entry goes last, and index 0 selects the first entry of Ports, or
            // "---" when Ports is empty.
            if(COM_List_TRX1.Text == string.Empty)
            {
                COM_List_TRX1.Items.AddRange(Ports);
                COM_List_TRX1.Items.Add("---");
                COM_List_TRX1.SelectedIndex = 0; 
            }

            if(COM_List_TRX2.Text == string.Empty)
            {
                COM_List_TRX2.Items.AddRange(Ports);
                COM_List_TRX2.Items.Add("---");
                COM_List_TRX2.SelectedIndex = 0; 
            }

            if(COM_List_RCP1.Text == string.Empty)
            {
                COM_List_RCP1.Items.AddRange(Ports);
                COM_List_RCP1.Items.Add("---");
                COM_List_RCP1.SelectedIndex = 0;
            }

            if(COM_List_RCP1B.Text == string.Empty)
            {
                COM_List_RCP1B.Items.AddRange(Ports);
                COM_List_RCP1B.Items.Add("---");
                COM_List_RCP1B.SelectedIndex = 0;
            }

            if(COM_List_RCP2.Text == string.Empty)
            {
                COM_List_RCP2.Items.AddRange(Ports);
                COM_List_RCP2.Items.Add("---");
                COM_List_RCP2.SelectedIndex = 0;
            }

            if(COM_List_ANT.Text == string.Empty)
            {
                COM_List_ANT.Items.AddRange(Ports);
                COM_List_ANT.Items.Add("---");
                COM_List_ANT.SelectedIndex = 0;
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Setup_Shown(object sender, EventArgs e)
        {

            // Same guard as in Setup_Load. Selecting index 0 raises SelectedIndexChanged, so the
            // matching Selected_* field already holds the first entry before the stored value is
            // applied below.
            if (Transceiver_List.Text == string.Empty)
            {
                // Transceiver_List is sorted, so index 0 is the alphabetically first name, not
                // necessarily Trcv[0].
                Transceiver_List.Items.AddRange(Trcv);
                Transceiver_List.SelectedIndex = 0;
            }
            
            if (Baudrate_List.Text == string.Empty)
            {
                Baudrate_List.Items.AddRange(Baudrate);
                Baudrate_List.SelectedIndex = 0;
            }

            if(Baudrate_List_ANT.Text == string.Empty)
            {
                // The antenna port uses the same Baudrate array as the transceiver port but keeps
                // its own selection.
                Baudrate_List_ANT.Items.AddRange(Baudrate);
                Baudrate_List_ANT.SelectedIndex = 0;
            }


            if (Databit_List.Text == string.Empty)
            {
                Databit_List.Items.AddRange(Databits);
                Databit_List.SelectedIndex = 0;
            }

            if (Parity_List.Text == string.Empty)
            {
                Parity_List.Items.AddRange(Parity);
                Parity_List.SelectedIndex = 0;
            }

            if (StopBits_List.Text == string.Empty)
            {
                StopBits_List.Items.AddRange(Stopbits);
                StopBits_List.SelectedIndex = 0;
            }

            TBx_Title.Text = Title;


            // Parameter lesen 
            Transceiver_List.SelectedItem = pTuner.Selected_Trcv;
            COM_List_TRX1.SelectedItem = pTuner.Selected_Port_TRX1;
            COM_List_TRX2.SelectedItem = pTuner.Selected_Port_TRX2;
            COM_List_RCP1.SelectedItem = pTuner.Selected_Port_RCP1;
            COM_List_RCP1B.SelectedItem = pTuner.Selected_Port_RCP1B; 
            COM_List_RCP2.SelectedItem = pTuner.Selected_Port_RCP2;
            // For lists that have a handler, assigning SelectedItem raises SelectedIndexChanged
            // when the index changes. Selected_Baudrate, Selected_DataBits and the others
            // therefore follow the Tuner's stored values, and the transceiver handler sets which
            // port lists are visible.
            Baudrate_List.SelectedItem = pTuner.Selected_Baudrate;
            Databit_List.SelectedItem = pTuner.Selected_DataBits;
            Parity_List.SelectedItem = pTuner.Selected_Parity;
            StopBits_List.SelectedItem = pTuner.Selected_StopBits;

            TBx_IpAddress.Text = pTuner.SBC65_strIP; 
            TBx_IpPort.Text = pTuner.SBC65_strPort;


            // AT-515 Parameter
            Tbx_AT515_MaxImpulse.Text = pTuner.AT515_strMaxImpulse;
            Tbx_AT515_StpClock.Text = pTuner.AT515_strStpClock;


            // ICom Adresse
            ICAddress.Text = string.Format("{0:X02}", pTuner.IcomAddress);


            // TunerType
            if(TunerType == 1)
            {
                // Checking a radio button in code raises CheckedChanged but not Click. Only the
                // AT-502 and AT-515 handlers run here; for types 1, 2 and 4, TunerType already
                // holds the value.
                RBtn_Christian_LNC.Checked = true; 
            }
            if(TunerType == 2)
            {
                RBtn_AAG.Checked = true;
            }
            if (TunerType == 3)
            {
                RBtn_AT502.Checked = true;
            }
            if (TunerType == 4)
            {
                RBtn_Christian_LNO.Checked = true;
            }
            if (TunerType == 5)
            {
                // Checking RBtn_AT515 runs its CheckedChanged handler, which makes the AT-515
                // parameter group visible.
                RBtn_AT515.Checked = true;
            }


            // Antennenauswahl (Schnittstelle)
            if(pTuner.AntSelection_Bits.Equals("1"))
            {
                // Setting Checked raises Cbx_AntSelection_HW_CheckedChanged, which also unchecks
                // the serial option; the Visible assignments here set the same state.
                Cbx_AntSelection_HW.Checked = true;
                Gbx_AntSelection_HW.Visible = true; 

                Gbx_AntSelection_COM.Visible = false;
            }
            else
            {
                Cbx_AntSelection_HW.Checked = false;
                Gbx_AntSelection_HW.Visible = false;
            }


            // Antennenauswahl (Serielle Schnittstelle)
            if (pTuner.AntSelection_COM.Equals("1"))
            {
                // This block runs after the hardware block. When both stored flags are "1",
                // checking this box unchecks the hardware option through its handler, so the
                // serial option is the one left selected.
                Cbx_AntSelection_COM.Checked = true;
                Gbx_AntSelection_COM.Visible = true;

                Gbx_AntSelection_HW.Visible = false;
            }
            else
            {
                Cbx_AntSelection_COM.Checked = false;
                Gbx_AntSelection_COM.Visible = false;
            }


            // Antennenauswahl (Serielle Schnittstelle) - RTS
            if(pTuner.AntSelection_RTS.Equals("1"))
            {
                Cbx_RTS_ANT.Checked = true; 
            }
            else
            {
                Cbx_RTS_ANT.Checked = false; 
            }

            // These selections are applied whatever the serial option's state, so the antenna
            // lists hold the stored port and baud rate even while their group is hidden.
            COM_List_ANT.SelectedItem = pTuner.Selected_Port_ANT;

            Baudrate_List_ANT.SelectedItem = pTuner.Selected_Baudrate_ANT;


            // Antennenauswahl (Eingangssignale) - Bits
            Tbx_AntSelection_Bit_0.Text = pTuner.AntSelection_Bit_0;
            Tbx_AntSelection_Bit_1.Text = pTuner.AntSelection_Bit_1;
            Tbx_AntSelection_Bit_2.Text = pTuner.AntSelection_Bit_2;
            Tbx_AntSelection_Bit_3.Text = pTuner.AntSelection_Bit_3;


            // Antennenbezeichner und Kopplerzuordnung
            while(Grid_Koppler.Rows.Count != 0)
            {
                // The grid is emptied first so its rows are rebuilt from pTuner instead of being
                // appended to rows already present.
                Grid_Koppler.Rows.RemoveAt(0);
            }

            // Slots 0 to 98 stand for antenna numbers 1 to 99. A slot with a null or empty name
            // gets no row.
            for(int i = 0; i < 99; i++)
            {
                if(pTuner.Ant_Bezeichner[i] != null && 
                   pTuner.Ant_Bezeichner[i].Length >= 1)
                {
                    Grid_Koppler.Rows.Add();
                    Grid_Koppler.Rows[Grid_Koppler.Rows.Count - 1].
                        Cells[0].Value = i+1;
                    Grid_Koppler.Rows[Grid_Koppler.Rows.Count - 1].
                        Cells[1].Value = pTuner.Ant_Bezeichner[i];

                    // Columns 2 to 21 are the twenty coupler check boxes, with column v standing
                    // for coupler v-1. The loop writes false until it reaches the stored coupler,
                    // writes true there and stops, leaving later cells unset. Example:
                    // Ant_Koppler[i] = 3 gives false in columns 2 and 3 and true in column 4; a
                    // stored 0 matches no column, so all twenty become false.
                    for(int v = 2; v < 22; v++)
                    {
                        int k = Convert.ToInt16(pTuner.Ant_Koppler[i]);
                        if(v-1 == k)
                        {
                            Grid_Koppler.Rows[Grid_Koppler.Rows.Count - 1].
                                Cells[v].Value = true;
                            break;
                        }
                        else
                        {
                            Grid_Koppler.Rows[Grid_Koppler.Rows.Count - 1].
                                Cells[v].Value = false;
                        }
                    }
                }
            }

        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Btn_End_Click(object sender, EventArgs e)
        {
            // Closes without copying the edited values to pTuner. Only Cbx_ManualMode acts on
            // pTuner while the form is open.
            this.Close();
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Btn_Init_Click(object sender, EventArgs e)
        {
            // The checks run in order, and a failed check shows a message and returns with the
            // form still open. Values written to pTuner before that point stay written. SetTuner
            // and Init_Trcv are reached only when every check passes.
            int adresse = 0;

            // übernehme die Parameter
            try
            {
                // SelectedItem is null when the list has no selection, so ToString throws and the
                // port is stored as an empty string.
                Selected_Port_TRX1 = COM_List_TRX1.SelectedItem.ToString();
            }
            catch (Exception)
            {
                Selected_Port_TRX1 = ""; 
            }

            try
            {
                Selected_Port_TRX2 = COM_List_TRX2.SelectedItem.ToString();
            }
            catch (Exception)
            {
                Selected_Port_TRX2 = ""; 
            }


            try
            {
                Selected_Port_RCP1 = COM_List_RCP1.SelectedItem.ToString();
            }
            catch (Exception)
            {
                Selected_Port_RCP1 = ""; 
            }

            try
            {
                Selected_Port_RCP1B = COM_List_RCP1B.SelectedItem.ToString();
            }
            catch (Exception)
            {
                Selected_Port_RCP1B = "";
            }

            try
            {
                Selected_Port_RCP2 = COM_List_RCP2.SelectedItem.ToString();
            }
            catch (Exception)
            {
                Selected_Port_RCP2 = ""; 
            }
            

            // The transceiver, baud-rate and framing values come from the fields the
            // SelectedIndexChanged handlers maintain, not from the lists themselves.
            pTuner.Selected_Trcv = Selected_Trcv;
            pTuner.Selected_Port_TRX1 = Selected_Port_TRX1;
            pTuner.Selected_Port_TRX2 = Selected_Port_TRX2;
            pTuner.Selected_Port_RCP1 = Selected_Port_RCP1;
            pTuner.Selected_Port_RCP1B = Selected_Port_RCP1B;
            pTuner.Selected_Port_RCP2 = Selected_Port_RCP2;
            pTuner.Selected_Baudrate = Selected_Baudrate;
            pTuner.Selected_DataBits = Selected_DataBits;
            pTuner.Selected_Parity = Selected_Parity;
            pTuner.Selected_StopBits = Selected_StopBits;
            pTuner.Title = TBx_Title.Text;


            // IP-Adressen
            pTuner.SBC65_strIP = TBx_IpAddress.Text; 
            pTuner.SBC65_strPort = TBx_IpPort.Text;


            pTuner.TunerType = TunerType;


            // übernehme ICom-Adresse 
            if (ICAddress.Text.Length < 2)
            {
                // Fewer than two characters is refused, and the box is reset to "00".
                ICAddress.Text = "00"; 
                MessageBox.Show("ICOM-Adresse ungültig!");
                return;
            }
            string st = ICAddress.Text;
            // Only the first two characters count, upper-cased, and both must be hex digits.
            // Example: "7c5" becomes "7C", is written back to the box and parsed as 0x7C = 124;
            // "G1" is refused and the box is reset to "00".
            st = st.ToUpper().Substring(0, 2);
            if(st[0] >= '0' && st[0] <= '9' || st[0] >= 'A' && st[0] <= 'F')
            {
                if(st[1] >= '0' && st[1] <= '9' || st[1] >= 'A' && st[1] <= 'F')
                {
                    ICAddress.Text = st;
                    adresse = int.Parse(st, System.Globalization.NumberStyles.AllowHexSpecifier);
                }
                else
                {
                    ICAddress.Text = "00";
                    adresse = 0;
                    MessageBox.Show("ICOM-Adresse ungültig!");
                    return;
                }
            }
            else
            {
                ICAddress.Text = "00";
                adresse = 0;
                MessageBox.Show("ICOM-Adresse ungültig!");
                return;
            }

            pTuner.IcomAddress = adresse;


            // übernehme Timeout
            Timeout_XL = false;
            if(Chk_Timeout_XL.Checked)
            {
                Timeout_XL = true; 
            }
            pTuner.Timeout_XL = Timeout_XL; 


            // übernehme Control-Signal RTS (Schnittstelle TRX1)
            PinRTS = false;
            if (Chk_RTS.Checked)
            {
                PinRTS = true;
            }
            pTuner.PinRTS = PinRTS;

            
            // übernehme Option VFO B Synchronisation
            VFO_B_Sync = false;
            if (Chk_VFO_B_Sync.Checked)
            {
                VFO_B_Sync = true;
            }
            pTuner.VFO_B_Sync = VFO_B_Sync; 

            
            // Schnittstellen
            Only_Rec = false;
            // Only_Rec is set when the RCP 1 port text is longer than three characters. The
            // three-character "---" entry or an empty string leaves it false.
            if (Selected_Port_RCP1.Length > 3)
            {
                Only_Rec = true;
            }
            pTuner.Only_Rec = Only_Rec;


            // Tunertyp AT-515
            if (TunerType == 5)
            {
                // übernehme die maximale Anzahl an Impulsen
                try
                {
                pTuner.AT515_strMaxImpulse = Tbx_AT515_MaxImpulse.Text;
                // Convert.ToInt16 throws on empty, non-numeric or out-of-range text (outside
                // -32768 to 32767), and the catch then ends the whole method. The string on the
                // line above is assigned before the conversion, so it stays updated even when the
                // conversion fails.
                pTuner.AT515_MaxImpulse = Convert.ToInt16(Tbx_AT515_MaxImpulse.Text);


                // übernehme die Impulsfolgezeit der Schrittmotoren
                pTuner.AT515_strStpClock = Tbx_AT515_StpClock.Text;
                pTuner.AT515_StpClock = Convert.ToInt16(Tbx_AT515_StpClock.Text);
                }
                // ungültige Eingabe
                catch (Exception)
                {
                    MessageBox.Show("Eingabe unzulässig!");
                    return;
                }
            }


            // Intervall
            int tmp_interval = 0; 
            // An empty interval box leaves pTuner.Interval unchanged.
            if (Set_Interval.TextLength > 0)
            {
                try
                {
                    tmp_interval = Convert.ToInt32(Set_Interval.Text);
                }

                // ungültige Eingabe
                catch (Exception e1)
                {
                    // Only a FormatException ends the method. An OverflowException is caught
                    // silently, tmp_interval stays 0, and the clamp below raises it to 100.
                    if (e1 is FormatException)
                    {
                        MessageBox.Show("Eingabe unzulässig!");
                        return;
                    }
                }

                // Values below 100 become 100 and the box is rewritten. Example: "50" or "-5" is
                // stored as 100, while "250" is kept.
                if (tmp_interval < 100)
                {
                    tmp_interval = 100;
                    Set_Interval.Text = "100";
                }

                strgInterval = Set_Interval.Text;
                pTuner.Interval = tmp_interval;
            }


            // Hardware-Koppler
            // Es soll die HW-Koppler-Adresse verwendet werden 
            if (Cbx_AntSelection_HW.Checked)
            {
                // Upper-casing first lets lower-case input such as "b3" pass the letter checks as
                // "B3".
                Tbx_AntSelection_Bit_0.Text = Tbx_AntSelection_Bit_0.Text.ToUpper();
                Tbx_AntSelection_Bit_1.Text = Tbx_AntSelection_Bit_1.Text.ToUpper();
                Tbx_AntSelection_Bit_2.Text = Tbx_AntSelection_Bit_2.Text.ToUpper();
                Tbx_AntSelection_Bit_3.Text = Tbx_AntSelection_Bit_3.Text.ToUpper();


                // +++ Bit-Adressen prüfen +++
                if (Tbx_AntSelection_Bit_0.Text.Length != 2 ||
                    Tbx_AntSelection_Bit_1.Text.Length != 2 ||
                    Tbx_AntSelection_Bit_2.Text.Length != 2 ||
                    Tbx_AntSelection_Bit_3.Text.Length != 2)
                {
                    // All four addresses need exactly two characters. The boxes' MaxLength of 2
                    // already caps the length, so this mainly catches empty or one-character
                    // entries.
                    MessageBox.Show("Eine Bitadresse mit ungültiger Länge!");
                    return;
                }

                // Bit-Adresse 0..3 
                if ((Tbx_AntSelection_Bit_0.Text[0] == 'A' ||
                     Tbx_AntSelection_Bit_0.Text[0] == 'B' ||
                     Tbx_AntSelection_Bit_0.Text[0] == 'C' ||
                     Tbx_AntSelection_Bit_0.Text[0] == 'F' ||
                     Tbx_AntSelection_Bit_0.Text[0] == 'G') &&
                    (Tbx_AntSelection_Bit_0.Text[1] >= '0' &&
                     Tbx_AntSelection_Bit_0.Text[1] <= '7'))
                {
                    // An address passes when its first character is A, B, C, F or G and its second
                    // is a digit from 0 to 7, e.g. "C7". "D1" or "A8" fails, clears that stored
                    // address and reports its position counted from 1.
                    pTuner.AntSelection_Bit_0 = Tbx_AntSelection_Bit_0.Text;
                }
                else
                {
                    pTuner.AntSelection_Bit_0 = ""; 
                    MessageBox.Show("Antennenauswahl Bitadresse 1 fehlerhaft!");
                    return;
                }

                if ((Tbx_AntSelection_Bit_1.Text[0] == 'A' ||
                     Tbx_AntSelection_Bit_1.Text[0] == 'B' ||
                     Tbx_AntSelection_Bit_1.Text[0] == 'C' ||
                     Tbx_AntSelection_Bit_1.Text[0] == 'F' ||
                     Tbx_AntSelection_Bit_1.Text[0] == 'G') &&
                    (Tbx_AntSelection_Bit_1.Text[1] >= '0' &&
                     Tbx_AntSelection_Bit_1.Text[1] <= '7'))
                {
                    pTuner.AntSelection_Bit_1 = Tbx_AntSelection_Bit_1.Text;
                }
                else
                {
                    pTuner.AntSelection_Bit_1 = "";
                    MessageBox.Show("Antennenauswahl Bitadresse 2 fehlerhaft!");
                    return;
                }

                if ((Tbx_AntSelection_Bit_2.Text[0] == 'A' ||
                     Tbx_AntSelection_Bit_2.Text[0] == 'B' ||
                     Tbx_AntSelection_Bit_2.Text[0] == 'C' ||
                     Tbx_AntSelection_Bit_2.Text[0] == 'F' ||
                     Tbx_AntSelection_Bit_2.Text[0] == 'G') &&
                    (Tbx_AntSelection_Bit_2.Text[1] >= '0' &&
                     Tbx_AntSelection_Bit_2.Text[1] <= '7'))
                {
                    pTuner.AntSelection_Bit_2 = Tbx_AntSelection_Bit_2.Text;
                }
                else
                {
                    pTuner.AntSelection_Bit_2 = "";
                    MessageBox.Show("Antennenauswahl Bitadresse 3 fehlerhaft!");
                    return;
                }

                if ((Tbx_AntSelection_Bit_3.Text[0] == 'A' ||
                     Tbx_AntSelection_Bit_3.Text[0] == 'B' ||
                     Tbx_AntSelection_Bit_3.Text[0] == 'C' ||
                     Tbx_AntSelection_Bit_3.Text[0] == 'F' ||
                     Tbx_AntSelection_Bit_3.Text[0] == 'G') &&
                    (Tbx_AntSelection_Bit_3.Text[1] >= '0' &&
                     Tbx_AntSelection_Bit_3.Text[1] <= '7'))
                {
                    pTuner.AntSelection_Bit_3 = Tbx_AntSelection_Bit_3.Text;
                }
                else
                {
                    pTuner.AntSelection_Bit_3 = "";
                    MessageBox.Show("Antennenauswahl Bitadresse 4 fehlerhaft!");
                    return;
                }

                // Set to "1" only after all four addresses have passed.
                pTuner.AntSelection_Bits = "1";
            }
            // Die Antennenbezeichner und Koppleradressen
            // sollen nicht verändert werden
            else
            {
                // Auswahlverfahren "Hardware" wird ausgeschaltet und die Bit-Adressen gelöscht.
                pTuner.AntSelection_Bits = "0";
                pTuner.AntSelection_Bit_0 = "";
                pTuner.AntSelection_Bit_1 = "";
                pTuner.AntSelection_Bit_2 = "";
                pTuner.AntSelection_Bit_3 = "";
            }


            // Serielle Schnittstelle
            if(Cbx_AntSelection_COM.Checked)
            {
                try
                {
                    // With the serial option on, a missing port selection ends the method before
                    // anything about the serial option is stored.
                    Selected_Port_ANT = COM_List_ANT.SelectedItem.ToString();
                }
                catch (Exception)
                {
                    Selected_Port_ANT = "";
                    MessageBox.Show("Keine COM-Schnittstelle ausgewählt!", this.Name);
                    return;
                }

                pTuner.Selected_Port_ANT = Selected_Port_ANT;

                // Selected_Baudrate_ANT is only updated by its handler while Baudrate_List_ANT has a
                // selection.
                pTuner.Selected_Baudrate_ANT = Selected_Baudrate_ANT;

                pTuner.AntSelection_COM = "1";
            }
            else
            {
                pTuner.AntSelection_COM = "0";
                pTuner.Selected_Port_ANT = "";
                // Only the form's field is blanked here; pTuner.Selected_Baudrate_ANT keeps its
                // previous value.
                Selected_Baudrate_ANT = "";
            }

            // Antennenauswahl (Serielle Schnittstelle) - RTS
            if(Cbx_RTS_ANT.Checked)
            {
                pTuner.AntSelection_RTS = "1"; 
            }
            else
            {
                pTuner.AntSelection_RTS = "0";
            }

            // Antennbezeichner und Koppleradresse
            for(int i = 0; i < 99; i++)
            {
                // All 99 slots are cleared first, so a row deleted from the grid leaves its slot
                // empty instead of keeping its old name and coupler.
                pTuner.Ant_Bezeichner[i] = "";
                pTuner.Ant_Koppler[i] = 0; 
            }

            for(int i = 0; i < Grid_Koppler.Rows.Count; i++)
            {
                // The antenna number in column 0 becomes a 0-based slot index. An empty or
                // non-numeric number, or one outside 1-99, is refused with a message.
                int nr;
                if (!int.TryParse(Convert.ToString(Grid_Koppler.Rows[i].Cells[0].Value), out nr) || nr < 1 || nr > 99)
                {
                    MessageBox.Show("Eingegebene Antennennummer muss im Bereich 1 - 99 sein!");
                    return;
                }
                nr = nr - 1;

                // A null name ends the method, but an empty string passes. When two rows carry the
                // same number, the later row's name replaces the earlier one in that slot.
                if(Grid_Koppler.Rows[i].Cells[1].Value != null)
                {
                    pTuner.Ant_Bezeichner[nr] = Grid_Koppler.Rows[i].Cells[1].Value.ToString();
                }
                else
                {
                    MessageBox.Show("Antennenbezeichnung fehlt in Zeile " +
                                         Convert.ToString(nr + 1) + "!");
                    return;
                }

                // A row named exactly "untuned" (case-sensitive) needs no coupler and keeps the 0
                // from the clearing loop. Every other row must have a ticked column.
                if(Grid_Koppler.Rows[i].Cells[1].Value == null ||
                   !Grid_Koppler.Rows[i].Cells[1].Value.ToString().Equals("untuned"))
                {
                    bool isCheck = false;
                    // The first ticked column v gives coupler v-1, e.g. a tick in column 4 (header
                    // Koppler_3) stores 3. A cell whose Value is not a bool, such as an unset
                    // null, makes the cast throw, and the empty catch skips it.
                    for(int v = 2; v < Grid_Koppler.Columns.Count; v++)
                    {
                        DataGridViewCheckBoxCell checkCell =
                        (DataGridViewCheckBoxCell)Grid_Koppler.Rows[i].Cells[v];

                        try
                        {
                            isCheck = (Boolean)checkCell.Value;

                            if(isCheck == true)
                            {
                                pTuner.Ant_Koppler[nr] = v - 1;
                                break;
                            }
                        }
                        catch
                        {
                        }
                    }

                    // isCheck is still false only when no column was ticked, because the loop
                    // breaks as soon as it becomes true.
                    if(isCheck == false)
                    {
                        MessageBox.Show("Kopplerzuordnung fehlt in Zeile " +
                                         Convert.ToString(nr + 1) + "!");
                        return;
                    }
                }

            }

            pTuner.SBC65_strIP = TBx_IpAddress.Text;
            pTuner.SBC65_strPort = TBx_IpPort.Text;

            // FirstInit is set and SetTuner called before Init_Trcv. A return of 0 is the only
            // path that calls TunerConnect, sets DataChanged and closes the form. Any other value
            // keeps the dialog open, with the settings already written to pTuner.
            pTuner.Ant_Koppler_FirstInit = true;
            pTuner.SetTuner();
            if (pTuner.Init_Trcv() == 0)
            {
                pTuner.TunerConnect();
                pTuner.DataChanged = true; 
                this.Close();
            }
            else
            {
                MessageBox.Show("Initialisierunsgfehler, COM-Port nicht verfügbar!"); 
            }

        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Transceiver_List_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any transceiver other than exactly "PowerSDR" hides the second TRX port and the RCP
            // 1B port. Btn_Init_Click still reads both lists' selections while they are hidden.
            if (Transceiver_List.SelectedItem != null)
            {
                Selected_Trcv = Transceiver_List.SelectedItem.ToString();

                // PowerSDR
                if(Selected_Trcv.Equals("PowerSDR"))
                {
                    Lbl_COM_TRX2.Visible = true;
                    COM_List_TRX2.Visible = true;
                    Kom_COM_TRX2.Visible = true;
                    Lbl_Com_RCP1B.Visible = true;
                    COM_List_RCP1B.Visible = true; 
                }
                else
                {
                    Lbl_COM_TRX2.Visible = false;
                    COM_List_TRX2.Visible = false;
                    Kom_COM_TRX2.Visible = false;
                    Lbl_Com_RCP1B.Visible = false;
                    COM_List_RCP1B.Visible = false; 
                }

            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Baudrate_List_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The null check skips a cleared selection (index -1), so the field keeps its last
            // value; the other list handlers below follow the same rule.
            if (Baudrate_List.SelectedItem != null)
            {
                Selected_Baudrate = Baudrate_List.SelectedItem.ToString();
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Databit_List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Databit_List.SelectedItem != null)
            {
                Selected_DataBits = Databit_List.SelectedItem.ToString();
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Parity_List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Parity_List.SelectedItem != null)
            {
                Selected_Parity = Parity_List.SelectedItem.ToString();
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void StopBits_List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (StopBits_List.SelectedItem != null)
            {
                Selected_StopBits = StopBits_List.SelectedItem.ToString();
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Baudrate_List_ANT_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(Baudrate_List_ANT.SelectedItem != null)
            {
                Selected_Baudrate_ANT = Baudrate_List_ANT.SelectedItem.ToString(); 
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void RBtn_Christian_Click(object sender, EventArgs e)
        {
            // Types 1, 2 and 4 are set from Click handlers and types 3 and 5 from CheckedChanged.
            // Every type except 5 hides the AT-515 parameter group.
            TunerType = 1; 
            Gbx_AT515_Parameter.Visible = false; 
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void RBtn_AAG_Click(object sender, EventArgs e)
        {
            TunerType = 2;
            Gbx_AT515_Parameter.Visible = false;
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void RBtn_AT502_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when this button is unchecked, and the early return keeps
            // that from overwriting the type just chosen.
            if (!RBtn_AT502.Checked)
                return;
            TunerType = 3;
            Gbx_AT515_Parameter.Visible = false;
        }

        
        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void RBtn_Christian_LNO_Click(object sender, EventArgs e)
        {
            TunerType = 4; 
            Gbx_AT515_Parameter.Visible = false;
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void RBtn_AT515_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility follows the check state in both directions, but TunerType changes only
            // when the button becomes checked.
            Gbx_AT515_Parameter.Visible = RBtn_AT515.Checked;
            if (RBtn_AT515.Checked)
                TunerType = 5; 
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Cbx_ManualMode_CheckedChanged(object sender, EventArgs e)
        {
            // Acts on pTuner at once, without waiting for Btn_Init_Click, and Btn_End_Click does
            // not undo it.
            pTuner.Stp_ManualMode(Cbx_ManualMode.Checked);
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Cbx_AntSelection_HW_CheckedChanged(object sender, EventArgs e)
        {
            // The two selection methods exclude each other. Checking this box unchecks the serial
            // box, which raises that box's handler in turn; with both unchecked, both groups are
            // hidden.
            if(Cbx_AntSelection_HW.Checked)
            {
                Cbx_AntSelection_COM.Checked = false;
                Gbx_AntSelection_COM.Visible = false;

                Gbx_AntSelection_HW.Visible = true;
            }

            if(Cbx_AntSelection_HW.Checked == false &&
               Cbx_AntSelection_COM.Checked == false)
            {
                Gbx_AntSelection_COM.Visible = false;
                Gbx_AntSelection_HW.Visible = false;
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Cbx_AntSelection_COM_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the hardware handler: checking this box unchecks the hardware option and
            // shows only the serial group.
            if(Cbx_AntSelection_COM.Checked)
            {
                Cbx_AntSelection_HW.Checked = false;
                Gbx_AntSelection_HW.Visible = false;

                Gbx_AntSelection_COM.Visible = true;
            }

            if (Cbx_AntSelection_HW.Checked == false &&
               Cbx_AntSelection_COM.Checked == false)
            {
                Gbx_AntSelection_COM.Visible = false;
                Gbx_AntSelection_HW.Visible = false;
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Grid_Koppler_CellEndEdit(object sender,
                    DataGridViewCellEventArgs e)
        {
            // tmp stays 0 when the conversion throws, for example on letters or an empty cell, so
            // the range message also appears. Example: "ab" shows both messages, and "0" shows
            // only the range message.
            int tmp = 0; 

            // Only the antenna number column is checked. An invalid or out-of-range value is
            // reported but stays in the cell; Btn_Init_Click refuses it.
            if( e.ColumnIndex == 0 )
            {
                try
                {
                    tmp = Convert.ToInt16(
                           Grid_Koppler.Rows[e.RowIndex].Cells[0].Value.ToString());
                }
                catch
                {
                    MessageBox.Show("Eingegebene Antennennummer ungültig!"); 
                }

                if ( tmp > 99 || tmp < 1 )
                {
                    MessageBox.Show(
                     "Eingegebene Antennennummer muss im Bereich 1 - 99 sein!"); 
                }

                for(int i = 0; i < Grid_Koppler.Rows.Count; i++)
                {
                    // A duplicate number is cleared to "". A row left empty like this, or holding
                    // other text, matches no number here.
                    short other;
                    if(i != e.RowIndex &&
                       Int16.TryParse(Convert.ToString(Grid_Koppler.Rows[i].Cells[0].Value), out other) &&
                       other == tmp)
                    {
                        MessageBox.Show("Eingegebene Antennennummer bereits vorhanden!"); 
                        Grid_Koppler.Rows[e.RowIndex].Cells[0].Value = ""; 
                    }
                }
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Grid_Koppler_CurrentCellDirtyStateChanged(object sender,
                    EventArgs e)
        {
            // Committing on every dirty change makes a check-box click raise CellValueChanged at
            // once, instead of only when the cell loses focus. The one-coupler rule therefore
            // applies immediately.
            if (Grid_Koppler.IsCurrentCellDirty)
            {
                Grid_Koppler.CommitEdit(
                    DataGridViewDataErrorContexts.Commit);
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Grid_Koppler_CellValueChanged(object sender,
                   DataGridViewCellEventArgs e)
        {
            // Header cells (row index -1) and the number and name columns are ignored.
            if ( e.RowIndex < 0 || e.ColumnIndex < 2 )
            {
                return;
            }

            DataGridViewRow row = Grid_Koppler.Rows[e.RowIndex];

            int changedColIndex = e.ColumnIndex;


            // When a box is ticked, every other coupler column from 2 to 21 in that row is
            // cleared, so a row holds at most one tick. Those assignments raise this handler
            // again, but their false values skip the loop.
            if ((bool)((DataGridViewCheckBoxCell)row.Cells[changedColIndex]).Value)
            {
                for (int i = 2; i <= 21; i++)
                {
                    if ( i != changedColIndex )
                    {
                        ((DataGridViewCheckBoxCell)
                            row.Cells[i]).Value = false;
                    }
                }
            }


            Grid_Koppler.Invalidate();

        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Btn_Grid_AddLine_Click(object sender, EventArgs e)
        {
            // At most 99 rows, matching the 99 antenna slots.
            if (Grid_Koppler.Rows.Count < 99)
            {
                Grid_Koppler.Rows.Add();

                if (Grid_Koppler.Rows.Count == 1)
                {
                    // The first row always gets number 1 and the name "Antenne 1".
                    Grid_Koppler.Rows[Grid_Koppler.Rows.Count - 1]. Cells[0].
                        Value = Grid_Koppler.Rows.Count;

                    Grid_Koppler.Rows[Grid_Koppler.Rows.Count - 1].Cells[1].
                        Value = "Antenne " + Convert.ToString(Grid_Koppler.Rows.Count);
                }
                else 
                {
                    // A previous number that was cleared or is no number counts as its row's place.
                    short prev;
                    if (!Int16.TryParse(Convert.ToString(Grid_Koppler.Rows[Grid_Koppler.Rows.Count-2].Cells[0].Value), out prev))
                        prev = (short)(Grid_Koppler.Rows.Count - 1);

                    // Example: a previous number 7 gives 8 and "Antenne 8". A previous 99 gives
                    // 100, which Btn_Init_Click refuses. With three rows after the add and the
                    // second row cleared, prev becomes 2 and the new row gets 3.
                    Grid_Koppler.Rows[Grid_Koppler.Rows.Count - 1].Cells[0].
                        Value = prev+1;

                    Grid_Koppler.Rows[Grid_Koppler.Rows.Count - 1].Cells[1].
                        Value = "Antenne " + (prev + 1);
                }
            }
            else
            {
                MessageBox.Show("Maximale Anzahl der Antennen erreicht!"); 
            }
        }


        // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ //


        private void Btn_Grid_DeleteLine_Click(object sender, EventArgs e)
        {
            if (Grid_Koppler.Rows.Count > 0)
            {
                // Removes the row holding the current cell, which is not necessarily the last one;
                // the numbers of the remaining rows are left as they are.
                Grid_Koppler.Rows.RemoveAt(Grid_Koppler.CurrentRow.Index);
            }
        }


    }
}
