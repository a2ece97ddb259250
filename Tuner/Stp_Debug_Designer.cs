/*
 * Builds the debug window: one read-only, multiline text box with a vertical scroll bar fills the
 * 360 × 400 client area and receives every line Stp_Comm appends.
 */
namespace Tuner
{
    partial class Stp_Debug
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.TBx_Debug = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // TBx_Debug
            // 
            this.TBx_Debug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TBx_Debug.Multiline = true;
            this.TBx_Debug.Name = "TBx_Debug";
            this.TBx_Debug.ReadOnly = true;
            this.TBx_Debug.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // Stp_Debug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 400);
            this.Controls.Add(this.TBx_Debug);
            this.Name = "Stp_Debug";
            this.Text = "Schrittmotor Debug";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox TBx_Debug;
    }
}
