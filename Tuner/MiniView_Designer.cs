/*
 * Builds a fixed layout of labels, read-only boxes and two status panels in a sizable tool window
 * without a control box, placed manually. The warning box is anchored on all sides, so it grows
 * with the window, while the two buttons stay at the right edge.
 */
namespace Tuner
{
    partial class MiniView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the refresh timer, so disposing the form also stops and disposes
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Lbl_Title = new System.Windows.Forms.Label();
            this.Btn_Tuner = new System.Windows.Forms.Button();
            this.Btn_Ende = new System.Windows.Forms.Button();
            this.Lbl_VFO_A = new System.Windows.Forms.Label();
            this.TBx_Frequency_A = new System.Windows.Forms.TextBox();
            this.Lbl_VFO_B = new System.Windows.Forms.Label();
            this.TBx_Frequency_B = new System.Windows.Forms.TextBox();
            this.Pnl_TRX = new System.Windows.Forms.Panel();
            this.Lbl_TRX = new System.Windows.Forms.Label();
            this.Pnl_Tuner = new System.Windows.Forms.Panel();
            this.Lbl_Tuner = new System.Windows.Forms.Label();
            this.Lbl_Antenne = new System.Windows.Forms.Label();
            this.TBx_Antenne = new System.Windows.Forms.TextBox();
            this.Lbl_Koppler = new System.Windows.Forms.Label();
            this.TBx_Koppler = new System.Windows.Forms.TextBox();
            this.TBx_Warnung = new System.Windows.Forms.TextBox();
            this.Timer_Refresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // Lbl_Title
            // 
            this.Lbl_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.Lbl_Title.Location = new System.Drawing.Point(8, 8);
            this.Lbl_Title.Size = new System.Drawing.Size(400, 18);
            this.Lbl_Title.Text = "";
            this.Lbl_Title.Name = "Lbl_Title";
            // 
            // Btn_Tuner
            // 
            this.Btn_Tuner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Tuner.Location = new System.Drawing.Point(480, 4);
            this.Btn_Tuner.Size = new System.Drawing.Size(80, 24);
            this.Btn_Tuner.Text = "Tuner";
            this.Btn_Tuner.Click += new System.EventHandler(this.Btn_Tuner_Click);
            this.Btn_Tuner.Name = "Btn_Tuner";
            // 
            // Btn_Ende
            // 
            this.Btn_Ende.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Ende.Location = new System.Drawing.Point(566, 4);
            this.Btn_Ende.Size = new System.Drawing.Size(80, 24);
            this.Btn_Ende.Text = "Ende";
            this.Btn_Ende.Click += new System.EventHandler(this.Btn_Ende_Click);
            this.Btn_Ende.Name = "Btn_Ende";
            // 
            // Lbl_VFO_A
            // 
            this.Lbl_VFO_A.Location = new System.Drawing.Point(8, 36);
            this.Lbl_VFO_A.Size = new System.Drawing.Size(66, 18);
            this.Lbl_VFO_A.Text = "VFO A";
            this.Lbl_VFO_A.Name = "Lbl_VFO_A";
            // 
            // TBx_Frequency_A
            // 
            this.TBx_Frequency_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.TBx_Frequency_A.Location = new System.Drawing.Point(76, 32);
            this.TBx_Frequency_A.ReadOnly = true;
            this.TBx_Frequency_A.Size = new System.Drawing.Size(130, 26);
            this.TBx_Frequency_A.Name = "TBx_Frequency_A";
            // 
            // Lbl_VFO_B
            // 
            this.Lbl_VFO_B.Location = new System.Drawing.Point(8, 66);
            this.Lbl_VFO_B.Size = new System.Drawing.Size(66, 18);
            this.Lbl_VFO_B.Text = "VFO B";
            this.Lbl_VFO_B.Name = "Lbl_VFO_B";
            // 
            // TBx_Frequency_B
            // 
            this.TBx_Frequency_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.TBx_Frequency_B.Location = new System.Drawing.Point(76, 62);
            this.TBx_Frequency_B.ReadOnly = true;
            this.TBx_Frequency_B.Size = new System.Drawing.Size(130, 26);
            this.TBx_Frequency_B.Name = "TBx_Frequency_B";
            // 
            // Pnl_TRX
            // 
            this.Pnl_TRX.BackColor = System.Drawing.Color.Gray;
            this.Pnl_TRX.Location = new System.Drawing.Point(216, 36);
            this.Pnl_TRX.Size = new System.Drawing.Size(16, 16);
            this.Pnl_TRX.Name = "Pnl_TRX";
            // 
            // Lbl_TRX
            // 
            this.Lbl_TRX.Location = new System.Drawing.Point(236, 36);
            this.Lbl_TRX.Size = new System.Drawing.Size(50, 18);
            this.Lbl_TRX.Text = "TRX";
            this.Lbl_TRX.Name = "Lbl_TRX";
            // 
            // Pnl_Tuner
            // 
            this.Pnl_Tuner.BackColor = System.Drawing.Color.Red;
            this.Pnl_Tuner.Location = new System.Drawing.Point(216, 66);
            this.Pnl_Tuner.Size = new System.Drawing.Size(16, 16);
            this.Pnl_Tuner.Name = "Pnl_Tuner";
            // 
            // Lbl_Tuner
            // 
            this.Lbl_Tuner.Location = new System.Drawing.Point(236, 66);
            this.Lbl_Tuner.Size = new System.Drawing.Size(50, 18);
            this.Lbl_Tuner.Text = "Tuner";
            this.Lbl_Tuner.Name = "Lbl_Tuner";
            // 
            // Lbl_Antenne
            // 
            this.Lbl_Antenne.Location = new System.Drawing.Point(290, 36);
            this.Lbl_Antenne.Size = new System.Drawing.Size(56, 18);
            this.Lbl_Antenne.Text = "Antenne";
            this.Lbl_Antenne.Name = "Lbl_Antenne";
            // 
            // TBx_Antenne
            // 
            this.TBx_Antenne.Location = new System.Drawing.Point(348, 33);
            this.TBx_Antenne.ReadOnly = true;
            this.TBx_Antenne.Size = new System.Drawing.Size(40, 20);
            this.TBx_Antenne.Name = "TBx_Antenne";
            // 
            // Lbl_Koppler
            // 
            this.Lbl_Koppler.Location = new System.Drawing.Point(290, 66);
            this.Lbl_Koppler.Size = new System.Drawing.Size(56, 18);
            this.Lbl_Koppler.Text = "Koppler";
            this.Lbl_Koppler.Name = "Lbl_Koppler";
            // 
            // TBx_Koppler
            // 
            this.TBx_Koppler.Location = new System.Drawing.Point(348, 63);
            this.TBx_Koppler.ReadOnly = true;
            this.TBx_Koppler.Size = new System.Drawing.Size(40, 20);
            this.TBx_Koppler.Name = "TBx_Koppler";
            // 
            // TBx_Warnung
            // 
            this.TBx_Warnung.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TBx_Warnung.BackColor = System.Drawing.Color.Red;
            this.TBx_Warnung.ForeColor = System.Drawing.Color.Yellow;
            this.TBx_Warnung.Location = new System.Drawing.Point(400, 33);
            this.TBx_Warnung.Multiline = true;
            this.TBx_Warnung.ReadOnly = true;
            this.TBx_Warnung.Size = new System.Drawing.Size(246, 50);
            this.TBx_Warnung.Visible = false;
            this.TBx_Warnung.Name = "TBx_Warnung";
            // 
            // Timer_Refresh
            // 
            this.Timer_Refresh.Enabled = true;
            this.Timer_Refresh.Interval = 200;
            this.Timer_Refresh.Tick += new System.EventHandler(this.Timer_Refresh_Tick);
            // 
            // MiniView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 95);
            this.Controls.Add(this.Lbl_Title);
            this.Controls.Add(this.Btn_Tuner);
            this.Controls.Add(this.Btn_Ende);
            this.Controls.Add(this.Lbl_VFO_A);
            this.Controls.Add(this.TBx_Frequency_A);
            this.Controls.Add(this.Lbl_VFO_B);
            this.Controls.Add(this.TBx_Frequency_B);
            this.Controls.Add(this.Pnl_TRX);
            this.Controls.Add(this.Lbl_TRX);
            this.Controls.Add(this.Pnl_Tuner);
            this.Controls.Add(this.Lbl_Tuner);
            this.Controls.Add(this.Lbl_Antenne);
            this.Controls.Add(this.TBx_Antenne);
            this.Controls.Add(this.Lbl_Koppler);
            this.Controls.Add(this.TBx_Koppler);
            this.Controls.Add(this.TBx_Warnung);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "MiniView";
            this.ShowInTaskbar = true;
            this.Size = new System.Drawing.Size(664, 122);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Tuner";
            this.LocationChanged += new System.EventHandler(this.MiniView_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.MiniView_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label Lbl_Title;
        private System.Windows.Forms.Button Btn_Tuner;
        private System.Windows.Forms.Button Btn_Ende;
        private System.Windows.Forms.Label Lbl_VFO_A;
        private System.Windows.Forms.TextBox TBx_Frequency_A;
        private System.Windows.Forms.Label Lbl_VFO_B;
        private System.Windows.Forms.TextBox TBx_Frequency_B;
        private System.Windows.Forms.Panel Pnl_TRX;
        private System.Windows.Forms.Label Lbl_TRX;
        private System.Windows.Forms.Panel Pnl_Tuner;
        private System.Windows.Forms.Label Lbl_Tuner;
        private System.Windows.Forms.Label Lbl_Antenne;
        private System.Windows.Forms.TextBox TBx_Antenne;
        private System.Windows.Forms.Label Lbl_Koppler;
        private System.Windows.Forms.TextBox TBx_Koppler;
        private System.Windows.Forms.TextBox TBx_Warnung;
        /// <summary>
        /// Enabled with a 200 ms interval in InitializeComponent, so refreshing starts without any
        /// call from MiniView.
        /// </summary>
        private System.Windows.Forms.Timer Timer_Refresh;
    }
}
