/*
 * Designer half of the Setup dialog. It declares every control, and InitializeComponent builds a
 * four-page tab control (interfaces, tuner, antenna selection, coupler assignment) with the
 * accept, cancel and title controls below it. It also wires the event handlers the code half
 * relies on. Several controls start hidden: the second TRX port, the RCP 1B port, the AT-515
 * parameters and both antenna-selection groups. The handlers in the code half show them. The
 * coupler grid has a number column, a name column and twenty check-box columns at indexes 2 to 21,
 * the range the code's loops hard-code.
 */
namespace Tuner
    {
    partial class Setup
        {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
            {
            // The designer's component container is disposed only on Dispose(true); the base Form
            // disposes the child controls.
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setup));
            this.Btn_End = new System.Windows.Forms.Button();
            this.COM_List_TRX1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Transceiver = new System.Windows.Forms.Label();
            this.Transceiver_List = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.Databit_List = new System.Windows.Forms.ComboBox();
            this.ICAddress = new System.Windows.Forms.TextBox();
            this.StopBits_List = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.Parity_List = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.Baudrate_List = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Btn_Init = new System.Windows.Forms.Button();
            this.TBx_Title = new System.Windows.Forms.TextBox();
            this.Lbl_Title = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.TBx_IpPort = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TBx_IpAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Set_Interval = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Chk_Timeout_XL = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.COM_List_RCP2 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Chk_VFO_B_Sync = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.COM_List_RCP1 = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.Chk_RTS = new System.Windows.Forms.CheckBox();
            this.Gbx_TunerType = new System.Windows.Forms.GroupBox();
            this.RBtn_AT515 = new System.Windows.Forms.RadioButton();
            this.RBtn_Christian_LNO = new System.Windows.Forms.RadioButton();
            this.RBtn_AT502 = new System.Windows.Forms.RadioButton();
            this.RBtn_AAG = new System.Windows.Forms.RadioButton();
            this.RBtn_Christian_LNC = new System.Windows.Forms.RadioButton();
            this.TC_Setup = new System.Windows.Forms.TabControl();
            this.Schnittstellen = new System.Windows.Forms.TabPage();
            this.Lbl_Com_RCP1B = new System.Windows.Forms.Label();
            this.COM_List_RCP1B = new System.Windows.Forms.ComboBox();
            this.Kom_COM_TRX2 = new System.Windows.Forms.Label();
            this.COM_List_TRX2 = new System.Windows.Forms.ComboBox();
            this.Lbl_COM_TRX2 = new System.Windows.Forms.Label();
            this.Tuner = new System.Windows.Forms.TabPage();
            this.Gbx_AT515_Parameter = new System.Windows.Forms.GroupBox();
            this.Cbx_ManualMode = new System.Windows.Forms.CheckBox();
            this.Lbl_AT515_StpClock = new System.Windows.Forms.Label();
            this.Lbl_AT515_MaxImpulse = new System.Windows.Forms.Label();
            this.Tbx_AT515_MaxImpulse = new System.Windows.Forms.TextBox();
            this.Tbx_AT515_StpClock = new System.Windows.Forms.TextBox();
            this.Antennen = new System.Windows.Forms.TabPage();
            this.Gbx_AntSelection_COM = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.Cbx_RTS_ANT = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.Baudrate_List_ANT = new System.Windows.Forms.ComboBox();
            this.COM_List_ANT = new System.Windows.Forms.ComboBox();
            this.Cbx_AntSelection_COM = new System.Windows.Forms.CheckBox();
            this.Gbx_AntSelection_HW = new System.Windows.Forms.GroupBox();
            this.Lbl_AntSelection_Bit_3 = new System.Windows.Forms.Label();
            this.Tbx_AntSelection_Bit_3 = new System.Windows.Forms.TextBox();
            this.Lbl_AntSelection_Bit_2 = new System.Windows.Forms.Label();
            this.Tbx_AntSelection_Bit_2 = new System.Windows.Forms.TextBox();
            this.Lbl_AntSelection_Bit_1 = new System.Windows.Forms.Label();
            this.Tbx_AntSelection_Bit_1 = new System.Windows.Forms.TextBox();
            this.Lbl_AntSelection_Bit_0 = new System.Windows.Forms.Label();
            this.Tbx_AntSelection_Bit_0 = new System.Windows.Forms.TextBox();
            this.Cbx_AntSelection_HW = new System.Windows.Forms.CheckBox();
            this.Koppler = new System.Windows.Forms.TabPage();
            this.Btn_Grid_DeleteLine = new System.Windows.Forms.Button();
            this.Btn_Grid_AddLine = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.Grid_Koppler = new System.Windows.Forms.DataGridView();
            this.Antenne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Bezeichnung = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Koppler_1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_6 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_7 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_8 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_9 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_10 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_11 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_12 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_13 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_14 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_15 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_16 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_17 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_18 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_19 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Koppler_20 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox2.SuspendLayout();
            this.Gbx_TunerType.SuspendLayout();
            this.TC_Setup.SuspendLayout();
            this.Schnittstellen.SuspendLayout();
            this.Tuner.SuspendLayout();
            this.Gbx_AT515_Parameter.SuspendLayout();
            this.Antennen.SuspendLayout();
            this.Gbx_AntSelection_COM.SuspendLayout();
            this.Gbx_AntSelection_HW.SuspendLayout();
            this.Koppler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Koppler)).BeginInit();
            this.SuspendLayout();
            // 
            // Btn_End
            // 
            this.Btn_End.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_End.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_End.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_End.Location = new System.Drawing.Point(400, 512);
            this.Btn_End.Name = "Btn_End";
            this.Btn_End.Size = new System.Drawing.Size(90, 23);
            this.Btn_End.TabIndex = 0;
            this.Btn_End.Text = "Abbruch";
            this.Btn_End.UseVisualStyleBackColor = true;
            this.Btn_End.Click += new System.EventHandler(this.Btn_End_Click);
            // 
            // COM_List_TRX1
            // 
            this.COM_List_TRX1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.COM_List_TRX1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.COM_List_TRX1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_List_TRX1.FormattingEnabled = true;
            this.COM_List_TRX1.Location = new System.Drawing.Point(60, 84);
            this.COM_List_TRX1.Name = "COM_List_TRX1";
            this.COM_List_TRX1.Size = new System.Drawing.Size(121, 24);
            this.COM_List_TRX1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(60, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "COM-Port TRX 1";
            // 
            // Transceiver
            // 
            this.Transceiver.AutoSize = true;
            this.Transceiver.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Transceiver.Location = new System.Drawing.Point(73, 17);
            this.Transceiver.Name = "Transceiver";
            this.Transceiver.Size = new System.Drawing.Size(91, 16);
            this.Transceiver.TabIndex = 6;
            this.Transceiver.Text = "Transceiver";
            // 
            // Transceiver_List
            // 
            this.Transceiver_List.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Transceiver_List.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Transceiver_List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Transceiver_List.FormattingEnabled = true;
            this.Transceiver_List.Location = new System.Drawing.Point(16, 34);
            this.Transceiver_List.Name = "Transceiver_List";
            this.Transceiver_List.Size = new System.Drawing.Size(213, 24);
            this.Transceiver_List.Sorted = true;
            this.Transceiver_List.TabIndex = 5;
            this.Transceiver_List.SelectedIndexChanged += new System.EventHandler(this.Transceiver_List_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(76, 346);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(103, 16);
            this.label21.TabIndex = 45;
            this.label21.Text = "Icom Adresse";
            // 
            // Databit_List
            // 
            this.Databit_List.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Databit_List.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Databit_List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Databit_List.FormattingEnabled = true;
            this.Databit_List.Location = new System.Drawing.Point(42, 301);
            this.Databit_List.Name = "Databit_List";
            this.Databit_List.Size = new System.Drawing.Size(42, 24);
            this.Databit_List.TabIndex = 38;
            this.Databit_List.SelectedIndexChanged += new System.EventHandler(this.Databit_List_SelectedIndexChanged);
            // 
            // ICAddress
            // 
            this.ICAddress.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ICAddress.Location = new System.Drawing.Point(104, 365);
            this.ICAddress.Name = "ICAddress";
            this.ICAddress.Size = new System.Drawing.Size(37, 22);
            this.ICAddress.TabIndex = 44;
            this.ICAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // StopBits_List
            // 
            this.StopBits_List.BackColor = System.Drawing.Color.WhiteSmoke;
            this.StopBits_List.Cursor = System.Windows.Forms.Cursors.Hand;
            this.StopBits_List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StopBits_List.FormattingEnabled = true;
            this.StopBits_List.Location = new System.Drawing.Point(170, 301);
            this.StopBits_List.Name = "StopBits_List";
            this.StopBits_List.Size = new System.Drawing.Size(42, 24);
            this.StopBits_List.TabIndex = 42;
            this.StopBits_List.SelectedIndexChanged += new System.EventHandler(this.StopBits_List_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(165, 285);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 41;
            this.label13.Text = "Stopbits";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(105, 285);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(39, 13);
            this.label12.TabIndex = 40;
            this.label12.Text = "Parity";
            // 
            // Parity_List
            // 
            this.Parity_List.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Parity_List.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Parity_List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Parity_List.FormattingEnabled = true;
            this.Parity_List.Location = new System.Drawing.Point(103, 301);
            this.Parity_List.Name = "Parity_List";
            this.Parity_List.Size = new System.Drawing.Size(42, 24);
            this.Parity_List.TabIndex = 39;
            this.Parity_List.SelectedIndexChanged += new System.EventHandler(this.Parity_List_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(33, 285);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(61, 13);
            this.label11.TabIndex = 37;
            this.label11.Text = "Datenbits";
            // 
            // Baudrate_List
            // 
            this.Baudrate_List.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Baudrate_List.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Baudrate_List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Baudrate_List.FormattingEnabled = true;
            this.Baudrate_List.Location = new System.Drawing.Point(60, 253);
            this.Baudrate_List.Name = "Baudrate_List";
            this.Baudrate_List.Size = new System.Drawing.Size(121, 24);
            this.Baudrate_List.TabIndex = 36;
            this.Baudrate_List.SelectedIndexChanged += new System.EventHandler(this.Baudrate_List_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(79, 235);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 16);
            this.label2.TabIndex = 35;
            this.label2.Text = "Baudrate";
            // 
            // Btn_Init
            // 
            this.Btn_Init.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_Init.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Init.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Init.Location = new System.Drawing.Point(46, 459);
            this.Btn_Init.Name = "Btn_Init";
            this.Btn_Init.Size = new System.Drawing.Size(153, 44);
            this.Btn_Init.TabIndex = 48;
            this.Btn_Init.Text = "Auswahl übernehmen";
            this.Btn_Init.UseVisualStyleBackColor = true;
            this.Btn_Init.Click += new System.EventHandler(this.Btn_Init_Click);
            // 
            // TBx_Title
            // 
            this.TBx_Title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TBx_Title.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TBx_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TBx_Title.Location = new System.Drawing.Point(212, 481);
            this.TBx_Title.Name = "TBx_Title";
            this.TBx_Title.Size = new System.Drawing.Size(218, 22);
            this.TBx_Title.TabIndex = 50;
            this.TBx_Title.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Lbl_Title
            // 
            this.Lbl_Title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Lbl_Title.AutoSize = true;
            this.Lbl_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Title.Location = new System.Drawing.Point(277, 460);
            this.Lbl_Title.Name = "Lbl_Title";
            this.Lbl_Title.Size = new System.Drawing.Size(103, 16);
            this.Lbl_Title.TabIndex = 51;
            this.Lbl_Title.Text = "Beschreibung";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.TBx_IpPort);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.TBx_IpAddress);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(13, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 84);
            this.groupBox2.TabIndex = 52;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tuner-Koppler Ethernet";
            // 
            // TBx_IpPort
            // 
            this.TBx_IpPort.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TBx_IpPort.Location = new System.Drawing.Point(142, 37);
            this.TBx_IpPort.Name = "TBx_IpPort";
            this.TBx_IpPort.Size = new System.Drawing.Size(42, 22);
            this.TBx_IpPort.TabIndex = 57;
            this.TBx_IpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(147, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 16);
            this.label5.TabIndex = 56;
            this.label5.Text = "Port";
            // 
            // TBx_IpAddress
            // 
            this.TBx_IpAddress.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TBx_IpAddress.Location = new System.Drawing.Point(16, 38);
            this.TBx_IpAddress.Name = "TBx_IpAddress";
            this.TBx_IpAddress.Size = new System.Drawing.Size(106, 22);
            this.TBx_IpAddress.TabIndex = 55;
            this.TBx_IpAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(27, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 16);
            this.label4.TabIndex = 55;
            this.label4.Text = "IP-Adresse";
            // 
            // Set_Interval
            // 
            this.Set_Interval.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Set_Interval.Location = new System.Drawing.Point(221, 254);
            this.Set_Interval.Name = "Set_Interval";
            this.Set_Interval.Size = new System.Drawing.Size(81, 22);
            this.Set_Interval.TabIndex = 52;
            this.Set_Interval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(230, 235);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 16);
            this.label3.TabIndex = 53;
            this.label3.Text = "Intervall";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(305, 255);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 13);
            this.label9.TabIndex = 54;
            this.label9.Text = "ms";
            // 
            // Chk_Timeout_XL
            // 
            this.Chk_Timeout_XL.AutoSize = true;
            this.Chk_Timeout_XL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Chk_Timeout_XL.Location = new System.Drawing.Point(374, 255);
            this.Chk_Timeout_XL.Name = "Chk_Timeout_XL";
            this.Chk_Timeout_XL.Size = new System.Drawing.Size(57, 20);
            this.Chk_Timeout_XL.TabIndex = 59;
            this.Chk_Timeout_XL.Text = "Lang";
            this.Chk_Timeout_XL.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(364, 235);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 16);
            this.label10.TabIndex = 58;
            this.label10.Text = "Timeout";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(60, 167);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(121, 16);
            this.label8.TabIndex = 57;
            this.label8.Text = "COM-Port RCP 2";
            // 
            // COM_List_RCP2
            // 
            this.COM_List_RCP2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.COM_List_RCP2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.COM_List_RCP2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_List_RCP2.FormattingEnabled = true;
            this.COM_List_RCP2.Location = new System.Drawing.Point(60, 185);
            this.COM_List_RCP2.Name = "COM_List_RCP2";
            this.COM_List_RCP2.Size = new System.Drawing.Size(121, 24);
            this.COM_List_RCP2.TabIndex = 56;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(265, 348);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 55;
            this.label7.Text = "Option";
            // 
            // Chk_VFO_B_Sync
            // 
            this.Chk_VFO_B_Sync.AutoSize = true;
            this.Chk_VFO_B_Sync.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Chk_VFO_B_Sync.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Chk_VFO_B_Sync.Location = new System.Drawing.Point(276, 364);
            this.Chk_VFO_B_Sync.Name = "Chk_VFO_B_Sync";
            this.Chk_VFO_B_Sync.Size = new System.Drawing.Size(164, 20);
            this.Chk_VFO_B_Sync.TabIndex = 54;
            this.Chk_VFO_B_Sync.Text = "VFO B Synchronisation";
            this.Chk_VFO_B_Sync.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(59, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(121, 16);
            this.label6.TabIndex = 54;
            this.label6.Text = "COM-Port RCP 1";
            // 
            // COM_List_RCP1
            // 
            this.COM_List_RCP1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.COM_List_RCP1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.COM_List_RCP1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_List_RCP1.FormattingEnabled = true;
            this.COM_List_RCP1.Location = new System.Drawing.Point(60, 134);
            this.COM_List_RCP1.Name = "COM_List_RCP1";
            this.COM_List_RCP1.Size = new System.Drawing.Size(121, 24);
            this.COM_List_RCP1.TabIndex = 53;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(251, 285);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(84, 13);
            this.label20.TabIndex = 51;
            this.label20.Text = "Steuersignale";
            // 
            // Chk_RTS
            // 
            this.Chk_RTS.AutoSize = true;
            this.Chk_RTS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Chk_RTS.Location = new System.Drawing.Point(276, 304);
            this.Chk_RTS.Name = "Chk_RTS";
            this.Chk_RTS.Size = new System.Drawing.Size(73, 20);
            this.Chk_RTS.TabIndex = 50;
            this.Chk_RTS.Text = "RTS on";
            this.Chk_RTS.UseVisualStyleBackColor = true;
            // 
            // Gbx_TunerType
            // 
            this.Gbx_TunerType.Controls.Add(this.RBtn_AT515);
            this.Gbx_TunerType.Controls.Add(this.RBtn_Christian_LNO);
            this.Gbx_TunerType.Controls.Add(this.RBtn_AT502);
            this.Gbx_TunerType.Controls.Add(this.RBtn_AAG);
            this.Gbx_TunerType.Controls.Add(this.RBtn_Christian_LNC);
            this.Gbx_TunerType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Gbx_TunerType.Location = new System.Drawing.Point(13, 112);
            this.Gbx_TunerType.Name = "Gbx_TunerType";
            this.Gbx_TunerType.Size = new System.Drawing.Size(200, 194);
            this.Gbx_TunerType.TabIndex = 53;
            this.Gbx_TunerType.TabStop = false;
            this.Gbx_TunerType.Text = "Tuner Typ";
            // 
            // RBtn_AT515
            // 
            this.RBtn_AT515.AutoSize = true;
            this.RBtn_AT515.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RBtn_AT515.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBtn_AT515.Location = new System.Drawing.Point(33, 115);
            this.RBtn_AT515.Name = "RBtn_AT515";
            this.RBtn_AT515.Size = new System.Drawing.Size(75, 20);
            this.RBtn_AT515.TabIndex = 4;
            this.RBtn_AT515.TabStop = true;
            this.RBtn_AT515.Text = "AT-515";
            this.RBtn_AT515.UseVisualStyleBackColor = true;
            this.RBtn_AT515.CheckedChanged += new System.EventHandler(this.RBtn_AT515_CheckedChanged);
            // 
            // RBtn_Christian_LNO
            // 
            this.RBtn_Christian_LNO.AutoSize = true;
            this.RBtn_Christian_LNO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RBtn_Christian_LNO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBtn_Christian_LNO.Location = new System.Drawing.Point(33, 46);
            this.RBtn_Christian_LNO.Name = "RBtn_Christian_LNO";
            this.RBtn_Christian_LNO.Size = new System.Drawing.Size(138, 20);
            this.RBtn_Christian_LNO.TabIndex = 3;
            this.RBtn_Christian_LNO.TabStop = true;
            this.RBtn_Christian_LNO.Text = "Christian (L, NO)";
            this.RBtn_Christian_LNO.UseVisualStyleBackColor = true;
            this.RBtn_Christian_LNO.Click += new System.EventHandler(this.RBtn_Christian_LNO_Click);
            // 
            // RBtn_AT502
            // 
            this.RBtn_AT502.AutoSize = true;
            this.RBtn_AT502.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RBtn_AT502.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBtn_AT502.Location = new System.Drawing.Point(33, 92);
            this.RBtn_AT502.Name = "RBtn_AT502";
            this.RBtn_AT502.Size = new System.Drawing.Size(75, 20);
            this.RBtn_AT502.TabIndex = 2;
            this.RBtn_AT502.TabStop = true;
            this.RBtn_AT502.Text = "AT-502";
            this.RBtn_AT502.UseVisualStyleBackColor = true;
            this.RBtn_AT502.CheckedChanged += new System.EventHandler(this.RBtn_AT502_CheckedChanged);
            // 
            // RBtn_AAG
            // 
            this.RBtn_AAG.AutoSize = true;
            this.RBtn_AAG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RBtn_AAG.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBtn_AAG.Location = new System.Drawing.Point(33, 69);
            this.RBtn_AAG.Name = "RBtn_AAG";
            this.RBtn_AAG.Size = new System.Drawing.Size(85, 20);
            this.RBtn_AAG.TabIndex = 1;
            this.RBtn_AAG.TabStop = true;
            this.RBtn_AAG.Text = "AAG 100";
            this.RBtn_AAG.UseVisualStyleBackColor = true;
            this.RBtn_AAG.Click += new System.EventHandler(this.RBtn_AAG_Click);
            // 
            // RBtn_Christian_LNC
            // 
            this.RBtn_Christian_LNC.AutoSize = true;
            this.RBtn_Christian_LNC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RBtn_Christian_LNC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBtn_Christian_LNC.Location = new System.Drawing.Point(33, 23);
            this.RBtn_Christian_LNC.Name = "RBtn_Christian_LNC";
            this.RBtn_Christian_LNC.Size = new System.Drawing.Size(137, 20);
            this.RBtn_Christian_LNC.TabIndex = 0;
            this.RBtn_Christian_LNC.TabStop = true;
            this.RBtn_Christian_LNC.Text = "Christian (L, NC)";
            this.RBtn_Christian_LNC.UseVisualStyleBackColor = true;
            this.RBtn_Christian_LNC.Click += new System.EventHandler(this.RBtn_Christian_Click);
            // 
            // TC_Setup
            // 
            this.TC_Setup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TC_Setup.Controls.Add(this.Schnittstellen);
            this.TC_Setup.Controls.Add(this.Tuner);
            this.TC_Setup.Controls.Add(this.Antennen);
            this.TC_Setup.Controls.Add(this.Koppler);
            this.TC_Setup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TC_Setup.Location = new System.Drawing.Point(12, 12);
            this.TC_Setup.Name = "TC_Setup";
            this.TC_Setup.SelectedIndex = 0;
            this.TC_Setup.Size = new System.Drawing.Size(469, 436);
            this.TC_Setup.TabIndex = 54;
            // 
            // Schnittstellen
            // 
            this.Schnittstellen.BackColor = System.Drawing.Color.Gainsboro;
            this.Schnittstellen.Controls.Add(this.Lbl_Com_RCP1B);
            this.Schnittstellen.Controls.Add(this.COM_List_RCP1B);
            this.Schnittstellen.Controls.Add(this.Kom_COM_TRX2);
            this.Schnittstellen.Controls.Add(this.COM_List_TRX2);
            this.Schnittstellen.Controls.Add(this.Lbl_COM_TRX2);
            this.Schnittstellen.Controls.Add(this.Chk_Timeout_XL);
            this.Schnittstellen.Controls.Add(this.Transceiver_List);
            this.Schnittstellen.Controls.Add(this.label10);
            this.Schnittstellen.Controls.Add(this.Baudrate_List);
            this.Schnittstellen.Controls.Add(this.label8);
            this.Schnittstellen.Controls.Add(this.COM_List_TRX1);
            this.Schnittstellen.Controls.Add(this.COM_List_RCP2);
            this.Schnittstellen.Controls.Add(this.label1);
            this.Schnittstellen.Controls.Add(this.Set_Interval);
            this.Schnittstellen.Controls.Add(this.label2);
            this.Schnittstellen.Controls.Add(this.Chk_RTS);
            this.Schnittstellen.Controls.Add(this.Transceiver);
            this.Schnittstellen.Controls.Add(this.label3);
            this.Schnittstellen.Controls.Add(this.label7);
            this.Schnittstellen.Controls.Add(this.ICAddress);
            this.Schnittstellen.Controls.Add(this.Databit_List);
            this.Schnittstellen.Controls.Add(this.label20);
            this.Schnittstellen.Controls.Add(this.Chk_VFO_B_Sync);
            this.Schnittstellen.Controls.Add(this.label11);
            this.Schnittstellen.Controls.Add(this.StopBits_List);
            this.Schnittstellen.Controls.Add(this.label21);
            this.Schnittstellen.Controls.Add(this.label6);
            this.Schnittstellen.Controls.Add(this.Parity_List);
            this.Schnittstellen.Controls.Add(this.label13);
            this.Schnittstellen.Controls.Add(this.label9);
            this.Schnittstellen.Controls.Add(this.COM_List_RCP1);
            this.Schnittstellen.Controls.Add(this.label12);
            this.Schnittstellen.Location = new System.Drawing.Point(4, 25);
            this.Schnittstellen.Name = "Schnittstellen";
            this.Schnittstellen.Padding = new System.Windows.Forms.Padding(3);
            this.Schnittstellen.Size = new System.Drawing.Size(461, 407);
            this.Schnittstellen.TabIndex = 0;
            this.Schnittstellen.Text = "Schnittstellen TRX+RCP";
            // 
            // Lbl_Com_RCP1B
            // 
            this.Lbl_Com_RCP1B.AutoSize = true;
            this.Lbl_Com_RCP1B.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Com_RCP1B.Location = new System.Drawing.Point(226, 116);
            this.Lbl_Com_RCP1B.Name = "Lbl_Com_RCP1B";
            this.Lbl_Com_RCP1B.Size = new System.Drawing.Size(131, 16);
            this.Lbl_Com_RCP1B.TabIndex = 64;
            this.Lbl_Com_RCP1B.Text = "COM-Port RCP 1B";
            this.Lbl_Com_RCP1B.Visible = false;
            // 
            // COM_List_RCP1B
            // 
            this.COM_List_RCP1B.BackColor = System.Drawing.Color.WhiteSmoke;
            this.COM_List_RCP1B.Cursor = System.Windows.Forms.Cursors.Hand;
            this.COM_List_RCP1B.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_List_RCP1B.FormattingEnabled = true;
            this.COM_List_RCP1B.Location = new System.Drawing.Point(231, 134);
            this.COM_List_RCP1B.Name = "COM_List_RCP1B";
            this.COM_List_RCP1B.Size = new System.Drawing.Size(121, 24);
            this.COM_List_RCP1B.TabIndex = 63;
            this.COM_List_RCP1B.Visible = false;
            // 
            // Kom_COM_TRX2
            // 
            this.Kom_COM_TRX2.AutoSize = true;
            this.Kom_COM_TRX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Kom_COM_TRX2.Location = new System.Drawing.Point(348, 67);
            this.Kom_COM_TRX2.Name = "Kom_COM_TRX2";
            this.Kom_COM_TRX2.Size = new System.Drawing.Size(101, 13);
            this.Kom_COM_TRX2.TabIndex = 62;
            this.Kom_COM_TRX2.Text = "(Sliced VFO, SO2R)";
            // 
            // COM_List_TRX2
            // 
            this.COM_List_TRX2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.COM_List_TRX2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.COM_List_TRX2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_List_TRX2.FormattingEnabled = true;
            this.COM_List_TRX2.Location = new System.Drawing.Point(230, 84);
            this.COM_List_TRX2.Name = "COM_List_TRX2";
            this.COM_List_TRX2.Size = new System.Drawing.Size(121, 24);
            this.COM_List_TRX2.TabIndex = 60;
            this.COM_List_TRX2.Visible = false;
            // 
            // Lbl_COM_TRX2
            // 
            this.Lbl_COM_TRX2.AutoSize = true;
            this.Lbl_COM_TRX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_COM_TRX2.Location = new System.Drawing.Point(230, 66);
            this.Lbl_COM_TRX2.Name = "Lbl_COM_TRX2";
            this.Lbl_COM_TRX2.Size = new System.Drawing.Size(120, 16);
            this.Lbl_COM_TRX2.TabIndex = 61;
            this.Lbl_COM_TRX2.Text = "COM-Port TRX 2";
            this.Lbl_COM_TRX2.Visible = false;
            // 
            // Tuner
            // 
            this.Tuner.BackColor = System.Drawing.Color.Gainsboro;
            this.Tuner.Controls.Add(this.Gbx_AT515_Parameter);
            this.Tuner.Controls.Add(this.groupBox2);
            this.Tuner.Controls.Add(this.Gbx_TunerType);
            this.Tuner.Location = new System.Drawing.Point(4, 25);
            this.Tuner.Name = "Tuner";
            this.Tuner.Padding = new System.Windows.Forms.Padding(3);
            this.Tuner.Size = new System.Drawing.Size(461, 407);
            this.Tuner.TabIndex = 1;
            this.Tuner.Text = "Tuner";
            // 
            // Gbx_AT515_Parameter
            // 
            this.Gbx_AT515_Parameter.Controls.Add(this.Cbx_ManualMode);
            this.Gbx_AT515_Parameter.Controls.Add(this.Lbl_AT515_StpClock);
            this.Gbx_AT515_Parameter.Controls.Add(this.Lbl_AT515_MaxImpulse);
            this.Gbx_AT515_Parameter.Controls.Add(this.Tbx_AT515_MaxImpulse);
            this.Gbx_AT515_Parameter.Controls.Add(this.Tbx_AT515_StpClock);
            this.Gbx_AT515_Parameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Gbx_AT515_Parameter.Location = new System.Drawing.Point(231, 112);
            this.Gbx_AT515_Parameter.Name = "Gbx_AT515_Parameter";
            this.Gbx_AT515_Parameter.Size = new System.Drawing.Size(191, 194);
            this.Gbx_AT515_Parameter.TabIndex = 54;
            this.Gbx_AT515_Parameter.TabStop = false;
            this.Gbx_AT515_Parameter.Text = "AT-515 Parameter";
            this.Gbx_AT515_Parameter.Visible = false;
            // 
            // Cbx_ManualMode
            // 
            this.Cbx_ManualMode.AutoSize = true;
            this.Cbx_ManualMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cbx_ManualMode.Location = new System.Drawing.Point(10, 118);
            this.Cbx_ManualMode.Name = "Cbx_ManualMode";
            this.Cbx_ManualMode.Size = new System.Drawing.Size(119, 36);
            this.Cbx_ManualMode.TabIndex = 61;
            this.Cbx_ManualMode.Text = "Handsteuerung\r\nTestbetrieb";
            this.Cbx_ManualMode.UseVisualStyleBackColor = true;
            this.Cbx_ManualMode.CheckedChanged += new System.EventHandler(this.Cbx_ManualMode_CheckedChanged);
            // 
            // Lbl_AT515_StpClock
            // 
            this.Lbl_AT515_StpClock.AutoSize = true;
            this.Lbl_AT515_StpClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_AT515_StpClock.Location = new System.Drawing.Point(58, 62);
            this.Lbl_AT515_StpClock.Name = "Lbl_AT515_StpClock";
            this.Lbl_AT515_StpClock.Size = new System.Drawing.Size(106, 16);
            this.Lbl_AT515_StpClock.TabIndex = 59;
            this.Lbl_AT515_StpClock.Text = "Impulsfolge [ms]";
            // 
            // Lbl_AT515_MaxImpulse
            // 
            this.Lbl_AT515_MaxImpulse.AutoSize = true;
            this.Lbl_AT515_MaxImpulse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_AT515_MaxImpulse.Location = new System.Drawing.Point(58, 88);
            this.Lbl_AT515_MaxImpulse.Name = "Lbl_AT515_MaxImpulse";
            this.Lbl_AT515_MaxImpulse.Size = new System.Drawing.Size(122, 16);
            this.Lbl_AT515_MaxImpulse.TabIndex = 58;
            this.Lbl_AT515_MaxImpulse.Text = "Max. Impulse (180°)";
            // 
            // Tbx_AT515_MaxImpulse
            // 
            this.Tbx_AT515_MaxImpulse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Tbx_AT515_MaxImpulse.Location = new System.Drawing.Point(10, 85);
            this.Tbx_AT515_MaxImpulse.Name = "Tbx_AT515_MaxImpulse";
            this.Tbx_AT515_MaxImpulse.Size = new System.Drawing.Size(42, 22);
            this.Tbx_AT515_MaxImpulse.TabIndex = 58;
            this.Tbx_AT515_MaxImpulse.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Tbx_AT515_StpClock
            // 
            this.Tbx_AT515_StpClock.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Tbx_AT515_StpClock.Location = new System.Drawing.Point(10, 59);
            this.Tbx_AT515_StpClock.Name = "Tbx_AT515_StpClock";
            this.Tbx_AT515_StpClock.Size = new System.Drawing.Size(42, 22);
            this.Tbx_AT515_StpClock.TabIndex = 60;
            this.Tbx_AT515_StpClock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Antennen
            // 
            this.Antennen.BackColor = System.Drawing.Color.Gainsboro;
            this.Antennen.Controls.Add(this.Gbx_AntSelection_COM);
            this.Antennen.Controls.Add(this.Cbx_AntSelection_COM);
            this.Antennen.Controls.Add(this.Gbx_AntSelection_HW);
            this.Antennen.Controls.Add(this.Cbx_AntSelection_HW);
            this.Antennen.Location = new System.Drawing.Point(4, 25);
            this.Antennen.Name = "Antennen";
            this.Antennen.Size = new System.Drawing.Size(461, 407);
            this.Antennen.TabIndex = 2;
            this.Antennen.Text = "Antennenauswahl";
            // 
            // Gbx_AntSelection_COM
            // 
            this.Gbx_AntSelection_COM.Controls.Add(this.label18);
            this.Gbx_AntSelection_COM.Controls.Add(this.Cbx_RTS_ANT);
            this.Gbx_AntSelection_COM.Controls.Add(this.label15);
            this.Gbx_AntSelection_COM.Controls.Add(this.label17);
            this.Gbx_AntSelection_COM.Controls.Add(this.label16);
            this.Gbx_AntSelection_COM.Controls.Add(this.Baudrate_List_ANT);
            this.Gbx_AntSelection_COM.Controls.Add(this.COM_List_ANT);
            this.Gbx_AntSelection_COM.Location = new System.Drawing.Point(51, 117);
            this.Gbx_AntSelection_COM.Name = "Gbx_AntSelection_COM";
            this.Gbx_AntSelection_COM.Size = new System.Drawing.Size(322, 204);
            this.Gbx_AntSelection_COM.TabIndex = 8;
            this.Gbx_AntSelection_COM.TabStop = false;
            this.Gbx_AntSelection_COM.Text = "Auswahlsignale Schnittstelle COM";
            this.Gbx_AntSelection_COM.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(18, 157);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(281, 16);
            this.label18.TabIndex = 62;
            this.label18.Text = "Zeitüberwachung der Schnittstelle 2 Sekunden";
            // 
            // Cbx_RTS_ANT
            // 
            this.Cbx_RTS_ANT.AutoSize = true;
            this.Cbx_RTS_ANT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cbx_RTS_ANT.Location = new System.Drawing.Point(236, 113);
            this.Cbx_RTS_ANT.Name = "Cbx_RTS_ANT";
            this.Cbx_RTS_ANT.Size = new System.Drawing.Size(58, 20);
            this.Cbx_RTS_ANT.TabIndex = 10;
            this.Cbx_RTS_ANT.Text = "RTS";
            this.Cbx_RTS_ANT.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(169, 114);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(61, 16);
            this.label15.TabIndex = 61;
            this.label15.Text = "8 / N / 1";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(62, 92);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(71, 16);
            this.label17.TabIndex = 60;
            this.label17.Text = "Baudrate";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(38, 29);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(134, 16);
            this.label16.TabIndex = 59;
            this.label16.Text = "COM-Port Antenne";
            // 
            // Baudrate_List_ANT
            // 
            this.Baudrate_List_ANT.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Baudrate_List_ANT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Baudrate_List_ANT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Baudrate_List_ANT.FormattingEnabled = true;
            this.Baudrate_List_ANT.Location = new System.Drawing.Point(42, 111);
            this.Baudrate_List_ANT.Name = "Baudrate_List_ANT";
            this.Baudrate_List_ANT.Size = new System.Drawing.Size(121, 24);
            this.Baudrate_List_ANT.TabIndex = 57;
            this.Baudrate_List_ANT.SelectedIndexChanged += new System.EventHandler(this.Baudrate_List_ANT_SelectedIndexChanged);
            // 
            // COM_List_ANT
            // 
            this.COM_List_ANT.BackColor = System.Drawing.Color.WhiteSmoke;
            this.COM_List_ANT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.COM_List_ANT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_List_ANT.FormattingEnabled = true;
            this.COM_List_ANT.Location = new System.Drawing.Point(42, 51);
            this.COM_List_ANT.Name = "COM_List_ANT";
            this.COM_List_ANT.Size = new System.Drawing.Size(121, 24);
            this.COM_List_ANT.TabIndex = 58;
            // 
            // Cbx_AntSelection_COM
            // 
            this.Cbx_AntSelection_COM.AutoSize = true;
            this.Cbx_AntSelection_COM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cbx_AntSelection_COM.Location = new System.Drawing.Point(66, 69);
            this.Cbx_AntSelection_COM.Name = "Cbx_AntSelection_COM";
            this.Cbx_AntSelection_COM.Size = new System.Drawing.Size(272, 20);
            this.Cbx_AntSelection_COM.TabIndex = 9;
            this.Cbx_AntSelection_COM.Text = "Antennenauswahl Schnittstelle COM";
            this.Cbx_AntSelection_COM.UseVisualStyleBackColor = true;
            this.Cbx_AntSelection_COM.CheckedChanged += new System.EventHandler(this.Cbx_AntSelection_COM_CheckedChanged);
            // 
            // Gbx_AntSelection_HW
            // 
            this.Gbx_AntSelection_HW.Controls.Add(this.Lbl_AntSelection_Bit_3);
            this.Gbx_AntSelection_HW.Controls.Add(this.Tbx_AntSelection_Bit_3);
            this.Gbx_AntSelection_HW.Controls.Add(this.Lbl_AntSelection_Bit_2);
            this.Gbx_AntSelection_HW.Controls.Add(this.Tbx_AntSelection_Bit_2);
            this.Gbx_AntSelection_HW.Controls.Add(this.Lbl_AntSelection_Bit_1);
            this.Gbx_AntSelection_HW.Controls.Add(this.Tbx_AntSelection_Bit_1);
            this.Gbx_AntSelection_HW.Controls.Add(this.Lbl_AntSelection_Bit_0);
            this.Gbx_AntSelection_HW.Controls.Add(this.Tbx_AntSelection_Bit_0);
            this.Gbx_AntSelection_HW.Location = new System.Drawing.Point(60, 109);
            this.Gbx_AntSelection_HW.Name = "Gbx_AntSelection_HW";
            this.Gbx_AntSelection_HW.Size = new System.Drawing.Size(322, 162);
            this.Gbx_AntSelection_HW.TabIndex = 1;
            this.Gbx_AntSelection_HW.TabStop = false;
            this.Gbx_AntSelection_HW.Text = "Auswahlsignale Eingänge";
            this.Gbx_AntSelection_HW.Visible = false;
            // 
            // Lbl_AntSelection_Bit_3
            // 
            this.Lbl_AntSelection_Bit_3.AutoSize = true;
            this.Lbl_AntSelection_Bit_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_AntSelection_Bit_3.Location = new System.Drawing.Point(70, 124);
            this.Lbl_AntSelection_Bit_3.Name = "Lbl_AntSelection_Bit_3";
            this.Lbl_AntSelection_Bit_3.Size = new System.Drawing.Size(101, 16);
            this.Lbl_AntSelection_Bit_3.TabIndex = 7;
            this.Lbl_AntSelection_Bit_3.Text = "Bit-Adresse 4";
            // 
            // Tbx_AntSelection_Bit_3
            // 
            this.Tbx_AntSelection_Bit_3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Tbx_AntSelection_Bit_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tbx_AntSelection_Bit_3.Location = new System.Drawing.Point(23, 121);
            this.Tbx_AntSelection_Bit_3.MaxLength = 2;
            this.Tbx_AntSelection_Bit_3.Name = "Tbx_AntSelection_Bit_3";
            this.Tbx_AntSelection_Bit_3.Size = new System.Drawing.Size(40, 22);
            this.Tbx_AntSelection_Bit_3.TabIndex = 6;
            this.Tbx_AntSelection_Bit_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Lbl_AntSelection_Bit_2
            // 
            this.Lbl_AntSelection_Bit_2.AutoSize = true;
            this.Lbl_AntSelection_Bit_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_AntSelection_Bit_2.Location = new System.Drawing.Point(70, 96);
            this.Lbl_AntSelection_Bit_2.Name = "Lbl_AntSelection_Bit_2";
            this.Lbl_AntSelection_Bit_2.Size = new System.Drawing.Size(101, 16);
            this.Lbl_AntSelection_Bit_2.TabIndex = 5;
            this.Lbl_AntSelection_Bit_2.Text = "Bit-Adresse 3";
            // 
            // Tbx_AntSelection_Bit_2
            // 
            this.Tbx_AntSelection_Bit_2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Tbx_AntSelection_Bit_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tbx_AntSelection_Bit_2.Location = new System.Drawing.Point(23, 93);
            this.Tbx_AntSelection_Bit_2.MaxLength = 2;
            this.Tbx_AntSelection_Bit_2.Name = "Tbx_AntSelection_Bit_2";
            this.Tbx_AntSelection_Bit_2.Size = new System.Drawing.Size(40, 22);
            this.Tbx_AntSelection_Bit_2.TabIndex = 4;
            this.Tbx_AntSelection_Bit_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Lbl_AntSelection_Bit_1
            // 
            this.Lbl_AntSelection_Bit_1.AutoSize = true;
            this.Lbl_AntSelection_Bit_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_AntSelection_Bit_1.Location = new System.Drawing.Point(70, 68);
            this.Lbl_AntSelection_Bit_1.Name = "Lbl_AntSelection_Bit_1";
            this.Lbl_AntSelection_Bit_1.Size = new System.Drawing.Size(101, 16);
            this.Lbl_AntSelection_Bit_1.TabIndex = 3;
            this.Lbl_AntSelection_Bit_1.Text = "Bit-Adresse 2";
            // 
            // Tbx_AntSelection_Bit_1
            // 
            this.Tbx_AntSelection_Bit_1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Tbx_AntSelection_Bit_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tbx_AntSelection_Bit_1.Location = new System.Drawing.Point(23, 65);
            this.Tbx_AntSelection_Bit_1.MaxLength = 2;
            this.Tbx_AntSelection_Bit_1.Name = "Tbx_AntSelection_Bit_1";
            this.Tbx_AntSelection_Bit_1.Size = new System.Drawing.Size(40, 22);
            this.Tbx_AntSelection_Bit_1.TabIndex = 2;
            this.Tbx_AntSelection_Bit_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Lbl_AntSelection_Bit_0
            // 
            this.Lbl_AntSelection_Bit_0.AutoSize = true;
            this.Lbl_AntSelection_Bit_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_AntSelection_Bit_0.Location = new System.Drawing.Point(70, 40);
            this.Lbl_AntSelection_Bit_0.Name = "Lbl_AntSelection_Bit_0";
            this.Lbl_AntSelection_Bit_0.Size = new System.Drawing.Size(101, 16);
            this.Lbl_AntSelection_Bit_0.TabIndex = 1;
            this.Lbl_AntSelection_Bit_0.Text = "Bit-Adresse 1";
            // 
            // Tbx_AntSelection_Bit_0
            // 
            this.Tbx_AntSelection_Bit_0.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Tbx_AntSelection_Bit_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tbx_AntSelection_Bit_0.Location = new System.Drawing.Point(23, 37);
            this.Tbx_AntSelection_Bit_0.MaxLength = 2;
            this.Tbx_AntSelection_Bit_0.Name = "Tbx_AntSelection_Bit_0";
            this.Tbx_AntSelection_Bit_0.Size = new System.Drawing.Size(41, 22);
            this.Tbx_AntSelection_Bit_0.TabIndex = 0;
            this.Tbx_AntSelection_Bit_0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Cbx_AntSelection_HW
            // 
            this.Cbx_AntSelection_HW.AutoSize = true;
            this.Cbx_AntSelection_HW.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cbx_AntSelection_HW.Location = new System.Drawing.Point(66, 43);
            this.Cbx_AntSelection_HW.Name = "Cbx_AntSelection_HW";
            this.Cbx_AntSelection_HW.Size = new System.Drawing.Size(330, 20);
            this.Cbx_AntSelection_HW.TabIndex = 0;
            this.Cbx_AntSelection_HW.Text = "Antennenauswahl Eingänge (Tuner-Koppler)";
            this.Cbx_AntSelection_HW.UseVisualStyleBackColor = true;
            this.Cbx_AntSelection_HW.CheckedChanged += new System.EventHandler(this.Cbx_AntSelection_HW_CheckedChanged);
            // 
            // Koppler
            // 
            this.Koppler.BackColor = System.Drawing.Color.Gainsboro;
            this.Koppler.Controls.Add(this.Btn_Grid_DeleteLine);
            this.Koppler.Controls.Add(this.Btn_Grid_AddLine);
            this.Koppler.Controls.Add(this.label14);
            this.Koppler.Controls.Add(this.Grid_Koppler);
            this.Koppler.Location = new System.Drawing.Point(4, 25);
            this.Koppler.Name = "Koppler";
            this.Koppler.Size = new System.Drawing.Size(461, 407);
            this.Koppler.TabIndex = 3;
            this.Koppler.Text = "Kopplerzuordnung";
            // 
            // Btn_Grid_DeleteLine
            // 
            this.Btn_Grid_DeleteLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_Grid_DeleteLine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Grid_DeleteLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.Btn_Grid_DeleteLine.Location = new System.Drawing.Point(336, 291);
            this.Btn_Grid_DeleteLine.Name = "Btn_Grid_DeleteLine";
            this.Btn_Grid_DeleteLine.Size = new System.Drawing.Size(112, 23);
            this.Btn_Grid_DeleteLine.TabIndex = 57;
            this.Btn_Grid_DeleteLine.Text = "Zeile löschen";
            this.Btn_Grid_DeleteLine.UseVisualStyleBackColor = true;
            this.Btn_Grid_DeleteLine.Click += new System.EventHandler(this.Btn_Grid_DeleteLine_Click);
            // 
            // Btn_Grid_AddLine
            // 
            this.Btn_Grid_AddLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_Grid_AddLine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Grid_AddLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.Btn_Grid_AddLine.Location = new System.Drawing.Point(8, 291);
            this.Btn_Grid_AddLine.Name = "Btn_Grid_AddLine";
            this.Btn_Grid_AddLine.Size = new System.Drawing.Size(112, 23);
            this.Btn_Grid_AddLine.TabIndex = 56;
            this.Btn_Grid_AddLine.Text = "Zeile anfügen";
            this.Btn_Grid_AddLine.UseVisualStyleBackColor = true;
            this.Btn_Grid_AddLine.Click += new System.EventHandler(this.Btn_Grid_AddLine_Click);
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(25, 350);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(402, 48);
            this.label14.TabIndex = 55;
            this.label14.Text = "Die IP-Adresse des ersten Kopplers ist die Basisadresse\r\ndes Tuner-Kopplers. \r\nAll" +
                "e weiteren Koppler in aufsteigender Folge.";
            // 
            // Grid_Koppler
            // 
            this.Grid_Koppler.AllowUserToAddRows = false;
            this.Grid_Koppler.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Grid_Koppler.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.Grid_Koppler.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid_Koppler.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Antenne,
            this.Bezeichnung,
            this.Koppler_1,
            this.Koppler_2,
            this.Koppler_3,
            this.Koppler_4,
            this.Koppler_5,
            this.Koppler_6,
            this.Koppler_7,
            this.Koppler_8,
            this.Koppler_9,
            this.Koppler_10,
            this.Koppler_11,
            this.Koppler_12,
            this.Koppler_13,
            this.Koppler_14,
            this.Koppler_15,
            this.Koppler_16,
            this.Koppler_17,
            this.Koppler_18,
            this.Koppler_19,
            this.Koppler_20});
            this.Grid_Koppler.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.Grid_Koppler.Location = new System.Drawing.Point(0, 0);
            this.Grid_Koppler.MultiSelect = false;
            this.Grid_Koppler.Name = "Grid_Koppler";
            this.Grid_Koppler.RowHeadersVisible = false;
            this.Grid_Koppler.Size = new System.Drawing.Size(461, 285);
            this.Grid_Koppler.TabIndex = 0;
            this.Grid_Koppler.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_Koppler_CellEndEdit);
            this.Grid_Koppler.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_Koppler_CellValueChanged);
            this.Grid_Koppler.CurrentCellDirtyStateChanged += new System.EventHandler(this.Grid_Koppler_CurrentCellDirtyStateChanged);
            // 
            // Antenne
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Antenne.DefaultCellStyle = dataGridViewCellStyle1;
            this.Antenne.Frozen = true;
            this.Antenne.HeaderText = "Antenne";
            this.Antenne.MaxInputLength = 2;
            this.Antenne.Name = "Antenne";
            this.Antenne.Width = 82;
            // 
            // Bezeichnung
            // 
            this.Bezeichnung.HeaderText = "Bezeichnung";
            this.Bezeichnung.MaxInputLength = 40;
            this.Bezeichnung.Name = "Bezeichnung";
            this.Bezeichnung.Width = 110;
            // 
            // Koppler_1
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            dataGridViewCellStyle2.NullValue = false;
            this.Koppler_1.DefaultCellStyle = dataGridViewCellStyle2;
            this.Koppler_1.HeaderText = "Koppler_1";
            this.Koppler_1.Name = "Koppler_1";
            this.Koppler_1.Width = 75;
            // 
            // Koppler_2
            // 
            this.Koppler_2.HeaderText = "Koppler_2";
            this.Koppler_2.Name = "Koppler_2";
            this.Koppler_2.Width = 75;
            // 
            // Koppler_3
            // 
            this.Koppler_3.HeaderText = "Koppler_3";
            this.Koppler_3.Name = "Koppler_3";
            this.Koppler_3.Width = 75;
            // 
            // Koppler_4
            // 
            this.Koppler_4.HeaderText = "Koppler_4";
            this.Koppler_4.Name = "Koppler_4";
            this.Koppler_4.Width = 75;
            // 
            // Koppler_5
            // 
            this.Koppler_5.HeaderText = "Koppler_5";
            this.Koppler_5.Name = "Koppler_5";
            this.Koppler_5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_5.Width = 94;
            // 
            // Koppler_6
            // 
            this.Koppler_6.HeaderText = "Koppler_6";
            this.Koppler_6.Name = "Koppler_6";
            this.Koppler_6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_6.Width = 94;
            // 
            // Koppler_7
            // 
            this.Koppler_7.HeaderText = "Koppler_7";
            this.Koppler_7.Name = "Koppler_7";
            this.Koppler_7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_7.Width = 94;
            // 
            // Koppler_8
            // 
            this.Koppler_8.HeaderText = "Koppler_8";
            this.Koppler_8.Name = "Koppler_8";
            this.Koppler_8.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_8.Width = 94;
            // 
            // Koppler_9
            // 
            this.Koppler_9.HeaderText = "Koppler_9";
            this.Koppler_9.Name = "Koppler_9";
            this.Koppler_9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_9.Width = 94;
            // 
            // Koppler_10
            // 
            this.Koppler_10.HeaderText = "Koppler_10";
            this.Koppler_10.Name = "Koppler_10";
            this.Koppler_10.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_10.Width = 101;
            // 
            // Koppler_11
            // 
            this.Koppler_11.HeaderText = "Koppler_11";
            this.Koppler_11.Name = "Koppler_11";
            this.Koppler_11.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_11.Width = 101;
            // 
            // Koppler_12
            // 
            this.Koppler_12.HeaderText = "Koppler_12";
            this.Koppler_12.Name = "Koppler_12";
            this.Koppler_12.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_12.Width = 101;
            // 
            // Koppler_13
            // 
            this.Koppler_13.HeaderText = "Koppler_13";
            this.Koppler_13.Name = "Koppler_13";
            this.Koppler_13.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_13.Width = 101;
            // 
            // Koppler_14
            // 
            this.Koppler_14.HeaderText = "Koppler_14";
            this.Koppler_14.Name = "Koppler_14";
            this.Koppler_14.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_14.Width = 101;
            // 
            // Koppler_15
            // 
            this.Koppler_15.HeaderText = "Koppler_15";
            this.Koppler_15.Name = "Koppler_15";
            this.Koppler_15.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_15.Width = 101;
            // 
            // Koppler_16
            // 
            this.Koppler_16.HeaderText = "Koppler_16";
            this.Koppler_16.Name = "Koppler_16";
            this.Koppler_16.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_16.Width = 101;
            // 
            // Koppler_17
            // 
            this.Koppler_17.HeaderText = "Koppler_17";
            this.Koppler_17.Name = "Koppler_17";
            this.Koppler_17.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_17.Width = 101;
            // 
            // Koppler_18
            // 
            this.Koppler_18.HeaderText = "Koppler_18";
            this.Koppler_18.Name = "Koppler_18";
            this.Koppler_18.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_18.Width = 101;
            // 
            // Koppler_19
            // 
            this.Koppler_19.HeaderText = "Koppler_19";
            this.Koppler_19.Name = "Koppler_19";
            this.Koppler_19.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Koppler_19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Koppler_19.Width = 101;
            // 
            // Koppler_20
            // 
            this.Koppler_20.HeaderText = "Koppler_20";
            this.Koppler_20.Name = "Koppler_20";
            this.Koppler_20.Width = 82;
            // 
            // Setup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 547);
            this.Controls.Add(this.Btn_Init);
            this.Controls.Add(this.TC_Setup);
            this.Controls.Add(this.Lbl_Title);
            this.Controls.Add(this.TBx_Title);
            this.Controls.Add(this.Btn_End);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "Setup";
            this.Text = "Tuner Setup";
            this.Load += new System.EventHandler(this.Setup_Load);
            this.Shown += new System.EventHandler(this.Setup_Shown);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.Gbx_TunerType.ResumeLayout(false);
            this.Gbx_TunerType.PerformLayout();
            this.TC_Setup.ResumeLayout(false);
            this.Schnittstellen.ResumeLayout(false);
            this.Schnittstellen.PerformLayout();
            this.Tuner.ResumeLayout(false);
            this.Gbx_AT515_Parameter.ResumeLayout(false);
            this.Gbx_AT515_Parameter.PerformLayout();
            this.Antennen.ResumeLayout(false);
            this.Antennen.PerformLayout();
            this.Gbx_AntSelection_COM.ResumeLayout(false);
            this.Gbx_AntSelection_COM.PerformLayout();
            this.Gbx_AntSelection_HW.ResumeLayout(false);
            this.Gbx_AntSelection_HW.PerformLayout();
            this.Koppler.ResumeLayout(false);
            this.Koppler.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Koppler)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button Btn_End;
        /// <summary>
        /// Input controls are mostly declared public so code outside this class can reach them;
        /// labels and group boxes stay private.
        /// </summary>
        public System.Windows.Forms.ComboBox COM_List_TRX1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label Transceiver;
        /// <summary>
        /// Sorted is set, so names appear alphabetically whatever the order of Trcv.
        /// </summary>
        public System.Windows.Forms.ComboBox Transceiver_List;
        private System.Windows.Forms.Label label21;
        public System.Windows.Forms.ComboBox Databit_List;
        /// <summary>
        /// A free text box; Btn_Init_Click enforces the two-hex-digit format.
        /// </summary>
        public System.Windows.Forms.TextBox ICAddress;
        public System.Windows.Forms.ComboBox StopBits_List;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.ComboBox Parity_List;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.ComboBox Baudrate_List;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button Btn_Init;
        public System.Windows.Forms.TextBox TBx_Title;
        private System.Windows.Forms.Label Lbl_Title;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.TextBox TBx_IpPort;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox TBx_IpAddress;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Free text next to an "ms" label; Btn_Init_Click enforces digits and a minimum of 100.
        /// </summary>
        public System.Windows.Forms.TextBox Set_Interval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label20;
        public System.Windows.Forms.CheckBox Chk_RTS;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox COM_List_RCP1;
        private System.Windows.Forms.GroupBox Gbx_TunerType;
        private System.Windows.Forms.RadioButton RBtn_AAG;
        private System.Windows.Forms.RadioButton RBtn_Christian_LNC;
        private System.Windows.Forms.RadioButton RBtn_AT502;
        private System.Windows.Forms.RadioButton RBtn_Christian_LNO;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.CheckBox Chk_VFO_B_Sync;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox COM_List_RCP2;
        public System.Windows.Forms.CheckBox Chk_Timeout_XL;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabControl TC_Setup;
        private System.Windows.Forms.TabPage Schnittstellen;
        private System.Windows.Forms.TabPage Tuner;
        private System.Windows.Forms.RadioButton RBtn_AT515;
        /// <summary>
        /// Hidden at start and visible only while RBtn_AT515 is checked.
        /// </summary>
        private System.Windows.Forms.GroupBox Gbx_AT515_Parameter;
        private System.Windows.Forms.Label Lbl_AT515_MaxImpulse;
        public System.Windows.Forms.TextBox Tbx_AT515_MaxImpulse;
        private System.Windows.Forms.Label Lbl_AT515_StpClock;
        public System.Windows.Forms.TextBox Tbx_AT515_StpClock;
        private System.Windows.Forms.TabPage Antennen;
        private System.Windows.Forms.CheckBox Cbx_AntSelection_HW;
        private System.Windows.Forms.GroupBox Gbx_AntSelection_HW;
        private System.Windows.Forms.Label Lbl_AntSelection_Bit_1;
        private System.Windows.Forms.TextBox Tbx_AntSelection_Bit_1;
        private System.Windows.Forms.Label Lbl_AntSelection_Bit_0;
        /// <summary>
        /// All four bit-address boxes have MaxLength 2, matching the length check in
        /// Btn_Init_Click.
        /// </summary>
        private System.Windows.Forms.TextBox Tbx_AntSelection_Bit_0;
        private System.Windows.Forms.Label Lbl_AntSelection_Bit_3;
        private System.Windows.Forms.TextBox Tbx_AntSelection_Bit_3;
        private System.Windows.Forms.Label Lbl_AntSelection_Bit_2;
        private System.Windows.Forms.TextBox Tbx_AntSelection_Bit_2;
        private System.Windows.Forms.TabPage Koppler;
        /// <summary>
        /// AllowUserToAddRows is false, so rows come only from Setup_Shown and the add button.
        /// MultiSelect is off, so CurrentRow is the single row the delete button removes.
        /// </summary>
        private System.Windows.Forms.DataGridView Grid_Koppler;
        /// <summary>
        /// MaxInputLength 2 limits typed numbers to two characters, so 100 cannot be typed but 0
        /// can; the edit handler reports 0.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Antenne;
        private System.Windows.Forms.DataGridViewTextBoxColumn Bezeichnung;
        /// <summary>
        /// Only Koppler_1 has a cell style with NullValue false; the other nineteen check-box
        /// columns have no such style.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_6;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_7;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_8;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_9;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_10;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_11;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_12;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_13;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_14;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_15;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_16;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_17;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_18;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_19;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Koppler_20;
        /// <summary>
        /// Hidden at start; the transceiver handler shows it only for "PowerSDR".
        /// </summary>
        public System.Windows.Forms.ComboBox COM_List_TRX2;
        private System.Windows.Forms.Label Lbl_COM_TRX2;
        private System.Windows.Forms.Label Kom_COM_TRX2;
        private System.Windows.Forms.GroupBox Gbx_AntSelection_COM;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.ComboBox Baudrate_List_ANT;
        public System.Windows.Forms.ComboBox COM_List_ANT;
        private System.Windows.Forms.CheckBox Cbx_AntSelection_COM;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button Btn_Grid_AddLine;
        private System.Windows.Forms.Button Btn_Grid_DeleteLine;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox Cbx_RTS_ANT;
        /// <summary>
        /// Its CheckedChanged handler calls pTuner.Stp_ManualMode at once.
        /// </summary>
        public System.Windows.Forms.CheckBox Cbx_ManualMode;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label Lbl_Com_RCP1B;
        public System.Windows.Forms.ComboBox COM_List_RCP1B;
        }
    }
