/*
 * Handles the tuner form's manual tuning controls and the stepper motor, all driven by short
 * messages to the SBC65 board over the UDP client SBC65_Client. Sliders, step buttons and text
 * boxes for C and AUX keep each slider and its text box in step; slider changes are sent directly,
 * or, for TunerType 2 outside set-up mode, replayed through a timed AAG-100 sequence. The stepper
 * is a chain of acknowledged steps: each output change sends a set command plus a readback
 * request, raises a pending flag, and UDP_DataReceived reacts to the one-byte reply by issuing the
 * next step. Timer_Stp_Timeout resends whatever is still pending, and Stp_Stopp resets all run
 * flags. Ant_Koppler_Init opens or closes the antenna coupler serial port from the stored settings
 * and retries through Timer_ANT_ComPort.
 */
#region Using Directives
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
#endregion

namespace Tuner
{
    public partial class Tuner : Form
    {
        #region Leave C
        /// <summary>
        /// Fires on every change of Tune_Slider_C, including changes made in code by the step
        /// buttons and Val_C_Leave, so each of those paths also transmits.
        /// </summary>
        private void Tune_C_ValueChanged(System.Object sender, System.EventArgs e)
        {
            Val_C.Text = Tune_Slider_C.Value.ToString();
            // The two tests are exact complements, so each change takes exactly one route: a
            // direct C message, or for TunerType 2 outside set-up the AAG-100 sequence, which
            // resends L, C, AUX and antenna together.
            if ((TunerType != 2) | (Cbx_AAG100_SetUp.Checked))
            {
                SBC65_SendMessage_C(Tune_Slider_C.Value);
            }
            if ((TunerType == 2) & (Cbx_AAG100_SetUp.Checked == false))
            {
                AAG100_StartSeq();
            }
        }
        /// <summary>
        /// Pressing steps once at once; Timer_CP then repeats the step on each tick until MouseUp
        /// disables it.
        /// </summary>
        private void Tune_CP_MouseDown(object sender, MouseEventArgs e)
        {
            Tune_CP_Inc();
            Timer_CP.Enabled = true;
        }
        private void Tune_CP_MouseUp(object sender, MouseEventArgs e)
        {
            Timer_CP.Enabled = false;
        }
        private void Timer_CP_Tick(System.Object sender, System.EventArgs e)
        {
            Tune_CP_Inc();
        }
        /// <summary>
        /// Raises the slider by one and clamps it at Maximum, so holding the button at the top
        /// leaves it there; assigning Value raises Tune_C_ValueChanged, which sends the new value.
        /// </summary>
        private void Tune_CP_Inc()
        {
            int l;
            l = Tune_Slider_C.Value;
            l = l + 1;
            if (l > Tune_Slider_C.Maximum)
            {
                l = Tune_Slider_C.Maximum;
            }
            Tune_Slider_C.Value = l;
            Val_C.Text = Tune_Slider_C.Value.ToString();
        }
        private void Tune_CM_MouseDown(object sender, MouseEventArgs e)
        {
            Tune_CM_Dec();
            Timer_CM.Enabled = true;
        }
        private void Tune_CM_MouseUp(object sender, MouseEventArgs e)
        {
            Timer_CM.Enabled = false;
        }
        private void Timer_CM_Tick(System.Object sender, System.EventArgs e)
        {
            Tune_CM_Dec();
        }
        /// <summary>
        /// Lowers the slider by one and clamps it at 0, the same as the increment path but in the
        /// other direction.
        /// </summary>
        private void Tune_CM_Dec()
        {
            int l;
            l = Tune_Slider_C.Value;
            l = l - 1;
            if (l < 0)
            {
                l = 0;
            }

            Tune_Slider_C.Value = l;
            Val_C.Text = Tune_Slider_C.Value.ToString();
        }
        /// <summary>
        /// Runs when the text box loses focus and writes the typed value back to the slider, which
        /// then sends it through Tune_C_ValueChanged.
        /// </summary>
        private void Val_C_Leave(object sender, System.EventArgs e)
        {
            int MessInt;
            try
            {
                MessInt = Convert.ToInt32(Val_C.Text);
                // Entry 20 of ErrorMessage_Text receives true when the text parsed and false when
                // it did not.
                ErrorMessage_Text(20, "", true);
            }
            catch (Exception)
            {
                // Non-numeric or empty text falls back to 0 in both the box and the value.
                Val_C.Text = "0";
                MessInt = 0;
                ErrorMessage_Text(20, "", false);

            }
            // Clamps into 0..Maximum before assigning, because a TrackBar throws
            // ArgumentOutOfRangeException for a Value outside its range; for example with Maximum
            // 255, typing 300 gives 255 and typing -4 gives 0.
            if (MessInt > Tune_Slider_C.Maximum)
            {
                MessInt = Tune_Slider_C.Maximum;
            }
            if (MessInt < 0)
            {
                MessInt = 0;
            }
            Tune_Slider_C.Value = MessInt;
            // Rewrites the box from the slider so it always shows the clamped number.
            Val_C.Text = Tune_Slider_C.Value.ToString();
        }

        #endregion

        #region Leave AUX
        /// <summary>
        /// Same routing as the C slider, with the AUX message instead; Set_TuneANT also lands here
        /// because it assigns Tune_Slider_AUX.Value.
        /// </summary>
        private void Tune_AUX_ValueChanged(object sender, EventArgs e)
        {
            Val_AUX.Text = Tune_Slider_AUX.Value.ToString();
            if ((TunerType != 2) | (Cbx_AAG100_SetUp.Checked))
            {
                SBC65_SendMessage_AUX(Tune_Slider_AUX.Value);
            }
            if ((TunerType == 2) & (Cbx_AAG100_SetUp.Checked == false))
            {
                AAG100_StartSeq();
            }
        }
        private void Tune_AUXp_MouseDown(object sender, MouseEventArgs e)
        {
            Tune_AUXp_Inc();
            Timer_AUXp.Enabled = true;
        }
        private void Tune_AUXp_MouseUp(object sender, MouseEventArgs e)
        {
            Timer_AUXp.Enabled = false;
        }
        private void Timer_AUXp_Tick(System.Object sender, System.EventArgs e)
        {
            Tune_AUXp_Inc();
        }
        /// <summary>
        /// Raises AUX by one up to Maximum; the ValueChanged handler sends the result.
        /// </summary>
        private void Tune_AUXp_Inc()
        {
            int l;
            l = Tune_Slider_AUX.Value;
            l = l + 1;
            if (l > Tune_Slider_AUX.Maximum)
            {
                l = Tune_Slider_AUX.Maximum;
            }
            Tune_Slider_AUX.Value = l;
            Val_AUX.Text = Tune_Slider_AUX.Value.ToString();
        }
        private void Tune_AUXm_MouseDown(object sender, MouseEventArgs e)
        {
            Tune_AUXm_Dec();
            Timer_AUXm.Enabled = true;
        }
        private void Tune_AUXm_MouseUp(object sender, MouseEventArgs e)
        {
            Timer_AUXm.Enabled = false;
        }
        private void Timer_AUXm_Tick(System.Object sender, System.EventArgs e)
        {
            Tune_AUXm_Dec();
        }
        /// <summary>
        /// Lowers AUX by one down to 0.
        /// </summary>
        private void Tune_AUXm_Dec()
        {
            int l;
            l = Tune_Slider_AUX.Value;
            l = l - 1;
            if (l < 0)
            {
                l = 0;
            }
            Tune_Slider_AUX.Value = l;
            Val_AUX.Text = Tune_Slider_AUX.Value.ToString();
        }
        /// <summary>
        /// Parses, clamps and writes back AUX like Val_C_Leave, reporting through entry 21.
        /// </summary>
        private void Val_AUX_Leave(object sender, EventArgs e)
        {
            int MessInt;
            try
            {
                MessInt = Convert.ToInt32(Val_AUX.Text);
                ErrorMessage_Text(21, "", true);
            }
            catch (Exception)
            {
                Val_AUX.Text = "0";
                MessInt = 0;
                ErrorMessage_Text(21, "", false);

            }
            if (MessInt > Tune_Slider_AUX.Maximum)
            {
                MessInt = Tune_Slider_AUX.Maximum;
            }
            if (MessInt < 0)
            {
                MessInt = 0;
            }
            Tune_Slider_AUX.Value = MessInt;
            Val_AUX.Text = Tune_Slider_AUX.Value.ToString();
        }
        #endregion

        #region Antenna Tuner AAG-100
        /// <summary>
        /// Toggles bHochschalten, shows the state by the button colour (green when set) and
        /// transmits it.
        /// </summary>
        private void Btn_AAG_Hoch_Click(object sender, EventArgs e)
        {
            if (bHochschalten == false)
            {
                bHochschalten = true;
                Btn_AAG_Hoch.BackColor = Color.Green;
            }
            else
            {
                bHochschalten = false;
                Btn_AAG_Hoch.BackColor = Color.Transparent;
            }
            AAG100_Hoch(bHochschalten);
        }
        /// <summary>
        /// Stores the flag and sends a four-byte command held in SBC65MessG2 whose last byte
        /// differs for false and true; AAG100_StartSeq and the sequence timer also call this, and
        /// those calls do not update the button colour.
        /// </summary>
        private void AAG100_Hoch(bool Hochschalten)
        {
            bHochschalten = Hochschalten;
            SBC65MessG2[0] = 103;
            SBC65MessG2[1] = 49;
            SBC65MessG2[2] = 61;
            SBC65MessG2[3] = 48;
            if (Hochschalten == true)
            {
                SBC65MessG2[3] = 49;
            }
            SBC65_Client.Send(SBC65MessG2, 4);
        }
        private void Cbx_Zusatz_L_CheckedChanged(object sender, EventArgs e)
        {
            Set_TuneANT();
        }
        private void Cbx_Zusatz_C_CheckedChanged(object sender, EventArgs e)
        {
            Set_TuneANT();
        }
        private void Cbx_Hochpass_CheckedChanged(object sender, EventArgs e)
        {
            Set_TuneANT();
        }
        private void Cbx_Tiefpass_CheckedChanged(object sender, EventArgs e)
        {
            Set_TuneANT();
        }
        /// <summary>
        /// Builds a four-character string of 0 and 1 from the four check boxes, in the order
        /// Zusatz_L, Zusatz_C, Hochpass, Tiefpass, and reads it as a decimal number.
        /// </summary>
        private void Set_TuneANT()
        {
            string MessStr;
            if (Cbx_Zusatz_L.Checked == true)
            {
                MessStr = "1";
            }
            else
            {
                MessStr = "0";
            }
            if (Cbx_Zusatz_C.Checked == true)
            {
                MessStr = MessStr + "1";
            }
            else
            {
                MessStr = MessStr + "0";
            }
            if (Cbx_Hochpass.Checked == true)
            {
                MessStr = MessStr + "1";
            }
            else
            {
                MessStr = MessStr + "0";
            }
            if (Cbx_Tiefpass.Checked == true)
            {
                MessStr = MessStr + "1";
            }
            else
            {
                MessStr = MessStr + "0";
            }
            // For example Zusatz_L and Tiefpass checked give "1001", so AUX becomes 1001 and all
            // unchecked give 0; the AUX slider's Maximum must reach the chosen value, and the
            // assignment raises Tune_AUX_ValueChanged when the value changes.
            Tune_Slider_AUX.Value = Convert.ToInt16(MessStr);
        }
        /// <summary>
        /// A second request while the sequence runs is ignored, so several control changes in quick
        /// succession produce one sequence, whose tick reads the current slider values.
        /// </summary>
        private void AAG100_StartSeq()
        {
            if (Timer_AAG100.Enabled)
            {
                return;
            }
            // Sends the false state first; the timer later sends true after the values have gone
            // out.
            AAG100_Hoch(false);
            Timer_AAG100.Enabled = true;
            AAG100_Seq = 0;
        }
        /// <summary>
        /// Two ticks: tick 0 sends L, C, AUX and the antenna selection, tick 1 sends the true
        /// state, and when the counter reaches 2 the timer stops and the counter resets to 0.
        /// </summary>
        private void Timer_AAG100_Tick(System.Object sender, System.EventArgs e)
        {
            if (AAG100_Seq == 0)
            {
                SBC65_SendMessage_L(Tune_Slider_L.Value);
                SBC65_SendMessage_C(Tune_Slider_C.Value);
                SBC65_SendMessage_AUX(Tune_Slider_AUX.Value);
                SBC65_SendMessage_Antenna();
            }
            if (AAG100_Seq == 1)
            {
                AAG100_Hoch(true);
            }

            AAG100_Seq = AAG100_Seq + 1;
            if (AAG100_Seq == 2)
            {
                Timer_AAG100.Enabled = false;
                AAG100_Seq = 0;

            }
        }
        #endregion

        #region Antenna Selector
        /// <summary>
        /// Both antenna radio buttons use the same routing as the sliders; CheckedChanged fires for
        /// the button being cleared as well as the one being set, so one switch can run this twice.
        /// </summary>
        private void RBtn_Antenne_1_CheckedChanged(object sender, EventArgs e)
        {
            if ((TunerType != 2) | (Cbx_AAG100_SetUp.Checked))
            {
                SBC65_SendMessage_Antenna();
            }
            if ((TunerType == 2) & (Cbx_AAG100_SetUp.Checked == false))
            {
                AAG100_StartSeq();
            }
        }
        private void RBtn_Antenne_2_CheckedChanged(object sender, EventArgs e)
        {
            if ((TunerType != 2) | (Cbx_AAG100_SetUp.Checked))
            {
                SBC65_SendMessage_Antenna();
            }
            if ((TunerType == 2) & (Cbx_AAG100_SetUp.Checked == false))
            {
                AAG100_StartSeq();
            }
        }
        #endregion

        #region UDP Data Receive
        /// <summary>
        /// Callback for every BeginReceive started in Stp_StateSignal_Req, and the core of the
        /// stepper state machine: the pending flags set by the callers decide which step a one-byte
        /// reply completes and which step is issued next.
        /// </summary>
        public void UDP_DataReceived(IAsyncResult ar)
        {
            try
            {
                // The callback arrives on a pool thread, so it re-enters itself on the form's
                // thread with Invoke; any exception from Invoke, for example after the form is
                // gone, ends the callback.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker_IT(UDP_DataReceived), ar);
                    return;
                }
            }
            catch
            {
                return;
            }
            try
            {
                // EndReceive takes the datagram and writes the sender into Tuner_ep; replies of
                // any other length fall through every branch and are dropped.
                byte[] ack = SBC65_Client.EndReceive(ar, ref Tuner_ep);

                #region Sync
                // The else-if chain handles at most one pending step per reply, and a pending sync
                // read is checked first.
                if ((Stp_Sync_Request == true) && (ack.Length == 1))
                {
                    Stp_Sync_Request = false;
                    Timer_Stp_Timeout.Enabled = false;

                    // This reply value on the sync input: outside homing only Pnl_Home changes
                    // colour, which is what the idle poll from Timer_Stp_Input uses.
                    if (ack[0] == 0x31)
                    {
                        Pnl_Home.BackColor = SystemColors.Control;
                        if (StpDebug_Dlg != null)
                        {
                            LogData_Stp("Stp", "Sync", true);
                        }
                        // Homing that starts on this side of the sync input first runs in the R
                        // direction (Direction high, position decreasing) toward the other state.
                        if ((Stp_Ref_SyncReqAtStart == true) && (Stp_RefOnMove == false))
                                {
                                    Stp_RefToSync = true;
                                    Stp_SetSignal_High(OP_Direction);
                                    Stp_Direction_Set_R = true;
                                    Stp_Man_R = true;
                                }
                        // During a homing run the sync input is read after each step; if the run
                        // is going F it stops and Stp_RefRestart makes the Enable-reset reply call
                        // Start_Homing again, otherwise one more clock step is taken.
                        if ((Stp_Ref_SyncReqAtStart == true) && (Stp_RefOnMove == true))
                        {
                            if (Stp_Man_F == true)
                            {
                                Stp_Stopp();
                                Stp_RefRestart = true;
                            }
                            else
                            {
                                Stp_RefToSync = true;
                                Stp_SetSignal_High(OP_Clock);
                                Stp_Clock_SetTrue = true;
                                Stp_Man_R = true;
                            }
                        }
                    }
                    else if (ack[0] == 0x30)
                    {
                        // The other reply value lights Pnl_Home.
                        Pnl_Home.BackColor = Color.Lime;
                        if (StpDebug_Dlg != null)
                        {
                            LogData_Stp("Stp", "Sync", false);
                        }
                        // Moving during the F stage of homing, so step again; this continues until
                        // the input changes and the branch above restarts homing from that side.
                        if ((Stp_Ref_SyncReqAtStart == true) && (Stp_RefOnMove == true) && (Stp_RefToSync == false))
                                {
                                    Stp_SetSignal_High(OP_Clock);
                                    Stp_Clock_SetTrue = true;
                                }
                        else if ((Stp_Ref_SyncReqAtStart == true) && (Stp_RefOnMove == false))
                        {
                            // Homing that starts on this side first moves F (Direction low) to
                            // leave it, so the final approach always comes from the R side.
                            Stp_SetSignal_Low(OP_Direction);
                            Stp_Direction_Set_F = true;
                            Stp_Man_F = true;
                        }
                        else if ((Stp_Ref_SyncReqAtStart == true) && (Stp_RefOnMove == true) && (Stp_RefToSync == true))
                        {
                            // The state was reached while moving R toward sync, so homing is
                            // finished: all homing flags clear, Pnl_Homed turns lime and the
                            // position is defined as 0.
                            Stp_Referenzieren_Erforderlich = false;
                            Stp_Referenzieren_Aktiv = false;
                            Stp_Referenz_Erreicht = true;
                            Stp_Ref_SyncReqAtStart = false;
                            Stp_RefOnMove = false;
                            Stp_RefToSync = false;
                            Stp_Man_R = false;
                            Stp_Man_F = false;
                            Btn_Homing.BackColor = SystemColors.Control;
                            Btn_Homing.ForeColor = Color.Black;
                            Pnl_Homed.BackColor = Color.Lime;
                            Stp_Position = 0;
                            Tbx_Position.Text = System.Convert.ToString(Stp_Position);
                            // Stp_Stopp also starts Timer_RePos because Stp_Referenz_Erreicht is
                            // now true, unless in manual mode.
                            Stp_Stopp();
                        }
                    }

                }
                #endregion

                #region Set Clock = true
                else if ((Stp_Clock_SetTrue == true) && (ack.Length == 1) && (ack[0] == '1'))
                {
                    // Clock-high reply; if Enable is not yet high the clock step only serves to
                    // start the chain, and Enable is raised instead of counting a step.
                    Stp_Clock_SetTrue = false;
                    Timer_Stp_Timeout.Enabled = false;
                    if (StpDebug_Dlg != null)
                    {
                        LogData_Stp("Stp", "Clock", true);
                    }

                    if (Stp_Enable_IsHigh == true)
                    {
                        // Ends a targeted move once homed and the counted position equals a target
                        // of 0 or more; a target of -1, used by the Vor and Zurueck buttons, never
                        // matches and runs until stopped.
                        if ((Stp_NewPos != -1) && (Stp_Referenz_Erreicht == true) && (Stp_Position == Stp_NewPos) && (Stp_NewPos >= 0))
                        {
                            Stp_Stopp();
                            return;
                        }
                        else
                        {
                            // Position counts one per confirmed clock-high, up for F and down for
                            // R, so its accuracy depends on every step being acknowledged.
                            if (Stp_Man_F == true)
                            {
                                Stp_Position++;
                            }
                            if (Stp_Man_R == true)
                            {
                                Stp_Position--;
                            }

                            // With Stp_NoClockTimer set the clock goes low at once; otherwise
                            // Timer_StepClk drives it low on its next tick, which sets the time
                            // the clock stays high.
                            if ((SBC65_Client.Client.Connected == true) & (Stp_NoClockTimer == true))
                            {
                                Stp_SetSignal_Low(OP_Clock);
                                Stp_Clock_SetFalse = true;
                                Timer_StepClk.Enabled = false;
                            }
                            if (Stp_NoClockTimer == false)
                            {
                                Timer_StepClk.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        // Enable is raised once here; its reply then sets the direction, whose
                        // reply issues the first counted clock step.
                        Stp_SetSignal_High(OP_Enable);
                        Stp_Enable_Set = true;
                    }

                    Tbx_Position.Text = System.Convert.ToString(Stp_Position);
                }
                #endregion

                #region Set Clock = false
                else if ((Stp_Clock_SetFalse == true) && (ack.Length == 1) && (ack[0] == '0'))
                {
                    // Clock-low reply completes one step.
                    Stp_Clock_SetFalse = false;
                    Timer_Stp_Timeout.Enabled = false;
                    if (StpDebug_Dlg != null)
                    {
                        LogData_Stp("Stp", "Clock", false);
                    }
                    // During homing each step is followed by a sync read, and from then on
                    // Stp_RefOnMove marks that homing is moving.
                    if (Stp_Ref_SyncReqAtStart == true)
                    {
                        Stp_RefOnMove = true;
                        Stp_StateSignal_Req(OP_Sync);
                        Stp_Sync_Request = true;
                    }
                    else
                    {
                        // Otherwise the next step starts straight away, so a move is a loop of
                        // clock high, reply, clock low, reply until Stp_Stopp clears the flags.
                        Stp_SetSignal_High(OP_Clock);
                        Stp_Clock_SetTrue = true;
                    }
                }
                #endregion

                #region Set Enable = true
                else if ((Stp_Enable_Set == true) && (ack.Length == 1) && (ack[0] == '1'))
                {
                    // Enable-high reply; Stp_Enable_IsHigh from here on lets clock replies count
                    // steps.
                    Stp_Enable_Set = false;
                    Stp_Enable_IsHigh = true;
                    Timer_Stp_Timeout.Enabled = false;
                    if (StpDebug_Dlg != null)
                    {
                        LogData_Stp("Stp", "Enable", true);
                    }

                    // Outside homing the pending direction request from Start_Direction_P or
                    // Start_Direction_M decides F (low) or R (high).
                    if (Stp_Referenzieren_Aktiv == false)
                    {
                        if (Stp_Direction_Request_F == true)
                        {
                            Stp_SetSignal_Low(OP_Direction);
                            Stp_Direction_Request_F = false;
                            Stp_Direction_Set_F = true;
                            Stp_Man_F = true;
                        }
                        if (Stp_Direction_Request_R == true)
                        {
                            Stp_SetSignal_High(OP_Direction);
                            Stp_Direction_Request_R = false;
                            Stp_Direction_Set_R = true;
                            Stp_Man_R = true;
                        }
                    }
                    else
                    {
                        // When homing, the first sync read decides which way homing starts;
                        // Stp_Ref_SyncReqAtStart marks that this read was made.
                        if ((Stp_Referenzieren_Aktiv == true) && (Stp_Ref_SyncReqAtStart == false))
                        {
                            Stp_Ref_SyncReqAtStart = true;
                            Stp_StateSignal_Req(OP_Sync);
                            Stp_Sync_Request = true;
                        }
                    }
                }
                #endregion

                #region Set Enable = false
                else if ((Stp_Enable_Reset == true) && (ack.Length == 1) && (ack[0] == '0'))
                {
                    // Enable-low reply ends a stop; when homing asked for a restart, this is the
                    // point where the motor is known to be disabled.
                    Stp_Enable_Reset = false;
                    Stp_Enable_IsHigh = false;
                    Timer_Stp_Timeout.Enabled = false;
                    if (StpDebug_Dlg != null)
                    {
                        LogData_Stp("Stp", "Enable", false);
                    }
                    if (Stp_RefRestart == true)
                    {
                        Start_Homing();
                    }
                }
                #endregion

                #region Set Direction = rightward (CW/High)
                else if ((Stp_Direction_Set_R == true) && (ack.Length == 1) && (ack[0] == '1'))
                {
                    // Direction-R reply: during homing stepping continues unconditionally.
                    Stp_Direction_Set_R = false;
                    Timer_Stp_Timeout.Enabled = false;
                    if (StpDebug_Dlg != null)
                    {
                        LogData_Stp("Stp", "CW/CCW", true);
                    }
                    if (Stp_Ref_SyncReqAtStart == true)
                    {
                        Stp_SetSignal_High(OP_Clock);
                        Stp_Clock_SetTrue = true;
                    }
                    else
                    {
                        // Otherwise a step starts only if the target lies below the current
                        // position, or for a free run (-1).
                        if ((Stp_NewPos < Stp_Position) | (Stp_NewPos == -1))
                        {
                            Stp_SetSignal_High(OP_Clock);
                            Stp_Clock_SetTrue = true;
                        }
                    }
                }
                #endregion

                #region Set Direction = leftward (CCW/Low)
                else if ((Stp_Direction_Set_F == true) && (ack.Length == 1) && (ack[0] == '0'))
                {
                    // Direction-F reply, mirror of the R case: a step starts only if the target
                    // lies above the current position or the run is free.
                    Stp_Direction_Set_F = false;
                    Timer_Stp_Timeout.Enabled = false;
                    if (StpDebug_Dlg != null)
                    {
                        LogData_Stp("Stp", "CW/CCW", false);
                    }
                    if (Stp_Ref_SyncReqAtStart == true)
                    {
                        Stp_SetSignal_High(OP_Clock);
                        Stp_Clock_SetTrue = true;
                    }
                    else
                    {
                        if ((Stp_NewPos > Stp_Position) | (Stp_NewPos == -1))
                        {
                            Stp_SetSignal_High(OP_Clock);
                            Stp_Clock_SetTrue = true;
                        }
                    }
                }
                #endregion
            }
            catch
            {
            }
        }
        #endregion

        #region Stepper Interface

        #region Timers
        /// <summary>
        /// Resends every step still waiting for its reply, with a new readback request each time,
        /// so a lost datagram repeats the step instead of stalling the chain; it keeps firing until
        /// a reply handler disables it.
        /// </summary>
        private void Timer_Stp_Timeout_Tick(System.Object sender, System.EventArgs e)
        {
            if (Stp_Enable_Set)
            {
                Stp_SetSignal_High(OP_Enable);
            }
            if (Stp_Enable_Reset)
            {
                Stp_SetSignal_Low(OP_Enable);
            }
            if (Stp_Direction_Set_F)
            {
                Stp_SetSignal_Low(OP_Direction);
            }
            if (Stp_Direction_Set_R)
            {
                Stp_SetSignal_High(OP_Direction);
            }
            if (Stp_Clock_SetTrue)
            {
                Stp_SetSignal_High(OP_Clock);
            }
            if (Stp_Clock_SetFalse)
            {
                Stp_SetSignal_Low(OP_Clock);
            }
            if (Stp_Sync_Request)
            {
                Stp_StateSignal_Req(OP_Sync);
            }
            if (StpDebug_Dlg != null)
            {
                if (StpDebug_Dlg.Visible == true)
                {
                    LogData_Stp("Stp", "TimeOut", false);
                }
            }
        }
        #endregion

        #region Stepper Output and Signal check
        /// <summary>
        /// Writes a four-byte set command for the given output with the value high, then requests
        /// its state so the reply confirms the change; the caller sets the matching pending flag
        /// afterwards.
        /// </summary>
        private void Stp_SetSignal_High(byte Output)
        {
            SBC65MessClk[0] = (byte)'f';
            SBC65MessClk[1] = Output;
            SBC65MessClk[2] = (byte)'=';
            SBC65MessClk[3] = (byte)'1';
            SBC65_Client.Send(SBC65MessClk, 4);
            Stp_StateSignal_Req(Output);
        }
        /// <summary>
        /// Same as Stp_SetSignal_High with the low value.
        /// </summary>
        private void Stp_SetSignal_Low(byte Output)
        {
            SBC65MessClk[0] = (byte)'f';
            SBC65MessClk[1] = Output;
            SBC65MessClk[2] = (byte)'=';
            SBC65MessClk[3] = (byte)'0';
            SBC65_Client.Send(SBC65MessClk, 4);
            Stp_StateSignal_Req(Output);
        }
        /// <summary>
        /// Starts the asynchronous receive before sending the readback request, so the board's
        /// reply has a receive waiting for it, then arms the timeout timer.
        /// </summary>
        private void Stp_StateSignal_Req(byte Output)
        {
            SBC65_Client.BeginReceive(UDP_DataReceived, Tuner_ep);
            SBC65MessRx[0] = (byte)'%';
            SBC65MessRx[1] = (byte)'f';
            SBC65MessRx[2] = (byte)'0';
            SBC65MessRx[3] = Output;
            SBC65_Client.Send(SBC65MessRx, 4);
            Timer_Stp_Timeout.Enabled = true;
        }
        #endregion
        #region Timers
        /// <summary>
        /// Ends the high half of a clock step when Stp_NoClockTimer is false, and disables itself
        /// so each step is one tick.
        /// </summary>
        private void Timer_StepClk_Tick(System.Object sender, System.EventArgs e)
        {
            if (SBC65_Client.Client.Connected == true)
            {
                Stp_SetSignal_Low(OP_Clock);
                Stp_Clock_SetFalse = true;
                Timer_StepClk.Enabled = false;
            }
        }
        /// <summary>
        /// Idle poll: while homing is required and active it starts the homing chain with a clock
        /// step and stops polling; when nothing is moving it reads the sync input so Pnl_Home stays
        /// current.
        /// </summary>
        private void Timer_Stp_Input_Tick(System.Object sender, System.EventArgs e)
        {
            if ((SBC65_Client != null) && SBC65_Client.Client.Connected == true)
            {
                if ((Stp_Referenzieren_Aktiv == true) && (Stp_Referenzieren_Erforderlich == true))
                {
                    Stp_SetSignal_High(OP_Clock);
                    Stp_Clock_SetTrue = true;
                    Pnl_StpRun.BackColor = Color.Lime;
                    Timer_Stp_Input.Enabled = false;
                }
                else
                {
                    if ((Stp_Man_R == false) && (Stp_Man_F == false) && (Stp_Referenzieren_Aktiv == false) && (Stp_RefRestart == false))
                    {
                        Stp_StateSignal_Req(OP_Sync);
                        Stp_Sync_Request = true;
                    }
                }
            }
        }

        /// <summary>
        /// Homing took longer than the limit set in Start_Homing: homing is abandoned and the
        /// stepper marked not homed, the button turns red on yellow and stays visible, and a second
        /// stop follows from Timer_2ndStop.
        /// </summary>
        private void Timer_Max_Homing_Tick(System.Object sender, System.EventArgs e)
        {
            Timer_Max_Homing.Enabled = false;
            Stp_Referenzieren_Aktiv = false;
            Stp_Referenz_Erreicht = false;
            Stp_Stopp();
            Timer_2ndStop.Enabled = true;
            Btn_Homing.BackColor = Color.Red;
            Btn_Homing.ForeColor = Color.Yellow;
            Btn_Homing.Visible = true;
            ErrorMessage_Text(22, "", false);
        }

        /// <summary>
        /// After a stop with a valid reference, TunerType 5 resends L and C and drives the stepper
        /// to the AUX slider position.
        /// </summary>
        private void Timer_RePos_Tick(System.Object sender, System.EventArgs e)
        {
            Timer_RePos.Enabled = false;
            if (TunerType == 5)
            {
                SBC65_SendMessage_L(Tune_Slider_L.Value);
                SBC65_SendMessage_C(Tune_Slider_C.Value);
                Stp_AUXPos = Tune_Slider_AUX.Value;
                // Moves only when the AUX value is not negative, differs from the last target and
                // differs from the current position; equal positions start nothing.
                if (Stp_AUXPos > -1)
                {
                    if (Stp_NewPos != Stp_AUXPos)
                    {
                        if (Stp_AUXPos > Stp_Position)
                        {
                            // Timer_RePos was disabled above, so the early return in
                            // Start_Direction_P does not block this call.
                            Start_Direction_P(Stp_AUXPos);
                        }
                        if (Stp_AUXPos < Stp_Position)
                        {
                            Start_Direction_M(Stp_AUXPos);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repeats Stp_Stopp once after a delay, sending the Enable-low command again.
        /// </summary>
        private void Timer_2ndStop_Tick(System.Object sender, System.EventArgs e)
        {
            Timer_2ndStop.Enabled = false;
            Stp_Stopp();
        }
        #endregion

        #region Start and Stop
        /// <summary>
        /// Starts homing unless a manual run is going, the client is not connected or homing is
        /// already active; the actual motion begins on the next tick of Timer_Stp_Input.
        /// </summary>
        private void Start_Homing()
        {
            int Homing_StpClock=10;
            // AT515_strMaxImpulse must hold a number in the Int16 range, or Convert.ToInt16 throws
            // before any state changes.
            Int16 Max_Impulse = Convert.ToInt16(AT515_strMaxImpulse);

            if ((Stp_Man_F == true) | (Stp_Man_R == true))
            {
                return;
            }
            if (SBC65_Client.Client.Connected == true)
            {
                if (Stp_Referenzieren_Aktiv == false)
                {
                    ErrorMessage_Text(22, "", true);
                    // Raises process priority for the run; Stp_Stopp sets it back to Normal.
                    System.Diagnostics.Process.GetCurrentProcess().PriorityBoostEnabled = true;
                    System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
                    Stp_RefRestart = false;
                    // Stops first so all run flags are clear; Stp_Stopp clears
                    // Stp_Referenzieren_Aktiv, which is why the homing flags are set only after
                    // it.
                    Stp_Stopp();
                    Btn_Homing.BackColor = Color.Lime;
                    Btn_Homing.ForeColor = Color.Black;
                    Pnl_Homed.BackColor = SystemColors.Control;
                    Stp_Referenzieren_Aktiv = true;
                    Stp_Referenzieren_Erforderlich = true;
                    Stp_Referenz_Erreicht = false;

                    // Clock values below 10 use 5 for the limit.
                    if (AT515_StpClock < 10)
                    {
                        Homing_StpClock = 5;
                    }
                    else
                    {
                        Homing_StpClock = AT515_StpClock;
                    }

                    // The limit is clock times Max_Impulse times 4 milliseconds; for example clock
                    // 10 and 500 impulses give 20000 ms, clock 8 and 200 give 5 * 200 * 4 = 4000
                    // ms; Interval must be at least 1, so a Max_Impulse of 0 or less makes this
                    // assignment throw.
                    Timer_Max_Homing.Interval = Homing_StpClock * Max_Impulse * 4;
                    Timer_Max_Homing.Enabled = true;
                    if (Stp_ManMode == false)
                    {
                        Btn_Homing.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Starts an F run toward ZielPos, or a free run with -1; ignored while a repositioning is
        /// pending in Timer_RePos.
        /// </summary>
        private void Start_Direction_P(int ZielPos)
        {
            if (Timer_RePos.Enabled)
            {
                return;
            }
            if (SBC65_Client.Client.Connected == true)
            {
                System.Diagnostics.Process.GetCurrentProcess().PriorityBoostEnabled = true;
                System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
                // The first clock step goes out before the direction is set; its reply raises
                // Enable, and the Enable reply applies Stp_Direction_Request_F.
                Stp_NewPos = ZielPos;
                Stp_Direction_Request_R = false;
                Stp_Direction_Request_F = true;
                Stp_Man_R = false;
                Stp_Man_F = true;
                Stp_SetSignal_High(OP_Clock);
                Stp_Clock_SetTrue = true;
                Pnl_StpRun.BackColor = Color.Lime;
            }
        }
        /// <summary>
        /// Mirror of Start_Direction_P for an R run.
        /// </summary>
        private void Start_Direction_M(int ZielPos)
        {
            if (Timer_RePos.Enabled)
            {
                return;
            }
            if (SBC65_Client.Client.Connected == true)
            {
                System.Diagnostics.Process.GetCurrentProcess().PriorityBoostEnabled = true;
                System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
                Stp_NewPos = ZielPos;
                Stp_Direction_Request_F = false;
                Stp_Direction_Request_R = true;
                Stp_Man_F = false;
                Stp_Man_R = true;
                Stp_SetSignal_High(OP_Clock);
                Stp_Clock_SetTrue = true;
                Pnl_StpRun.BackColor = Color.Lime;
            }
        }
        /// <summary>
        /// Drops Enable, clears every run and homing flag, restores Normal priority and button
        /// colours, and restarts idle polling; Stp_Referenz_Erreicht and Stp_RefRestart keep their
        /// values.
        /// </summary>
        private void Stp_Stopp()
        {
            Timer_StepClk.Enabled = false;
            if (Stp_RefRestart == false)
            {
                Timer_Stp_Input.Enabled = true;
            }
            System.Diagnostics.Process.GetCurrentProcess().PriorityBoostEnabled = true;
            System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.Normal;
            Btn_Vor.BackColor = SystemColors.Control;
            Btn_Zurueck.BackColor = SystemColors.Control;

            // The Enable-low command goes out only when connected; Stp_Enable_IsHigh is cleared in
            // any case so the next clock reply raises Enable again.
            if (SBC65_Client.Client.Connected == true)
            {
                Stp_SetSignal_Low(OP_Enable);
                Stp_Enable_Reset = true;
            }
            Stp_Enable_IsHigh = false;
            Stp_Referenzieren_Aktiv = false;
            Stp_Ref_SyncReqAtStart = false;
            Stp_RefOnMove = false;
            Stp_RefToSync = false;
            Stp_Enable_Set = false;
            Stp_Clock_SetTrue = false;
            Stp_Direction_Request_F = false;
            Stp_Direction_Request_R = false;
            Stp_Man_F = false;
            Stp_Man_R = false;
            Timer_Max_Homing.Enabled = false;
            Pnl_StpRun.BackColor = SystemColors.Control;

            Timer_Stp_Input.Enabled = true;
            // Stp_Referenzieren_Aktiv is already false here, so repositioning starts whenever the
            // reference is valid outside manual mode, including after a completed homing.
            if ((Stp_Referenzieren_Aktiv == false) && (Stp_Referenz_Erreicht == true) && (Stp_ManMode == false))
            {
                Timer_RePos.Enabled = true;
            }
        }
        /// <summary>
        /// Shows or hides the manual stepper buttons; leaving manual mode closes the debug dialog
        /// and starts Timer_RePos so the stepper returns to the AUX position.
        /// </summary>
        public void Stp_ManualMode(bool ManualMode)
        {
            if (ManualMode == true)
            {
                Btn_Homing.Visible = true;
                Btn_Vor.Visible = true;
                Btn_Zurueck.Visible = true;
                Btn_Stopp.Visible = true;
                Btn_StpDebug.Visible = true;
                Stp_ManMode = true;
            }
            else
            {
                Btn_Homing.Visible = false;
                Btn_Vor.Visible = false;
                Btn_Zurueck.Visible = false;
                Btn_Stopp.Visible = false;
                Btn_StpDebug.Visible = false;
                if (StpDebug_Dlg != null)
                {
                    StpDebug_Dlg.Close();
                }
                Stp_ManMode = false;
                Timer_RePos.Enabled = true;
            }
        }
        #endregion
        #region Debug
        /// <summary>
        /// Formats one debug line and passes it to the debug dialog if one exists; errors from the
        /// dialog are swallowed.
        /// </summary>
        private void LogData_Stp(string File_Name, string Signal, bool Status)
        {
            string Stat;
            if (Status == true)
            {
                Stat = "1";
            }
            else
            {
                Stat = "0";
            }
            AktTagZeit = DateTime.Now;
            // Only seconds and milliseconds are kept; for example a Clock high at 12 s 345 ms
            // gives "\r\n12:345\tClock\t1".
            string DebugMeld = "\r\n" + AktTagZeit.Second.ToString() + ":" + AktTagZeit.Millisecond.ToString();
            DebugMeld = DebugMeld + "\t";
            DebugMeld = DebugMeld + Signal + "\t" + Stat;
            try
            {
                if (StpDebug_Dlg != null)
                {
                    StpDebug_Dlg.Stp_Comm(DebugMeld);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Ignored during homing or while an R run is going; idle polling pauses and a free F run
        /// starts.
        /// </summary>
        private void Btn_Vor_Click(System.Object sender, System.EventArgs e)
        {
            if (Stp_Referenzieren_Aktiv | Stp_Man_R)
            {
                return;
            }
            Btn_Zurueck.BackColor = SystemColors.Control;
            Btn_Vor.BackColor = Color.Lime;
            Timer_Stp_Input.Enabled = false;
            Start_Direction_P(-1);
        }
        /// <summary>
        /// Mirror of Btn_Vor_Click for a free R run, ignored during homing or an F run.
        /// </summary>
        private void Btn_Zurueck_Click(System.Object sender, System.EventArgs e)
        {
            if (Stp_Referenzieren_Aktiv | Stp_Man_F)
            {
                return;
            }
            Btn_Vor.BackColor = SystemColors.Control;
            Btn_Zurueck.BackColor = Color.Lime;
            Timer_Stp_Input.Enabled = false;
            Start_Direction_M(-1);
        }
        /// <summary>
        /// Stops now and again after Timer_2ndStop elapses.
        /// </summary>
        private void Btn_Stopp_Click(System.Object sender, System.EventArgs e)
        {
            Btn_Homing.BackColor = SystemColors.Control;
            Btn_Homing.ForeColor = Color.Black;
            Stp_Stopp();
            Timer_2ndStop.Enabled = true;
        }
        private void Btn_Homing_Click(System.Object sender, System.EventArgs e)
        {
            Start_Homing();
        }
        /// <summary>
        /// Each click creates and shows a new dialog and replaces the reference held in
        /// StpDebug_Dlg.
        /// </summary>
        private void Btn_StpDebug_Click(object sender, EventArgs e)
        {
            StpDebug_Dlg = new Stp_Debug(this);
            StpDebug_Dlg.Show();
        }
        #endregion
        #endregion

        #region COM Port Tuner Antenna Coupler
        /// <summary>
        /// Retry timer: reruns the port setup until it succeeds, since each successful path
        /// disables it.
        /// </summary>
        private void Timer_ANT_ComPort_Tick(System.Object sender, System.EventArgs e)
        {
            Ant_Koppler_Init();
        }
        /// <summary>
        /// With AntSelection_COM "1" it configures and opens Ant_COM_Port from the stored settings;
        /// otherwise it closes the port and clears the coupler display and state.
        /// </summary>
        public void Ant_Koppler_Init()
        {

            if (AntSelection_COM.Equals("1") == true)
            {
                // Closes first because port settings such as the name are applied here before
                // reopening.
                if (Ant_COM_Port.IsOpen == true)
                {
                    Ant_COM_Port.Close();
                }
                // An unlisted baud string leaves 0, which SerialPort.BaudRate rejects with an
                // exception.
                Ant_Baudrate = 0;
                if (Selected_Baudrate_ANT.Equals("2400") == true)
                {
                    Ant_Baudrate = 2400;
                }
                if (Selected_Baudrate_ANT.Equals("4800") == true)
                {
                    Ant_Baudrate = 4800;
                }
                if (Selected_Baudrate_ANT.Equals("9600") == true)
                {
                    Ant_Baudrate = 9600;
                }
                if (Selected_Baudrate_ANT.Equals("19200") == true)
                {
                    Ant_Baudrate = 19200;
                }
                if (Selected_Baudrate_ANT.Equals("38400") == true)
                {
                    Ant_Baudrate = 38400;
                }
                if (Selected_Baudrate_ANT.Equals("56000") == true)
                {
                    Ant_Baudrate = 56000;
                }
                if (Selected_Baudrate_ANT.Equals("57600") == true)
                {
                    Ant_Baudrate = 57600;
                }
                if (Selected_Baudrate_ANT.Equals("115200") == true)
                {
                    Ant_Baudrate = 115200;
                }
                Ant_COM_Port.BaudRate = Ant_Baudrate;
                Ant_COM_Port.DataBits = 8;
                Ant_COM_Port.Parity = System.IO.Ports.Parity.None;
                Ant_COM_Port.StopBits = StopBits.One;
                if (AntSelection_RTS.Equals("1") == true)
                {
                    Ant_COM_Port.RtsEnable = true;
                }
                else
                {
                    Ant_COM_Port.RtsEnable = false;
                }
                // Port settings are 8 data bits, no parity, one stop bit, with RTS taken from
                // AntSelection_RTS.
                Ant_COM_Port.PortName = Selected_Port_ANT;

                if (Ant_COM_Port != null)
                {
                    ErrorMessage_Text(26, "", true);
                    
                    if (Ant_COM_Port.IsOpen == false)
                    {
                        ErrorMessage_Text(25, "", true);
                        try
                        {
                            // On success entry 23 receives true and the retry timer stops.
                            Ant_COM_Port.Open();
                            ErrorMessage_Text(23, "", true);
                            Timer_ANT_ComPort.Enabled = false;
                        }
                        catch (Exception tryex)
                        {
                            // Access or state errors report through entry 23 and leave the retry
                            // timer running to try again.
                            if (tryex is System.InvalidOperationException | tryex is System.UnauthorizedAccessException)
                            {
                                ErrorMessage_Text(23, "", false);
                                Timer_ANT_ComPort.Enabled = true;
                                return;
                            }
                            else
                            {
                                // Other open errors report through entry 24 and re-arm the retry,
                                // but execution continues into the setup block below.
                                ErrorMessage_Text(24, "", false);
                                Timer_ANT_ComPort.Enabled = true;
                            }
                        }
                        try
                        {
                            Ant_Koppler_FirstInit = false;
                            Ant_COM_Port.DiscardInBuffer();
                            Ant_COM_Port.DiscardOutBuffer();
                            // Removing before adding keeps exactly one DataReceived subscription
                            // however often initialisation runs.
                            Ant_COM_Port.DataReceived -= new SerialDataReceivedEventHandler(Ant_COM_Port_DataReceived);
                            Ant_COM_Port.DataReceived += new SerialDataReceivedEventHandler(Ant_COM_Port_DataReceived);
                            TBx_AntKoppler.Text = Selected_Port_ANT;
                            if (AntSelection_RTS.Equals("1") == true)
                            {
                                TBx_AntKoppler.Text += " RTS";
                            }
                            ErrorMessage_Text(35, "", true);
                            // Timer_ANT_Timeout is started once the port is set up and is stopped
                            // again when the coupler is deselected.
                            Timer_ANT_Timeout.Enabled = true;
                            ErrorMessage_Text(24, "", true);
                            Timer_ANT_ComPort.Enabled = false;
                        }
                        catch (Exception)
                        {
                            ErrorMessage_Text(24, "", false);
                        }
                    }
                    else
                    {
                        ErrorMessage_Text(25, "", false);
                        return;
                    }
                }
                else
                {
                    ErrorMessage_Text(26, "", false);
                    return;
                }
            }
            else
            {
                // Coupler deselected: close the port, clear the shown port and numbers, stop both
                // timers and report entries 23 and 24 as true.
                if (Ant_COM_Port != null)
                {
                    Ant_COM_Port.Close();
                }
                TBx_AntKoppler.Text = "";
                sAnt_Koppler_Nr = "";
                sAnt_Nr = "";
                Timer_ANT_Timeout.Enabled = false;
                Timer_ANT_ComPort.Enabled = false;
                ErrorMessage_Text(23, "", true);
                ErrorMessage_Text(24, "", true);
            }
        }
        #endregion


    }
}
