/*
 * Creates the tuner window's controls, panels and timers, and wires their event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using System.Media;
using Serial_CAT;

namespace Tuner
{
  public partial class Tuner : Form
  {
    /// <summary>
    /// Slider ranges: L goes to 127, C to 255, AUX to 1.
    /// </summary>
    private void InitializeComponent()
    {
   components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tuner));
            this.Tune_Slider_L = new System.Windows.Forms.TrackBar();
            this.Tune_Lp = new System.Windows.Forms.Button();
            this.Tune_Lm = new System.Windows.Forms.Button();
            this.Val_L = new System.Windows.Forms.TextBox();
            this.Val_C = new System.Windows.Forms.TextBox();
            this.Tune_CM = new System.Windows.Forms.Button();
            this.Tune_CP = new System.Windows.Forms.Button();
            this.Tune_Slider_C = new System.Windows.Forms.TrackBar();
            this.Val_AUX = new System.Windows.Forms.TextBox();
            this.Tune_AUXm = new System.Windows.Forms.Button();
            this.Tune_AUXp = new System.Windows.Forms.Button();
            this.Tune_Slider_AUX = new System.Windows.Forms.TrackBar();
            this.Btn_Setup = new System.Windows.Forms.Button();
            this.Btn_End = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TBx_Ant_Rec_Control = new System.Windows.Forms.TextBox();
            this.TBx_AntKoppler = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TBx_Tuner = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.TBx_Dataset = new System.Windows.Forms.TextBox();
            this.TBx_COM = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TBx_Transceiver = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Lbl_Slider_1 = new System.Windows.Forms.Label();
            this.Lbl_Slider_2 = new System.Windows.Forms.Label();
            this.Lbl_Slider_3 = new System.Windows.Forms.Label();
            this.TBx_ActFrequency_A = new System.Windows.Forms.TextBox();
            this.Lbl_VFO_A = new System.Windows.Forms.Label();
            this.Lbl_MHz_VFO_A = new System.Windows.Forms.Label();
            this.COM_Interval = new System.Windows.Forms.Timer(this.components);
            this.Btn_Save = new System.Windows.Forms.Button();
            this.Btn_SaveAs = new System.Windows.Forms.Button();
            this.Btn_Load = new System.Windows.Forms.Button();
            this.Grid_Tuner = new System.Windows.Forms.DataGridView();
            this.QRG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Call = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notiz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Spot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UTC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Btn_NewLine = new System.Windows.Forms.Button();
            this.Btn_Insert = new System.Windows.Forms.Button();
            this.Btn_DeleteLine = new System.Windows.Forms.Button();
            this.Btn_SaveSet = new System.Windows.Forms.Button();
            this.TBx_L = new System.Windows.Forms.TextBox();
            this.TBx_C = new System.Windows.Forms.TextBox();
            this.TBx_AUX = new System.Windows.Forms.TextBox();
            this.TBx_QRGStart = new System.Windows.Forms.TextBox();
            this.TBx_QRGEnd = new System.Windows.Forms.TextBox();
            this.Btn_AccData = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.Btn_TunerConnect = new System.Windows.Forms.Button();
            this.TBx_Warnung = new System.Windows.Forms.TextBox();
            this.Lbl_Tuner = new System.Windows.Forms.Label();
            this.Cbx_Zusatz_L = new System.Windows.Forms.CheckBox();
            this.Cbx_Zusatz_C = new System.Windows.Forms.CheckBox();
            this.Cbx_Hochpass = new System.Windows.Forms.CheckBox();
            this.Cbx_Tiefpass = new System.Windows.Forms.CheckBox();
            this.Btn_AAG_Hoch = new System.Windows.Forms.Button();
            this.RBtn_Antenne_1 = new System.Windows.Forms.RadioButton();
            this.RBtn_Antenne_2 = new System.Windows.Forms.RadioButton();
            this.Timer_LP = new System.Windows.Forms.Timer(this.components);
            this.Timer_LM = new System.Windows.Forms.Timer(this.components);
            this.Timer_CP = new System.Windows.Forms.Timer(this.components);
            this.Timer_CM = new System.Windows.Forms.Timer(this.components);
            this.Timer_AUXp = new System.Windows.Forms.Timer(this.components);
            this.Timer_AUXm = new System.Windows.Forms.Timer(this.components);
            this.Timer_AAG100 = new System.Windows.Forms.Timer(this.components);
            this.Cbx_AAG100_SetUp = new System.Windows.Forms.CheckBox();
            this.Tbx_ErrorMessage = new System.Windows.Forms.TextBox();
            this.Lbl_TRX_VFO_B = new System.Windows.Forms.Label();
            this.TBx_ActFrequency_B = new System.Windows.Forms.TextBox();
            this.Lbl_MHz_VFO_B = new System.Windows.Forms.Label();
            this.Timer_StepClk = new System.Windows.Forms.Timer(this.components);
            this.Pnl_AAG100 = new System.Windows.Forms.Panel();
            this.Pnl_AT502 = new System.Windows.Forms.Panel();
            this.Pnl_AT515 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.Tbx_Position = new System.Windows.Forms.TextBox();
            this.Btn_StpDebug = new System.Windows.Forms.Button();
            this.Btn_Zurueck = new System.Windows.Forms.Button();
            this.Btn_Vor = new System.Windows.Forms.Button();
            this.Btn_Stopp = new System.Windows.Forms.Button();
            this.Lbl_StpRun = new System.Windows.Forms.Label();
            this.Lbl_Homed = new System.Windows.Forms.Label();
            this.Pnl_Homed = new System.Windows.Forms.Panel();
            this.Pnl_StpRun = new System.Windows.Forms.Panel();
            this.Lbl_Home = new System.Windows.Forms.Label();
            this.Pnl_Home = new System.Windows.Forms.Panel();
            this.Btn_Homing = new System.Windows.Forms.Button();
            this.Timer_Stp_Timeout = new System.Windows.Forms.Timer(this.components);
            this.Timer_Stp_Input = new System.Windows.Forms.Timer(this.components);
            this.Timer_Max_Homing = new System.Windows.Forms.Timer(this.components);
            this.Timer_RePos = new System.Windows.Forms.Timer(this.components);
            this.Timer_2ndStop = new System.Windows.Forms.Timer(this.components);
            this.Btn_ErrorReset = new System.Windows.Forms.Button();
            this.Timer_ANT_Timeout = new System.Windows.Forms.Timer(this.components);
            this.Timer_ANT_ComPort = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Tune_Slider_L)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tune_Slider_C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tune_Slider_AUX)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Tuner)).BeginInit();
            this.Pnl_AAG100.SuspendLayout();
            this.Pnl_AT502.SuspendLayout();
            this.Pnl_AT515.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tune_Slider_L
            // 
            this.Tune_Slider_L.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tune_Slider_L.Location = new System.Drawing.Point(14, 76);
            this.Tune_Slider_L.Maximum = 127;
            this.Tune_Slider_L.Name = "Tune_Slider_L";
            this.Tune_Slider_L.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Tune_Slider_L.Size = new System.Drawing.Size(42, 240);
            this.Tune_Slider_L.TabIndex = 0;
            this.Tune_Slider_L.ValueChanged += new System.EventHandler(this.Tune_L_ValueChanged);
            // 
            // Tune_Lp
            // 
            this.Tune_Lp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tune_Lp.Location = new System.Drawing.Point(7, 52);
            this.Tune_Lp.Name = "Tune_Lp";
            this.Tune_Lp.Size = new System.Drawing.Size(35, 22);
            this.Tune_Lp.TabIndex = 1;
            this.Tune_Lp.Text = "▲";
            this.Tune_Lp.UseVisualStyleBackColor = true;
            this.Tune_Lp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tune_LP_MouseDown);
            this.Tune_Lp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tune_LP_MouseUp);
            // 
            // Tune_Lm
            // 
            this.Tune_Lm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tune_Lm.Location = new System.Drawing.Point(7, 322);
            this.Tune_Lm.Name = "Tune_Lm";
            this.Tune_Lm.Size = new System.Drawing.Size(35, 22);
            this.Tune_Lm.TabIndex = 2;
            this.Tune_Lm.Text = "▼";
            this.Tune_Lm.UseVisualStyleBackColor = true;
            this.Tune_Lm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tune_LM_MouseDown);
            this.Tune_Lm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tune_LM_MouseUp);
            // 
            // Val_L
            // 
            this.Val_L.Location = new System.Drawing.Point(7, 346);
            this.Val_L.Name = "Val_L";
            this.Val_L.Size = new System.Drawing.Size(35, 20);
            this.Val_L.TabIndex = 3;
            this.Val_L.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Val_L.Leave += new System.EventHandler(this.Val_L_Leave);
            // 
            // Val_C
            // 
            this.Val_C.Location = new System.Drawing.Point(74, 346);
            this.Val_C.Name = "Val_C";
            this.Val_C.Size = new System.Drawing.Size(35, 20);
            this.Val_C.TabIndex = 7;
            this.Val_C.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Val_C.Leave += new System.EventHandler(this.Val_C_Leave);
            // 
            // Tune_CM
            // 
            this.Tune_CM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tune_CM.Location = new System.Drawing.Point(74, 322);
            this.Tune_CM.Name = "Tune_CM";
            this.Tune_CM.Size = new System.Drawing.Size(35, 22);
            this.Tune_CM.TabIndex = 6;
            this.Tune_CM.Text = "▼";
            this.Tune_CM.UseVisualStyleBackColor = true;
            this.Tune_CM.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tune_CM_MouseDown);
            this.Tune_CM.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tune_CM_MouseUp);
            // 
            // Tune_CP
            // 
            this.Tune_CP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tune_CP.Location = new System.Drawing.Point(74, 52);
            this.Tune_CP.Name = "Tune_CP";
            this.Tune_CP.Size = new System.Drawing.Size(35, 22);
            this.Tune_CP.TabIndex = 5;
            this.Tune_CP.Text = "▲";
            this.Tune_CP.UseVisualStyleBackColor = true;
            this.Tune_CP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tune_CP_MouseDown);
            this.Tune_CP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tune_CP_MouseUp);
            // 
            // Tune_Slider_C
            // 
            this.Tune_Slider_C.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tune_Slider_C.Location = new System.Drawing.Point(81, 76);
            this.Tune_Slider_C.Maximum = 255;
            this.Tune_Slider_C.Name = "Tune_Slider_C";
            this.Tune_Slider_C.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Tune_Slider_C.Size = new System.Drawing.Size(42, 240);
            this.Tune_Slider_C.TabIndex = 4;
            this.Tune_Slider_C.ValueChanged += new System.EventHandler(this.Tune_C_ValueChanged);
            // 
            // Val_AUX
            // 
            this.Val_AUX.Location = new System.Drawing.Point(144, 346);
            this.Val_AUX.Name = "Val_AUX";
            this.Val_AUX.Size = new System.Drawing.Size(35, 20);
            this.Val_AUX.TabIndex = 11;
            this.Val_AUX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Val_AUX.Visible = false;
            this.Val_AUX.Leave += new System.EventHandler(this.Val_AUX_Leave);
            // 
            // Tune_AUXm
            // 
            this.Tune_AUXm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tune_AUXm.Location = new System.Drawing.Point(144, 322);
            this.Tune_AUXm.Name = "Tune_AUXm";
            this.Tune_AUXm.Size = new System.Drawing.Size(35, 22);
            this.Tune_AUXm.TabIndex = 10;
            this.Tune_AUXm.Text = "▼";
            this.Tune_AUXm.UseVisualStyleBackColor = true;
            this.Tune_AUXm.Visible = false;
            this.Tune_AUXm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tune_AUXm_MouseDown);
            this.Tune_AUXm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tune_AUXm_MouseUp);
            // 
            // Tune_AUXp
            // 
            this.Tune_AUXp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tune_AUXp.Location = new System.Drawing.Point(144, 294);
            this.Tune_AUXp.Name = "Tune_AUXp";
            this.Tune_AUXp.Size = new System.Drawing.Size(35, 22);
            this.Tune_AUXp.TabIndex = 9;
            this.Tune_AUXp.Text = "▲";
            this.Tune_AUXp.UseVisualStyleBackColor = true;
            this.Tune_AUXp.Visible = false;
            this.Tune_AUXp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tune_AUXp_MouseDown);
            this.Tune_AUXp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tune_AUXp_MouseUp);
            // 
            // Tune_Slider_AUX
            // 
            this.Tune_Slider_AUX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tune_Slider_AUX.Location = new System.Drawing.Point(150, 76);
            this.Tune_Slider_AUX.Maximum = 1;
            this.Tune_Slider_AUX.Name = "Tune_Slider_AUX";
            this.Tune_Slider_AUX.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Tune_Slider_AUX.Size = new System.Drawing.Size(42, 240);
            this.Tune_Slider_AUX.TabIndex = 8;
            this.Tune_Slider_AUX.Visible = false;
            this.Tune_Slider_AUX.ValueChanged += new System.EventHandler(this.Tune_AUX_ValueChanged);
            // 
            // Btn_Setup
            // 
            this.Btn_Setup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Setup.Location = new System.Drawing.Point(843, 15);
            this.Btn_Setup.Name = "Btn_Setup";
            this.Btn_Setup.Size = new System.Drawing.Size(100, 22);
            this.Btn_Setup.TabIndex = 13;
            this.Btn_Setup.Text = "Setup";
            this.Btn_Setup.UseVisualStyleBackColor = true;
            this.Btn_Setup.Click += new System.EventHandler(this.Btn_Setup_Click);
            // 
            // Btn_End
            // 
            this.Btn_End.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_End.Location = new System.Drawing.Point(843, 352);
            this.Btn_End.Name = "Btn_End";
            this.Btn_End.Size = new System.Drawing.Size(100, 38);
            this.Btn_End.TabIndex = 17;
            this.Btn_End.Text = "Einstellfenster schließen";
            this.Btn_End.UseVisualStyleBackColor = true;
            this.Btn_End.Click += new System.EventHandler(this.Btn_End_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TBx_Ant_Rec_Control);
            this.groupBox1.Controls.Add(this.TBx_AntKoppler);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.TBx_Tuner);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.TBx_Dataset);
            this.groupBox1.Controls.Add(this.TBx_COM);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.TBx_Transceiver);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(10, 485);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(933, 88);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            // 
            // TBx_Ant_Rec_Control
            // 
            this.TBx_Ant_Rec_Control.Cursor = System.Windows.Forms.Cursors.Default;
            this.TBx_Ant_Rec_Control.Location = new System.Drawing.Point(410, 61);
            this.TBx_Ant_Rec_Control.Name = "TBx_Ant_Rec_Control";
            this.TBx_Ant_Rec_Control.ReadOnly = true;
            this.TBx_Ant_Rec_Control.Size = new System.Drawing.Size(27, 20);
            this.TBx_Ant_Rec_Control.TabIndex = 28;
            this.TBx_Ant_Rec_Control.TabStop = false;
            this.TBx_Ant_Rec_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TBx_AntKoppler
            // 
            this.TBx_AntKoppler.Cursor = System.Windows.Forms.Cursors.Default;
            this.TBx_AntKoppler.Location = new System.Drawing.Point(87, 61);
            this.TBx_AntKoppler.Name = "TBx_AntKoppler";
            this.TBx_AntKoppler.ReadOnly = true;
            this.TBx_AntKoppler.Size = new System.Drawing.Size(320, 20);
            this.TBx_AntKoppler.TabIndex = 27;
            this.TBx_AntKoppler.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.label3.Location = new System.Drawing.Point(10, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 16);
            this.label3.TabIndex = 26;
            this.label3.Text = "Antenne:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TBx_Tuner
            // 
            this.TBx_Tuner.Cursor = System.Windows.Forms.Cursors.Default;
            this.TBx_Tuner.Location = new System.Drawing.Point(87, 36);
            this.TBx_Tuner.Name = "TBx_Tuner";
            this.TBx_Tuner.ReadOnly = true;
            this.TBx_Tuner.Size = new System.Drawing.Size(350, 20);
            this.TBx_Tuner.TabIndex = 25;
            this.TBx_Tuner.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.label11.Location = new System.Drawing.Point(30, 37);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 16);
            this.label11.TabIndex = 24;
            this.label11.Text = "Tuner:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.label9.Location = new System.Drawing.Point(520, 62);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 16);
            this.label9.TabIndex = 23;
            this.label9.Text = "Datei:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TBx_Dataset
            // 
            this.TBx_Dataset.Cursor = System.Windows.Forms.Cursors.Default;
            this.TBx_Dataset.Location = new System.Drawing.Point(571, 61);
            this.TBx_Dataset.Name = "TBx_Dataset";
            this.TBx_Dataset.ReadOnly = true;
            this.TBx_Dataset.Size = new System.Drawing.Size(350, 20);
            this.TBx_Dataset.TabIndex = 22;
            this.TBx_Dataset.TabStop = false;
            // 
            // TBx_COM
            // 
            this.TBx_COM.Cursor = System.Windows.Forms.Cursors.Default;
            this.TBx_COM.Location = new System.Drawing.Point(87, 11);
            this.TBx_COM.Name = "TBx_COM";
            this.TBx_COM.ReadOnly = true;
            this.TBx_COM.Size = new System.Drawing.Size(350, 20);
            this.TBx_COM.TabIndex = 21;
            this.TBx_COM.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.label6.Location = new System.Drawing.Point(4, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 16);
            this.label6.TabIndex = 20;
            this.label6.Text = "TRX-COM:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TBx_Transceiver
            // 
            this.TBx_Transceiver.Cursor = System.Windows.Forms.Cursors.Default;
            this.TBx_Transceiver.Location = new System.Drawing.Point(571, 11);
            this.TBx_Transceiver.Name = "TBx_Transceiver";
            this.TBx_Transceiver.ReadOnly = true;
            this.TBx_Transceiver.Size = new System.Drawing.Size(350, 20);
            this.TBx_Transceiver.TabIndex = 19;
            this.TBx_Transceiver.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.label5.Location = new System.Drawing.Point(531, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 16);
            this.label5.TabIndex = 19;
            this.label5.Text = "TRX:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 14F, ((System.Drawing.FontStyle) ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 23);
            this.label1.TabIndex = 15;
            this.label1.Text = "Tuner:";
            // 
            // Lbl_Slider_1
            // 
            this.Lbl_Slider_1.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.Lbl_Slider_1.Location = new System.Drawing.Point(5, 369);
            this.Lbl_Slider_1.Name = "Lbl_Slider_1";
            this.Lbl_Slider_1.Size = new System.Drawing.Size(38, 25);
            this.Lbl_Slider_1.TabIndex = 1;
            this.Lbl_Slider_1.Text = "L";
            this.Lbl_Slider_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Lbl_Slider_2
            // 
            this.Lbl_Slider_2.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.Lbl_Slider_2.Location = new System.Drawing.Point(70, 369);
            this.Lbl_Slider_2.Name = "Lbl_Slider_2";
            this.Lbl_Slider_2.Size = new System.Drawing.Size(42, 25);
            this.Lbl_Slider_2.TabIndex = 17;
            this.Lbl_Slider_2.Text = "C";
            this.Lbl_Slider_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Lbl_Slider_3
            // 
            this.Lbl_Slider_3.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.Lbl_Slider_3.Location = new System.Drawing.Point(116, 369);
            this.Lbl_Slider_3.Name = "Lbl_Slider_3";
            this.Lbl_Slider_3.Size = new System.Drawing.Size(88, 25);
            this.Lbl_Slider_3.TabIndex = 18;
            this.Lbl_Slider_3.Text = "H/T-Pass";
            this.Lbl_Slider_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Lbl_Slider_3.Visible = false;
            // 
            // TBx_ActFrequency_A
            // 
            this.TBx_ActFrequency_A.Cursor = System.Windows.Forms.Cursors.Default;
            this.TBx_ActFrequency_A.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.TBx_ActFrequency_A.Location = new System.Drawing.Point(23, 411);
            this.TBx_ActFrequency_A.Name = "TBx_ActFrequency_A";
            this.TBx_ActFrequency_A.ReadOnly = true;
            this.TBx_ActFrequency_A.Size = new System.Drawing.Size(191, 27);
            this.TBx_ActFrequency_A.TabIndex = 19;
            this.TBx_ActFrequency_A.TabStop = false;
            this.TBx_ActFrequency_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Lbl_VFO_A
            // 
            this.Lbl_VFO_A.AutoSize = true;
            this.Lbl_VFO_A.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.Lbl_VFO_A.Location = new System.Drawing.Point(10, 393);
            this.Lbl_VFO_A.Name = "Lbl_VFO_A";
            this.Lbl_VFO_A.Size = new System.Drawing.Size(218, 16);
            this.Lbl_VFO_A.TabIndex = 22;
            this.Lbl_VFO_A.Text = "Aktuelle Frequenz TRX VFO A";
            this.Lbl_VFO_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lbl_MHz_VFO_A
            // 
            this.Lbl_MHz_VFO_A.AutoSize = true;
            this.Lbl_MHz_VFO_A.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.Lbl_MHz_VFO_A.Location = new System.Drawing.Point(218, 414);
            this.Lbl_MHz_VFO_A.Name = "Lbl_MHz_VFO_A";
            this.Lbl_MHz_VFO_A.Size = new System.Drawing.Size(46, 18);
            this.Lbl_MHz_VFO_A.TabIndex = 23;
            this.Lbl_MHz_VFO_A.Text = "MHz";
            this.Lbl_MHz_VFO_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // COM_Interval
            // 
            this.COM_Interval.Tick += new System.EventHandler(this.COM_Interval_Tick);
            // 
            // Btn_Save
            // 
            this.Btn_Save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Save.Enabled = false;
            this.Btn_Save.Location = new System.Drawing.Point(843, 239);
            this.Btn_Save.Name = "Btn_Save";
            this.Btn_Save.Size = new System.Drawing.Size(100, 37);
            this.Btn_Save.TabIndex = 15;
            this.Btn_Save.Text = "Einstellungen speichern";
            this.Btn_Save.UseVisualStyleBackColor = true;
            this.Btn_Save.Click += new System.EventHandler(this.Btn_Save_Click);
            // 
            // Btn_SaveAs
            // 
            this.Btn_SaveAs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_SaveAs.Location = new System.Drawing.Point(843, 281);
            this.Btn_SaveAs.Name = "Btn_SaveAs";
            this.Btn_SaveAs.Size = new System.Drawing.Size(100, 37);
            this.Btn_SaveAs.TabIndex = 16;
            this.Btn_SaveAs.Text = "Einstellungen speichern unter...";
            this.Btn_SaveAs.UseVisualStyleBackColor = true;
            this.Btn_SaveAs.Click += new System.EventHandler(this.Btn_SaveAs_Click);
            // 
            // Btn_Load
            // 
            this.Btn_Load.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Load.Location = new System.Drawing.Point(843, 197);
            this.Btn_Load.Name = "Btn_Load";
            this.Btn_Load.Size = new System.Drawing.Size(100, 37);
            this.Btn_Load.TabIndex = 14;
            this.Btn_Load.Text = "Einstellungen laden";
            this.Btn_Load.UseVisualStyleBackColor = true;
            this.Btn_Load.Click += new System.EventHandler(this.Btn_Load_Click);
            // 
            // Grid_Tuner
            // 
            this.Grid_Tuner.AllowUserToAddRows = false;
            this.Grid_Tuner.AllowUserToResizeColumns = false;
            this.Grid_Tuner.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Grid_Tuner.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.Grid_Tuner.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_Tuner.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Grid_Tuner.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid_Tuner.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{((System.Windows.Forms.DataGridViewColumn) (this.QRG)), ((System.Windows.Forms.DataGridViewColumn) (this.Call)), ((System.Windows.Forms.DataGridViewColumn) (this.Notiz)), ((System.Windows.Forms.DataGridViewColumn) (this.Spot)), ((System.Windows.Forms.DataGridViewColumn) (this.UTC))});
            this.Grid_Tuner.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_Tuner.DefaultCellStyle = dataGridViewCellStyle3;
            this.Grid_Tuner.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.Grid_Tuner.Location = new System.Drawing.Point(297, 12);
            this.Grid_Tuner.MultiSelect = false;
            this.Grid_Tuner.Name = "Grid_Tuner";
            this.Grid_Tuner.ReadOnly = true;
            this.Grid_Tuner.RowHeadersVisible = false;
            this.Grid_Tuner.RowHeadersWidth = 50;
            this.Grid_Tuner.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Grid_Tuner.RowTemplate.Height = 15;
            this.Grid_Tuner.RowTemplate.ReadOnly = true;
            this.Grid_Tuner.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Grid_Tuner.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Grid_Tuner.ShowRowErrors = false;
            this.Grid_Tuner.Size = new System.Drawing.Size(535, 354);
            this.Grid_Tuner.TabIndex = 34;
            this.Grid_Tuner.TabStop = false;
            this.Grid_Tuner.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_Tuner_CellClick);
            this.Grid_Tuner.Sorted += new System.EventHandler(this.Grid_Tuner_Sorted);
            // 
            // QRG
            // 
            this.QRG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.QRG.DefaultCellStyle = dataGridViewCellStyle4;
            this.QRG.HeaderText = "QRG Start [kHz]";
            this.QRG.Name = "QRG";
            this.QRG.ReadOnly = true;
            // 
            // Call
            // 
            this.Call.HeaderText = "QRG Ende [kHz]";
            this.Call.Name = "Call";
            this.Call.ReadOnly = true;
            // 
            // Notiz
            // 
            this.Notiz.HeaderText = "L";
            this.Notiz.Name = "Notiz";
            this.Notiz.ReadOnly = true;
            // 
            // Spot
            // 
            this.Spot.HeaderText = "C";
            this.Spot.Name = "Spot";
            this.Spot.ReadOnly = true;
            // 
            // UTC
            // 
            this.UTC.HeaderText = "H/T-Pass";
            this.UTC.Name = "UTC";
            this.UTC.ReadOnly = true;
            // 
            // Btn_NewLine
            // 
            this.Btn_NewLine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_NewLine.Location = new System.Drawing.Point(451, 369);
            this.Btn_NewLine.Name = "Btn_NewLine";
            this.Btn_NewLine.Size = new System.Drawing.Size(118, 24);
            this.Btn_NewLine.TabIndex = 48;
            this.Btn_NewLine.Text = "neue Zeile anfügen";
            this.Btn_NewLine.UseVisualStyleBackColor = true;
            this.Btn_NewLine.Click += new System.EventHandler(this.Btn_NewLine_Click);
            // 
            // Btn_Insert
            // 
            this.Btn_Insert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Insert.Location = new System.Drawing.Point(579, 369);
            this.Btn_Insert.Name = "Btn_Insert";
            this.Btn_Insert.Size = new System.Drawing.Size(118, 24);
            this.Btn_Insert.TabIndex = 49;
            this.Btn_Insert.Text = "Zeile einfügen";
            this.Btn_Insert.UseVisualStyleBackColor = true;
            this.Btn_Insert.Click += new System.EventHandler(this.Btn_Insert_Click);
            // 
            // Btn_DeleteLine
            // 
            this.Btn_DeleteLine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_DeleteLine.Location = new System.Drawing.Point(708, 369);
            this.Btn_DeleteLine.Name = "Btn_DeleteLine";
            this.Btn_DeleteLine.Size = new System.Drawing.Size(118, 24);
            this.Btn_DeleteLine.TabIndex = 50;
            this.Btn_DeleteLine.Text = "Zeile löschen";
            this.Btn_DeleteLine.UseVisualStyleBackColor = true;
            this.Btn_DeleteLine.Click += new System.EventHandler(this.Btn_DeleteLine_Click);
            // 
            // Btn_SaveSet
            // 
            this.Btn_SaveSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_SaveSet.Location = new System.Drawing.Point(193, 326);
            this.Btn_SaveSet.Name = "Btn_SaveSet";
            this.Btn_SaveSet.Size = new System.Drawing.Size(100, 40);
            this.Btn_SaveSet.TabIndex = 12;
            this.Btn_SaveSet.Text = ">> Einstellung >> übernehmen";
            this.Btn_SaveSet.UseVisualStyleBackColor = true;
            this.Btn_SaveSet.Click += new System.EventHandler(this.Btn_SaveSet_Click);
            // 
            // TBx_L
            // 
            this.TBx_L.Location = new System.Drawing.Point(499, 397);
            this.TBx_L.Name = "TBx_L";
            this.TBx_L.Size = new System.Drawing.Size(99, 20);
            this.TBx_L.TabIndex = 44;
            // 
            // TBx_C
            // 
            this.TBx_C.Location = new System.Drawing.Point(600, 397);
            this.TBx_C.Name = "TBx_C";
            this.TBx_C.Size = new System.Drawing.Size(99, 20);
            this.TBx_C.TabIndex = 45;
            // 
            // TBx_AUX
            // 
            this.TBx_AUX.Location = new System.Drawing.Point(701, 397);
            this.TBx_AUX.Name = "TBx_AUX";
            this.TBx_AUX.Size = new System.Drawing.Size(99, 20);
            this.TBx_AUX.TabIndex = 46;
            // 
            // TBx_QRGStart
            // 
            this.TBx_QRGStart.Location = new System.Drawing.Point(297, 397);
            this.TBx_QRGStart.Name = "TBx_QRGStart";
            this.TBx_QRGStart.Size = new System.Drawing.Size(99, 20);
            this.TBx_QRGStart.TabIndex = 42;
            // 
            // TBx_QRGEnd
            // 
            this.TBx_QRGEnd.Location = new System.Drawing.Point(398, 397);
            this.TBx_QRGEnd.Name = "TBx_QRGEnd";
            this.TBx_QRGEnd.Size = new System.Drawing.Size(99, 20);
            this.TBx_QRGEnd.TabIndex = 43;
            // 
            // Btn_AccData
            // 
            this.Btn_AccData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_AccData.Location = new System.Drawing.Point(297, 369);
            this.Btn_AccData.Name = "Btn_AccData";
            this.Btn_AccData.Size = new System.Drawing.Size(145, 24);
            this.Btn_AccData.TabIndex = 47;
            this.Btn_AccData.Text = "Handeingabe übernehmen";
            this.Btn_AccData.UseVisualStyleBackColor = true;
            this.Btn_AccData.Click += new System.EventHandler(this.Btn_AccData_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.label10.Location = new System.Drawing.Point(647, 473);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(296, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "V3.02.1 Tuner-Control (c) Max Mustermann, XX0XX";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Btn_TunerConnect
            // 
            this.Btn_TunerConnect.BackColor = System.Drawing.Color.Red;
            this.Btn_TunerConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_TunerConnect.ForeColor = System.Drawing.Color.Yellow;
            this.Btn_TunerConnect.Location = new System.Drawing.Point(843, 155);
            this.Btn_TunerConnect.Name = "Btn_TunerConnect";
            this.Btn_TunerConnect.Size = new System.Drawing.Size(100, 37);
            this.Btn_TunerConnect.TabIndex = 51;
            this.Btn_TunerConnect.Text = "Tuner-Koppler verbinden";
            this.Btn_TunerConnect.UseVisualStyleBackColor = false;
            this.Btn_TunerConnect.Visible = false;
            this.Btn_TunerConnect.Click += new System.EventHandler(this.Btn_TunerConnect_Click);
            // 
            // TBx_Warnung
            // 
            this.TBx_Warnung.BackColor = System.Drawing.Color.Red;
            this.TBx_Warnung.Cursor = System.Windows.Forms.Cursors.Default;
            this.TBx_Warnung.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.TBx_Warnung.ForeColor = System.Drawing.Color.Yellow;
            this.TBx_Warnung.Location = new System.Drawing.Point(297, 421);
            this.TBx_Warnung.Name = "TBx_Warnung";
            this.TBx_Warnung.ReadOnly = true;
            this.TBx_Warnung.Size = new System.Drawing.Size(535, 33);
            this.TBx_Warnung.TabIndex = 26;
            this.TBx_Warnung.TabStop = false;
            this.TBx_Warnung.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TBx_Warnung.Visible = false;
            // 
            // Lbl_Tuner
            // 
            this.Lbl_Tuner.AutoSize = true;
            this.Lbl_Tuner.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold);
            this.Lbl_Tuner.Location = new System.Drawing.Point(95, 10);
            this.Lbl_Tuner.Name = "Lbl_Tuner";
            this.Lbl_Tuner.Size = new System.Drawing.Size(24, 23);
            this.Lbl_Tuner.TabIndex = 54;
            this.Lbl_Tuner.Text = "_";
            // 
            // Cbx_Zusatz_L
            // 
            this.Cbx_Zusatz_L.AutoSize = true;
            this.Cbx_Zusatz_L.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cbx_Zusatz_L.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.Cbx_Zusatz_L.Location = new System.Drawing.Point(3, 3);
            this.Cbx_Zusatz_L.Name = "Cbx_Zusatz_L";
            this.Cbx_Zusatz_L.Size = new System.Drawing.Size(84, 20);
            this.Cbx_Zusatz_L.TabIndex = 55;
            this.Cbx_Zusatz_L.TabStop = false;
            this.Cbx_Zusatz_L.Text = "Zusatz L";
            this.Cbx_Zusatz_L.UseVisualStyleBackColor = true;
            this.Cbx_Zusatz_L.Visible = false;
            this.Cbx_Zusatz_L.CheckedChanged += new System.EventHandler(this.Cbx_Zusatz_L_CheckedChanged);
            // 
            // Cbx_Zusatz_C
            // 
            this.Cbx_Zusatz_C.AutoSize = true;
            this.Cbx_Zusatz_C.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cbx_Zusatz_C.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.Cbx_Zusatz_C.Location = new System.Drawing.Point(3, 33);
            this.Cbx_Zusatz_C.Name = "Cbx_Zusatz_C";
            this.Cbx_Zusatz_C.Size = new System.Drawing.Size(86, 20);
            this.Cbx_Zusatz_C.TabIndex = 56;
            this.Cbx_Zusatz_C.TabStop = false;
            this.Cbx_Zusatz_C.Text = "Zusatz C";
            this.Cbx_Zusatz_C.UseVisualStyleBackColor = true;
            this.Cbx_Zusatz_C.CheckedChanged += new System.EventHandler(this.Cbx_Zusatz_C_CheckedChanged);
            // 
            // Cbx_Hochpass
            // 
            this.Cbx_Hochpass.AutoSize = true;
            this.Cbx_Hochpass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cbx_Hochpass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.Cbx_Hochpass.Location = new System.Drawing.Point(3, 63);
            this.Cbx_Hochpass.Name = "Cbx_Hochpass";
            this.Cbx_Hochpass.Size = new System.Drawing.Size(97, 20);
            this.Cbx_Hochpass.TabIndex = 57;
            this.Cbx_Hochpass.TabStop = false;
            this.Cbx_Hochpass.Text = "Hochpass";
            this.Cbx_Hochpass.UseVisualStyleBackColor = true;
            this.Cbx_Hochpass.CheckedChanged += new System.EventHandler(this.Cbx_Hochpass_CheckedChanged);
            // 
            // Cbx_Tiefpass
            // 
            this.Cbx_Tiefpass.AutoSize = true;
            this.Cbx_Tiefpass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cbx_Tiefpass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.Cbx_Tiefpass.Location = new System.Drawing.Point(3, 93);
            this.Cbx_Tiefpass.Name = "Cbx_Tiefpass";
            this.Cbx_Tiefpass.Size = new System.Drawing.Size(88, 20);
            this.Cbx_Tiefpass.TabIndex = 58;
            this.Cbx_Tiefpass.TabStop = false;
            this.Cbx_Tiefpass.Text = "Tiefpass";
            this.Cbx_Tiefpass.UseVisualStyleBackColor = true;
            this.Cbx_Tiefpass.CheckedChanged += new System.EventHandler(this.Cbx_Tiefpass_CheckedChanged);
            // 
            // Btn_AAG_Hoch
            // 
            this.Btn_AAG_Hoch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_AAG_Hoch.Location = new System.Drawing.Point(843, 113);
            this.Btn_AAG_Hoch.Name = "Btn_AAG_Hoch";
            this.Btn_AAG_Hoch.Size = new System.Drawing.Size(100, 37);
            this.Btn_AAG_Hoch.TabIndex = 59;
            this.Btn_AAG_Hoch.Text = "AAG 100\r\nHochschalten";
            this.Btn_AAG_Hoch.UseVisualStyleBackColor = true;
            this.Btn_AAG_Hoch.Visible = false;
            this.Btn_AAG_Hoch.Click += new System.EventHandler(this.Btn_AAG_Hoch_Click);
            // 
            // RBtn_Antenne_1
            // 
            this.RBtn_Antenne_1.AutoSize = true;
            this.RBtn_Antenne_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.RBtn_Antenne_1.Location = new System.Drawing.Point(5, 4);
            this.RBtn_Antenne_1.Name = "RBtn_Antenne_1";
            this.RBtn_Antenne_1.Size = new System.Drawing.Size(94, 20);
            this.RBtn_Antenne_1.TabIndex = 60;
            this.RBtn_Antenne_1.Text = "Antenne 1";
            this.RBtn_Antenne_1.UseVisualStyleBackColor = true;
            this.RBtn_Antenne_1.CheckedChanged += new System.EventHandler(this.RBtn_Antenne_1_CheckedChanged);
            // 
            // RBtn_Antenne_2
            // 
            this.RBtn_Antenne_2.AutoSize = true;
            this.RBtn_Antenne_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.RBtn_Antenne_2.Location = new System.Drawing.Point(5, 29);
            this.RBtn_Antenne_2.Name = "RBtn_Antenne_2";
            this.RBtn_Antenne_2.Size = new System.Drawing.Size(94, 20);
            this.RBtn_Antenne_2.TabIndex = 61;
            this.RBtn_Antenne_2.Text = "Antenne 2";
            this.RBtn_Antenne_2.UseVisualStyleBackColor = true;
            this.RBtn_Antenne_2.CheckedChanged += new System.EventHandler(this.RBtn_Antenne_2_CheckedChanged);
            // 
            // Timer_LP
            // 
            this.Timer_LP.Interval = 400;
            this.Timer_LP.Tick += new System.EventHandler(this.Timer_LP_Tick);
            // 
            // Timer_LM
            // 
            this.Timer_LM.Interval = 400;
            this.Timer_LM.Tick += new System.EventHandler(this.Timer_LM_Tick);
            // 
            // Timer_CP
            // 
            this.Timer_CP.Interval = 400;
            this.Timer_CP.Tick += new System.EventHandler(this.Timer_CP_Tick);
            // 
            // Timer_CM
            // 
            this.Timer_CM.Interval = 400;
            this.Timer_CM.Tick += new System.EventHandler(this.Timer_CM_Tick);
            // 
            // Timer_AUXp
            // 
            this.Timer_AUXp.Interval = 500;
            this.Timer_AUXp.Tick += new System.EventHandler(this.Timer_AUXp_Tick);
            // 
            // Timer_AUXm
            // 
            this.Timer_AUXm.Interval = 500;
            this.Timer_AUXm.Tick += new System.EventHandler(this.Timer_AUXm_Tick);
            // 
            // Timer_AAG100
            // 
            this.Timer_AAG100.Interval = 300;
            this.Timer_AAG100.Tick += new System.EventHandler(this.Timer_AAG100_Tick);
            // 
            // Cbx_AAG100_SetUp
            // 
            this.Cbx_AAG100_SetUp.AutoSize = true;
            this.Cbx_AAG100_SetUp.Location = new System.Drawing.Point(843, 77);
            this.Cbx_AAG100_SetUp.Name = "Cbx_AAG100_SetUp";
            this.Cbx_AAG100_SetUp.Size = new System.Drawing.Size(66, 17);
            this.Cbx_AAG100_SetUp.TabIndex = 62;
            this.Cbx_AAG100_SetUp.Text = "AAG100";
            this.Cbx_AAG100_SetUp.UseVisualStyleBackColor = true;
            this.Cbx_AAG100_SetUp.Visible = false;
            // 
            // Tbx_ErrorMessage
            // 
            this.Tbx_ErrorMessage.BackColor = System.Drawing.Color.Yellow;
            this.Tbx_ErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tbx_ErrorMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.Tbx_ErrorMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.Tbx_ErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.Tbx_ErrorMessage.Location = new System.Drawing.Point(297, 457);
            this.Tbx_ErrorMessage.Multiline = true;
            this.Tbx_ErrorMessage.Name = "Tbx_ErrorMessage";
            this.Tbx_ErrorMessage.ReadOnly = true;
            this.Tbx_ErrorMessage.Size = new System.Drawing.Size(535, 30);
            this.Tbx_ErrorMessage.TabIndex = 26;
            this.Tbx_ErrorMessage.TabStop = false;
            this.Tbx_ErrorMessage.Text = "Fehleranzeige";
            this.Tbx_ErrorMessage.Visible = false;
            // 
            // Lbl_TRX_VFO_B
            // 
            this.Lbl_TRX_VFO_B.AutoSize = true;
            this.Lbl_TRX_VFO_B.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.Lbl_TRX_VFO_B.Location = new System.Drawing.Point(145, 442);
            this.Lbl_TRX_VFO_B.Name = "Lbl_TRX_VFO_B";
            this.Lbl_TRX_VFO_B.Size = new System.Drawing.Size(72, 13);
            this.Lbl_TRX_VFO_B.TabIndex = 63;
            this.Lbl_TRX_VFO_B.Text = "TRX VFO B";
            this.Lbl_TRX_VFO_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TBx_ActFrequency_B
            // 
            this.TBx_ActFrequency_B.Cursor = System.Windows.Forms.Cursors.Default;
            this.TBx_ActFrequency_B.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.TBx_ActFrequency_B.Location = new System.Drawing.Point(99, 457);
            this.TBx_ActFrequency_B.Name = "TBx_ActFrequency_B";
            this.TBx_ActFrequency_B.ReadOnly = true;
            this.TBx_ActFrequency_B.Size = new System.Drawing.Size(115, 20);
            this.TBx_ActFrequency_B.TabIndex = 64;
            this.TBx_ActFrequency_B.TabStop = false;
            this.TBx_ActFrequency_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Lbl_MHz_VFO_B
            // 
            this.Lbl_MHz_VFO_B.AutoSize = true;
            this.Lbl_MHz_VFO_B.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.Lbl_MHz_VFO_B.Location = new System.Drawing.Point(218, 460);
            this.Lbl_MHz_VFO_B.Name = "Lbl_MHz_VFO_B";
            this.Lbl_MHz_VFO_B.Size = new System.Drawing.Size(33, 13);
            this.Lbl_MHz_VFO_B.TabIndex = 65;
            this.Lbl_MHz_VFO_B.Text = "MHz";
            this.Lbl_MHz_VFO_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Timer_StepClk
            // 
            this.Timer_StepClk.Tick += new System.EventHandler(this.Timer_StepClk_Tick);
            // 
            // Pnl_AAG100
            // 
            this.Pnl_AAG100.BackColor = System.Drawing.Color.Transparent;
            this.Pnl_AAG100.Controls.Add(this.Cbx_Zusatz_L);
            this.Pnl_AAG100.Controls.Add(this.Cbx_Zusatz_C);
            this.Pnl_AAG100.Controls.Add(this.Cbx_Hochpass);
            this.Pnl_AAG100.Controls.Add(this.Cbx_Tiefpass);
            this.Pnl_AAG100.Location = new System.Drawing.Point(144, 52);
            this.Pnl_AAG100.Name = "Pnl_AAG100";
            this.Pnl_AAG100.Size = new System.Drawing.Size(117, 117);
            this.Pnl_AAG100.TabIndex = 68;
            this.Pnl_AAG100.Visible = false;
            // 
            // Pnl_AT502
            // 
            this.Pnl_AT502.BackColor = System.Drawing.Color.Transparent;
            this.Pnl_AT502.Controls.Add(this.RBtn_Antenne_1);
            this.Pnl_AT502.Controls.Add(this.RBtn_Antenne_2);
            this.Pnl_AT502.Location = new System.Drawing.Point(192, 101);
            this.Pnl_AT502.Name = "Pnl_AT502";
            this.Pnl_AT502.Size = new System.Drawing.Size(95, 55);
            this.Pnl_AT502.TabIndex = 69;
            this.Pnl_AT502.Visible = false;
            // 
            // Pnl_AT515
            // 
            this.Pnl_AT515.Controls.Add(this.label2);
            this.Pnl_AT515.Controls.Add(this.Tbx_Position);
            this.Pnl_AT515.Controls.Add(this.Btn_StpDebug);
            this.Pnl_AT515.Controls.Add(this.Btn_Zurueck);
            this.Pnl_AT515.Controls.Add(this.Btn_Vor);
            this.Pnl_AT515.Controls.Add(this.Btn_Stopp);
            this.Pnl_AT515.Controls.Add(this.Lbl_StpRun);
            this.Pnl_AT515.Controls.Add(this.Lbl_Homed);
            this.Pnl_AT515.Controls.Add(this.Pnl_Homed);
            this.Pnl_AT515.Controls.Add(this.Pnl_StpRun);
            this.Pnl_AT515.Controls.Add(this.Lbl_Home);
            this.Pnl_AT515.Controls.Add(this.Pnl_Home);
            this.Pnl_AT515.Controls.Add(this.Btn_Homing);
            this.Pnl_AT515.Location = new System.Drawing.Point(193, 51);
            this.Pnl_AT515.Name = "Pnl_AT515";
            this.Pnl_AT515.Size = new System.Drawing.Size(95, 208);
            this.Pnl_AT515.TabIndex = 70;
            this.Pnl_AT515.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(40, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 12);
            this.label2.TabIndex = 82;
            this.label2.Text = "Position";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Tbx_Position
            // 
            this.Tbx_Position.BackColor = System.Drawing.SystemColors.Control;
            this.Tbx_Position.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tbx_Position.Cursor = System.Windows.Forms.Cursors.Default;
            this.Tbx_Position.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.Tbx_Position.Location = new System.Drawing.Point(4, 66);
            this.Tbx_Position.MaxLength = 4;
            this.Tbx_Position.Multiline = true;
            this.Tbx_Position.Name = "Tbx_Position";
            this.Tbx_Position.ReadOnly = true;
            this.Tbx_Position.Size = new System.Drawing.Size(34, 17);
            this.Tbx_Position.TabIndex = 71;
            this.Tbx_Position.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Btn_StpDebug
            // 
            this.Btn_StpDebug.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.Btn_StpDebug.Location = new System.Drawing.Point(5, 181);
            this.Btn_StpDebug.Name = "Btn_StpDebug";
            this.Btn_StpDebug.Size = new System.Drawing.Size(86, 23);
            this.Btn_StpDebug.TabIndex = 81;
            this.Btn_StpDebug.Text = "Stp Debug";
            this.Btn_StpDebug.UseVisualStyleBackColor = true;
            this.Btn_StpDebug.Visible = false;
            this.Btn_StpDebug.Click += new System.EventHandler(this.Btn_StpDebug_Click);
            // 
            // Btn_Zurueck
            // 
            this.Btn_Zurueck.BackColor = System.Drawing.SystemColors.Control;
            this.Btn_Zurueck.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.Btn_Zurueck.ForeColor = System.Drawing.Color.Black;
            this.Btn_Zurueck.Location = new System.Drawing.Point(49, 120);
            this.Btn_Zurueck.Name = "Btn_Zurueck";
            this.Btn_Zurueck.Size = new System.Drawing.Size(42, 26);
            this.Btn_Zurueck.TabIndex = 80;
            this.Btn_Zurueck.Text = "R";
            this.Btn_Zurueck.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Btn_Zurueck.UseVisualStyleBackColor = false;
            this.Btn_Zurueck.Visible = false;
            this.Btn_Zurueck.Click += new System.EventHandler(this.Btn_Zurueck_Click);
            // 
            // Btn_Vor
            // 
            this.Btn_Vor.BackColor = System.Drawing.SystemColors.Control;
            this.Btn_Vor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.Btn_Vor.ForeColor = System.Drawing.Color.Black;
            this.Btn_Vor.Location = new System.Drawing.Point(5, 120);
            this.Btn_Vor.Name = "Btn_Vor";
            this.Btn_Vor.Size = new System.Drawing.Size(42, 26);
            this.Btn_Vor.TabIndex = 79;
            this.Btn_Vor.Text = "V";
            this.Btn_Vor.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Btn_Vor.UseVisualStyleBackColor = false;
            this.Btn_Vor.Visible = false;
            this.Btn_Vor.Click += new System.EventHandler(this.Btn_Vor_Click);
            // 
            // Btn_Stopp
            // 
            this.Btn_Stopp.BackColor = System.Drawing.Color.Red;
            this.Btn_Stopp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.Btn_Stopp.ForeColor = System.Drawing.Color.Yellow;
            this.Btn_Stopp.Location = new System.Drawing.Point(5, 151);
            this.Btn_Stopp.Name = "Btn_Stopp";
            this.Btn_Stopp.Size = new System.Drawing.Size(86, 26);
            this.Btn_Stopp.TabIndex = 78;
            this.Btn_Stopp.Text = "Stopp";
            this.Btn_Stopp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Btn_Stopp.UseVisualStyleBackColor = false;
            this.Btn_Stopp.Visible = false;
            this.Btn_Stopp.Click += new System.EventHandler(this.Btn_Stopp_Click);
            // 
            // Lbl_StpRun
            // 
            this.Lbl_StpRun.AutoSize = true;
            this.Lbl_StpRun.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
            this.Lbl_StpRun.Location = new System.Drawing.Point(15, 46);
            this.Lbl_StpRun.Name = "Lbl_StpRun";
            this.Lbl_StpRun.Size = new System.Drawing.Size(68, 12);
            this.Lbl_StpRun.TabIndex = 75;
            this.Lbl_StpRun.Text = "Motor läuft";
            this.Lbl_StpRun.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_Homed
            // 
            this.Lbl_Homed.AutoSize = true;
            this.Lbl_Homed.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
            this.Lbl_Homed.Location = new System.Drawing.Point(15, 26);
            this.Lbl_Homed.Name = "Lbl_Homed";
            this.Lbl_Homed.Size = new System.Drawing.Size(77, 12);
            this.Lbl_Homed.TabIndex = 73;
            this.Lbl_Homed.Text = "Referenziert";
            this.Lbl_Homed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Pnl_Homed
            // 
            this.Pnl_Homed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pnl_Homed.Location = new System.Drawing.Point(4, 27);
            this.Pnl_Homed.Name = "Pnl_Homed";
            this.Pnl_Homed.Size = new System.Drawing.Size(10, 10);
            this.Pnl_Homed.TabIndex = 72;
            // 
            // Pnl_StpRun
            // 
            this.Pnl_StpRun.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pnl_StpRun.Location = new System.Drawing.Point(4, 48);
            this.Pnl_StpRun.Name = "Pnl_StpRun";
            this.Pnl_StpRun.Size = new System.Drawing.Size(10, 10);
            this.Pnl_StpRun.TabIndex = 74;
            // 
            // Lbl_Home
            // 
            this.Lbl_Home.AutoSize = true;
            this.Lbl_Home.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
            this.Lbl_Home.Location = new System.Drawing.Point(15, 6);
            this.Lbl_Home.Name = "Lbl_Home";
            this.Lbl_Home.Size = new System.Drawing.Size(35, 12);
            this.Lbl_Home.TabIndex = 71;
            this.Lbl_Home.Text = "SYNC";
            this.Lbl_Home.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Pnl_Home
            // 
            this.Pnl_Home.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pnl_Home.Location = new System.Drawing.Point(4, 7);
            this.Pnl_Home.Name = "Pnl_Home";
            this.Pnl_Home.Size = new System.Drawing.Size(10, 10);
            this.Pnl_Home.TabIndex = 71;
            // 
            // Btn_Homing
            // 
            this.Btn_Homing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.Btn_Homing.Location = new System.Drawing.Point(5, 94);
            this.Btn_Homing.Name = "Btn_Homing";
            this.Btn_Homing.Size = new System.Drawing.Size(86, 23);
            this.Btn_Homing.TabIndex = 71;
            this.Btn_Homing.Text = "Referenzieren";
            this.Btn_Homing.UseVisualStyleBackColor = true;
            this.Btn_Homing.Visible = false;
            this.Btn_Homing.Click += new System.EventHandler(this.Btn_Homing_Click);
            // 
            // Timer_Stp_Timeout
            // 
            this.Timer_Stp_Timeout.Interval = 500;
            this.Timer_Stp_Timeout.Tick += new System.EventHandler(this.Timer_Stp_Timeout_Tick);
            // 
            // Timer_Stp_Input
            // 
            this.Timer_Stp_Input.Interval = 500;
            this.Timer_Stp_Input.Tick += new System.EventHandler(this.Timer_Stp_Input_Tick);
            // 
            // Timer_Max_Homing
            // 
            this.Timer_Max_Homing.Interval = 5000;
            this.Timer_Max_Homing.Tick += new System.EventHandler(this.Timer_Max_Homing_Tick);
            // 
            // Timer_RePos
            // 
            this.Timer_RePos.Tick += new System.EventHandler(this.Timer_RePos_Tick);
            // 
            // Timer_2ndStop
            // 
            this.Timer_2ndStop.Tick += new System.EventHandler(this.Timer_2ndStop_Tick);
            // 
            // Btn_ErrorReset
            // 
            this.Btn_ErrorReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_ErrorReset.Location = new System.Drawing.Point(843, 420);
            this.Btn_ErrorReset.Name = "Btn_ErrorReset";
            this.Btn_ErrorReset.Size = new System.Drawing.Size(100, 35);
            this.Btn_ErrorReset.TabIndex = 71;
            this.Btn_ErrorReset.Text = "Fehlermeldung\r\nlöschen";
            this.Btn_ErrorReset.UseVisualStyleBackColor = true;
            this.Btn_ErrorReset.Visible = false;
            this.Btn_ErrorReset.Click += new System.EventHandler(this.Btn_ErrorReset_Click);
            // 
            // Timer_ANT_Timeout
            // 
            this.Timer_ANT_Timeout.Interval = 2000;
            this.Timer_ANT_Timeout.Tick += new System.EventHandler(this.Timer_ANT_Timeout_Tick);
            // 
            // Timer_ANT_ComPort
            // 
            this.Timer_ANT_ComPort.Interval = 2000;
            this.Timer_ANT_ComPort.Tick += new System.EventHandler(this.Timer_ANT_ComPort_Tick);
            // 
            // Tuner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(952, 577);
            this.ControlBox = false;
            this.Controls.Add(this.Btn_ErrorReset);
            this.Controls.Add(this.Pnl_AT515);
            this.Controls.Add(this.Pnl_AT502);
            this.Controls.Add(this.Pnl_AAG100);
            this.Controls.Add(this.Lbl_MHz_VFO_B);
            this.Controls.Add(this.TBx_ActFrequency_B);
            this.Controls.Add(this.Lbl_TRX_VFO_B);
            this.Controls.Add(this.Tbx_ErrorMessage);
            this.Controls.Add(this.Cbx_AAG100_SetUp);
            this.Controls.Add(this.Btn_AAG_Hoch);
            this.Controls.Add(this.Lbl_Tuner);
            this.Controls.Add(this.TBx_Warnung);
            this.Controls.Add(this.Btn_TunerConnect);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.Btn_AccData);
            this.Controls.Add(this.TBx_QRGEnd);
            this.Controls.Add(this.TBx_QRGStart);
            this.Controls.Add(this.TBx_AUX);
            this.Controls.Add(this.TBx_C);
            this.Controls.Add(this.TBx_L);
            this.Controls.Add(this.Btn_SaveSet);
            this.Controls.Add(this.Btn_DeleteLine);
            this.Controls.Add(this.Btn_Insert);
            this.Controls.Add(this.Btn_NewLine);
            this.Controls.Add(this.Grid_Tuner);
            this.Controls.Add(this.Btn_Load);
            this.Controls.Add(this.Btn_SaveAs);
            this.Controls.Add(this.Btn_Save);
            this.Controls.Add(this.Lbl_MHz_VFO_A);
            this.Controls.Add(this.Lbl_VFO_A);
            this.Controls.Add(this.TBx_ActFrequency_A);
            this.Controls.Add(this.Lbl_Slider_3);
            this.Controls.Add(this.Lbl_Slider_2);
            this.Controls.Add(this.Lbl_Slider_1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Btn_End);
            this.Controls.Add(this.Btn_Setup);
            this.Controls.Add(this.Val_AUX);
            this.Controls.Add(this.Tune_AUXm);
            this.Controls.Add(this.Tune_AUXp);
            this.Controls.Add(this.Tune_Slider_AUX);
            this.Controls.Add(this.Val_C);
            this.Controls.Add(this.Tune_CM);
            this.Controls.Add(this.Tune_CP);
            this.Controls.Add(this.Tune_Slider_C);
            this.Controls.Add(this.Val_L);
            this.Controls.Add(this.Tune_Lm);
            this.Controls.Add(this.Tune_Lp);
            this.Controls.Add(this.Tune_Slider_L);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.Name = "Tuner";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Tuner Einstellungen";
            this.Load += new System.EventHandler(this.Tuner_Load);
            this.Shown += new System.EventHandler(this.Tuner_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.Tune_Slider_L)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tune_Slider_C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tune_Slider_AUX)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Tuner)).EndInit();
            this.Pnl_AAG100.ResumeLayout(false);
            this.Pnl_AAG100.PerformLayout();
            this.Pnl_AT502.ResumeLayout(false);
            this.Pnl_AT502.PerformLayout();
            this.Pnl_AT515.ResumeLayout(false);
            this.Pnl_AT515.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

  }
}
