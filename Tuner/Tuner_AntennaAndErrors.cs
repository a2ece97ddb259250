/*
 * Reads antenna-selection frames from a second serial port, loads the matching antenna/coupler
 * parameter file and shows at most one error at a time on the form. Ant_COM_Port_DataReceived
 * assembles bytes into 10-byte frames that start with 'A' and parses the antenna number. When that
 * number changes, it calls AntKoppler_Init to find the file and queue InitAtFileLoad on the UI
 * thread. It then calls AntKoppler_Text to show the selection and restart a 2-second timer; if
 * that timer fires, error 35 is raised. All errors pass through ErrorMessage_Text, which marshals
 * to the UI thread and latches the first error in Last_ErrorCode until that same code is reset.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Media;
using System.IO.Ports;

namespace Tuner
{
    public partial class Tuner : Form
    {
        // Antennenauswahl über die 2. RS232-Schnittstelle (Antennenports definieren anwendernah)
        private void Ant_COM_Port_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Everything in the handler is wrapped so that any exception (closed port, bad index,
            // failed conversion) is swallowed; the handler just ends, and the next DataReceived
            // event continues from the saved frame offset.
            try
            {

                int i;
                // Reads exactly the bytes available at this moment; a frame may arrive split over
                // several events, which is why the partial frame and its offset live in the fields
                // Ant_MessageArray and Ant_MessageOffset rather than in locals.
                int iByteCount = Ant_COM_Port.BytesToRead;
                byte[] Byte_Buffer = new byte[iByteCount];
                Ant_COM_Port.Read(Byte_Buffer, 0, iByteCount);

                // An event with no bytes available changes nothing.
                if (iByteCount > 0)
                {
                    // Any incoming data clears the data errors 27–31 and the timeout 35;
                    // ErrorMessage_Text only clears when the code matches the error currently
                    // shown, so at most one of these calls has an effect.
                    ErrorMessage_Text(27, "", true); // Datenfehler
                    ErrorMessage_Text(28, "", true); // Datenfehler
                    ErrorMessage_Text(29, "", true); // Datenfehler
                    ErrorMessage_Text(30, "", true); // Datenfehler
                    ErrorMessage_Text(31, "", true); // Datenfehler
                    ErrorMessage_Text(35, "", true); // Timeout Antennenauswahl

                    for (int Byte_Offset = 0; Byte_Offset < iByteCount; Byte_Offset++)
                    {
                        // The capacity check comes before the 'A' test, so a byte arriving with
                        // the offset already at capacity reports error 27 even if it is an 'A';
                        // the return also drops the remaining bytes of this read.
                        if (Ant_MessageOffset >= Ant_MessageArray.Length)
                        {
                            Ant_MessageOffset = 0;
                            ErrorMessage_Text(27, "", false); // Datenfehler - Datenstring für Antennenauswahl zu lang
                            return;
                        }

                        // An 'A' byte always restarts the frame at offset 0, so 'A' marks a frame
                        // start. If position 0 holds anything else, the frame can never complete
                        // and grows until error 27 resets it.
                        if (Byte_Buffer[Byte_Offset] == 'A') Ant_MessageOffset = 0;
                        Ant_MessageArray[Ant_MessageOffset] = Byte_Buffer[Byte_Offset];
                        Ant_MessageOffset++;

                        // A frame is complete when it starts with 'A' and exactly 10 bytes have
                        // been collected; the offset stays at 10 afterwards, so the next frame
                        // relies on its own leading 'A' to restart.
                        if (Ant_MessageArray[0] == 'A' && Ant_MessageOffset == 10)
                        {
                            // The 10 bytes are decoded as UTF-8 text, e.g. "Antenne 05".
                            Ant_Last_Select = System.Text.Encoding.UTF8.GetString(Ant_MessageArray, 0, 10);

                            // The text must split on spaces into exactly two parts: "Antenne 05"
                            // gives "Antenne" and "05". A text with no space or with two or more
                            // spaces is rejected with error 28, and the partial frame is
                            // discarded.
                            if (Ant_Last_Select.Split(' ').Count() <= 1 || Ant_Last_Select.Split(' ').Count() > 2)
                            {
                                ErrorMessage_Text(28, "", false); // Datenfehler - Datenstring für Antennenauswahl enthält kein Leerzeichen
                                Ant_MessageOffset = 0;
                                return;

                            }
                            try
                            {
                                // Convert.ToInt16 turns the second part into the number ("05"
                                // gives 5); a non-numeric or overflowing part throws and ends in
                                // the catch below as error 30.
                                i = Convert.ToInt16(Ant_Last_Select.Split(' ').ElementAt(1));

                                // Only 1 to 99 is accepted, matching the two-digit ".Axx"
                                // extension searched for in AntKoppler_Init; "-3" or "00" gives
                                // error 29.
                                if (i < 1 || i > 99)
                                {
                                    ErrorMessage_Text(29, "", false); // Datenfehler - Antennennummer außerhalb des zulässigen Bereiches
                                    Ant_MessageOffset = 0;
                                    i = 0;
                                    return;
                                }
                            }
                            catch
                            {
                                ErrorMessage_Text(30, "", false);  // Datenfehler - Antennennummer kann nicht ermittelt werden
                                Ant_MessageOffset = 0;
                                i = 0;
                                return;
                            }

                            // Only a changed antenna number loads a new parameter file; a repeat
                            // of the current number goes to the else branch.
                            if (i != Ant_Last_AntNr)
                            {
                                // AntKoppler_Init returns true as soon as a matching file is found
                                // and its load is queued; the load itself runs later on the UI
                                // thread and may not have run when the following lines execute.
                                if (AntKoppler_Init(i, Ant_Koppler_Nr) == true)
                                {
                                    // Antenna numbers are 1-based while Ant_Koppler and
                                    // Ant_Bezeichner are indexed from 0, so antenna 5 reads entry
                                    // 4.
                                    Ant_Koppler_Nr = Ant_Koppler[i-1];
                                   
                                    // A coupler number outside 1–20 is accepted only when the
                                    // antenna's label is exactly "untuned" (case-sensitive).
                                    // Otherwise error 31 shows the bad number, and the display,
                                    // the timer and the sAnt fields are left unchanged.
                                    if ((Ant_Koppler_Nr < 1 || Ant_Koppler_Nr > 20) && Ant_Bezeichner[i-1].Equals("untuned") == false)
                                    {
                                        ErrorMessage_Text(31, System.Convert.ToString(Ant_Koppler_Nr), false);  //Kopplerfehler
                                        return;
                                    }

                                    // When AntSelection_RTS is "1", " RTS" follows the port name;
                                    // both branches also restart the 2-second timeout through
                                    // AntKoppler_Text.
                                    if (AntSelection_RTS.Equals("1"))
                                      AntKoppler_Text(Selected_Port_ANT + " RTS, " + Ant_Last_Select + ", Koppler " + Convert.ToString(Ant_Koppler_Nr)); // "COM1 RTS, Antenne 1, Koppler 1", "COM5 RTS, Standard Antenne" etc
                                    else
                                      AntKoppler_Text(Selected_Port_ANT + ", " + Ant_Last_Select + ", Koppler " + Convert.ToString(Ant_Koppler_Nr));

                                    // The selected antenna and coupler are kept as decimal
                                    // strings, e.g. "5" and "3".
                                    sAnt_Nr = Convert.ToString(i);
                                    sAnt_Koppler_Nr = Convert.ToString(Ant_Koppler_Nr);
                                }
                                else i = Ant_Last_AntNr;
                            }
                            else
                            {
                                // A repeated antenna number counts as a successful selection, so
                                // the file errors 33 and 34 left by an earlier failed search are
                                // cleared here.
                                ErrorMessage_Text(33, "", true);
                                ErrorMessage_Text(34, "", true);
                                // The same antenna again is data too: the 2 s timeout starts anew.
                                this.BeginInvoke(new EventHandler(delegate { Timer_ANT_Timeout.Enabled = false; Timer_ANT_Timeout.Enabled = true; }));
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Shows the selection text, restarts the timeout and advances a four-step activity
        /// indicator, all posted with BeginInvoke so the serial thread does not wait for the UI.
        /// </summary>
        private void AntKoppler_Text(string _AntKoppler_Text) 
        {
            this.BeginInvoke(new EventHandler(delegate
            {
                TBx_AntKoppler.Text = _AntKoppler_Text;

                // Disabling before enabling restarts the count, so the timeout measures 2000 ms
                // from the latest accepted selection rather than from the first.
                Timer_ANT_Timeout.Enabled = false;
                Timer_ANT_Timeout.Interval = 2000; //ms
                Timer_ANT_Timeout.Enabled = true;

                // Ant_Rec_Control cycles 0→1→2→3→0, showing "|", "/", "----" and "\" in turn, so
                // each accepted frame visibly moves the indicator; a value outside 0–3 leaves both
                // the text and the counter unchanged.
                switch (Ant_Rec_Control)
                {

                    case 0:
                        {
                            TBx_Ant_Rec_Control.Text = "|";
                            Ant_Rec_Control++;
                            break;
                        }
                    case 1:
                        {
                            TBx_Ant_Rec_Control.Text = "/";
                            Ant_Rec_Control++;
                            break;
                        }
                    case 2:
                        {
                            TBx_Ant_Rec_Control.Text = "----";
                            Ant_Rec_Control++;
                            break;
                        }
                    case 3:
                        {
                            TBx_Ant_Rec_Control.Text = "\\";
                            Ant_Rec_Control = 0;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

            }));
        }

        /// <summary>
        /// Looks for the parameter file of antenna _Ant_Nr below the folder of DataFile_Path and,
        /// if one is found, queues InitAtFileLoad for it on the UI thread. It returns false when
        /// nothing is found or the search throws, and true otherwise.
        /// </summary>
        private bool AntKoppler_Init(int _Ant_Nr, int _AntKoppler_Nr)
        {
            List<string> Ant_DataFiles = new List<string>();

            try
            {
                // Clears a previously shown file error 33 or 34 before searching again.
                ErrorMessage_Text(33, "", true); // Datei nicht gefunden
                ErrorMessage_Text(34, "", true); // Datei nicht gefunden                

                string dirPath = Path.GetDirectoryName(DataFile_Path);
                // All subfolders are searched for names matching "*.dat*", and a file is kept only
                // if its last extension is exactly ".A" plus the two-digit number. For antenna 5,
                // "Koppler.dat.A05" qualifies. The comparison is case-sensitive, so ".a05" does
                // not match.
                Ant_DataFiles = Directory.GetFiles(dirPath, "*.dat*", SearchOption.AllDirectories).Where(file => new string[] { ".A" + _Ant_Nr.ToString("D2") }.Contains(Path.GetExtension(file))).ToList();

                // With no match, error 33 names the pattern that was searched, e.g. "*.A05".
                if (Ant_DataFiles.Count < 1) 
                {
                    ErrorMessage_Text(33, "*.A" + _Ant_Nr.ToString("D2"), false); // Datei nicht gefunden
                    return false;
                }

            }
            catch
            {
                // Any exception during the search, such as a missing folder, a null or invalid
                // path or denied access, is reported as error 34.
                ErrorMessage_Text(34, "", false);       //Fehler bei der Suche nach Parameterdatei in Antennenauswahl
                return false;
            }

            // nach einem Thread-übergreident Befehl wird auf dem Stack ein Befehl gesetzt der durch die aufrufende Applikation 
            // bearbeitet wird, aber nicht sofort, hierbei wird ein Modal-Dialogfenster durch den Stack häufig nicht erkannt,
            // d.h. der Timer der Applikation macht weiter bevor hier die aktuellen Laufzeitparameter aktualisiert werden, 
            // dies hat Einfluss auf die Timertask und führt zu Funktionsstörungen.

            this.BeginInvoke(new EventHandler(delegate
            {
                // Ant_DataFiles is captured by the delegate and read only when the UI thread runs
                // it; which file counts as first depends on the order the file system returns.
                InitAtFileLoad(Ant_DataFiles[0], Ant_DataFile_Path, _Ant_Nr); // verwendet die (erste je nach Ordermstruktur kann die 1. Datei unterschiedlich sein) passende Datei, die anderen sind für andere Rechner-Hardwaresysteme gedacht                       
            }));

            // True only means that a file was found and its load queued, not that loading
            // succeeded.
            return true;
        }

        /// <summary>
        /// Fires 2000 ms after the last accepted or repeated selection. Stopping the timer first
        /// raises error 35 once, instead of every interval, until new selection data restarts it.
        /// </summary>
        private void Timer_ANT_Timeout_Tick(object sender, EventArgs e)
        {
            Timer_ANT_Timeout.Enabled = false;
            ErrorMessage_Text(35, "", false); // Timeout Antennenauswahl
        }

        // Antennenauswahl über die 2. RS232-Schnittstelle (Antennenports definieren anwendernah)

        private static byte[] IntToBCD(int input)
        {
            // Accepts 0–9999 only; anything else throws ArgumentOutOfRangeException.
            if (input > 9999 || input < 0)
                throw new ArgumentOutOfRangeException("input");

            // Peels off decimal digits from the most significant one down: 1234 gives 1, 2, 3, 4.
            int Thousands = input / 1000;
            input -= Thousands * 1000;
            int Hundreds = input / 100;
            input -= Hundreds * 100;
            int Tens = input / 10;
            input -= Tens * 10;
            int Ones = input;

            byte[] BCD_Digits = new byte[] { (byte)Thousands, (byte)Hundreds, (byte)Tens, (byte)Ones };

            // OR-ing 0x30 onto a digit 0–9 gives its ASCII character, so 1234 becomes the bytes of
            // "1234" and 7 becomes "0007".
            for (int Digit = 0; Digit < BCD_Digits.Count(); Digit++)
                BCD_Digits[Digit] = Convert.ToByte(BCD_Digits[Digit] | 0x30); // ASCII-Ziffer

            return BCD_Digits;
        }

        /// <summary>
        /// Passes the code currently shown, so the button always clears the displayed error.
        /// </summary>
        private void Btn_ErrorReset_Click(object sender, EventArgs e)
        {
            ErrorMessage_Text(Last_ErrorCode, "", true);
        }

        /// <summary>
        /// Shows or clears a single latched error. A reset call clears only if Error_Code matches
        /// the code shown. A show call takes effect only when no error is shown (Last_ErrorCode 0)
        /// and the code is at least 1, so later errors are ignored until the shown one is reset.
        /// </summary>
        private void ErrorMessage_Text(int Error_Code, string AddString, bool Error_Reset)    // Darstellung im auf unterschiedlichem Thread - ErrorWaringText = i.d.R STA-Thread
        {
            // Calls from the serial or timer threads re-enter this method on the UI thread through
            // Invoke, which waits until the display has been updated.
            if (this.InvokeRequired)
            {
                this.Invoke(new ErrorMessage_Cb(ErrorMessage_Text), new object[] { Error_Code, AddString, Error_Reset });
                return;
            }

            // Example: with 35 shown, a reset for 27 does nothing, while a reset for 35 hides the
            // panels, sets Last_ErrorCode back to 0 and empties Warnings.
            if (Last_ErrorCode == Error_Code && Error_Reset)
            {
                TBx_Warnung.Visible = false;
                Tbx_ErrorMessage.Visible = false;
                Last_ErrorCode = 0;
                Warnings = "";
                Btn_ErrorReset.Visible = false;              

                // The MiniViewDlg window is kept on top only while an error is shown.
                if (MiniViewDlg.TopMost)
                 {
                     MiniViewDlg.TopMost = false;
                 }               
            }
            else
            {
                // Codes without a case below still latch and show the panels, with whatever text
                // those boxes already contain.
                if (Last_ErrorCode == 0 && Error_Code >= 1 && !Error_Reset)
                {
                    Last_ErrorCode = Error_Code;

                    Tbx_ErrorMessage.Visible = true;
                    TBx_Warnung.Visible = true;
                    TBx_Warnung.BackColor = Color.Red;
                    TBx_Warnung.ForeColor = Color.Yellow;
                    Btn_ErrorReset.Visible = true;

                    if (!MiniViewDlg.TopMost)
                    {
                        MiniViewDlg.TopMost = true;
                    }

                    // Each code sets a short headline and a detailed message; AddString is
                    // inserted only for codes 4, 6, 7, 18, 31 and 33.
                    switch (Error_Code)  // selbstbeschreibend ;o)
                    {
                        case 1:
                            {
                                TBx_Warnung.Text = "Initialisierungsfehler!";
                                Tbx_ErrorMessage.Text = ("1 Fehler: InitAtFileLoad");
                                break;
                            }
                        case 2:
                            {
                                TBx_Warnung.Text = "Datei Ladefehler!";
                                Tbx_ErrorMessage.Text = ("2 Fehler: Btn_Load_Click");
                                break;
                            }
                        case 3:
                            {
                                TBx_Warnung.Text = "TRX Daten fehlerhaft!";
                                Tbx_ErrorMessage.Text = ("3 Fehler: COM_Interval_Tick");
                                break;
                            }
                        case 4:
                            {
                                TBx_Warnung.Text = "Tuner Parameter-Datei nicht vorhanden!";
                                Tbx_ErrorMessage.Text = ("4 Tuner Parameter-Datei: " + AddString + " nicht vorhanden!");
                                break;
                            }
                        case 5:
                            {
                                TBx_Warnung.Text = "Parameterfehler in Zeile 14!";
                                Tbx_ErrorMessage.Text = ("5 Fehler: Load_File, Case 13");
                                break;
                            }
                        case 6:
                            {
                                TBx_Warnung.Text = "Dateifehler Kopplerdaten!";
                                Tbx_ErrorMessage.Text = ("6 Kopplerdaten-Datei: " + AddString + " nicht vorhanden!");
                                break;
                            }
                        case 7:
                            {
                                TBx_Warnung.Text = "Fehler in Kopper Datendatei!";
                                Tbx_ErrorMessage.Text = ("7 Kopplerdaten-Datei Fehler in Zeile: " + AddString);
                                break;
                            }
                        case 8:
                            {
                                TBx_Warnung.Text = "Antennenauswahl unzulässig!";
                                Tbx_ErrorMessage.Text = ("8 Antennennummer im Dateinamen nicht zulässig!");
                                break;
                            }
                        case 9:
                            {
                                TBx_Warnung.Text = "Fehler in Datentabelle!";
                                Tbx_ErrorMessage.Text = "9 Fehler: Grid_Tuner_CellClick";
                                break;
                            }
                        case 10:
                            {
                                TBx_Warnung.Text = "Kommunikationsfehler mit Tuner!";
                                Tbx_ErrorMessage.Text = "10 Fehler: TunerConnect";
                                break;
                            }
                        case 11:
                            {
                                TBx_Warnung.Text = "Kommunikationsfehler mit Tuner!";
                                Tbx_ErrorMessage.Text = "11 Der Tuner-Koppler kann nach mehreren Versuchen (Ping) nicht erreicht werden";
                                break;
                            }
                        case 12:
                            {
                                TBx_Warnung.Text = "Kommunikationsfehler mit Tuner!";
                                Tbx_ErrorMessage.Text = "12 Fehler: Ping_Tuner";
                                break;
                            }
                        case 13:
                            {
                                TBx_Warnung.Text = "Kommunikationsfehler mit Tuner!";
                                Tbx_ErrorMessage.Text = "13 Fehler: Ping_Tuner, Set MiniViewToTopMost";
                                break;
                            }
                        case 14:
                            {
                                TBx_Warnung.Text = "Fehler in der Datenaufbereitung!";
                                Tbx_ErrorMessage.Text = "14 Fehler: SBC65_SendMessage 'L'";
                                break;
                            }
                        case 15:
                            {
                                TBx_Warnung.Text = "Fehler in der Datenaufbereitung!";
                                Tbx_ErrorMessage.Text = "15 Fehler: SBC65_SendMessage 'C'";
                                break;
                            }
                        case 16:
                            {
                                TBx_Warnung.Text = "Fehler in der Datenaufbereitung!";
                                Tbx_ErrorMessage.Text = "16 Fehler: SBC65_SendMessage 'AUX'";
                                break;
                            }
                        case 17:
                            {
                                TBx_Warnung.Text = "Fehler in der Datenaufbereitung!";
                                Tbx_ErrorMessage.Text = "17 Fehler: SBC65_SendMessage 'Antenna'";
                                break;
                            }
                        case 18:
                            {
                                TBx_Warnung.Text = "Fehler in der Datenaufbereitung!";
                                Tbx_ErrorMessage.Text = "18 Fehler: Log " + AddString;
                                break;
                            }
                        case 19:
                            {
                                TBx_Warnung.Text = "Datenfehler!";
                                Tbx_ErrorMessage.Text = "19 Fehler: Val_L_Leave";
                                break;
                            }
                        case 20:
                            {
                                TBx_Warnung.Text = "Datenfehler!";
                                Tbx_ErrorMessage.Text = "20 Fehler: Val_C_Leave";
                                break;
                            }
                        case 21:
                            {
                                TBx_Warnung.Text = "Datenfehler!";
                                Tbx_ErrorMessage.Text = "21 Fehler: Val_AUX_Leave";
                                break;
                            }
                        case 22:
                            {
                                TBx_Warnung.Text = "Tuner-Störung!";
                                Tbx_ErrorMessage.Text = "22 Referenzieren des Schrittmotors dauert zu lange!";
                                break;
                            }
                        case 23:
                            {
                                TBx_Warnung.Text = "Ressourcenfehler!";
                                Tbx_ErrorMessage.Text = "23 Schnittstelle für Antennenauswahl ist nicht verfügbar!";
                                break;
                            }
                        case 24:
                            {
                                TBx_Warnung.Text = "Ressourcenfehler!";
                                Tbx_ErrorMessage.Text = "24 Schnittstelle für Antennenauswahl ist nicht verfügbar!";
                                break;
                            }
                        case 25:
                            {
                                TBx_Warnung.Text = "Ressourcenfehler!";
                                Tbx_ErrorMessage.Text = "25 Schnittstelle für Antennenauswahl konnte nicht geöffnet werden!";
                                break;
                            }
                        case 26:
                            {
                                TBx_Warnung.Text = "Ressourcenfehler!";
                                Tbx_ErrorMessage.Text = "26 Schnittstelle für Antennenauswahl kann nicht intialisiert werden!";
                                break;
                            }
                        case 27:
                            {
                                TBx_Warnung.Text = "Datenfehler!";
                                Tbx_ErrorMessage.Text = "27 Datenstring für Antennenauswahl zu lang!";
                                break;
                            }
                        case 28:
                            {
                                TBx_Warnung.Text = "Datenfehler!";
                                Tbx_ErrorMessage.Text = "28 Datenstring für Antennenauswahl enthält kein Leerzeichen!";
                                break;
                            }
                        case 29:
                            {
                                TBx_Warnung.Text = "Datenfehler!";
                                Tbx_ErrorMessage.Text = "29 Antennennummer außerhalb des zulässigen Bereiches!";
                                break;
                            }
                        case 30:
                            {
                                TBx_Warnung.Text = "Datenfehler!";
                                Tbx_ErrorMessage.Text = "30 Antennennummer kann nicht ermittelt werden!";
                                break;
                            }
                        case 31:
                            {
                                TBx_Warnung.Text = "Datenfehler!";
                                Tbx_ErrorMessage.Text = "31 Kopplerauswahl '" + AddString + "' ungültig oder für die angeforderte Antennennummer keine Antenne / Koppler in der Liste";
                                break;
                            }
                        case 32:
                            {
                                TBx_Warnung.Text = "Kein Abstimmbereich in Tabelle gefunden!";
                                Tbx_ErrorMessage.Text = "32 TRX Frequenzbereich in der Tabelle nicht vorhanden!";
                                break;
                            }
                        case 33:
                            {
                                TBx_Warnung.Text = "Datei nicht vorhanden!";
                                Tbx_ErrorMessage.Text = "33 Datei '" + AddString + "' kann nicht gefunden werden";
                                break;
                            }
                        case 34:
                            {
                                TBx_Warnung.Text = "Datei nicht vorhanden!";
                                Tbx_ErrorMessage.Text = "34 Fehler beim Suchen der Parameterdatei für die Antennen/Kopplerumschaltung";
                                break;
                            }
                        case 35:
                            {
                                TBx_Warnung.Text = "Timeout Antennenauswahl!";
                                Tbx_ErrorMessage.Text = "35 keine Daten (Antennennummer) von der Schnittstelle für die Antennenauswahl. Rechner inaktiv?";
                                break;
                            }
                        default:
                            break;
                    }
                          // Warnings keeps a copy of the headline text; the reset branch empties
                          // it again.
                          Warnings = TBx_Warnung.Text;

                    if (!MiniViewDlg.TopMost)
                    {
                        MiniViewDlg.TopMost = true;
                    }
                }                
            }
        }                        

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit Dispose, not when
            // called from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
