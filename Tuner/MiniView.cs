/*
 * Shows a small status window for one Tuner and keeps it current by polling: every timer tick
 * copies title, both frequencies, TX VFO labels, TRX and tuner connection colours, antenna,
 * coupler and warnings from the Tuner into the controls. The two buttons only hand over to the
 * Tuner, and moving or resizing the window writes its position and size straight back into Tuner
 * fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tuner
{
    /// <summary>
    /// Kleines Anzeigefenster: zeigt Titel, VFO A/B, TX-VFO, Verbindungsstatus TRX/Tuner,
    /// Antenne/Koppler und Warnungen des Tuners. Position und Größe werden im Tuner abgelegt
    /// und mit der Datendatei gespeichert.
    /// </summary>
    public partial class MiniView : Form
    {
        /// <summary>
        /// Every handler reads through this reference, so a null Tuner makes the first tick throw.
        /// </summary>
        private Tuner pTuner = null;
        public float ScreenScalingFactor = 1;
        private bool bVFO_B_Visible = true;

        public MiniView(Tuner _Tuner)
        {
            pTuner = _Tuner;
            InitializeComponent();
        }

        public bool VFO_B_Visible
        {
            get { return bVFO_B_Visible; }
            // Hides the B label and frequency box together; the tick still writes B's text while
            // they are hidden.
            set
            {
                bVFO_B_Visible = value;
                Lbl_VFO_B.Visible = value;
                TBx_Frequency_B.Visible = value;
            }
        }

        private void Timer_Refresh_Tick(object sender, EventArgs e)
        {
            Text = pTuner.Title;
            Lbl_Title.Text = pTuner.Title;
            // Without TRX connection the frequency boxes are blanked instead of keeping stale
            // values.
            if (pTuner.TRX_Comms)
            {
                TBx_Frequency_A.Text = pTuner.sFrequency_A;
                TBx_Frequency_B.Text = pTuner.sFrequency_B;
            }
            else
            {
                TBx_Frequency_A.Text = "";
                TBx_Frequency_B.Text = "";
            }
            Lbl_VFO_A.Text = pTuner.TX_VFO_A ? "TX VFO A" : "VFO A";
            Lbl_VFO_B.Text = pTuner.TX_VFO_B ? "TX VFO B" : "VFO B";
            Pnl_TRX.BackColor = pTuner.TRX_Comms ? Color.LightGreen : Color.Gray;
            Pnl_Tuner.BackColor = pTuner.Tuner_Comms ? Color.LightGreen : Color.Red;
            TBx_Antenne.Text = pTuner.sAnt_Nr;
            TBx_Koppler.Text = pTuner.sAnt_Koppler_Nr;
            TBx_Warnung.Text = pTuner.Warnings;
            // The warning box shows only while Warnings is non-empty.
            TBx_Warnung.Visible = pTuner.Warnings.Length > 0;
        }

        private void Btn_Tuner_Click(object sender, EventArgs e)
        {
            pTuner.Show_TunerMain();
        }

        private void Btn_Ende_Click(object sender, EventArgs e)
        {
            pTuner.ProgEnde();
        }

        /// <summary>
        /// Runs on every move step, so the Tuner always holds the latest position.
        /// </summary>
        private void MiniView_LocationChanged(object sender, EventArgs e)
        {
            pTuner.MiniView_PointX = Location.X;
            pTuner.MiniView_PointY = Location.Y;
        }

        private void MiniView_SizeChanged(object sender, EventArgs e)
        {
            pTuner.MiniView_SizeX = Size.Width;
            pTuner.MiniView_SizeY = Size.Height;
        }
    }
}
