/*
 * Runs the main tuner window. On each COM_Interval tick it reads the transceiver's VFO data
 * through CAT_DLL, looks up the active frequency in the Grid_Tuner table and passes the matching
 * row to GridToSlider. At start-up the constructor reads the data file path from Tuner.ini beside
 * the executable. Tuner_Load then opens MiniView while this form stays hidden until Show_TunerMain
 * toggles it. Init_Trcv opens the serial ports from the Selected_* settings and restarts polling,
 * and InitAtFileLoad loads a data file, derives the antenna number from its extension and rebinds
 * the UDP client. Polling pauses while the modal Setup dialog is open, and unsaved changes are
 * offered for saving before loading another file or exiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Serial_CAT;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.Drawing;
using System.Runtime;
namespace Tuner
{
    public partial class Tuner : Form
    {
        /// <summary>
        /// Serial CAT access to the transceiver: port lists at construction, port opening in
        /// Init_Trcv and the per-tick frequency and status data.
        /// </summary>
        private CAT_DLL CAT = new CAT_DLL();
        private Setup SetupDlg;
        private MiniView MiniViewDlg;

        /// <summary>
        /// Win32 INI-file writer; the reading counterpart below is what the constructor uses to
        /// fetch the data file path from Tuner.ini.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Win32 INI-file reader: copies the value of section/key into retVal, up to size
        /// characters, or copies def when the key is absent.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
            string section,
            string key,
            string def,
            StringBuilder retVal,
            int size,
            string filePath);

        private delegate void MethodInvoker_IT(IAsyncResult ar);
        private delegate void ErrorMessage_Cb(int Error_Code, string AddString, bool Error_Reset);

        /// <summary>
        /// Argument block for CAT.InitializeSerialPort; Init_Trcv fills slots 0 to 14 in a fixed
        /// order (port, baud, data bits, parity, stop bits, RTS flag, transceiver, interval,
        /// timeout, ICOM address, receive-only, RCP and second ports).
        /// </summary>
        string[] CAT_Init = new string[16];
        /// <summary>
        /// Window position remembered when the main form is hidden; (-1,-1) means it has never been
        /// shown, so Show_TunerMain places it at (10,10) the first time.
        /// </summary>
        private Point LastPoint = new Point(-1, -1);
        private Point Ctrl_Position = new Point(0, 0);
        private string IniPath;
        private string LogPath;
        /// <summary>
        /// Receives the INI value; its capacity of 32767 matches the size passed to
        /// GetPrivateProfileString, so the call cannot write past the buffer.
        /// </summary>
        private StringBuilder Tuner_FilePath = new StringBuilder(32767);

        public bool Only_Rec = true;
        public int Interval = 100;
        /// <summary>
        /// Frequency of the last grid lookup. -1 never matches a real reading, so the first tick
        /// after start or after a lost connection always searches the grid.
        /// </summary>
        private double LastFrequencyDbl = -1;
        public string[] Ports;
        public string[] Baudrate;
        public string[] Trcv;
        public string[] Databits;
        public string[] Parity;
        public string[] Stopbits;

        public int       TunerType = 1;
        /// <summary>
        /// Row picked on the previous lookup; the AAG100 sequence and the CurrentCell move run only
        /// when the found row differs from this one.
        /// </summary>
        private int      LastGridLine = -1;
        /// <summary>
        /// Per-tick transceiver data from CAT.Get_TrcvData: index 0 is VFO A, 3 the link status
        /// ("connected"), 4 VFO B and 5 the transmitting VFO ("A" or "B").
        /// </summary>
        private string[] FMod = new string[8];
        /// <summary>
        /// Full path of the loaded grid data file; its extension also encodes the antenna number
        /// read in InitAtFileLoad.
        /// </summary>
        private string   DataFile_Path = string.Empty;
        public string    Title;
        public string    Selected_Trcv;
        public string    Selected_Port_TRX1;
        public string    Selected_Port_TRX2;
        public string    Selected_Port_RCP1;
        public string    Selected_Port_RCP1B;
        public string    Selected_Baudrate;
        public string    Selected_DataBits;
        public string    Selected_Parity;
        public string    Selected_StopBits;
        public string    strgIcomAdr;
        public string    strgInterval;
        public string    strgPinRTS;
        public string    strgTuner_IP_Port;
        public string strgVFO_B_Sync;
        public string Selected_Port_RCP2;
        public string    strgTimeout_XL;
        public string    strgAT515_Rotation;
        public string    strgAT515_MaxImpulse;
        public string    strgAT515_StpClock;
        public string    Selected_Port_ANT;
        public string    Selected_Baudrate_ANT;
        public string    AntSelection_Bit_0;
        public string    AntSelection_Bit_1;
        public string    AntSelection_Bit_2;
        public string    AntSelection_Bit_3;
        public int       IcomAddress;
        public bool      PinRTS;
        public bool      VFO_B_Sync;
        public bool      Timeout_XL;

        private string[] Keywords = { "Title", "Transceiver", "ComPort_TRX",   "Baudrate", "Databits", "Parity", "Stopbits", "ICOM-Address", "Interval",
                                      "PinRST",  "ComPort_RCP", "Tuner_IP",    "Tuner_Port", "MiniView", "TunerType", "VFO_B_Sync", "ComPort_RCP2", "Timeout_XL",
                                      "Rotation", "MaxImpulse", "StpClock",    "Ant_Bits",   "ComPort_ANT" , "ComPort_TRX2" ,"ComPort_RCPB"};

        private double        ActFrequencyDbl = 0.0;

        public UdpClient      SBC65_Client;
        private IPEndPoint    Tuner_ep;
        private int           Ping_Counter;

        public bool           TRX_Comms;
        public bool           Tuner_Comms;

        public string         sFrequency_A;
        public string         sFrequency_B;
        public bool           TX_VFO_A;
        public bool           TX_VFO_B;

        public int            MiniView_PointX;
        public int            MiniView_PointY;
        public int            MiniView_SizeX;
        public int            MiniView_SizeY;
        public int            deskHeight;
        public int            deskWidth;

        public bool           DataChanged;

        DataGridViewCellStyle DGStyle = new DataGridViewCellStyle();

        /// <summary>
        /// Last slider positions; -1 marks that no position has been recorded yet.
        /// </summary>
        private int Slider_L_LastValue   = -1;
        private int Slider_C_LastValue   = -1;
        private int Slider_AUX_LastValue = -1;

        private StringBuilder SBC65_IP   = new StringBuilder();          //IP-Adresse SBC65
        public string         SBC65_strIP = "10.1.0.1";

        private string        SBC65_strIP_Act = "10.1.0.1";

        private StringBuilder SBC65_Port = new StringBuilder();         //Port
        public string         SBC65_strPort = "54123";
        /// <summary>
        /// UDP port the SBC65 client binds to in InitAtFileLoad; if another process holds it, the
        /// bind throws and the port-busy message is shown.
        /// </summary>
        private int           SBC65_IntPort = 54123;   

        //ping 
        private System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
        private int       Ping_MaxCount  = 5;
        /// <summary>
        /// Ping timeout passed to Ping_Tuner on every COM_Interval tick while a UDP client exists;
        /// Ping_MaxCount is what Ping_Counter is reset to after each (re)initialisation.
        /// </summary>
        private int       Ping_Timeout   = 400;        

        private byte[]    SBC65MessA  = new byte[29];
        private byte[]    SBC65MessB  = new byte[34];
        private byte[]    SBC65MessC1 = new byte[14];
        private byte[]    SBC65MessC2 = new byte[4];
        private byte[]    SBC65MessF  = new byte[54];
        private byte[]    SBC65MessG1 = new byte[4];
        private byte[]    SBC65MessG2 = new byte[4];
        private byte[]    SBC65MessClk= new byte[4];
        private byte[]    SBC65MessRx = new byte[14];        
        private byte[]    SBC65Config = new byte[1];

        public bool       Disable_SBC_Client;

        public string     Warnings = "";

        //Antennensteuerung//
        private SerialPort Ant_COM_Port       = new SerialPort();
        public string[]    Ant_Bezeichner     = new string[99];   //99 Antennen werden freigehalten bis Aenderung erfolgt!
        public int[]       Ant_Koppler        = new int[99];
        private int        Ant_Baudrate;
        private string     Ant_DataFile_Path;
        private int        Ant_MessageOffset;
        private Byte[]     Ant_MessageArray   = new Byte[20];
        /// <summary>
        /// Antenna number of the current data file, 1 to 99, or -1 when the file name carries none.
        /// </summary>
        public  int        Ant_Last_AntNr     = -1;
        private string     Ant_Last_Select;
        public string      sAnt_Koppler_Nr    = "";
        private int        Ant_Koppler_Nr;
        public bool        Ant_Koppler_FirstInit = true;

        private int        Ant_Rec_Control;
        public string      sAnt_Nr            = "";
        private int        Ant_Index;

        //AAG100//
        private bool bHochschalten;
        private int AAG100_Seq;

        //AT-515//
        public bool      AT515_Rotation   = false;
        public string    AntSelection_Bits = "0";
        public string    AntSelection_COM  = "0";
        public string    AntSelection_RTS  = "0";
        public int       AT515_MaxImpulse = 200;
        public string    AT515_strMaxImpulse = "200";
        public int       AT515_StpClock = 100;
        public string    AT515_strStpClock = "100";
        public bool      Stp_ManMode = false;
        private bool     Stp_Referenzieren_Erforderlich = true;
        private bool     Stp_Referenzieren_Aktiv        = false;
        private bool     Stp_Referenz_Erreicht          = false;
        private bool     Stp_Ref_SyncReqAtStart;
        private bool     Stp_RefOnMove;
        private bool     Stp_RefToSync;
        private bool     Stp_RefRestart;
        private bool     Stp_Enable_IsHigh;
        private bool     Stp_Enable_Set;
        private bool     Stp_Enable_Reset;
        private bool     Stp_Clock_SetTrue;
        private bool     Stp_Clock_SetFalse;
        private bool     Stp_Direction_Request_F;
        private bool     Stp_Direction_Request_R;
        private bool     Stp_Direction_Set_F;
        private bool     Stp_Direction_Set_R;
        private bool     Stp_Sync_Request;
        private bool     Stp_Man_F;
        private bool     Stp_Man_R;
        private bool     Stp_NoClockTimer;
        private int      Stp_AUXPos = -1;
        private int      Stp_Position;
        private int      Stp_NewPos = -1;
        private DateTime AktTagZeit;

        private byte     OP_Enable = 0x33;
        private byte     OP_Clock = 0x31;
        private byte     OP_Direction = 0x30;
        private byte     OP_Sync = 0x37;


        private Stp_Debug StpDebug_Dlg;

        int ScreenDpi;
        float ScreenScalingFactor;

        private int Last_ErrorCode;

        private System.ComponentModel.IContainer components;
        private TrackBar Tune_Slider_L;
        private Button Tune_Lp;
        private Button Tune_Lm;
        private TextBox Val_L;
        private TextBox Val_C;
        private Button Tune_CM;
        private Button Tune_CP;
        private TrackBar Tune_Slider_C;
        private TextBox Val_AUX;
        private Button Tune_AUXm;
        private Button Tune_AUXp;
        private TrackBar Tune_Slider_AUX;
        private Button Btn_Setup;
        private Button Btn_End;
        private GroupBox groupBox1;
        private TextBox TBx_COM;
        private Label label6;
        private TextBox TBx_Transceiver;
        private Label label5;
        private Label label1;
        private Label Lbl_Slider_1;
        private Label Lbl_Slider_2;
        private Label Lbl_Slider_3;
        private TextBox TBx_ActFrequency_A;
        private Label Lbl_VFO_A;
        private Label Lbl_MHz_VFO_A;
        private System.Windows.Forms.Timer COM_Interval;
        private Label label9;
        private TextBox TBx_Dataset;
        private Button Btn_Save;
        private Button Btn_SaveAs;
        private Button Btn_Load;
        private DataGridView Grid_Tuner;
        private Button Btn_NewLine;
        private Button Btn_Insert;
        private Button Btn_DeleteLine;
        private Button Btn_SaveSet;
        private TextBox TBx_L;
        private TextBox TBx_C;
        private TextBox TBx_AUX;
        private TextBox TBx_QRGStart;
        private TextBox TBx_QRGEnd;
        private Button Btn_AccData;
        private Label label10;
        private Button Btn_TunerConnect;
        private TextBox TBx_Tuner;
        private Label label11;
        private TextBox TBx_Warnung;
        private Label Lbl_Tuner;
        private CheckBox Cbx_Zusatz_L;
        private CheckBox Cbx_Zusatz_C;
        private CheckBox Cbx_Hochpass;
        private CheckBox Cbx_Tiefpass;
        private Button Btn_AAG_Hoch;
        private RadioButton RBtn_Antenne_1;
        private RadioButton RBtn_Antenne_2;
        private System.Windows.Forms.Timer Timer_LP;
        private System.Windows.Forms.Timer Timer_LM;
        private System.Windows.Forms.Timer Timer_CP;
        private System.Windows.Forms.Timer Timer_CM;
        private System.Windows.Forms.Timer Timer_AUXp;
        private System.Windows.Forms.Timer Timer_AUXm;
        private DataGridViewTextBoxColumn QRG;
        private DataGridViewTextBoxColumn Call;
        private DataGridViewTextBoxColumn Notiz;
        private DataGridViewTextBoxColumn Spot;
        private DataGridViewTextBoxColumn UTC;
        private System.Windows.Forms.Timer Timer_AAG100;
        private CheckBox Cbx_AAG100_SetUp;
        private TextBox Tbx_ErrorMessage;
        private Label Lbl_TRX_VFO_B;
        private TextBox TBx_ActFrequency_B;
        private Label Lbl_MHz_VFO_B;
        private System.Windows.Forms.Timer Timer_StepClk;
        private Panel Pnl_AAG100;
        private Panel Pnl_AT502;
        private Panel Pnl_AT515;
        private Label Lbl_StpRun;
        private Label Lbl_Homed;
        private Panel Pnl_Homed;
        private Panel Pnl_StpRun;
        private Label Lbl_Home;
        private Panel Pnl_Home;
        private Button Btn_Homing;
        private Button Btn_Stopp;
        private Button Btn_Zurueck;
        private Button Btn_Vor;
        private System.Windows.Forms.Timer Timer_Stp_Timeout;
        private Button Btn_StpDebug;
        private System.Windows.Forms.Timer Timer_Stp_Input;
        private System.Windows.Forms.Timer Timer_Max_Homing;
        private Label label2;
        private TextBox Tbx_Position;
        private TextBox TBx_AntKoppler;
        private Label label3;
        private TextBox TBx_Ant_Rec_Control;
        private System.Windows.Forms.Timer Timer_RePos;
        private System.Windows.Forms.Timer Timer_2ndStop;
        private Button Btn_ErrorReset;
        private System.Windows.Forms.Timer Timer_ANT_Timeout;
        private System.Windows.Forms.Timer Timer_ANT_ComPort;

        /// <summary>
        /// Builds the form and reads configuration. InitializeComponent must come first because
        /// every control touched below is created there.
        /// </summary>
        public Tuner()
        {
            InitializeComponent();

            // The Setup dialog keeps a reference to this form; Btn_Setup_Click later fills it with
            // the current settings before showing it.
            SetupDlg     = new Setup(this);

            deskHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            deskWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;

            ScreenScalingFactor = getScalingFactor();

             //Start einstellen
            Val_L.Text = "0";
            Tune_Slider_L.Value = 0;
            Val_C.Text = "0";
            Tune_Slider_C.Value = 0;
            Val_AUX.Text = "0";
            Tune_Slider_AUX.Value = 0;

            //init Bezeichner//
            for (int i = 0; i < Ant_Bezeichner.Count(); i++)
            {
                Ant_Bezeichner[i] = "";
            }

            //AAG100 init//
            Cbx_AAG100_SetUp.Text="AAG100\r\nEinstellen";
            Cbx_AAG100_SetUp.Checked = false;

            // Tuner.ini and the Log folder both sit in the executable's directory.
            IniPath = Path.GetDirectoryName(Application.ExecutablePath);

            LogPath = (IniPath + "\\Log");

            IniPath  = (IniPath + "\\Tuner.ini");
            // The default passed for a missing Path key is the INI path itself, so without that
            // key DataFile_Path ends up pointing at Tuner.ini.
            GetPrivateProfileString("Settings", "Path", IniPath, Tuner_FilePath, 32767, IniPath);
            DataFile_Path = Tuner_FilePath.ToString();
            
            // The coupler file Koppler.dat is expected next to the data file; with an empty path
            // it stays unset.
            if(DataFile_Path.Length >=1)
                Ant_DataFile_Path = Path.GetDirectoryName(DataFile_Path) + "\\Koppler.dat";

            //Typeninitialisierung Tabelle
            Grid_Tuner.Columns[0].ValueType = typeof(int);
            Grid_Tuner.Columns[1].ValueType = typeof(int);
            Grid_Tuner.Columns[2].ValueType = typeof(int);
            Grid_Tuner.Columns[3].ValueType = typeof(int);
            Grid_Tuner.Columns[4].ValueType = typeof(int);

            //COM-Initialisierung//
            Ports       = CAT.GetAvailable_PortNames();
            Trcv        = CAT.GetAvailable_Transceivers();
            Baudrate    = CAT.GetAvailable_Baudrates();
            Databits    = CAT.GetAvailable_DataBits();
            Parity      = CAT.GetAvailable_Parity();
            Stopbits    = CAT.GetAvailable_StopBits();
        }

        /// <summary>
        /// Maps the primary display DPI to a layout scale: 96 gives 1, 120 gives 1.25, 144 gives
        /// 1.5. Any other DPI falls back to 1. The field ScreenDpi is set to the raw DPI as a
        /// side effect.
        /// </summary>
        private float getScalingFactor()
        {
            // A Graphics for the null window handle refers to the screen, so DpiX is the primary
            // display's horizontal DPI; it is disposed once that value is read.
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            ScreenDpi = (int)g.DpiX;
            g.Dispose();
            switch (ScreenDpi)
            {
                case 96:
                    ScreenScalingFactor = 1;
                    break;
                case 120:
                    ScreenScalingFactor = 1.25F;
                    break;
                case 144:
                    ScreenScalingFactor = 1.5F;
                    break;
                default:
                    ScreenScalingFactor = 1;
                    break;
            }
            return ScreenScalingFactor;
        }
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// Opens the CAT ports from the Selected_* fields and returns CAT.InitializeSerialPort's
        /// code, or -1 when a port name fails validation. A port name shorter than four characters
        /// (fewer than "COM1") counts as not set; PowerSDR needs both TRX ports, all others only
        /// TRX 1. MiniViewDlg is assigned in Tuner_Load and has to exist before this runs.
        /// </summary>
        public int Init_Trcv()
        {
            int Init_OK = 0;

            if (Selected_Trcv.Equals("PowerSDR"))
            {
                if (Selected_Port_TRX1.Length < 4)
                {
                    MessageBox.Show("Schnittstelleneinstellung TRX 1 prüfen!", Name);
                    TBx_COM.Text = "";
                    return -1;
                }

                // Null and length are checked separately; testing Length on a null TRX 2 port
                // would throw.
                if (Selected_Port_TRX2 == null) {
                    MessageBox.Show("Schnittstelleneinstellung TRX 2 prüfen!", Name);
                    TBx_COM.Text = "";
                    return -1;
                }

                if (Selected_Port_TRX2.Length < 4) {
                    MessageBox.Show("Schnittstelleneinstellung TRX 2 prüfen!", Name);
                    TBx_COM.Text = "";
                    return -1;
                }               

            }
            else
            {
                if (Selected_Port_TRX1.Length < 4)
                {
                    MessageBox.Show("Schnittstelleneinstellung TRX prüfen!", Name);
                    TBx_COM.Text = "";
                    return -1;
                }
            }
            CAT_Init[0] = Selected_Port_TRX1;
            CAT_Init[1] = Selected_Baudrate;
            CAT_Init[2] = Selected_DataBits;
            CAT_Init[3] = Selected_Parity;
            CAT_Init[4] = Selected_StopBits;
            // The port layer takes every setting as a string, so flags become "1" or "0".
            if (PinRTS)
                CAT_Init[5] = "1";
            else
                CAT_Init[5] = "0";

            CAT_Init[6] = Selected_Trcv;
            CAT_Init[7] = Convert.ToString(Interval);

            // Timeout_XL selects a tenfold timeout setting: "10" instead of "1".
            if (Timeout_XL)
                CAT_Init[8]  = "10";
            else
                CAT_Init[8]  = "1";


            CAT_Init[9]  = Convert.ToString(IcomAddress);

            if (Only_Rec)
                CAT_Init[10]= "1";
            else
                CAT_Init[10] = "0";


            CAT_Init[11] = Selected_Port_RCP1;
            CAT_Init[12] = Selected_Port_RCP2;
            CAT_Init[13] = Selected_Port_TRX2;
            CAT_Init[14] = Selected_Port_RCP1B;

            Init_OK = CAT.InitializeSerialPort(CAT_Init);

            // Codes 16 and 4096 mean the TRX or RCP port is already in use; any code, including
            // these, is returned to the caller after the status text is built.
            if (Init_OK == 16)
                MessageBox.Show("Schnittstelle TRX bereits belegt!", Name);

            if (Init_OK == 4096)
                MessageBox.Show("Schnittstelle RCP bereits belegt!", Name);

            TBx_Transceiver.Text = Selected_Trcv;
            if (Selected_Trcv.Equals("PowerSDR")) {
                // The status line lists only the ports in use: RCP ports appear only when RCP 1
                // has a full port name (more than three characters).
                if (Selected_Port_RCP1.Length > 3)
                    TBx_COM.Text = Selected_Port_TRX1 + "/" + Selected_Port_TRX2 + "/" + Selected_Port_RCP1 + "/" + Selected_Port_RCP1B + ": " + Selected_Baudrate + ", " + Selected_DataBits + ", " + Selected_Parity + ", " + Selected_StopBits;
                else
                    TBx_COM.Text = Selected_Port_TRX1 + "/" + Selected_Port_TRX2 + ": " + Selected_Baudrate + ", " + Selected_DataBits + ", " + Selected_Parity + ", " + Selected_StopBits;
            }
            else {
                if (Selected_Port_RCP1.Length > 3)
                    TBx_COM.Text = Selected_Port_TRX1 + "/" + Selected_Port_RCP1 + ": " + Selected_Baudrate + ", " + Selected_DataBits + ", " + Selected_Parity + ", " + Selected_StopBits;
                else
                    TBx_COM.Text = Selected_Port_TRX1 + ": " + Selected_Baudrate + ", " + Selected_DataBits + ", " + Selected_Parity + ", " + Selected_StopBits;
            }
     

            if (Only_Rec)
                TBx_COM.Text = TBx_COM.Text + ", nur Mithören!";

            if (!Only_Rec)
                TBx_COM.Text = TBx_COM.Text + "";

            TBx_COM.Text = TBx_COM.Text + ",  I: " + Convert.ToString(Interval) + "ms";

            // Disabling before setting the period restarts the timer with the full new interval.
            // InitAtFileLoad later sets half of Interval instead, so the period depends on which
            // of the two ran last.
            COM_Interval.Enabled = false;
            COM_Interval.Interval = Interval;
            COM_Interval.Enabled = true;

            // Refills the ping retry budget after each new port setup.
            Ping_Counter = Ping_MaxCount;

            // With VFO B shown, the VFO A row moves 10 scaled pixels up to make room. At 1.25
            // scaling the label goes to y=491 instead of 503.
            if (VFO_B_Sync) {
                Lbl_TRX_VFO_B.Visible = true;
                TBx_ActFrequency_B.Visible = true;
                Lbl_MHz_VFO_B.Visible = true;

                //MiniView
                MiniViewDlg.VFO_B_Visible = true;
                //Main
                Lbl_VFO_A.Location = new Point((int)(10 * ScreenScalingFactor), (int)(393 * ScreenScalingFactor));
                TBx_ActFrequency_A.Location = new Point((int)(23 * ScreenScalingFactor), (int)(411 * ScreenScalingFactor));
                Lbl_MHz_VFO_A.Location = new Point((int)(218 * ScreenScalingFactor), (int)(414 * ScreenScalingFactor));
            }
            else {
                Lbl_TRX_VFO_B.Visible = false;
                TBx_ActFrequency_B.Visible = false;
                Lbl_MHz_VFO_B.Visible = false;
                //MiniView
                MiniViewDlg.VFO_B_Visible = false;
                //Main
                Lbl_VFO_A.Location = new Point((int)(10 * ScreenScalingFactor), (int)(403 * ScreenScalingFactor));
                TBx_ActFrequency_A.Location = new Point((int)(23 * ScreenScalingFactor), (int)(421 * ScreenScalingFactor));
                Lbl_MHz_VFO_A.Location = new Point((int)(218 * ScreenScalingFactor), (int)(424 * ScreenScalingFactor));
            }

            return Init_OK;
        }

        private void Tuner_Load(object sender, EventArgs e)
        {
            // Starts hidden and positioned one form width left of the screen, so no flash of the
            // main window appears; MiniView is the window the user sees.
            Visible = false;
            Location = new Point((Size.Width) * -1, 0);

            MiniViewDlg = new MiniView(this);
            MiniViewDlg.TopMost = true;
            MiniViewDlg.ScreenScalingFactor = ScreenScalingFactor;
            MiniViewDlg.Show();

            // Error code 0 is cleared (third argument true) so the message box starts empty.
            ErrorMessage_Text(0, "", true);

            InitAtFileLoad(DataFile_Path, Ant_DataFile_Path);
            // Hidden again because loading may have made the form visible; Tuner_Shown does the
            // same once the form is first shown.
            Visible = false;
        }

        /// <summary>
        /// Loads a data file for antenna Ant_Nr. Numbers 1 to 99 index Ant_Bezeichner at Ant_Nr-1,
        /// and a name of "untuned" switches the UDP client off and parks the sliders. TunerType 4
        /// parks L at 127 instead of 0, and TunerType 5 keeps its AUX value. The call below then
        /// reassigns Ant_Last_AntNr from the file extension.
        /// </summary>
        private void InitAtFileLoad(string _DataFile_Path, string _Ant_DataFile_Path, int Ant_Nr)
        {
            Ant_Last_AntNr = Ant_Nr;
            if ((Ant_Last_AntNr >= 1) && (Ant_Last_AntNr <= 99) && (Ant_Bezeichner[Ant_Last_AntNr-1].Equals("untuned")))
            {
            // Antennenabstimmung deaktivieren!!!
                Disable_SBC_Client = true;
                Tune_Slider_L.Value = 0;
                if (TunerType == 4) {
                    Tune_Slider_L.Value = 127;
                }
                Tune_Slider_C.Value = 0;
                if(TunerType != 5)
                    Tune_Slider_AUX.Value = 0;
            }
            else
            {
                Disable_SBC_Client = false;
            }
            // Blocks the UI thread for 100 ms before reloading.
            Thread.Sleep(100);
            InitAtFileLoad(_DataFile_Path, Ant_DataFile_Path);
        }

        /// <summary>
        /// Loads grid and coupler data, then rebuilds the UDP link and restarts polling. Any
        /// exception inside the second try block, not only a failed UDP bind, shows the port-busy
        /// message.
        /// </summary>
        private void InitAtFileLoad(string _DataFile_Path, string _Ant_DataFile_Path)
        {
            Load_File(_DataFile_Path, _Ant_DataFile_Path);
            DataFile_Path = _DataFile_Path;

            try
            {        
                // The antenna number is the extension minus its first letter. "Daten.A12" gives
                // ".A12", Split yields "" and "A12", and Remove leaves "12", so the result is 12.
                // ".dat" leaves "at", which fails to convert, and a name without an extension has
                // no second element; both end at -1.
                Ant_Last_AntNr = Convert.ToInt16(Path.GetExtension(_DataFile_Path).Split('.').ElementAt(1).Remove(0, 1));
            }
            catch (Exception)
            {
                Ant_Last_AntNr = -1;
            }


            try
            {
                // The old client is closed first so its port is released before a new client binds
                // the same port.
                if (SBC65_Client != null)
                    SBC65_Client.Close();

                if (!Disable_SBC_Client)
                {
                    SBC65_Client = new UdpClient(SBC65_IntPort);
                    TunerConnect();
                }

                if (Grid_Tuner.Rows.Count > 0) {
                    int Index = 0;
                    // CurrentRow is null when no row is current; the error 1 flag is then raised
                    // and row 0 is applied.
                    try {
                        Index = Grid_Tuner.CurrentRow.Index;
                    }
                    catch (Exception) {
                        ErrorMessage_Text(1, "", false);
                    }
                    GridToSlider(Index);
                }

                // Polls at half the CAT interval: 100 ms gives 50 ms ticks. An interval of 0 or
                // less falls back to 500 ms.
                if (Interval > 0)
                    COM_Interval.Interval = Interval / 2;                    //Check every half interval 
                else
                    COM_Interval.Interval = 500;

                COM_Interval.Enabled = true;
                Ping_Counter = Ping_MaxCount;
            }
            catch (Exception)
            {
                MessageBox.Show("TCP/IP Port: " + Convert.ToString(SBC65_IntPort) + " bereits belegt!", Name);
            }

        }

        private void Tuner_Shown(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Toggles the main window. Hiding saves its position and showing restores it, or uses
        /// (10,10) on the first show. The maximize box is enabled only while visible.
        /// </summary>
        public void Show_TunerMain()
        {
            if (!this.Visible)
            {
                Visible = true;
                MaximizeBox = true;
                if (LastPoint.X < 0)
                    Location = new Point(10, 10);
                else
                    Location = new Point(LastPoint.X, LastPoint.Y);
                Activate();
            }
            else
            {
                Visible = false;
                MaximizeBox = false;
                LastPoint.X = Location.X;
                LastPoint.Y = Location.Y;
            }

        }

        private void Btn_Setup_Click(object sender, EventArgs e)
        {
            // The timer is stopped while the modal dialog is open so no polling or grid changes
            // happen under it; ShowDialog blocks until it closes, then polling resumes.
            COM_Interval.Enabled = false;

            SetupDlg.Ports = Ports;
            SetupDlg.Trcv = Trcv;
            SetupDlg.Baudrate = Baudrate;
            SetupDlg.Databits = Databits;
            SetupDlg.Parity = Parity;
            SetupDlg.Stopbits = Stopbits;
            SetupDlg.PinRTS = PinRTS;

            SetupDlg.VFO_B_Sync = VFO_B_Sync;
            SetupDlg.Timeout_XL = Timeout_XL;


            SetupDlg.Title = Title;    
            SetupDlg.Interval = Interval;
            SetupDlg.Only_Rec = Only_Rec;
            SetupDlg.TunerType = TunerType;
            SetupDlg.AT515_Rotation = AT515_Rotation;
            SetupDlg.AT515_Rotation = AT515_Rotation;
            SetupDlg.ShowDialog();

            COM_Interval.Enabled = true;
        }

        /// <summary>
        /// Only hides the main form; the program ends through ProgEnde.
        /// </summary>
        private void Btn_End_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        /// <summary>
        /// Program exit: offers to save changed data, releases the UDP port, then ends the message
        /// loop.
        /// </summary>
        public void ProgEnde()
        {
            DataChanged_MBX();
            if (SBC65_Client != null)
                SBC65_Client.Close();
            Application.Exit();
        }

        /// <summary>
        /// Asks once whether changed grid data should be saved to DataFile_Path. The flag is
        /// cleared whatever the answer, so choosing No drops the changes without asking again.
        /// </summary>
        public void DataChanged_MBX()
        {
            if (DataChanged)
            {
                if (System.Windows.Forms.MessageBox.Show("Geänderte Daten wurden noch nicht abgespeichert. " +
                                     "Abspeichern?", "Datenänderung", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                   Save_File(DataFile_Path);
                }
            }
            DataChanged = false;
        }

        /// <summary>
        /// One polling step. It reads VFO data, shows both frequencies and picks the transmitting
        /// VFO's frequency. It searches the grid only when that frequency changed or after the link
        /// returned, and marks the link state. While a UDP client exists it pings the tuner.
        /// </summary>
        private void COM_Interval_Tick(object sender, EventArgs e)
        {
            FMod = CAT.Get_TrcvData();

            double FrequencyDbl_A = Convert.ToDouble(FMod[0]);
            double FrequencyDbl_B = Convert.ToDouble(FMod[4]);

            // Six decimals, then a separator before the last three digits. 14.2 becomes
            // "14.200000" and then "14.200.000", or "14,200.000" where the culture uses a comma as
            // decimal separator.
            string sFrequency = FrequencyDbl_A.ToString("0.000000");
            sFrequency = sFrequency.Insert(sFrequency.Length-3, ".");
            TBx_ActFrequency_A.Text = sFrequency;
            sFrequency_A = sFrequency;

            sFrequency = FrequencyDbl_B.ToString("0.000000");
            sFrequency = sFrequency.Insert(sFrequency.Length-3, ".");
            TBx_ActFrequency_B.Text = sFrequency;
            sFrequency_B = sFrequency;

            // TRX_Comms still holds the previous tick's state here, so the frequency boxes blank
            // one tick after the link drops.
            if (!TRX_Comms)
            {
                TBx_ActFrequency_A.Text = "";
                TBx_ActFrequency_B.Text = "";
            }

            // VFO A is the default. When FMod[5] is neither "A" nor "B", the TX flags keep their
            // previous values. The reading is scaled by 1000 before the lookup, so 14.2 is
            // searched as 14200.
            ActFrequencyDbl = FrequencyDbl_A * 1000;
            
            if (FMod[5].Equals("A")) {
                ActFrequencyDbl = FrequencyDbl_A * 1000;
                TX_VFO_A = true; TX_VFO_B = false;
            }

            if (FMod[5].Equals("B")) {
                ActFrequencyDbl = FrequencyDbl_B * 1000;
                TX_VFO_A = false; TX_VFO_B = true;
            }
            
            try
            {
                if (FMod[3].Equals("connected"))
                {
                    TRX_Comms = true;
                    TBx_COM.BackColor = Color.LightGreen;
                    
                    // The grid is searched only when the frequency changed, so an idle transceiver
                    // does not reselect or retune every tick.
                    if (ActFrequencyDbl != LastFrequencyDbl)
                    {
                        // A result of zero or more is a row index; a negative result raises error
                        // 32.
                        int GridLineFound = FindGridLine(ActFrequencyDbl);
                        if (GridLineFound >= 0)
                        {
                            ErrorMessage_Text(32, "", true);
                            Grid_Tuner.Rows[GridLineFound].Selected = true;

                            // With the UDP client disabled (an "untuned" antenna) the row is still
                            // selected but not applied to the sliders.
                            if(!Disable_SBC_Client)
                                GridToSlider(GridLineFound);

                            // The AAG100 switching sequence runs only when a different row is
                            // reached, for TunerType 2, and only while the manual setup box is
                            // unchecked.
                            if (GridLineFound != LastGridLine)
                            {
                                LastGridLine = GridLineFound;

                                if (TunerType == 2)
                                    if (Cbx_AAG100_SetUp.Checked == false)
                                        AAG100_StartSeq();

                                Grid_Tuner.CurrentCell = Grid_Tuner[0, GridLineFound];
                            }

                        }
                        else
                            ErrorMessage_Text(32, "", false);
                        LastFrequencyDbl = ActFrequencyDbl;
                    }

                    // MiniView is kept on top only while the transceiver is not connected.
                    if (MiniViewDlg.TopMost)
                             MiniViewDlg.TopMost = false;
                }
                else
                {
                    TBx_COM.BackColor  = Color.Gray;
                    TRX_Comms = false;
                    // Resetting to -1 forces a fresh grid search once the link comes back.
                    LastFrequencyDbl = -1;

                    if (!MiniViewDlg.TopMost)
                        MiniViewDlg.TopMost = true;
                }
                // Error 3 clears after a complete pass and is raised when one of the FMod lookups
                // or grid calls throws, for example when FMod has fewer elements than expected.
                ErrorMessage_Text(3, "", true);
            }
            catch (Exception)
            {
                ErrorMessage_Text(3, "", false);
            }
            
            if(SBC65_Client != null)
                Ping_Tuner(SBC65_strIP_Act, Ping_Timeout, false);
        }

        /// <summary>
        /// Loads a user-chosen data file after the save prompt. It sets the coupler path next to
        /// it, marks the coupler for a first-time init and reruns the full file initialisation. The
        /// current row, or row 0 when none exists, is then applied to the sliders.
        /// </summary>
        private void Btn_Load_Click(object sender, EventArgs e)
        {
            DataChanged_MBX();
            DataChanged = false;
            OpenFileDialog Dat_Dlg = new OpenFileDialog();
            // The filter shows all files, so data files with antenna extensions such as .A12 can
            // be picked.
            Dat_Dlg.Filter = "Datensicherung (*.dat; *.A*)|*.*";

            if (Dat_Dlg.ShowDialog() == DialogResult.OK)
            {
                DataFile_Path = Dat_Dlg.FileName;
                Ant_DataFile_Path = Path.GetDirectoryName(DataFile_Path) + "\\Koppler.dat";
                Ant_Koppler_FirstInit = true;
                InitAtFileLoad(DataFile_Path, Ant_DataFile_Path);
                int Index = 0;
                try
                {
                    Index = Grid_Tuner.CurrentRow.Index;
                    ErrorMessage_Text(2, "", true);
                }
                catch (Exception)
                {
                    // Without a current row, error 2 is raised and row 0 is applied.
                    ErrorMessage_Text(2, "", false);
                }
                GridToSlider(Index);
            }
        }
    }
}
