/*
 * Builds fixed-layout byte messages for the selected tuner type, sends them through SBC65_Client,
 * and keeps the tuner screen in step with that type. Each SBC65_SendMessage_* method checks the
 * connection and the Stp_Enable_IsHigh flag, calls the matching SBC65_Message_* builder to fill
 * the shared SBC65Mess* buffers, then sends a fixed-length prefix of each buffer, so a builder
 * must run before its buffers are sent. Builders also write a snapshot of every buffer to a
 * per-type log file through LogData_Tuner. SetTuner switches slider ranges, labels and panels per
 * TunerType, and FindGridLine maps a frequency to a row of Grid_Tuner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Net.Sockets;
using System.IO;


namespace Tuner
{
	public partial class Tuner : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Turns the C value into groups of five bytes: a prefix byte (98 for buffer B, 99 for C1
		/// and C2), an index byte, the separator 61, a value byte that is 49 when the bit is set
		/// and 48 otherwise, and the delimiter 38. The last group of a buffer gets no delimiter,
		/// which is why the senders use lengths such as 24, 19, 14 and 4. Each TunerType branch
		/// maps the bits to the buffers differently, and a type with no branch leaves the buffers
		/// untouched.
		/// </summary>
		public void SBC65_Message_C(int Val_C) {
			
			if (TunerType == 1) {
				
				{Array.Clear(SBC65MessB,0,SBC65MessB.Length);
					// Bits 0..4 go to B and bits 5..7 go to C1. For example, Val_C = 165 (bits 0,
					// 2, 5 and 7) sets the B value bytes at 3, 8, 13, 18 and 23 to 49, 48, 49, 48,
					// 48 and the C1 value bytes at 3, 8 and 13 to 49, 48, 49.
					for (int i=0; i<=4; i++) {
						SBC65MessB[i*5+0]=98;
						SBC65MessB[i*5+1]=(byte)(i+49);
						SBC65MessB[i*5+2]=61;
						SBC65MessB[i*5+3]=48;
						if ((Val_C & (1 << i))!=0) {SBC65MessB[i*5+3]=49;}
						// For i = 4 the delimiter position is 24, which lies past the 24 bytes
						// that are sent, so it is left out.
						if (i*5+4 < 24) {SBC65MessB[i*5+4]=38;}
					}}
				
				{Array.Clear(SBC65MessC1,0,SBC65MessC1.Length);
					for (int i=0; i<=2; i++) {
						SBC65MessC1[i*5+0]=99;
						SBC65MessC1[i*5+1]=(byte)(i+48);
						SBC65MessC1[i*5+2]=61;
						SBC65MessC1[i*5+3]=48;
						if ((Val_C & (1 << (i+5)))!=0) {SBC65MessC1[i*5+3]=49;}
						// For i = 2 the position is 14, so C1 ends after 14 bytes with no trailing
						// delimiter.
						if (i*5+4 < 14) {SBC65MessC1[i*5+4]=38;}
					}}
				
				LogData_Tuner("Tuner_CLNC.txt", "Konrad, L NC", 0, Val_C, 0, 0);
				
			}
			
			// Uses the same bit layout as type 1; only the log file and its label differ.
			if (TunerType == 4) {
				
				{Array.Clear(SBC65MessB,0,SBC65MessB.Length);
					for (int i=0; i<=4; i++) {
						SBC65MessB[i*5+0]=98;
						SBC65MessB[i*5+1]=(byte)(i+49);
						SBC65MessB[i*5+2]=61;
						SBC65MessB[i*5+3]=48;
						if ((Val_C & (1 << i))!=0) {SBC65MessB[i*5+3]=49;}
						if (i*5+4 < 24) {SBC65MessB[i*5+4]=38;}
					}}
				
				{Array.Clear(SBC65MessC1,0,SBC65MessC1.Length);
					for (int i=0; i<=2; i++) {
						SBC65MessC1[i*5+0]=99;
						SBC65MessC1[i*5+1]=(byte)(i+48);
						SBC65MessC1[i*5+2]=61;
						SBC65MessC1[i*5+3]=48;
						if ((Val_C & (1 << (i+5)))!=0) {SBC65MessC1[i*5+3]=49;}
						if (i*5+4 < 14) {SBC65MessC1[i*5+4]=38;}
					}}
				
				LogData_Tuner("Tuner_CLNO.txt", "Konrad, L NO", 0, Val_C, 0, 0);
				
			}
			
			if (TunerType == 2) {
				
				{Array.Clear(SBC65MessB,0,SBC65MessB.Length);
					// Bits 0..3 fill the first four groups of B with index bytes 50..53. Each gets
					// a delimiter because a fifth group is added by hand below.
					for (int i=0; i<=3; i++) {
						SBC65MessB[i*5+0]=98;
						SBC65MessB[i*5+1]=(byte)(i+50);
						SBC65MessB[i*5+2]=61;
						SBC65MessB[i*5+3]=48;
						if ((Val_C & (1 << i))!=0) {SBC65MessB[i*5+3]=49;}
						SBC65MessB[i*5+4]=38;
					}
					// The fifth group of B, at bytes 20..23, carries bit 4 with index byte 55, so
					// B is 24 bytes long here as well.
					SBC65MessB[20]=98;
					SBC65MessB[21]=55;
					SBC65MessB[22]=61;
					SBC65MessB[23]=48;
					if (Val_C >= 16) {
						if ((Val_C & (1 << 4))!=0) {SBC65MessB[23]=49;}
					}}
				
				{Array.Clear(SBC65MessC1,0,SBC65MessC1.Length);
					for (int i=0; i<=2; i++) {
						SBC65MessC1[i*5+0]=99;
						SBC65MessC1[i*5+1]=(byte)(i+48);
						SBC65MessC1[i*5+2]=61;
						SBC65MessC1[i*5+3]=48;
						if ((Val_C & (1 << (i+5)))!=0) {SBC65MessC1[i*5+3]=49;}
						if (i*5+4 < 14) {SBC65MessC1[i*5+4]=38;}
					}}
				
				{Array.Clear(SBC65MessC2,0,SBC65MessC2.Length);
					SBC65MessC2[0]=99;
					SBC65MessC2[1]=53;
					SBC65MessC2[2]=61;
					SBC65MessC2[3]=48;
					if (Val_C >= 256) {
						if ((Val_C & (1 << 8))!=0) {SBC65MessC2[3]=49;}
					}}
				
				LogData_Tuner("Tuner_AAG100.txt", "AAG100", 0, Val_C, 0, 0);
			}

            if (TunerType == 3) {
				
				{Array.Clear(SBC65MessB,0,SBC65MessB.Length);
					for (int i=0; i<=4; i++) {
						SBC65MessB[i*5+0]=98;
						SBC65MessB[i*5+1]=(byte)(i+49);
						SBC65MessB[i*5+2]=61;
						SBC65MessB[i*5+3]=48;
						if ((Val_C & (1 << i))!=0) {SBC65MessB[i*5+3]=49;}
						if (i*5+4 < 24) {SBC65MessB[i*5+4]=38;}
					}}
				
				{Array.Clear(SBC65MessC1,0,SBC65MessC1.Length);
					for (int i=0; i<=2; i++) {
						SBC65MessC1[i*5+0]=99;
						SBC65MessC1[i*5+1]=(byte)(i+48);
						SBC65MessC1[i*5+2]=61;
						SBC65MessC1[i*5+3]=48;
						if ((Val_C & (1 << (i+5)))!=0) {SBC65MessC1[i*5+3]=49;}
						if (i*5+4 < 14) {SBC65MessC1[i*5+4]=38;}
					}}
				
				LogData_Tuner("Tuner_AT-502.txt", "AT-502", 0, Val_C, 0, 0);
			}

            // This type has only eight C bits: bits 0..3 go to B, bits 4..6 go to C1 and bit 7
            // goes to C2.
            if (TunerType == 5) {
				
				{Array.Clear(SBC65MessB,0,SBC65MessB.Length);
					for (int i=0; i<=3; i++) {
						SBC65MessB[i*5+0]=98;
						SBC65MessB[i*5+1]=(byte)(i+50);
						SBC65MessB[i*5+2]=61;
						SBC65MessB[i*5+3]=48;
						if ((Val_C & (1 << i))!=0) {SBC65MessB[i*5+3]=49;}
						// B holds only four groups here, so it ends after 19 bytes, and
						// SBC65_SendMessage_C sends 19 bytes of it.
						if (i*5+4 < 19) {SBC65MessB[i*5+4]=38;}
					}}
				
				{Array.Clear(SBC65MessC1,0,SBC65MessC1.Length);
					for (int i=0; i<=2; i++) {
						SBC65MessC1[i*5+0]=99;
						SBC65MessC1[i*5+1]=(byte)(i+48);
						SBC65MessC1[i*5+2]=61;
						SBC65MessC1[i*5+3]=48;
						// The shift is by 4, not 5 as in the other types, because B carries one
						// bit fewer.
						if ((Val_C & (1 << (i+4)))!=0) {SBC65MessC1[i*5+3]=49;}
						if (i*5+4 < 14) {SBC65MessC1[i*5+4]=38;}
					}}
				
				{Array.Clear(SBC65MessC2,0,SBC65MessC2.Length);
					SBC65MessC2[0]=99;
					SBC65MessC2[1]=53;
					SBC65MessC2[2]=61;
					SBC65MessC2[3]=48;
					if ((Val_C & (1 << 7))!=0) {SBC65MessC2[3]=49;}}
				
				LogData_Tuner("Tuner_AT-515.txt", "AT-515", 0, Val_C, 0, 0);
			}
		}
		
		/// <summary>
		/// Fills the buffer for the auxiliary control. The buffer and the encoding depend on
		/// TunerType; type 5 starts motion instead of building bytes.
		/// </summary>
		public void SBC65_Message_AUX(int Value_AUX) {
			
			if (TunerType == 1) {
				
				{Array.Clear(SBC65MessC2,0,SBC65MessC2.Length);
					// For types 1 and 4 the AUX value is a single switch in C2: any non-zero value
					// gives value byte 49.
					SBC65MessC2[0]=99;
					SBC65MessC2[1]=53;
					SBC65MessC2[2]=61;
					SBC65MessC2[3]=48;
					if (Value_AUX != 0) {SBC65MessC2[3]=49;}}
				
				LogData_Tuner("Tuner_CLNC.txt", "Konrad, L NC", 0, 0, Value_AUX, 0);
			}
			
			if (TunerType == 4) {
				
				{Array.Clear(SBC65MessC2,0,SBC65MessC2.Length);
					SBC65MessC2[0]=99;
					SBC65MessC2[1]=53;
					SBC65MessC2[2]=61;
					SBC65MessC2[3]=48;
					if (Value_AUX != 0) {SBC65MessC2[3]=49;}}
				
				LogData_Tuner("Tuner_CLNO.txt", "Konrad, L NO", 0, 0, Value_AUX, 0);
			}
			
			if (TunerType == 2) {
				
				{Array.Clear(SBC65MessF,0,SBC65MessF.Length);
					SBC65MessF[0]=102;
					SBC65MessF[1]=48;
					SBC65MessF[2]=61;
					SBC65MessF[3]=48;
					// The "0000" format pads to four digits, so indexes 0..3 exist for every value
					// from 0 to 9999. Index 3 is the ones digit.
					string ValAUXDec = Value_AUX.ToString("0000");
					if (ValAUXDec[3] != '0') {SBC65MessF[3]=49;}
					SBC65MessF[4]=38;
					SBC65MessF[5]=102;
					SBC65MessF[6]=49;
					SBC65MessF[7]=61;
					SBC65MessF[8]=48;
					if (ValAUXDec[2] != '0') {SBC65MessF[8]=49;}
					SBC65MessF[9]=38;
					SBC65MessF[10]=102;
					SBC65MessF[11]=50;
					SBC65MessF[12]=61;
					SBC65MessF[13]=48;
					if (ValAUXDec[1] != '0') {SBC65MessF[13]=49;}
					SBC65MessF[14]=38;
					SBC65MessF[15]=102;
					SBC65MessF[16]=51;
					SBC65MessF[17]=61;
					SBC65MessF[18]=48;
					if (ValAUXDec[0] != '0') {SBC65MessF[18]=49;}}
				
				LogData_Tuner("Tuner_AAG100.txt", "AAG100", 0, 0, Value_AUX, 0);
			}

            if (TunerType == 3) {
				
				{Array.Clear(SBC65MessF,0,SBC65MessF.Length);
					// Type 3 spreads the eight AUX bits over eight groups in F. With no delimiter
					// after the last group, F is 39 bytes long, which matches both the send length
					// and the AUX maximum of 255.
					for (int i=0; i<=7; i++) {
						SBC65MessF[i*5+0]=102;
						SBC65MessF[i*5+1]=(byte)(i+48);
						SBC65MessF[i*5+2]=61;
						SBC65MessF[i*5+3]=48;
						if ((Value_AUX & (1 << i))!=0) {SBC65MessF[i*5+3]=49;}
						if (i*5+4 < 39) {SBC65MessF[i*5+4]=38;}
					}}
				
				LogData_Tuner("Tuner_AT-502.txt", "AT-502", 0, 0, Value_AUX, 0);
			}

            if (TunerType == 5) {
				
				{Array.Clear(SBC65MessA,0,SBC65MessA.Length);
					Array.Clear(SBC65MessB,0,SBC65MessB.Length);
					Array.Clear(SBC65MessC1,0,SBC65MessC1.Length);}
				
				Stp_AUXPos=Value_AUX;
				
				// Motion starts only when Stp_Referenz_Erreicht is true and
				// Stp_Referenzieren_Aktiv is false. Otherwise the target is only stored and no log
				// is written.
				if ((Stp_Referenz_Erreicht == false) || (Stp_Referenzieren_Aktiv == true))
					return;
				
				// The direction comes from comparing the target with Stp_Position. When the two
				// are equal, neither branch runs and no motion starts.
				if (Stp_AUXPos > Stp_Position)
					Start_Direction_P(Stp_AUXPos);
				
				if (Stp_AUXPos < Stp_Position)
					Start_Direction_M(Stp_AUXPos);
				
				LogData_Tuner("Tuner_AT-515.txt", "AT-515", 0, 0, 0, 0);
			}
			
		}

		/// <summary>
		/// Only type 3 is handled here. C2 gets value byte 49 for antenna 2 and 48 for any other
		/// number, including 0 when no button is checked.
		/// </summary>
		public void SBC65_Message_Antenna(int Antenna) {

			if (TunerType == 3) {
				
				{Array.Clear(SBC65MessC2,0,SBC65MessC2.Length);
					SBC65MessC2[0]=99;
					SBC65MessC2[1]=53;
					SBC65MessC2[2]=61;
					SBC65MessC2[3]=48;
					if (Antenna == 2) {SBC65MessC2[3]=49;}}
				
				LogData_Tuner("Tuner_AT-502.txt", "AT-502", 0, 0, 0, Antenna);
			}
		}
			
		/// <summary>
		/// Sends the L setting by building the buffers through SBC65_Message_L and then sending a
		/// fixed byte count of each buffer the current type uses. It reports true or false under
		/// status number 14.
		/// </summary>
		public void SBC65_SendMessage_L(int L_Value) {
			
			// Without a connected client nothing is built or sent, and no status is reported.
			if (SBC65_Client.Client == null)	
				return;
			else
				if (SBC65_Client.Client.Connected == false)
					return;

			// The stored value is set to -1 right before the comparison, so the check lets through
			// any L_Value other than -1 as long as Stp_Enable_IsHigh is false.
			Slider_L_LastValue = -1;
			if ((L_Value != Slider_L_LastValue) && (Stp_Enable_IsHigh == false))
				Slider_L_LastValue=L_Value;
			else
				return;

			try {
				
				if (TunerType == 1) {
					SBC65_Message_L(L_Value); SBC65_Client.Send(SBC65MessA, 29); SBC65_Client.Send(SBC65MessB, 4);
				}

                if (TunerType == 2) {
				
					// After an L change, type 2 also sends F and G1 along with A and B.
					SBC65_Message_L(L_Value); SBC65_Client.Send(SBC65MessA, 29); SBC65_Client.Send(SBC65MessB, 4); 						
						SBC65_Client.Send(SBC65MessF, 19); SBC65_Client.Send(SBC65MessG1, 4);
				}

                if (TunerType == 3) {
					SBC65_Message_L(L_Value); SBC65_Client.Send(SBC65MessA, 29); SBC65_Client.Send(SBC65MessB, 4);
				}

				if (TunerType == 4) {
				
					SBC65_Message_L(L_Value); SBC65_Client.Send(SBC65MessA, 29); SBC65_Client.Send(SBC65MessB, 4);
				}

				if (TunerType == 5) {
				
					// For L, type 5 sends only 24 bytes of A.
					SBC65_Message_L(L_Value); SBC65_Client.Send(SBC65MessA, 24);
				}
				
				// This line is reached only when every send for the type returned without an
				// exception. A send error jumps to the catch, which reports false.
				ErrorMessage_Text(14, "", true);

				
			} catch (Exception) {
				
				ErrorMessage_Text(14, "", false);
				
			}
			
		}

		/// <summary>
		/// Sends the C setting the same way: SBC65_Message_C fills B, C1 and, for some types, C2.
		/// The byte counts here must match the layout that builder writes.
		/// </summary>
		public void SBC65_SendMessage_C(int C_Value) {
			
			if (SBC65_Client.Client == null)	
				return;
			else
				if (SBC65_Client.Client.Connected == false)
					return;

			Slider_C_LastValue = -1;
			if ((C_Value != Slider_C_LastValue)	&& (Stp_Enable_IsHigh == false))
				Slider_C_LastValue=C_Value;
			else
				return;
			
			
			try {
				if (TunerType == 1) {
					// The 24 bytes of B hold five groups and the 14 bytes of C1 hold three.
					SBC65_Message_C(C_Value); SBC65_Client.Send(SBC65MessB, 24); SBC65_Client.Send(SBC65MessC1, 14);
				}

				if (TunerType == 2) {
					
					SBC65_Message_C(C_Value); SBC65_Client.Send(SBC65MessB, 24); SBC65_Client.Send(SBC65MessC1, 14); SBC65_Client.Send(SBC65MessC2, 4);
				}
				
                if (TunerType == 3) {
					SBC65_Message_C(C_Value); SBC65_Client.Send(SBC65MessB, 24); SBC65_Client.Send(SBC65MessC1, 14);
				}

				if (TunerType == 4) {
				
					SBC65_Message_C(C_Value); SBC65_Client.Send(SBC65MessB, 24); SBC65_Client.Send(SBC65MessC1, 14);
				}

                if (TunerType == 5) {
					// Type 5 sends only 19 bytes of B, since its B layout has four groups.
					SBC65_Message_C(C_Value); SBC65_Client.Send(SBC65MessB, 19); SBC65_Client.Send(SBC65MessC1, 14); SBC65_Client.Send(SBC65MessC2, 4);
				}
				
				ErrorMessage_Text(15, "", true);
				
			} catch (Exception) {				
				ErrorMessage_Text(15, "", false);				
			}
			
		}

		/// <summary>
		/// Sends the AUX setting using the buffer and length the builder uses for each type: 4
		/// bytes of C2, or 19 or 39 bytes of F.
		/// </summary>
		public void SBC65_SendMessage_AUX(int AUX_Value) {
			
			if (SBC65_Client.Client == null)	
				return;
			else
				if (SBC65_Client.Client.Connected == false)
					return;

			Slider_AUX_LastValue = -1;
			if ((AUX_Value != Slider_AUX_LastValue) && (Stp_Enable_IsHigh == false))
				Slider_AUX_LastValue=AUX_Value;
			else
				return;
			
			try {
				
				if (TunerType == 1) {
					SBC65_Message_AUX(AUX_Value); SBC65_Client.Send(SBC65MessC2, 4);
				}

                if (TunerType == 2) {
					SBC65_Message_AUX(AUX_Value); SBC65_Client.Send(SBC65MessF, 19);
				}
				
                if (TunerType == 3) {
					SBC65_Message_AUX(AUX_Value); SBC65_Client.Send(SBC65MessF, 39);
				}

                if (TunerType == 4) {
				
					SBC65_Message_AUX(AUX_Value); SBC65_Client.Send(SBC65MessC2, 4);
				}
                if (TunerType == 5) {
				
					// Type 5 has no AUX message because the builder starts motion instead, and the
					// early return skips the status report.
					SBC65_Message_AUX(AUX_Value); // nothing to send
                    return;
				}
				
				ErrorMessage_Text(16, "", true);
				
			} catch (Exception) {
				
				ErrorMessage_Text(16, "", false);
				
			}
			
		}
		
		/// <summary>
		/// Sends the antenna choice. Unlike the other senders, it also checks that SBC65_Client
		/// itself is not null.
		/// </summary>
		public void SBC65_SendMessage_Antenna() {
			
			if (SBC65_Client == null || SBC65_Client.Client == null)	
				return;
			else
				if (SBC65_Client.Client.Connected == false)
					return;

			if(Stp_Enable_IsHigh)
				return;
			
			try {
				
                if (TunerType == 3) {
					int Antenna = 0;
					// If both buttons were checked, antenna 2 would win because it is tested last.
					if (RBtn_Antenne_1.Checked) {Antenna = 1;}
					if (RBtn_Antenne_2.Checked) {Antenna = 2;}
					SBC65_Message_Antenna(Antenna); SBC65_Client.Send(SBC65MessC2, 4);
				}
				// Success is reported for every type, including the types that send nothing here.
				ErrorMessage_Text(17, "", true);
				
			} catch (Exception) {
				ErrorMessage_Text(17, "", false);
			}
		}

		/// <summary>
		/// Zeroes all seven transmit buffers, so a buffer that no builder has filled yet is logged
		/// and sent as zero bytes.
		/// </summary>
		private void Init_TxArrays() {
			
			Array.Clear(SBC65MessA,0,SBC65MessA.Length);
			Array.Clear(SBC65MessB,0,SBC65MessB.Length);
			Array.Clear(SBC65MessC1,0,SBC65MessC1.Length);
			Array.Clear(SBC65MessC2,0,SBC65MessC2.Length);
			Array.Clear(SBC65MessF,0,SBC65MessF.Length);
			Array.Clear(SBC65MessG1,0,SBC65MessG1.Length);
			Array.Clear(SBC65MessG2,0,SBC65MessG2.Length);			
		}

		/// <summary>
		/// Writes a snapshot of the current state to LogPath, replacing the file's previous
		/// content. Of the value parameters only V_Ant is used; L, C and AUX are read from the
		/// sliders.
		/// </summary>
		private void LogData_Tuner(string File_Name, string Tuner_Code, int V_L, int V_C, int V_A, int V_Ant)
		{			
			// Status 18 is set to true before the attempt and again after it. Only an exception
			// sets it to false, with Tuner_Code as the text.
			ErrorMessage_Text(18, "", true);
			try {
				
				System.IO.Directory.CreateDirectory(LogPath);

				DateTime Sys_Time = DateTime.Now;
				
				// A StreamWriter created with just a path overwrites an existing file, so each
				// file keeps only the last snapshot.
				TextWriter tw = new StreamWriter(LogPath + "\\" + File_Name);
				
				String WriteBuffer = "Last Log: " + Sys_Time.ToString();
				WriteBuffer = WriteBuffer + "\n";
				WriteBuffer = WriteBuffer + "Data: " + "L = " + Convert.ToString(Tune_Slider_L.Value) + ", C = " + Convert.ToString(Tune_Slider_C.Value) + ", A = " + Convert.ToString(Tune_Slider_AUX.Value) + ", ANT = " + Convert.ToString(V_Ant);
				WriteBuffer = WriteBuffer + "\n";
				// Each buffer is decoded over its full length, so unused bytes past the sent
				// length appear in the log as zero characters.
				WriteBuffer = WriteBuffer + System.Text.Encoding.UTF8.GetString(SBC65MessA, 0, SBC65MessA.Length);
				WriteBuffer = WriteBuffer + "\n";
				WriteBuffer = WriteBuffer + System.Text.Encoding.UTF8.GetString(SBC65MessB, 0, SBC65MessB.Length);
				WriteBuffer = WriteBuffer + "\n";
				WriteBuffer = WriteBuffer + System.Text.Encoding.UTF8.GetString(SBC65MessC1, 0, SBC65MessC1.Length);
				WriteBuffer = WriteBuffer + "\n";
				WriteBuffer = WriteBuffer + System.Text.Encoding.UTF8.GetString(SBC65MessC2, 0, SBC65MessC2.Length);
				WriteBuffer = WriteBuffer + "\n";
				WriteBuffer = WriteBuffer + System.Text.Encoding.UTF8.GetString(SBC65MessF, 0, SBC65MessF.Length);
				WriteBuffer = WriteBuffer + "\n";
				WriteBuffer = WriteBuffer + System.Text.Encoding.UTF8.GetString(SBC65MessG1, 0, SBC65MessG1.Length);
				WriteBuffer = WriteBuffer + "\n";
				WriteBuffer = WriteBuffer + System.Text.Encoding.UTF8.GetString(SBC65MessG2, 0, SBC65MessG2.Length);
				WriteBuffer = WriteBuffer + "\n";
				
				tw.WriteLine(WriteBuffer);
				tw.Close();

				ErrorMessage_Text(18, "", true);
				
				
			} catch (Exception) {
				
				ErrorMessage_Text(18, Tuner_Code, false);
				
			}
			
		}

		/// <summary>
		/// Returns the index of the first Grid_Tuner row whose range From..To (columns 0 and 1,
		/// both bounds inclusive) contains the frequency, or -1 if none does. For example, rows
		/// 3.5..3.8 and 3.8..4.0 with frequency 3.8 return 0, because the first match wins.
		/// </summary>
		public int FindGridLine(double Frequency) {
			
			for (int i=0; i < Grid_Tuner.Rows.Count; i++) {
				
				double From, To;
				
				try {
					From = Convert.ToDouble(Grid_Tuner.Rows[i].Cells[0].Value);
				} catch (Exception) {
					// A cell that does not convert becomes 0, so a row with neither bound readable
					// matches only frequency 0.
					From = 0;
				}
				
				try {
					To = Convert.ToDouble(Grid_Tuner.Rows[i].Cells[1].Value);	
				} catch (Exception) {
					To = 0;
				}
				
				if (Frequency >= From && Frequency <= To) {
					return i;
				}

			}
			
			return -1;
		}

		/// <summary>
		/// Sorting moves rows, so the remembered row index and frequency are reset to force a fresh
		/// lookup.
		/// </summary>
		private void Grid_Tuner_Sorted(object sender, EventArgs e)
		{
			LastFrequencyDbl = 0;
			LastGridLine = -1;
		}
		
		/// <summary>
		/// Applies the selected TunerType to the screen (slider ranges, labels, grid headers and
		/// panels) and then calls TunerConfig. The timers are stopped first so that none keeps
		/// running from the previous type.
		/// </summary>
		public void SetTuner()
		{
			
			Timer_Max_Homing.Enabled = false;
			Timer_Stp_Input.Enabled = false;
			Timer_RePos.Enabled = false;
			Timer_2ndStop.Enabled = false;
			Timer_ANT_Timeout.Enabled = false;
			
			ErrorMessage_Text(35, "", true);

			if (TunerType == 1) 
			{
				Tune_Slider_L.Maximum = 127;
				// 255 fits the eight C bits that SBC65_Message_C writes for this type.
				Tune_Slider_C.Maximum = 255;
				Tune_Slider_AUX.Maximum = 1;
				Lbl_Tuner.Text = "Konrad L, NC";
				
				Grid_Tuner.Columns[3].HeaderText = "C";
				Grid_Tuner.Columns[4].HeaderText = "H/T-Pass";

				Tune_Slider_AUX.Visible = false;
				// Positions are multiplied by ScreenScalingFactor so the buttons keep their place
				// when the form is scaled.
				Tune_AUXp.Visible = true; Tune_AUXp.Location = new Point((int)(144 * ScreenScalingFactor), (int)(294 * ScreenScalingFactor));
				Tune_AUXm.Visible = true; Tune_AUXm.Location = new Point((int)(144 * ScreenScalingFactor), (int)(322 * ScreenScalingFactor));
				Val_AUX.Visible = true;
				Lbl_Slider_3.Visible = true;
				Pnl_AAG100.Visible = false;
				bHochschalten = false;
				Btn_AAG_Hoch.Visible = false;
				Lbl_Slider_1.Text = "L";
				Lbl_Slider_2.Text = "C";
				Lbl_Slider_3.Text = "H/T-Pass";

				Pnl_AT502.Visible = false;
				
				Cbx_AAG100_SetUp.Visible = false;
				Cbx_AAG100_SetUp.Checked = false;
				
				Pnl_AT515.Visible = false;
				Timer_Stp_Input.Enabled = false;

				TunerConfig(TunerType);
			}

            if (TunerType == 2) {
				
				Tune_Slider_L.Maximum = 4095;
				// 511 fits the nine C bits. 1111 is the largest value whose four decimal digits
				// are each 0 or 1, and the AUX encoding turns each non-zero digit into one set
				// group.
				Tune_Slider_C.Maximum = 511;
				Tune_Slider_AUX.Maximum = 1111;
				Lbl_Tuner.Text = "AAG 100";
				
				Grid_Tuner.Columns[3].HeaderText = "C";
				Grid_Tuner.Columns[4].HeaderText = "Schalter";
				
				Tune_Slider_AUX.Visible = false;
				Tune_AUXp.Visible = false;
				Tune_AUXm.Visible = false;
				Val_AUX.Visible = false;
				Lbl_Slider_1.Text = "L";
				Lbl_Slider_2.Text = "C";
				Lbl_Slider_3.Visible = false;
				Pnl_AAG100.Visible = true;
				bHochschalten = false;
				Btn_AAG_Hoch.Visible = true;

				Pnl_AT502.Visible = false;
				
				Cbx_AAG100_SetUp.Visible = true;
				Cbx_AAG100_SetUp.Checked = false;
				
				Pnl_AT515.Visible = false;
				Timer_Stp_Input.Enabled = false;

				TunerConfig(TunerType);
			}
			
            if (TunerType == 3) {
			
				Tune_Slider_L.Maximum = 127;
				Tune_Slider_C.Maximum = 255;
				// 255 fills the eight AUX bits that SBC65_Message_AUX puts in F.
				Tune_Slider_AUX.Maximum = 255;
				Lbl_Tuner.Text = "AT-502";
				
				Grid_Tuner.Columns[3].HeaderText = "ANT";
				Grid_Tuner.Columns[4].HeaderText = "C TRX, Antenne";

				Tune_Slider_AUX.Visible = true;
				// When the AUX slider is visible, the plus button sits at height 52 instead of
				// 294.
				Tune_AUXp.Visible = true; Tune_AUXp.Location = new Point((int)(144 * ScreenScalingFactor), (int)(52 * ScreenScalingFactor));
				Tune_AUXm.Visible = true; Tune_AUXm.Location = new Point((int)(144 * ScreenScalingFactor), (int)(322 * ScreenScalingFactor));
				Val_AUX.Visible = true;
				Lbl_Slider_3.Visible = true;
				Pnl_AAG100.Visible = false;
				bHochschalten = false;
				Btn_AAG_Hoch.Visible = false;
				Lbl_Slider_1.Text = "L";
				Lbl_Slider_2.Text = "ANT";
				Lbl_Slider_3.Text = "C TRX";

				Pnl_AT502.Visible = true;
				
				Cbx_AAG100_SetUp.Visible = false;
				Cbx_AAG100_SetUp.Checked = false;
				
				Pnl_AT515.Visible = false;
				Timer_Stp_Input.Enabled = false;
				
				TunerConfig(TunerType);
			}
			
            if (TunerType == 4) {
			
				Tune_Slider_L.Maximum = 127;
				Tune_Slider_C.Maximum = 255;
				Tune_Slider_AUX.Maximum = 1;
				Lbl_Tuner.Text = "Konrad, L NO";
				
				Grid_Tuner.Columns[3].HeaderText = "C";
				Grid_Tuner.Columns[4].HeaderText = "H/T-Pass";

				Tune_Slider_AUX.Visible = false;
				Tune_AUXp.Visible = true; Tune_AUXp.Location = new Point((int)(144 * ScreenScalingFactor), (int)(294 * ScreenScalingFactor));
				Tune_AUXm.Visible = true; Tune_AUXm.Location = new Point((int)(144 * ScreenScalingFactor), (int)(322 * ScreenScalingFactor));
				Val_AUX.Visible = true;
				Lbl_Slider_3.Visible = true;
				Pnl_AAG100.Visible = false;
				bHochschalten = false;
				Btn_AAG_Hoch.Visible = false;
				Lbl_Slider_1.Text = "L";
				Lbl_Slider_2.Text = "C";
				Lbl_Slider_3.Text = "H/T-Pass";

				Pnl_AT502.Visible = false;
				
				Cbx_AAG100_SetUp.Visible = false;
				Cbx_AAG100_SetUp.Checked = false;

			    Pnl_AT515.Visible = false;
				Timer_Stp_Input.Enabled = false;

				TunerConfig(TunerType);
			}
			
            if (TunerType == 5) {
			
				Tune_Slider_L.Maximum = 31;
				Tune_Slider_C.Maximum = 255;
				
				// The AUX range is taken from AT515_MaxImpulse rather than fixed.
				Tune_Slider_AUX.Maximum = AT515_MaxImpulse;
				
				Lbl_Tuner.Text = "AT-515";
				
				Grid_Tuner.Columns[3].HeaderText = "C";
				Grid_Tuner.Columns[4].HeaderText = "Drehko";

				Tune_Slider_AUX.Visible = true; 
				Tune_AUXp.Visible = true; Tune_AUXp.Location = new Point((int)(144 * ScreenScalingFactor), (int)(52 * ScreenScalingFactor));
				Tune_AUXm.Visible = true; Tune_AUXm.Location = new Point((int)(144 * ScreenScalingFactor), (int)(322 * ScreenScalingFactor));
				Val_AUX.Visible = true;
				Lbl_Slider_3.Visible = true;
				Pnl_AAG100.Visible = false;
				bHochschalten = false;
				Btn_AAG_Hoch.Visible = false;
				Lbl_Slider_1.Text = "L";
				Lbl_Slider_2.Text = "C";
				Lbl_Slider_3.Text = "Drehko";

				Pnl_AT502.Visible = false;
				
				Cbx_AAG100_SetUp.Visible = false;
				Cbx_AAG100_SetUp.Checked = false;
				
				Pnl_AT515.Visible = true;
				
				Timer_Stp_Input.Enabled = true;
				// A Windows Forms Timer rejects intervals below 1, so a clock of 0 or less is
				// flagged through Stp_NoClockTimer instead of being assigned.
				if (AT515_StpClock <= 0)
					Stp_NoClockTimer = true;
				else {
					Stp_NoClockTimer = false;
					Timer_StepClk.Interval = AT515_StpClock;
				}
				Timer_Stp_Timeout.Interval = 200;
				
				Pnl_Homed.BackColor = SystemColors.Control;
				// Clearing Stp_Referenz_Erreicht means SBC65_Message_AUX starts no motion until
				// that flag is set again.
				Stp_Referenz_Erreicht = false;
				Stp_Referenzieren_Erforderlich = true;

				// TunerConnect runs before TunerConfig, and only for this type.
				TunerConnect();
				TunerConfig(TunerType);
			}
			
			// Ant_Koppler_Init runs only while Ant_Koppler_FirstInit is true.
			if (Ant_Koppler_FirstInit == true)
				Ant_Koppler_Init();
		}

		void Tune_L_ValueChanged(object sender, EventArgs e)
		{
			Val_L.Text = Tune_Slider_L.Value.ToString();
			
			// For type 2 with the setup box unchecked, the value is not sent directly;
			// AAG100_StartSeq runs instead.
			if ((TunerType != 2) | Cbx_AAG100_SetUp.Checked == true)
				SBC65_SendMessage_L(Tune_Slider_L.Value);
			if ((TunerType == 2) && Cbx_AAG100_SetUp.Checked == false)
				AAG100_StartSeq();
		}

		/// <summary>
		/// Steps once on press and then again on each Timer_LP tick until the button is released.
		/// </summary>
		void Tune_LP_MouseDown(object sender, MouseEventArgs e)
		{
			Tune_LP_Inc();
			Timer_LP.Enabled = true;
		}
		
		void Tune_LP_MouseUp(object sender, MouseEventArgs e)
		{
			Timer_LP.Enabled = false;
		}
		
		void Timer_LP_Tick(object sender, EventArgs e)
		{
			Tune_LP_Inc();
		}
		
		void Tune_LP_Inc() {
			int v = Tune_Slider_L.Value;
			v++;
			// The value is clamped to the slider maximum, so holding the button at the top has no
			// further effect.
			if (v > Tune_Slider_L.Maximum)  {v = Tune_Slider_L.Maximum;}
			Tune_Slider_L.Value = v;
			Val_L.Text = Tune_Slider_L.Value.ToString();
		}
		
		void Tune_LM_MouseDown(object sender, MouseEventArgs e)
		{
			Tune_LM_Dec();
			Timer_LM.Enabled = true;
		}

		void Tune_LM_MouseUp(object sender, MouseEventArgs e)
		{
			Timer_LM.Enabled = false;
		}
		
		void Timer_LM_Tick(object sender, EventArgs e)
		{
			Tune_LM_Dec();
		}
		
		void Tune_LM_Dec() {
			int v = Tune_Slider_L.Value;
			v--;
			// The value is clamped at 0 in the same way.
			if (v < 0) {v = 0;}
			Tune_Slider_L.Value = v;
			Val_L.Text = Tune_Slider_L.Value.ToString();
		}

		/// <summary>
		/// Applies the typed text when the field loses focus. Text that is not a number becomes 0
		/// and sets status 19 to false. Numbers are clamped to 0..Maximum, so "300" with a maximum
		/// of 127 becomes 127.
		/// </summary>
		void Val_L_Leave(object sender, EventArgs e)
		{
			int v = 0;
			try {
				v = Convert.ToInt32(Val_L.Text);
				ErrorMessage_Text(19, "", true);
			} catch (Exception) {
				Val_L.Text = "0";
				v = 0;
				ErrorMessage_Text(19, "", false);
			}
			if (v > Tune_Slider_L.Maximum) {v = Tune_Slider_L.Maximum;}
			if (v < 0) {v = 0;}
			Tune_Slider_L.Value = v;
			// The text is rewritten from the slider so the box shows the clamped value.
			Val_L.Text = Tune_Slider_L.Value.ToString();
		}
	}
	
}
