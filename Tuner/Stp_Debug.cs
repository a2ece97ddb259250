using System;
using System.Windows.Forms;

namespace Tuner
{
    /// <summary>
    /// Protokollfenster des AT-515 Schrittmotors: jede bestätigte Signaländerung wird als Zeile
    /// angehängt.
    /// </summary>
    public partial class Stp_Debug : Form
    {
        public Stp_Debug(Tuner _Tuner)
        {
            InitializeComponent();
        }

        public void Stp_Comm(string Meldung)
        {
            TBx_Debug.AppendText(Meldung + "\r\n");
        }
    }
}
