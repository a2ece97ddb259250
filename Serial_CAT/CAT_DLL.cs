/*
 * Drives a radio transceiver over serial CAT links and reports its frequencies, mode, VFO
 * selection and link state. InitializeSerialPort configures and opens the main port TRX1, a second
 * port TRX2 for parser code 0x0D, and optional relay ports RCP1A, RCP1B and RCP2 that pass bytes
 * between other programs and the radio. Polling is a chain: Get_TrcvData starts a round by setting
 * Message_Seq to 1 and calling COM_Request, then each model's _Read parser, run from a
 * DataReceived handler, decodes a reply into intRet_Values and sends the next request until
 * Message_Seq is back at 0. A System.Timers.Timer resends the pending request on each tick and,
 * after COM_TRX1_Timeout_Init ticks without a valid reply, marks the link down. All parsers share
 * byteMessageArray, intMessageOffset and intRet_Values, and GetAvailable_Transceivers must run
 * before InitializeSerialPort because the model is found by comparing names with strTrcv.
 */
using System;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using Microsoft.Win32;

namespace Serial_CAT
{
    /// <summary>
    /// Holds all link state for one radio setup, so one instance serves one TRX1/TRX2 pair with its
    /// relay ports. The serial event threads, the timer threads and the caller's thread all read
    /// and write the fields below.
    /// </summary>
    public class CAT_DLL
    {
        /// <summary>
        /// Latest decoded state, copied out of intRet_Values by TRX1_Port_Receive and
        /// TRX2_Port_Receive: frequencies in Hz, a mode code from the table in Get_TrcvData, and
        /// VFO numbers where 0 means A. intTransceiverCode is the parser index chosen in
        /// InitializeSerialPort, which is not always the index into strTrcv.
        /// </summary>
        private int intRet_Frequency_A, intRet_Frequency_B, intRet_Modulation, intRet_VFO_RX, intRet_VFO_TX, intRet_MessageStatus, intTransceiverCode;

        /// <summary>
        /// Multiplier for both retry timers. InitializeSerialPort overwrites it from CAT_Init[8]
        /// and sets each interval to (10000000 / baud) * TimeOutFac milliseconds.
        /// </summary>
        private int TimeOutFac = 5;        // Timeout Berechnungsgrundlage *49.6us

        /// <summary>
        /// Main radio link. Every parser, writer and request uses this port, and for parser code
        /// 0x0D it carries the first receiver.
        /// </summary>
        private SerialPort TRX1_COM_Port = new SerialPort();
        /// <summary>
        /// Second radio link, opened only for parser code 0x0D. It gets the same baud rate, data
        /// bits, parity, stop bits and RTS setting as TRX1.
        /// </summary>
        private SerialPort TRX2_COM_Port = new SerialPort();
        /// <summary>
        /// Relay port for another program. Bytes received here go to TRX1, and TRX1 replies are
        /// echoed back. When its name in CAT_Init[11] is longer than three characters, Only_Rec is
        /// set and this class stops sending its own requests.
        /// </summary>
        private SerialPort RCP1A_COM_Port = new SerialPort();
        /// <summary>
        /// Relay port paired with TRX2. It is opened only when the transceiver name equals the last
        /// entry of strTrcv, the one that maps to parser code 0x0D.
        /// </summary>
        private SerialPort RCP1B_COM_Port = new SerialPort();
        /// <summary>
        /// Second relay port for TRX1. Its bytes go to TRX1 without restarting the retry timer, and
        /// TRX1 replies are echoed to it as well.
        /// </summary>
        private SerialPort RCP2_COM_Port = new SerialPort();

        /// <summary>
        /// Retry timer for TRX1. Its Elapsed handler COM_TRX1_Timeout_Tick resends the pending
        /// request. Most recognized replies disable it, and each request enables it again.
        /// </summary>
        private System.Timers.Timer COM_TRX1_Timeout = new System.Timers.Timer();
        /// <summary>
        /// Timer for TRX2. Only the RCP1B relay handler enables it, and its tick only counts down
        /// to a disconnect.
        /// </summary>
        private System.Timers.Timer COM_TRX2_Timeout = new System.Timers.Timer();

        /// <summary>
        /// boolTrcv_Connected is set by any recognized reply and cleared when a retry counter runs
        /// out. Only_Rec blocks Get_TrcvData polling, Set_TrcvCommand and every _Request method. An
        /// _Initialized flag becomes true only after its port opened and its DataReceived handler
        /// was attached, and replies are echoed only to ports whose flag is set.
        /// </summary>
        private bool boolTrcv_Connected, Only_Rec, RCP1A_COM_Port_Initialized;
        private bool RCP1B_COM_Port_Initialized, RCP2_COM_Port_Initialized;
        /// <summary>
        /// intMessageOffset is the write position in byteMessageArray, shared by every parser.
        /// intMessageRequest and intMessageTimeout serve only the FT817 and FT847 paths: a value of
        /// 5 means a five-byte binary answer is awaited, and the timeout counts parser calls while
        /// waiting. intIcomAddress is the radio address placed in the FE FE frames.
        /// </summary>
        private int intMessageOffset, intMessageRequest, intMessageTimeout, intIcomAddress;
        /// <summary>
        /// Step of the current polling round. 0 means idle and lets Get_TrcvData start a new round
        /// at 1. Each parser moves it to the step of the next request, and PowerSDR_TRX1_Read and
        /// PowerSDR_TRX2_Read use 0x0B to 0x0F for steps sent to TRX2.
        /// </summary>
        private int Message_Seq;

        /// <summary>
        /// Holds the current outgoing request. Every _Request method builds its command here, and
        /// Last_Request is made from the same bytes. The longest request is six bytes, so ten is
        /// enough.
        /// </summary>
        private Byte[] byteWriteArray = new Byte[10];
        private Byte[] byteReadArray = new Byte[1000];
        /// <summary>
        /// Reassembly buffer for one reply. Bytes from successive DataReceived events are appended
        /// at intMessageOffset until a parser recognizes a whole reply or a terminator clears it.
        /// Both the TRX1 and TRX2 parsers write into it.
        /// </summary>
        private Byte[] byteMessageArray = new Byte[40];
        private Byte[] byteFMArray = new Byte[100];

        /// <summary>
        /// Decoded values returned by every parser: [0] frequency A in Hz, [1] mode code, [2]
        /// receive VFO, [3] status, [4] frequency B in Hz, [5] transmit VFO. Each entry keeps its
        /// last value until a reply updates it.
        /// </summary>
        private int[] intRet_Values = new int[6];
        /// <summary>
        /// FM_Ret and FM_Ret_TRX2 start as five-entry arrays. Each is then replaced by the array a
        /// parser returns, which is intRet_Values, so after the first reply both refer to the same
        /// six entries.
        /// </summary>
        private int[] FM_Ret = new int[5];
        private int[] FM_Ret_TRX2 = new int[5];

        /// <summary>
        /// Each flag is set when its five-byte binary query (opcode pair 03 10, 02 10 or 01 FA)
        /// goes out, either from a _Request method or from FT1000_DataQue. The binary parsers
        /// accept a reply only when its flag is set and the byte count matches, and then clear the
        /// flag.
        /// </summary>
        private bool Yaesu_01FARequest, Yaesu_0210Request, Yaesu_0310Request;
        /// <summary>
        /// PowerSDR_Request sets the matching flag when a ZZ query is sent, and the reply handler
        /// clears it. When a '?;' answer comes, the flag that is still set decides which step
        /// follows.
        /// </summary>
        private bool ZZFA_Request, ZZFB_Request, ZZMD_Request, ZZME_Request, ZZSW_Request;
        /// <summary>
        /// Written by the '?;' branches of the two ZZ parsers when a ZZSW query was pending.
        /// </summary>
        private bool ZZSW_TRX1, ZZSW_TRX2;
        private bool ZZTRX_Toggle;            // toggle
        /// <summary>
        /// Index where the next byte goes. It climbs from 0 to 4 over the first four bytes and then
        /// stays at 4, because FT1000_DataQue slides the five-byte window left by one for each
        /// further byte.
        /// </summary>
        private int RCP1A_ByteArray_Ptr;        // Pointer for FT-1000 MK-V Commands
        private Byte[] RCP1A_ByteArray = new Byte[32];  // ByteArray for FT-1000 MK-V Commands

        /// <summary>
        /// The same value counts ticks to a disconnect. With 5, the first four ticks resend the
        /// request and the fifth marks the link down.
        /// </summary>
        private int COM_TRX1_Timeout_Init = 5;    // timeout trcv without dual 40ms
        private int COM_TRX1_Timeout_Ctr;      // counter to catch TRX1 timeout when established otherwise send new request
        private int COM_TRX2_Timeout_Init = 5;    // timeout trcv without dual 40ms
        private int COM_TRX2_Timeout_Ctr;      // counter to catch TRX2 timeout when established otherwise send new request

        /// <summary>
        /// Display names filled by GetAvailable_Transceivers. InitializeSerialPort finds the model
        /// by comparing CAT_Init[6] with these entries, so the entries stay null until that method
        /// has run.
        /// </summary>
        private string[] strTrcv = new string[16];
        /// <summary>
        /// Hex text in BitConverter format, such as "49-46-3B", of the last request sent and the
        /// last reply recognized. Get_TrcvData returns them in entries 6 and 7.
        /// </summary>
        private string Last_Request;
        private string Last_Answer;

        // Query COM-Ports
        public string[] GetAvailable_PortNames()
        {
            // Empty if no COM number is found. Otherwise it is resized to hold exactly the
            // ports found.
            string[] localPorts = new string[0];
            // Matches the first run of COM followed by digits in each value, so a value of "COM12"
            // yields 12.
            Regex regex = new Regex(@"COM[0-9]+");

            // A bitmap of 64 words of 32 bits covers port numbers 0 to 2047. Setting a bit twice
            // has no effect, so duplicate registry entries collapse, and reading the bits in order
            // returns the names sorted by number.
            Int32[] ports = new Int32[64];

            // The value names under SERIALCOMM are device paths. The port names such as "COM3" are
            // in the value data, which is read below.
            // Without that key (no serial ports) the list stays empty.
            Microsoft.Win32.RegistryKey SerialComm = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
            // When the key is missing, the list of value names is empty and the method returns an
            // empty array.
            string[] DeviceNames = SerialComm == null ? new string[0] : SerialComm.GetValueNames(); // windows xp
            string Port_Name = null;

            foreach (string Device in DeviceNames)
            {
                // Reads the value data, the port name, for each value name. GetValue returns null
                // when the value is missing, which makes Matches throw and the empty catch skip
                // that device.
                Port_Name = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\HARDWARE\DEVICEMAP\SERIALCOMM", Device, null);
                try
                {
                    MatchCollection matches = regex.Matches(Port_Name);
                    if (matches.Count > 0)
                    {
                        // Removes the prefix and parses the digits. A number too big for Int32
                        // throws and is skipped by the catch.
                        Int32 currentPort = Convert.ToInt32(matches[0].Value.Replace("COM", ""));
                        if ((currentPort > 0) || (currentPort < 256))
                        {
                            // % binds tighter than <<, so this is 1 << (n % 32) in word n / 32.
                            // For example, COM35 sets bit 3 of word 1. A number of 2048 or more
                            // indexes past the 64 words, throws, and that device is skipped.
                            ports[currentPort / 32] |= 1 << currentPort % 32;
                        }
                    }
                }
                catch
                {
                }
            }
            // targetIndex counts the names written so far. currentIndex is the word number, so bit
            // j of word i stands for port i * 32 + j.
            Int32 targetIndex = 0;
            Int32 currentIndex = 0;
            foreach (Int32 port in ports)
            {
                // Words with no bits set are skipped, but currentIndex still advances below, so
                // later words keep the right base.
                if (port != 0)
                {
                    for (int j = 0; j < 32; j++)
                    {
                        if ((port & (1 << j)) != 0)
                        {
                            // The result grows by one for each set bit, so its length always
                            // equals the number of distinct ports found.
                            Array.Resize(ref localPorts, targetIndex + 1);
                            localPorts[targetIndex] = "COM" + (currentIndex * 32 + j);
                            targetIndex++;
                        }
                    }
                }
                currentIndex++;
            }
            return localPorts;
        }

        // Query Transceivers
        public string[] GetAvailable_Transceivers()
        {
            // InitializeSerialPort maps each entry's index to a parser code. Entries 0 to 7 keep
            // their index, 8 and 9 share parser 7, and 0x0A to 0x0F become 8 to 0x0D. Both tables
            // have to change together when a model is added.
            strTrcv[0x00] = "_kein Transceiver";
            strTrcv[0x01] = "Yaesu FT-2000";
            strTrcv[0x02] = "Elecraft K3";
            strTrcv[0x03] = "Yaesu FT-1000MP Mk-V Field";
            strTrcv[0x04] = "Kenwood TS-480";
            strTrcv[0x05] = "Yaesu FT-817";
            strTrcv[0x06] = "Yaesu FT-847";
            strTrcv[0x07] = "Icom IC-7400";
            strTrcv[0x08] = "Icom IC-706";
            strTrcv[0x09] = "Icom IC-735";
            strTrcv[0x0A] = "SDR TS-480";
            strTrcv[0x0B] = "Yaesu FT-991";
            strTrcv[0x0C] = "Yaesu FT-920";
            strTrcv[0x0D] = "TenTec Orion 565";
            strTrcv[0x0E] = "Yaesu FT-990";
            strTrcv[0x0F] = "PowerSDR";

            // Returns the field itself, so a caller that changes an entry also changes what
            // InitializeSerialPort compares against.
            return strTrcv;
        }

        // Query Baud-Rates
        public string[] GetAvailable_Baudrates()
        {
            // String Array change index to COM_Port_Properties
            string[] strBaud_Rate = {"115200", "57600", "56000", "38400", "19200", "9600", "4800", "2400"};

            // InitializeSerialPort accepts exactly these eight strings. Any other value makes it
            // return 1 before a port is touched.
            return strBaud_Rate;
        }

        // Query Data-Bits
        public string[] GetAvailable_DataBits()
        {
            // String Array change index to COM_Port_Properties
            string[] strData_Bits = { "5", "6", "7", "8"};

            // InitializeSerialPort accepts these four strings and returns 2 for anything else.
            return strData_Bits;
        }

        // Query Parity
        public string[] GetAvailable_Parity()
        {
            // String Array change index to COM_Port_Properties
            string[] strParity = { "N", "O", "E" };

            // InitializeSerialPort accepts N, O and E and returns 4 for any other text.
            return strParity;
        }

        // Query Stop-Bits
        public string[] GetAvailable_StopBits()
        {
            // String Array change index to COM_Port_Properties
            string[] strStop_Bits = { "1", "2" };

            // InitializeSerialPort also accepts "1,5", which this list does not offer. Any other
            // text makes it return 8.
            return strStop_Bits;
        }

        // Request Transceiver Data
        public string[] Get_TrcvData()
        {
            // In receive-only mode no requests are sent. Values decoded from relayed traffic are
            // still returned below.
            if (Only_Rec == false)
            {
                // A new round starts only after the previous one ended, either because a parser
                // set Message_Seq back to 0 or because the retry counter ran out. While a round
                // runs, this call only reports the current values.
                if (Message_Seq == 0)
                {
                    // The timer is stopped first so that a tick from the old round cannot resend
                    // while the buffer is cleared and step 1 is sent.
                    COM_TRX1_Timeout.Enabled = false;
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);

                    // Parser codes 3, 10 and 12 accept only the binary reply whose flag is set.
                    // Step 1 is the 03 10 status query, so that flag is armed and the other two
                    // are cleared.
                    if (intTransceiverCode == 3 || intTransceiverCode == 10 || intTransceiverCode == 12)
                    {
                        Yaesu_01FARequest = false;
                        Yaesu_0210Request = false;
                        Yaesu_0310Request = true;
                    }

                    // The controller address 0xE0 and intIcomAddress are used only by the FE FE
                    // frame builder; the other models ignore them.
                    Message_Seq = 1;
                    COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                }
            }

            string[] strRet = new string[8];
            // Frequencies are Hz divided by 1000000.0 and formatted with the current culture. For
            // example, 14074000 gives "14.074" where the decimal mark is a point, and "14,074"
            // where it is a comma.
            strRet[0] = Convert.ToString(intRet_Frequency_A / 1000000.0);
            strRet[4] = Convert.ToString(intRet_Frequency_B / 1000000.0);

            // Mode codes 1 to 14 map to names. Code 0, and any code above 0x0E such as the 0x0F to
            // 0x15 values from the ZZMD and ZZME parsers, leave entry 1 null.
            switch (intRet_Modulation)
            {
                case 0x01: strRet[1] = "LSB"; break;
                case 0x02: strRet[1] = "USB"; break;
                case 0x03: strRet[1] = "CW"; break;
                case 0x04: strRet[1] = "FM"; break;
                case 0x05: strRet[1] = "AM"; break;
                case 0x06: strRet[1] = "FSK"; break;
                case 0x07: strRet[1] = "CW-R"; break;
                case 0x08: strRet[1] = "PKT-L"; break;
                case 0x09: strRet[1] = "FSK-R"; break;
                case 0x0A: strRet[1] = "PKT-FM"; break;
                case 0x0B: strRet[1] = "FM-N"; break;
                case 0x0C: strRet[1] = "PKT-U"; break;
                case 0x0D: strRet[1] = "AM-Sync"; break;
                case 0x0E: strRet[1] = "FM-W"; break;
            }

            // Any VFO value other than 0 is reported as B.
            if (intRet_VFO_RX == 0x00) strRet[2] = "A"; else strRet[2] = "B";
            if (intRet_VFO_TX == 0x00) strRet[5] = "A"; else strRet[5] = "B";
            // Entry 3 reads "connected" from the first recognized reply until a retry counter runs
            // out.
            if (boolTrcv_Connected == true) strRet[3] = "connected"; else strRet[3] = "";

            // Entries 6 and 7 are null until the first request and the first recognized answer.
            strRet[6] = Last_Request;
            strRet[7] = Last_Answer;

            return strRet;
        }

        // Set Transceiver Data
        public void Set_TrcvCommand(int Frequency, int Modulation, int Audio, string CW)
        {
            // Commands are sent only on an open TRX1 and outside receive-only mode. Each writer
            // sends only the first field it accepts, checking mode before frequency, so one call
            // should carry one setting.
            if (TRX1_COM_Port.IsOpen == true && Only_Rec == false)
            {
                COM_Write(intTransceiverCode, Frequency, Modulation, Audio, CW, false);
            }
        }

        /// <summary>
        /// Configures and opens every port from a settings array and returns 0 on success, or a
        /// code for the step that failed: 1 baud, 2 data bits, 4 parity, 8 stop bits, 16 opening
        /// TRX1 or TRX2, 4096 opening RCP1A, 16384 opening RCP1B or RCP2. Codes are assigned, not
        /// combined, so a later failure overwrites an earlier code.
        /// </summary>
        public int InitializeSerialPort(string[] CAT_Init)
        {
            int intRet = 0, intBaudRate, intDataBits;
            // Expected layout: [0] TRX1 port, [1] baud, [2] data bits, [3] parity, [4] stop bits,
            // [5] "1" for RTS on, [6] transceiver name, [8] timeout factor, [9] radio address,
            // [11] RCP1A port, [12] RCP2 port, [13] TRX2 port, [14] RCP1B port. The array needs at
            // least 15 entries.
            string PortNameString = CAT_Init[0], BaudrateString = CAT_Init[1], DataBitsString = CAT_Init[2], ParityString = CAT_Init[3], StopBitString = CAT_Init[4];
            bool Hardware_Handshake; string strTransceiver = CAT_Init[6];
            if (CAT_Init[5].Equals("1") == true) Hardware_Handshake = true; else Hardware_Handshake = false;
            // Convert.ToInt16 returns 0 for null and throws FormatException for non-numeric text.
            // This method does not catch that exception.
            int TimeoutFactor = Convert.ToInt16(CAT_Init[8]);
            int IcomAddress = Convert.ToInt16(CAT_Init[9]);
            bool Boolean_Only_Rec;
            // A real RCP1A port name, longer than three characters such as "COM4", switches to
            // receive-only mode, where the relayed program drives the radio and this class only
            // listens.
            if (CAT_Init[11].Length > 3) Boolean_Only_Rec = true; else Boolean_Only_Rec = false;
            string PortNameString_RCP1A = CAT_Init[11];
            string PortNameString_RCP1B = CAT_Init[14];
            string PortNameString_RCP2 = CAT_Init[12];
            string PortNameString_TRX2 = CAT_Init[13];

            // All decoded state is reset, so values from an earlier configuration are not reported
            // while the new link comes up.
            intIcomAddress = IcomAddress;
            intMessageRequest = 0;
            Message_Seq = 0;
            intMessageTimeout = 0;
            intRet = 0;
            intRet_Frequency_A = 0;
            intRet_Frequency_B = 0;
            intRet_Modulation = 0;
            intRet_VFO_RX = 0;
            intRet_VFO_TX = 0;
            intRet_MessageStatus = 0;
            intRet_Values[0] = 0;
            intRet_Values[1] = 0;
            intRet_Values[2] = 0;
            intRet_Values[3] = 0;
            intRet_Values[4] = 0;
            intRet_Values[5] = 0;
            boolTrcv_Connected = false;
            TimeOutFac = TimeoutFactor;

          // Setup Transceiver COM-Port, Baud-Rate
            intBaudRate = 0;
            // Only exact matches count. For example, "9600 " with a trailing space leaves
            // intBaudRate at 0 and returns 1.
            if (BaudrateString.Equals("2400") == true) intBaudRate = 2400;
            if (BaudrateString.Equals("4800") == true) intBaudRate = 4800;
            if (BaudrateString.Equals("9600") == true) intBaudRate = 9600;
            if (BaudrateString.Equals("19200") == true) intBaudRate = 19200;
            if (BaudrateString.Equals("38400") == true) intBaudRate = 38400;
            if (BaudrateString.Equals("56000") == true) intBaudRate = 56000;
            if (BaudrateString.Equals("57600") == true) intBaudRate = 57600;
            if (BaudrateString.Equals("115200") == true) intBaudRate = 115200;

            if (intBaudRate == 0)
            {
                intRet = 1;
                return intRet;
            }
            else
            {
                // TRX2 always gets the same line settings as TRX1.
                TRX1_COM_Port.BaudRate = intBaudRate; TRX2_COM_Port.BaudRate = intBaudRate;
            }

        // Setup Transceiver COM-Port, Data-Bits
            intDataBits = 0;
            if (DataBitsString.Equals("5") == true) intDataBits = 5;
            if (DataBitsString.Equals("6") == true) intDataBits = 6;
            if (DataBitsString.Equals("7") == true) intDataBits = 7;
            if (DataBitsString.Equals("8") == true) intDataBits = 8;
            
            if (intDataBits == 0)
            {
                intRet = 2;
                return intRet;
            }
            else
            {
                TRX1_COM_Port.DataBits = intDataBits; TRX2_COM_Port.DataBits = intDataBits;
            }

        // Setup Transceiver COM-Port, Parity-Bits
            if (ParityString.Equals("N") == true) { TRX1_COM_Port.Parity = System.IO.Ports.Parity.None; TRX2_COM_Port.Parity = System.IO.Ports.Parity.None; }
            if (ParityString.Equals("O") == true) { TRX1_COM_Port.Parity = System.IO.Ports.Parity.Odd; TRX2_COM_Port.Parity = System.IO.Ports.Parity.Odd; }
            if (ParityString.Equals("E") == true) { TRX1_COM_Port.Parity = System.IO.Ports.Parity.Even; TRX2_COM_Port.Parity = System.IO.Ports.Parity.Even; }
            
            // Parity is assigned above before this check, so an unknown letter leaves the previous
            // parity in place and returns 4.
            if (ParityString.Equals("N") != true && ParityString.Equals("O") != true && ParityString.Equals("E") != true)
            {
                intRet = 4;
                return intRet;
            }

        // Setup Transceiver COM-Port, Stop-Bits
            if (StopBitString.Equals("1") == true) { TRX1_COM_Port.StopBits = System.IO.Ports.StopBits.One; TRX2_COM_Port.StopBits = System.IO.Ports.StopBits.One; }
            // The comma form "1,5" is the only spelling accepted for one and a half stop bits.
            if (StopBitString.Equals("1,5") == true) { TRX1_COM_Port.StopBits = System.IO.Ports.StopBits.OnePointFive; TRX2_COM_Port.StopBits = System.IO.Ports.StopBits.OnePointFive; }
            if (StopBitString.Equals("2") == true) { TRX1_COM_Port.StopBits = System.IO.Ports.StopBits.Two; TRX2_COM_Port.StopBits = System.IO.Ports.StopBits.Two; }
            if (StopBitString.Equals("1") != true && StopBitString.Equals("1,5") != true && StopBitString.Equals("2") != true)
            {
                intRet = 8;
                return intRet;
            }

        // Setup Transceiver COM-Port, RTS-Handshake
            if (Hardware_Handshake == true) { TRX1_COM_Port.RtsEnable = true; TRX2_COM_Port.RtsEnable = true; }
            else { TRX1_COM_Port.RtsEnable = false; TRX2_COM_Port.RtsEnable = false; }

        // Initialize COM-Port ///////////////////////////////////////////////////////////////////////////////
            if (TRX1_COM_Port.IsOpen == true) { TRX1_COM_Port.Close(); }
            // With a null name the method returns here with TRX1 closed and the relay ports left
            // as they were.
            if (strTransceiver == null) return 0;
            Only_Rec = Boolean_Only_Rec;
            // SerialPort allows PortName to change only while the port is closed, which is why an
            // open TRX1 is closed first.
            TRX1_COM_Port.PortName = PortNameString;
            // Flow control stays off, so RTS follows only the RtsEnable setting above.
            TRX1_COM_Port.Handshake = System.IO.Ports.Handshake.None;

            if (TRX1_COM_Port != null)
            {
                if (!TRX1_COM_Port.IsOpen)
                {
                    try { TRX1_COM_Port.Open(); }
                    catch (Exception ex)
                    {
                        // Only these four exception types set code 16. The catch takes every
                        // exception, so any other type leaves intRet at 0.
                        if (ex is InvalidOperationException || ex is UnauthorizedAccessException || ex is System.IO.IOException || ex is ArgumentException)
                        {
                            intRet = 16;
                        }
                    }
                    // Handler attachment and timer setup run only while intRet is still 0, so a
                    // failed open leaves TRX1 without a handler.
                    if (intRet == 0)
                    {
                        try
                        {
                            // Bytes from before this call are dropped, so the first parse starts
                            // on a clean stream.
                            TRX1_COM_Port.DiscardInBuffer();
                            TRX1_COM_Port.DiscardOutBuffer();
                            // Each handler is removed before it is added, so calling this method
                            // again leaves one handler attached.
                            TRX1_COM_Port.DataReceived -= new SerialDataReceivedEventHandler(TRX1_COM_Port_DataReceived);
                            TRX1_COM_Port.DataReceived += new SerialDataReceivedEventHandler(TRX1_COM_Port_DataReceived);

                            // No binary status query is pending on a fresh link.
                            Yaesu_01FARequest = false;
                            Yaesu_0210Request = false;
                            Yaesu_0310Request = false;
                            
                            // The timer is stopped, and its Elapsed handler is removed and added
                            // the same way as the DataReceived handler, so repeated calls keep a
                            // single handler.
                            COM_TRX1_Timeout.Enabled = false;
                            COM_TRX1_Timeout.Elapsed -= new ElapsedEventHandler(COM_TRX1_Timeout_Tick);
                            COM_TRX1_Timeout.Elapsed += new ElapsedEventHandler(COM_TRX1_Timeout_Tick);

                            // The interval is in milliseconds. At 9600 baud, 10000000 / 9600 is
                            // 1041 in integer division, and a factor of 5 gives 5205 ms. At 38400
                            // baud it is 260 * 5 = 1300 ms.
                            COM_TRX1_Timeout.Interval = (10000000 / intBaudRate) * TimeOutFac;
                            // Starts with the full number of retries.
                            COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        }
                        catch (Exception) { }

                        ///// Get Transceiver Data
                        intMessageOffset = 0;

                        // The parser code comes from comparing the name with strTrcv, so
                        // GetAvailable_Transceivers must have filled it. A name that matches
                        // nothing keeps code 0, for which no parser, request or writer exists.
                        intTransceiverCode = 0x00;
                        if (strTransceiver == null) return 0;
                        if (strTransceiver.Equals(strTrcv[0x00]) == true) intTransceiverCode = 0x00;
                        if (strTransceiver.Equals(strTrcv[0x01]) == true) intTransceiverCode = 0x01;
                        if (strTransceiver.Equals(strTrcv[0x02]) == true) intTransceiverCode = 0x02;
                        if (strTransceiver.Equals(strTrcv[0x03]) == true) intTransceiverCode = 0x03;
                        if (strTransceiver.Equals(strTrcv[0x04]) == true) intTransceiverCode = 0x04;
                        if (strTransceiver.Equals(strTrcv[0x05]) == true) intTransceiverCode = 0x05;
                        if (strTransceiver.Equals(strTrcv[0x06]) == true) intTransceiverCode = 0x06;
                        if (strTransceiver.Equals(strTrcv[0x07]) == true) intTransceiverCode = 0x07;
                        // List entries 8 and 9 share parser 7 and its FE FE frame format. The
                        // address from CAT_Init[9] goes into every frame.
                        if (strTransceiver.Equals(strTrcv[0x08]) == true) intTransceiverCode = 0x07;
                        if (strTransceiver.Equals(strTrcv[0x09]) == true) intTransceiverCode = 0x07;
                        // From list index 0x0A on, the parser code is the index minus 2, so 0x0F
                        // becomes 0x0D.
                        if (strTransceiver.Equals(strTrcv[0x0A]) == true) intTransceiverCode = 0x08;
                        if (strTransceiver.Equals(strTrcv[0x0B]) == true) intTransceiverCode = 0x09;
                        if (strTransceiver.Equals(strTrcv[0x0C]) == true) intTransceiverCode = 0x0A;
                        if (strTransceiver.Equals(strTrcv[0x0D]) == true) intTransceiverCode = 0x0B;
                        if (strTransceiver.Equals(strTrcv[0x0E]) == true) intTransceiverCode = 0x0C;
                        if (strTransceiver.Equals(strTrcv[0x0F]) == true) intTransceiverCode = 0x0D;
                    
                        intRet_MessageStatus = 0;
                    }
                }
                else
                {
                    // Reached when TRX1 still reports open after Close; this is reported as an
                    // open failure.
                    intRet = 16;
                }
            }
            else
            {
                intRet = 16;
            }

            // TRX2 is set up only for parser code 0x0D, whose parsers split each round between the
            // two links.
            if (intTransceiverCode == 0x0D)
            {
                if (TRX2_COM_Port.IsOpen == true) { TRX2_COM_Port.Close(); }
                if (strTransceiver == null) return 0;
                Only_Rec = Boolean_Only_Rec;
                // CAT_Init[13] names the TRX2 port.
                TRX2_COM_Port.PortName = PortNameString_TRX2;
                TRX2_COM_Port.Handshake = System.IO.Ports.Handshake.None;

                if (TRX2_COM_Port != null)
                {
                    if (!TRX2_COM_Port.IsOpen)
                    {
                        try { TRX2_COM_Port.Open(); }
                        catch (Exception ex)
                        {
                            if (ex is InvalidOperationException || ex is UnauthorizedAccessException || ex is System.IO.IOException || ex is ArgumentException)
                            {
                                intRet = 16;
                            }
                        }
                        // As for TRX1, a non-zero intRet, including one set by a TRX1 failure,
                        // skips this setup and leaves TRX2 without a handler.
                        if (intRet == 0)
                        {
                            try
                            {
                                TRX2_COM_Port.DiscardInBuffer();
                                TRX2_COM_Port.DiscardOutBuffer();
                                TRX2_COM_Port.DataReceived -= new SerialDataReceivedEventHandler(TRX2_COM_Port_DataReceived);
                                TRX2_COM_Port.DataReceived += new SerialDataReceivedEventHandler(TRX2_COM_Port_DataReceived);

                                Yaesu_01FARequest = false;
                                Yaesu_0210Request = false;
                                Yaesu_0310Request = false;

                                // COM_TRX2_Timeout gets the same interval formula as TRX1. It is
                                // enabled only by the RCP1B relay handler.
                                COM_TRX2_Timeout.Enabled = false;
                                COM_TRX2_Timeout.Elapsed -= new ElapsedEventHandler(COM_TRX2_Timeout_Tick);
                                COM_TRX2_Timeout.Elapsed += new ElapsedEventHandler(COM_TRX2_Timeout_Tick);

                                COM_TRX2_Timeout.Interval = (10000000 / intBaudRate) * TimeOutFac;
                                COM_TRX2_Timeout_Ctr = COM_TRX2_Timeout_Init;
                            }
                            catch (Exception) { }

                            ///// Get Transceiver Data
                            intMessageOffset = 0;

                            intRet_MessageStatus = 0;
                        }
                    }
                    else
                    {
                        intRet = 16;
                    }
                }
                else
                {
                    intRet = 16;
                }
            }

      // Setup RCP1A-COM-Port
            if (ParityString.Equals("N") == true) RCP1A_COM_Port.Parity = System.IO.Ports.Parity.None;
            if (ParityString.Equals("O") == true) RCP1A_COM_Port.Parity = System.IO.Ports.Parity.Odd;
            if (ParityString.Equals("E") == true) RCP1A_COM_Port.Parity = System.IO.Ports.Parity.Even;
            if (ParityString.Equals("N") != true && ParityString.Equals("O") != true && ParityString.Equals("E") != true)
            {
                intRet = 256 * 4;
                return intRet;
            }

            if (StopBitString.Equals("1") == true) RCP1A_COM_Port.StopBits = System.IO.Ports.StopBits.One;
            if (StopBitString.Equals("1,5") == true) RCP1A_COM_Port.StopBits = System.IO.Ports.StopBits.OnePointFive;
            if (StopBitString.Equals("2") == true) RCP1A_COM_Port.StopBits = System.IO.Ports.StopBits.Two;
            if (StopBitString.Equals("1") != true && StopBitString.Equals("1,5") != true && StopBitString.Equals("2") != true)
            {
                intRet = 256 * 8;
                return intRet;
            }

            // Cleared first so that, if the port does not open, TRX1 replies are not echoed to it
            // and the retry tick keeps resending requests.
            RCP1A_COM_Port_Initialized = false;
            // RCP1A takes the TRX1 line settings, so the relayed program must use the same baud
            // rate, data bits, parity and stop bits.
            RCP1A_COM_Port.BaudRate = intBaudRate;
            RCP1A_COM_Port.DataBits = intDataBits;
      
            // Closed even when no RCP1A name is given, which ends relaying set up by an earlier
            // call.
            if (RCP1A_COM_Port.IsOpen == true) { RCP1A_COM_Port.Close(); }
            if (strTransceiver == null) return 0;
            // A name of three characters or fewer, such as an empty string, means no relay port.
            // The same test set Only_Rec above.
            if (PortNameString_RCP1A.Length > 3)
            {
                RCP1A_COM_Port.PortName = PortNameString_RCP1A;
                RCP1A_COM_Port.Handshake = System.IO.Ports.Handshake.None;
                if (RCP1A_COM_Port != null)
                {
                    if (!RCP1A_COM_Port.IsOpen)
                    {
                        try { RCP1A_COM_Port.Open(); }
                        catch (Exception ex)
                        {
                            if (ex is InvalidOperationException || ex is UnauthorizedAccessException || ex is System.IO.IOException || ex is ArgumentException)
                            {
                                // 4096 marks an RCP1A open failure.
                                intRet = 1024 * 4;
                            }
                        }
                        // A failure code from an earlier step also skips this setup, so RCP1A
                        // stays uninitialized while Only_Rec is already set from its name.
                        if (intRet == 0)
                        {
                            try
                            {
                                RCP1A_COM_Port.DiscardInBuffer();
                                RCP1A_COM_Port.DiscardOutBuffer();
                                RCP1A_COM_Port.DataReceived -= new SerialDataReceivedEventHandler(RCP1A_COM_Port_DataReceived);
                                RCP1A_COM_Port.DataReceived += new SerialDataReceivedEventHandler(RCP1A_COM_Port_DataReceived);

                                // From now on TRX1 replies are echoed here, parsers stop chaining
                                // requests, and the retry tick only clears the buffer.
                                RCP1A_COM_Port_Initialized = true;
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }

      // Setup RCP1B-COM-Port
            if (strTransceiver.Equals("PowerSDR") == true)
            {
                // RCP1B exists only for the transceiver whose second receiver is on TRX2.
                RCP1B_COM_Port_Initialized = false;
                // RCP1B takes its baud rate and data bits from the TRX settings. Its parity and
                // stop bits stay at the SerialPort defaults, None and One.
                RCP1B_COM_Port.BaudRate = intBaudRate;
                RCP1B_COM_Port.DataBits = intDataBits;

                if (RCP1B_COM_Port.IsOpen == true) { RCP1B_COM_Port.Close(); }
                if (strTransceiver == null) return 0;
                // CAT_Init[14] must name a port with more than three characters for RCP1B to open.
                if (PortNameString_RCP1B != null && PortNameString_RCP1B.Length > 3)
                {
                    RCP1B_COM_Port.PortName = PortNameString_RCP1B;
                    RCP1B_COM_Port.Handshake = System.IO.Ports.Handshake.None;
                    if (RCP1B_COM_Port != null)
                    {
                        if (!RCP1B_COM_Port.IsOpen)
                        {
                            try { RCP1B_COM_Port.Open(); }
                            catch (Exception ex)
                            {
                                if (ex is InvalidOperationException || ex is UnauthorizedAccessException || ex is System.IO.IOException || ex is ArgumentException)
                                {
                                    // RCP1B and RCP2 open failures share 16384, so the code alone
                                    // does not tell which one failed.
                                    intRet = 1024 * 16;
                                }
                            }
                            if (intRet == 0)
                            {
                                try
                                {
                                    RCP1B_COM_Port.DiscardInBuffer();
                                    RCP1B_COM_Port.DiscardOutBuffer();
                                    RCP1B_COM_Port.DataReceived -= new SerialDataReceivedEventHandler(RCP1B_COM_Port_DataReceived);
                                    RCP1B_COM_Port.DataReceived += new SerialDataReceivedEventHandler(RCP1B_COM_Port_DataReceived);

                                    // From now on TRX2 replies are echoed to RCP1B.
                                    RCP1B_COM_Port_Initialized = true;
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
            }

      // Setup RCP2-COM-Port
            RCP2_COM_Port_Initialized = false;
            // RCP2 also gets the TRX line settings.
            RCP2_COM_Port.BaudRate = intBaudRate;
            RCP2_COM_Port.DataBits = intDataBits;
            if (ParityString.Equals("N") == true) RCP2_COM_Port.Parity = System.IO.Ports.Parity.None;
            if (ParityString.Equals("O") == true) RCP2_COM_Port.Parity = System.IO.Ports.Parity.Odd;
            if (ParityString.Equals("E") == true) RCP2_COM_Port.Parity = System.IO.Ports.Parity.Even;
            if (ParityString.Equals("N") != true && ParityString.Equals("O") != true && ParityString.Equals("E") != true)
            {
                intRet = 128;       // parity flag RCP2
                return intRet;
            }

            if (StopBitString.Equals("1") == true) RCP2_COM_Port.StopBits = System.IO.Ports.StopBits.One;
            if (StopBitString.Equals("1,5") == true) RCP2_COM_Port.StopBits = System.IO.Ports.StopBits.OnePointFive;
            if (StopBitString.Equals("2") == true) RCP2_COM_Port.StopBits = System.IO.Ports.StopBits.Two;
            if (StopBitString.Equals("1") != true && StopBitString.Equals("1,5") != true && StopBitString.Equals("2") != true)
            {
                intRet = 1024 * 8;  // stop bit flag RCP2
                return intRet;
            }
            
            if (RCP2_COM_Port.IsOpen == true) { RCP2_COM_Port.Close(); }
            if (strTransceiver == null) return 0;
            // CAT_Init[12] names RCP2. A null or short name leaves it closed and uninitialized.
            if (PortNameString_RCP2 != null && PortNameString_RCP2.Length > 3)
            {
                RCP2_COM_Port.PortName = PortNameString_RCP2;
                RCP2_COM_Port.Handshake = System.IO.Ports.Handshake.None;
                if (RCP2_COM_Port != null)
                {
                    if (!RCP2_COM_Port.IsOpen)
                    {
                        try { RCP2_COM_Port.Open(); }
                        catch (Exception ex)
                        {
                            if (ex is InvalidOperationException || ex is UnauthorizedAccessException || ex is System.IO.IOException || ex is ArgumentException)
                            {
                                intRet = 1024 * 16;     // open err flag RCP2
                            }
                        }
                        if (intRet == 0)
                        {
                            try
                            {
                                RCP2_COM_Port.DiscardInBuffer();
                                RCP2_COM_Port.DiscardOutBuffer();
                                RCP2_COM_Port.DataReceived -= new SerialDataReceivedEventHandler(RCP2_COM_Port_DataReceived);
                                RCP2_COM_Port.DataReceived += new SerialDataReceivedEventHandler(RCP2_COM_Port_DataReceived);

                                // TRX1 replies are echoed to RCP2 from now on. RCP2 does not set
                                // Only_Rec, so this class keeps polling TRX1 alongside the relayed
                                // program.
                                RCP2_COM_Port_Initialized = true;
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }

            // Set dummy-frequency to initialize single port RS-232 Kenwood Simulation
            if (RCP1A_COM_Port_Initialized == false) COM_Write(intTransceiverCode, 0, 0, 0, "", true);

            // When no RCP1A relay was initialized, COM_Write has just been called with all zeros
            // and Initial set. That resets Message_Seq to 0 so the next Get_TrcvData starts a
            // round; for parser 6 it also sends the five zero bytes FT847_Write sends while not
            // connected. The other writers send nothing for all-zero input.
            return intRet;
        }

        /// <summary>
        /// Relays bytes from the program on RCP1A to the radio. It runs on the SerialPort event
        /// thread, and every exception, such as a write to a closed TRX1, is dropped by the empty
        /// catch.
        /// </summary>
        private void RCP1A_COM_Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // BytesToRead is read once, so bytes that arrive after this point wait for the
                // next event.
                int count = RCP1A_COM_Port.BytesToRead;
                byte[] ByteArray = new byte[count];
                RCP1A_COM_Port.Read(ByteArray, 0, count);

                if (count > 0)
                {
                    // Parser codes 3 and 10 take binary five-byte commands. FT1000_DataQue frames
                    // and forwards them itself, and arms the reply flags those parsers need.
                    if (intTransceiverCode == 3 || intTransceiverCode == 10)
                    {
                        FT1000_DataQue(ByteArray, count);
                    }
                    else
                    {
                        // For codes 5 and 6, 03 as the last byte of a five-byte command, checked
                        // at offset 4 and at offset 9 for a second command in the same read, arms
                        // the five-byte answer so FT817_Read or FT847_Read decodes it.
                        if (intTransceiverCode == 5 || intTransceiverCode == 6)
                        {
                            if ((count > 4 && ByteArray[4] == 3) || (count > 9 && ByteArray[9] == 3)) intMessageRequest = 5;
                        }

                        if (TRX1_COM_Port != null)
                        {
                            // Disabling and re-enabling restarts the timer's interval, so the
                            // retry countdown runs from this write rather than from an earlier
                            // request.
                            COM_TRX1_Timeout.Enabled = false;
                            // Waits 20 ms before writing, the same delay the _Request methods use
                            // before they send.
                            Thread.Sleep(20);
                            COM_TRX1_Timeout.Enabled = true;
                            TRX1_COM_Port.Write(ByteArray, 0, count);
                        }
                    }
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Relays bytes from the program on RCP1B to TRX2 and restarts the TRX2 timer. Nothing is
        /// parsed on this path.
        /// </summary>
        private void RCP1B_COM_Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int count = RCP1B_COM_Port.BytesToRead;
                byte[] ByteArray = new byte[count];
                RCP1B_COM_Port.Read(ByteArray, 0, count);

                if (count > 0 && TRX2_COM_Port != null)
                {
                    COM_TRX2_Timeout.Enabled = false;
                    Thread.Sleep(20);
                    COM_TRX2_Timeout.Enabled = true;
                    TRX2_COM_Port.Write(ByteArray, 0, count);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Relays bytes from RCP2 to the radio. Unlike the RCP1A path, it leaves the retry timer
        /// alone and does not arm the five-byte answer for codes 5 and 6.
        /// </summary>
        private void RCP2_COM_Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int count = RCP2_COM_Port.BytesToRead;
                byte[] ByteArray = new byte[count];
                RCP2_COM_Port.Read(ByteArray, 0, count);

                // The binary models still go through FT1000_DataQue, which keeps one window shared
                // with the RCP1A path.
                if (intTransceiverCode == 3 || intTransceiverCode == 10)
                {
                    FT1000_DataQue(ByteArray, count);
                }
                else
                {
                    if (TRX1_COM_Port != null)
                    {
                        TRX1_COM_Port.Write(ByteArray, 0, count);
                    }
                }
            }
            catch (Exception)
            {}
        }
		
        /// <summary>
        /// Frames a binary byte stream into five-byte commands with a sliding window: each new byte
        /// lands at index 4, the window is tested, then shifted left by one. A window goes to TRX1
        /// only when its last two bytes are 03 10, 02 10 or 01 FA, each arming its reply flag, or
        /// when its last byte is 0A. Other windows are not sent.
        /// </summary>
        private void FT1000_DataQue(byte[] ByteArray, int count)
        {
            for(int a=0;a<count;a++)
            {
                // Until four bytes have arrived the pointer just advances. From then on it stays
                // at 4.
                RCP1A_ByteArray[RCP1A_ByteArray_Ptr] = ByteArray[a];

                if (RCP1A_ByteArray_Ptr >= 4)
                {
                    if (TRX1_COM_Port != null)
                    {
                        // Example: a program sends 00 00 00 01 FA. After the fifth byte, bytes 3
                        // and 4 are 01 FA, so the parser waits for the six-byte status reply and
                        // the frame goes out.
                        if (RCP1A_ByteArray[3] == 0x01 && RCP1A_ByteArray[4] == 0xfa)      // FT-1000 MK-V Command query FA
                        {
                            Yaesu_01FARequest = true;
                            TRX1_COM_Port.Write(RCP1A_ByteArray, 0, 5);
                            COM_TRX1_Timeout.Enabled = true;
                        }
                        // 02 10 arms the mode reply: 16 bytes for parser 3, 14 for parser 10.
                        if (RCP1A_ByteArray[3] == 0x02 && RCP1A_ByteArray[4] == 0x10)      // FT-1000 MK-V Command query 10
                        {
                            Yaesu_0210Request = true;
                            TRX1_COM_Port.Write(RCP1A_ByteArray, 0, 5);
                            COM_TRX1_Timeout.Enabled = true;
                        }
                        // 03 10 arms the long status reply: 32 bytes for parser 3, 28 for parser
                        // 10.
                        if (RCP1A_ByteArray[3] == 0x03 && RCP1A_ByteArray[4] == 0x10)      // FT-1000 MK-V Command query 10
                        {
                            Yaesu_0310Request = true;
                            TRX1_COM_Port.Write(RCP1A_ByteArray, 0, 5);
                            COM_TRX1_Timeout.Enabled = true;
                        }

                        // A last byte of 0A is the opcode FT1000_Write and FT920_Write use to set
                        // a frequency. It is forwarded without arming a reply flag.
                        if (RCP1A_ByteArray[4] == 0x0A)                 // Normal Transceive Command
                        {
                            TRX1_COM_Port.Write(RCP1A_ByteArray, 0, 5);
                            COM_TRX1_Timeout.Enabled = true;
                        }
                    }

                    // Shifts the window left by one byte, so every five consecutive bytes are
                    // tested, not only aligned groups of five.
                    RCP1A_ByteArray[0] = RCP1A_ByteArray[1];
                    RCP1A_ByteArray[1] = RCP1A_ByteArray[2];
                    RCP1A_ByteArray[2] = RCP1A_ByteArray[3];
                    RCP1A_ByteArray[3] = RCP1A_ByteArray[4];
                    RCP1A_ByteArray_Ptr--;
                }

                RCP1A_ByteArray_Ptr++;
            }
        }

        /// <summary>
        /// Receives from the radio. It echoes the raw bytes to each initialized relay port first,
        /// then hands them to the parser. Any exception, including one thrown by a parser, is
        /// dropped.
        /// </summary>
        private void TRX1_COM_Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int count = TRX1_COM_Port.BytesToRead;
                byte[] ByteArray = new byte[count];
                TRX1_COM_Port.Read(ByteArray, 0, count);

                if (count > 0)
                {
                    // Because the echo comes first, relayed programs get the reply even when the
                    // parser throws.
                    if(RCP1A_COM_Port_Initialized == true)
                    {
                        RCP1A_COM_Port.Write(ByteArray, 0, count);
                    }
                    if (RCP2_COM_Port_Initialized == true)
                    {
                        RCP2_COM_Port.Write(ByteArray, 0, count);
                    }
                    // intTransceiverCode is read on each event, so a new InitializeSerialPort
                    // takes effect from the next reply on.
                    TRX1_Port_Receive(ByteArray, count, intTransceiverCode);
                }
            }
           catch (Exception) {}
        }

        /// <summary>
        /// Synchronized locks on this instance, so a reply parse and a COM_TRX1_Timeout_Tick never
        /// run at the same time. Both touch byteMessageArray, intMessageOffset and Message_Seq.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void TRX1_Port_Receive(byte[] byteReadArray, int intQty_RecBytes, int TransceiverCode)
        {
            TRX1_COM_Port.ReadTimeout = 0;

            // FM_Ret refers to the array the last parser returned, which is intRet_Values after
            // the first reply, so this clears its status entry before the new bytes are parsed.
            FM_Ret[3] = 0;
            // Each parser gets only this event's bytes and continues the message left in
            // byteMessageArray by earlier events.
            switch (TransceiverCode)
            {
                case 0x01: FM_Ret = FT2000_Read(byteReadArray, intQty_RecBytes); break;
                case 0x02: FM_Ret = ElecraftK3_Read(byteReadArray, intQty_RecBytes); break;
                case 0x03: FM_Ret = FT1000_Read(byteReadArray, intQty_RecBytes); break;
                case 0x04: FM_Ret = TS480_Read(byteReadArray, intQty_RecBytes); break;
                case 0x05: FM_Ret = FT817_Read(byteReadArray, intQty_RecBytes); break;
                case 0x06: FM_Ret = FT847_Read(byteReadArray, intQty_RecBytes); break;
                case 0x07: FM_Ret = IC7400_Read(byteReadArray, intQty_RecBytes, intIcomAddress); break;
                case 0x08: FM_Ret = SDR_TS480_Read(byteReadArray, intQty_RecBytes); break;
                case 0x09: FM_Ret = FT991_Read(byteReadArray, intQty_RecBytes); break;
                case 0x0A: FM_Ret = FT920_Read(byteReadArray, intQty_RecBytes); break;
                case 0x0B: FM_Ret = TT565_Read(byteReadArray, intQty_RecBytes); break;
                case 0x0C: FM_Ret = FT990_Read(byteReadArray, intQty_RecBytes); break;
                // For code 0x0D, data on TRX1 is decoded here for the first receiver; replies on
                // TRX2 go through TRX2_Port_Receive.
                case 0x0D: FM_Ret = PowerSDR_TRX1_Read(byteReadArray, intQty_RecBytes); break;
            }

            // The values copied here are what Get_TrcvData reports.
            intRet_Frequency_A = FM_Ret[0];
            if (intRet_Frequency_A == 0) intRet_Frequency_A /= 10;
            intRet_Modulation = FM_Ret[1];

            // For code 0x0D, frequency B and the VFO flags come from TRX2_Port_Receive, so this
            // path leaves them alone.
            if (TransceiverCode != 0x0D)
            {
                intRet_Frequency_B = FM_Ret[4];
                if (intRet_Frequency_B == 0) intRet_Frequency_B /= 10;

                intRet_VFO_RX = FM_Ret[2];
                intRet_MessageStatus = FM_Ret[3];
                intRet_VFO_TX = FM_Ret[5];
            }
          }

        /// <summary>
        /// Receives from TRX2. It echoes the bytes to RCP1B when that port is initialized, then
        /// parses them.
        /// </summary>
        private void TRX2_COM_Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int count = TRX2_COM_Port.BytesToRead;
                byte[] ByteArray = new byte[count];
                TRX2_COM_Port.Read(ByteArray, 0, count);

                if (count > 0)
                {
                    if (RCP1B_COM_Port_Initialized == true)
                    {
                        RCP1B_COM_Port.Write(ByteArray, 0, count);
                    }
                    TRX2_Port_Receive(ByteArray, count, intTransceiverCode);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only code 0x0D opens TRX2, and only that code has a TRX2 parser. Unlike
        /// TRX1_Port_Receive, this method has no Synchronized attribute.
        /// </summary>
        private void TRX2_Port_Receive(byte[] byteReadArray, int intQty_RecBytes, int TransceiverCode)
        {
            TRX2_COM_Port.ReadTimeout = 0;

            // Clears the status entry of the array the last TRX2 parse returned, which after the
            // first reply is intRet_Values.
            FM_Ret_TRX2[3] = 0;
            if (TransceiverCode == 0x0D)
                FM_Ret_TRX2 = PowerSDR_TRX2_Read(byteReadArray, intQty_RecBytes);

            // The second receiver's frequency is reported as frequency B.
            intRet_Frequency_B = FM_Ret_TRX2[4];
            if (intRet_Frequency_B == 0) intRet_Frequency_B /= 10;

            // The VFO flags come from the ZZSW reply decoded on TRX2.
            intRet_VFO_RX = FM_Ret_TRX2[2];
            intRet_VFO_TX = FM_Ret_TRX2[5];
        }

        /// <summary>
        /// Runs on a timer thread, one at a time with TRX1_Port_Receive, which fills the same buffer.
        /// Each tick uses up one retry. After COM_TRX1_Timeout_Init ticks without a valid reply, the
        /// link is marked disconnected and the round ends (Message_Seq = 0).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void COM_TRX1_Timeout_Tick(Object sender, EventArgs e)
        {
            TRX1_COM_Port.ReadTimeout = 0;

            // Each tick uses up one retry. Every recognized reply reloads the counter to
            // COM_TRX1_Timeout_Init.
            COM_TRX1_Timeout_Ctr--;
            // With the default of 5, ticks one to four resend and the fifth gives up.
            if (COM_TRX1_Timeout_Ctr <= 0)
            {
                boolTrcv_Connected = false;
                COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                Yaesu_01FARequest = false;
                Yaesu_0210Request = false;
                Yaesu_0310Request = false;

                // Message_Seq 0 lets the next Get_TrcvData start a fresh round from step 1.
                Message_Seq = 0;
                COM_TRX1_Timeout.Enabled = false;
                return;
            }

            // With a relay on RCP1A, the relayed program issues the requests, so a tick only
            // discards the partial reply and any awaited five-byte answer.
            if (RCP1A_COM_Port_Initialized == true)
            {
                intMessageOffset = 0;
                for (int i = 0; i < byteMessageArray.Length; i++) { byteMessageArray[i] = 0;}
                intMessageRequest = 0;
            }
            // Without a relay, the partial reply is cleared and the current step is resent with
            // the same Message_Seq, so a late answer is not mixed with the new one.
            if (RCP1A_COM_Port_Initialized == false)
            {
                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
            }
        }

        /// <summary>
        /// Counts down on each tick and marks the link down when it runs out, clearing the same
        /// boolTrcv_Connected flag the TRX1 path uses. It never resends, and COM_TRX2_Timeout_Ctr
        /// is reloaded only when it runs out.
        /// </summary>
        private void COM_TRX2_Timeout_Tick(Object sender, EventArgs e)
        {
            TRX2_COM_Port.ReadTimeout = 0;

            COM_TRX2_Timeout_Ctr--;
            if (COM_TRX2_Timeout_Ctr <= 0)
            {
                boolTrcv_Connected = false;
                COM_TRX2_Timeout_Ctr = COM_TRX2_Timeout_Init;

                Message_Seq = 0;
                COM_TRX2_Timeout.Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Sends the request for one step of the round, chosen by parser code. Codes without a
        /// case, including 0, send nothing.
        /// </summary>
        private void COM_Request(int lTransceiverCode, int ControlAdr, int IcomAdr, int Message_Sq)
        {
            switch (lTransceiverCode)
            {
                case 0x01: FT2000_Request(Message_Sq); break;
                case 0x02: ElecraftK3_Request(Message_Sq); break;
                case 0x03: FT1000_Request(Message_Sq); break;
                case 0x04: TS480_Request(Message_Sq); break;
                case 0x05: FT817_Request(Message_Sq); break;
                case 0x06: FT847_Request(Message_Sq); break;
                // Only the FE FE frame builder takes the controller address, always 0xE0 from the
                // callers, and the radio address.
                case 0x07: IC7400_Request(ControlAdr, IcomAdr, Message_Sq); break;
                case 0x08: SDR_TS480_Request(Message_Sq); break;
                case 0x09: FT991_Request(Message_Sq); break;
                case 0x0A: FT920_Request(Message_Sq); break;
                case 0x0B: TT565_Request(Message_Sq); break;
                case 0x0C: FT990_Request(Message_Sq); break;
                // PowerSDR_Request sends steps 1 to 5 to TRX1 and steps 0x0B to 0x0F to TRX2.
                case 0x0D: PowerSDR_Request(Message_Sq, ZZTRX_Toggle); break;
            }
        }

        /// <summary>
        /// Sends one setting command through the model's writer. Initial also resets Message_Seq so
        /// that a new polling round can start.
        /// </summary>
        private void COM_Write(int lTransceiverCode, int Frequency, int Modulation, int Audio, string CW, bool Initial)
        {
            if (Initial == true) Message_Seq = 0;
            switch (lTransceiverCode)
            {
                case 0x01: FT2000_Write(Frequency, Modulation, Audio, CW); break;
                case 0x02: ElecraftK3_Write(Frequency, Modulation, Audio, CW); break;
                case 0x03: FT1000_Write(Frequency, Modulation, Audio); break;
                case 0x04: TS480_Write(Frequency, Modulation, Audio, CW); break;
                case 0x05: FT817_Write(Frequency, Modulation, Audio); break;
                case 0x06: FT847_Write(Frequency, Modulation, Audio); break;
                case 0x07: IC7400_Write(Frequency, Modulation, Audio, intIcomAddress); break;
                case 0x08: SDR_TS480_Write(Frequency, Modulation, Audio, CW); break;
                case 0x09: FT991_Write(Frequency, Modulation, Audio, CW); break;
                case 0x0A: FT920_Write(Frequency, Modulation, Audio); break;
                case 0x0B: TT565_Write(Frequency, Modulation, Audio, CW); break;
                case 0x0C: FT990_Write(Frequency, Modulation, Audio); break;
                // Commands for code 0x0D always go to TRX1.
                case 0x0D: PowerSDR_Write(Frequency, Modulation, Audio, 1); break;
            }
        }

        /// <summary>
        /// Decodes ASCII replies ended by ';'. Bytes are appended one at a time and tested after
        /// each byte, so a reply split over several events is parsed once its terminator lands at
        /// the expected position. IF gives frequency A, mode and TX VFO and then requests FB; FB
        /// gives frequency B and ends the round.
        /// </summary>
        private int[] ElecraftK3_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            int FT_Freq;
            int i;

            for (i = 0; i < Qty_RecBytes; i++)
            {
                // When the 40-byte buffer is full its last slot is reused, so an overlong message
                // keeps overwriting its final byte until a ';' clears the buffer.
                if (intMessageOffset >= byteMessageArray.Length) intMessageOffset--;

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;
                // The IF reply is 38 bytes: 11 frequency digits at 2 to 12, the mode digit at 29,
                // the TX VFO digit at 32, and ';' at 37.
                if (byteMessageArray[0] == 0x49 && byteMessageArray[1] == 0x46)      // I, F
                {
                    // The terminator is tested at a fixed position, so an IF reply of any other
                    // length is never decoded; it is just cleared at its ';'.
                    if (byteMessageArray[37] == 0x3B)      // ';'
                    {
                        FT_Freq = 0;
                        // Non-digit characters are skipped. For example, the digits 00014074000
                        // give 14074000 Hz.
                        for (int k = 0; k < 11; k++)
                        {
                            if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                                FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                        }
                        intRet_Values[0] = FT_Freq;

                        // A mode digit from '1' to '9' maps to the same number, except '8', which
                        // keeps the previous mode.
                        switch (byteMessageArray[29] & 0xFF)
                        {
                            case 0x31: intRet_Values[1] = 1; break;
                            case 0x32: intRet_Values[1] = 2; break;
                            case 0x33: intRet_Values[1] = 3; break;
                            case 0x34: intRet_Values[1] = 4; break;
                            case 0x35: intRet_Values[1] = 5; break;
                            case 0x36: intRet_Values[1] = 6; break;
                            case 0x37: intRet_Values[1] = 7; break;
                            case 0x39: intRet_Values[1] = 9; break;
                        }

                        // '1' at index 32 means TX on VFO B.
                        if (byteMessageArray[32] == 0x31) intRet_Values[5] = 1; else intRet_Values[5] = 0;
                        boolTrcv_Connected = true;

                        // A valid reply refills the retry counter and stops the timer until the
                        // next request arms it.
                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        // Stores the whole 38-byte reply as hex for Get_TrcvData.
                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 38);
                        // Without an RCP1A relay, the parser drives the round, and the FB request
                        // goes out straight from this receive thread.
                        if(RCP1A_COM_Port_Initialized == false)
                        {
                            Message_Seq = 0x02;
                            COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                        }
                    }
                }

                // The FB reply is 14 bytes: 11 digits at 2 to 12 and ';' at 13. "FB00014074000;"
                // gives 14074000.
                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x42)      // F, B
                {
                    if (byteMessageArray[13] == 0x3B)      // ';'
                    {
                        FT_Freq = 0;
                        for (int k = 0; k < 11; k++)
                        {
                            if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                                FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                        }
                        intRet_Values[4] = FT_Freq;

                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 14);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            // Step 0 ends the round, and the next Get_TrcvData starts another.
                            Message_Seq = 0;
                        }
                    }
                }

                // The terminator test comes after the reply tests, so the ';' that completes a
                // reply is seen before the buffer is cleared.
                if (ReadArray[i] == 0x3B)      // ';'
                {
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                }
            }
            return intRet_Values;
        }

        /// <summary>
        /// Builds one ASCII command: a mode, else a frequency, else an audio level, else CW text.
        /// Only the first non-zero field is sent, and write errors are dropped.
        /// </summary>
        private void ElecraftK3_Write(int Frequency, int Modulation, int Audio, string CW)
        {
            // Frequency from 0000 bis 30000; Modulation from 0 bis 0x10;
            Byte[] ByteArray = new Byte[32];
            string strFreq;

            // "D1" gives at least one digit, so modes 1 to 9 become one character; 3 gives "MD3;".
            // For 10 and above only the first digit is taken.
            string strMod_Z01 = Modulation.ToString("D1");

            if (Modulation > 0)
            {
                ByteArray[0] = System.Convert.ToByte('M');
                ByteArray[1] = System.Convert.ToByte('D');
                ByteArray[2] = (byte)strMod_Z01[0];
                ByteArray[3] = System.Convert.ToByte(';');
                try { TRX1_COM_Port.Write(ByteArray, 0, 4); }
                catch (Exception) {}
                return;
            }
            if (Frequency > 0)
            {
                // Zero-padded to 11 digits: 14074000 becomes "00014074000" and is sent as
                // FA00014074000; in 14 bytes.
                strFreq = Frequency.ToString("D11");

                ByteArray[0] = System.Convert.ToByte('F');
                ByteArray[1] = System.Convert.ToByte('A');
                ByteArray[2] = System.Convert.ToByte(strFreq[0]);
                ByteArray[3] = System.Convert.ToByte(strFreq[1]);
                ByteArray[4] = System.Convert.ToByte(strFreq[2]);
                ByteArray[5] = System.Convert.ToByte(strFreq[3]);
                ByteArray[6] = System.Convert.ToByte(strFreq[4]);
                ByteArray[7] = System.Convert.ToByte(strFreq[5]);
                ByteArray[8] = System.Convert.ToByte(strFreq[6]);
                ByteArray[9] = System.Convert.ToByte(strFreq[7]);
                ByteArray[10] = System.Convert.ToByte(strFreq[8]);
                ByteArray[11] = System.Convert.ToByte(strFreq[9]);
                ByteArray[12] = System.Convert.ToByte(strFreq[10]);
                ByteArray[13] = System.Convert.ToByte(';');

                try { TRX1_COM_Port.Write(ByteArray, 0, 14); }
                catch (Exception) {}
                return;
            }
            if (Audio > 0)
            {
                string strAudio_Level;
                // Levels 1 to 4 select a fixed two-character code. Any other positive value sends
                // "00".
                switch (Audio)
                {
                    case 0x01: strAudio_Level = "21"; break;
                    case 0x02: strAudio_Level = "31"; break;
                    case 0x03: strAudio_Level = "35"; break;
                    case 0x04: strAudio_Level = "39"; break;
                    default: strAudio_Level = "00"; break;
                }

                ByteArray[0] = System.Convert.ToByte('S');
                ByteArray[1] = System.Convert.ToByte('W');
                ByteArray[2] = System.Convert.ToByte('T');
                ByteArray[3] = System.Convert.ToByte(strAudio_Level[0]);
                ByteArray[4] = System.Convert.ToByte(strAudio_Level[1]);
                ByteArray[5] = System.Convert.ToByte(';');

                try { TRX1_COM_Port.Write(ByteArray, 0, 6); }
                catch (Exception) {}
                return;
            }
            // Texts of 1 to 24 characters are sent. Longer text, and an empty string, send
            // nothing.
            if (CW.Length > 0 && CW.Length <= 24)
            {
                ByteArray[0] = System.Convert.ToByte('K');
                ByteArray[1] = System.Convert.ToByte('Y');
                ByteArray[2] = System.Convert.ToByte(' ');
                // Spaces are written first, so the frame is always 28 bytes: "KY ", 24 characters,
                // ';'.
                for (Int32 j = 0; j < 24; j++) { ByteArray[3+j] = Convert.ToByte(0x20); }
                // Convert.ToByte throws for characters above 255. This is outside the try, so the
                // exception reaches the caller of Set_TrcvCommand.
                for (Int32 j = 0; j < CW.Length; j++) { ByteArray[3+j] = Convert.ToByte(CW[j]); }
                ByteArray[27] = System.Convert.ToByte(';');

                try { TRX1_COM_Port.Write(ByteArray, 0, 28); }
                catch (Exception) { }
                return;
            }
        }

        /// <summary>
        /// Step 1 sends IF; and step 2 sends FB;. Other steps send nothing.
        /// </summary>
        private void ElecraftK3_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            {
                if (Message_Sq == 0x01)
                {
                    byteWriteArray[0] = System.Convert.ToByte('I');
                    byteWriteArray[1] = System.Convert.ToByte('F');
                    byteWriteArray[2] = System.Convert.ToByte(';');
                    try
                    {
                        // The timer is armed before the write, so a write that throws is still
                        // resent on the next tick.
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception) {}
                    // Last_Request is recorded even when the write failed.
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }
                else if (Message_Sq == 0x02)
                {
                    byteWriteArray[0] = System.Convert.ToByte('F');
                    byteWriteArray[1] = System.Convert.ToByte('B');
                    byteWriteArray[2] = System.Convert.ToByte(';');
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception) { }
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }
            }
        }

        /// <summary>
        /// Decodes binary frames made of FE FE, two address bytes, a command byte, data and FD. The
        /// buffer grows only while its first byte is FE, short request-shaped frames are discarded,
        /// and the frequency and mode replies are decoded. The other recognized replies only
        /// refresh the link, and every FD byte clears the buffer.
        /// </summary>
        private int[] IC7400_Read(byte[] ReadArray, int Qty_RecBytes, int IcomAdr)
        {
            // Norm:            FE FE     Icom   00   dBCD-10-20-30-40-50  FD
            //                  FE FE     Icom   03  ddBCD-10-20-30-40-50  FD
            // Off-Level Read:  FE FE     Icom   26   00 XX YY   00 ZZ ZZ    FD    XX=Aktueller LSB/USB Level; YY=9 LSHIFT, A USHIFT

            Int64 FT_Freq;

            for (int i = 0; i < Qty_RecBytes; i++)
            {
                // A full buffer reuses its last slot.
                if (intMessageOffset >= byteMessageArray.Length) intMessageOffset--;

                byteMessageArray[intMessageOffset] = ReadArray[i];
                // Resynchronizes on FE: a byte stored at index 0 that is not FE is overwritten by
                // the next one.
                if (byteMessageArray[0] != 0xFE) intMessageOffset = 0; else intMessageOffset++;

                // Frames that end right after the command byte, or one or two bytes after it, have
                // the shape of requests. Examples are the six-byte FE FE addr E0 03 FD that
                // IC7400_Request sends and the seven-byte mode command from IC7400_Write. They
                // carry no data to decode and are discarded.
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x03 && byteMessageArray[5] == 0xFD)                          // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0;}
                }
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x04 && byteMessageArray[5] == 0xFD)                          // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0; }
                }
                // The mode command, with FD at 6, is dropped here.
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x06 && byteMessageArray[6] == 0xFD)                          // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0;}
                }
                // Command 14 or 15 with a subcommand and FD at 7 is the request form; its answer
                // has FD at 9 and is handled further down.
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x14 && byteMessageArray[5] == 0x0A && byteMessageArray[7] == 0xFD)  // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0;}
                }
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x14 && byteMessageArray[5] == 0x0D && byteMessageArray[7] == 0xFD)  // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0; }
                }
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x15 && byteMessageArray[5] == 0x02 && byteMessageArray[7] == 0xFD)  // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0; }
                }
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x15 && byteMessageArray[5] == 0x11 && byteMessageArray[7] == 0xFD)  // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0; }
                }
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x19 && byteMessageArray[5] == 0xFD)                          // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0; }
                }
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x1A && byteMessageArray[5] == 0x03 && byteMessageArray[7] == 0xFD)  // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0;}
                }
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x25 && byteMessageArray[5] == 0xFD)                          // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0; }
                }
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x26 && byteMessageArray[5] == 0x00 && byteMessageArray[7] == 0xFD)  // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0; }
                }
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0xFB && byteMessageArray[5] == 0xFD)                          // Cancel Request
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0;}
                }

                // The frequency reply is 11 bytes: five BCD data bytes at 5 to 9, least
                // significant first, and FD at 10.
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x03 && byteMessageArray[10] == 0xFD)                          // Response to Read Frequency
                {
                    // Example: data 00 40 07 14 00 gives 0 + 4000 + 70000 + 14000000 + 0 =
                    // 14074000 Hz. Only the low nibble of byte 9 is used, for the hundreds-of-MHz
                    // digit.
                    FT_Freq = (byteMessageArray[9] & 0x0F) * 100000000;
                    FT_Freq += ((byteMessageArray[8] >> 4) & 0x0F) * 10000000;
                    FT_Freq += (byteMessageArray[8] & 0x0F) * 1000000;
                    FT_Freq += ((byteMessageArray[7] >> 4) & 0x0F) * 100000;
                    FT_Freq += (byteMessageArray[7] & 0x0F) * 10000;
                    FT_Freq += ((byteMessageArray[6] >> 4) & 0x0F) * 1000;
                    FT_Freq += (byteMessageArray[6] & 0x0F) * 100;
                    FT_Freq += ((byteMessageArray[5] >> 4) & 0x0F) * 10;
                    FT_Freq += byteMessageArray[5] & 0x0F;

                    // Even with every nibble at 15 the sum is 15 * 111111111 = 1666666665, below
                    // the Int32 limit, so the cast keeps the value.
                    intRet_Values[0] = (int)FT_Freq;
                    boolTrcv_Connected = true;

                    // Every recognized reply below also refills the retry counter and stops the
                    // timer.
                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 11);
                    // Without a relay, the mode request follows as step 2.
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 2;
                        COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                    }
                }

                // The mode reply is 8 bytes: mode at 5, filter at 6, FD at 7. Mode 05 maps to code
                // 4; 06 and other unlisted values keep the previous mode.
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x04 && byteMessageArray[7] == 0xFD)                          // Response to Read Mod/Filter 0x00=LSB; 0x01=USB; 0x02=AM; 0x03=CW; 0x04=RTTY; 0x07=CW-R; 0x08=RTTY-R
                {
                    switch (byteMessageArray[5] & 0xFF)
                    {
                        case 0x00: intRet_Values[1] = 1; break;
                        case 0x01: intRet_Values[1] = 2; break;
                        case 0x02: intRet_Values[1] = 5; break;
                        case 0x03: intRet_Values[1] = 3; break;
                        case 0x04: intRet_Values[1] = 6; break;
                        case 0x05: intRet_Values[1] = 4; break;
                        case 0x07: intRet_Values[1] = 7; break;
                        case 0x08: intRet_Values[1] = 9; break;
                    }

                    boolTrcv_Connected = true;

                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 8);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        // Step 0 ends the round after the mode reply.
                        Message_Seq = 0;
                    }
                }

                // This reply and the ones below only confirm the link and end the round; their
                // data is not decoded.
                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE
                    byteMessageArray[4] == 0x14 && byteMessageArray[5] == 0x0A && byteMessageArray[9] == 0xFD)  // Response to Read Level AF
                {
                    boolTrcv_Connected = true;
                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 10);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0;
                    }
                }

                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE
                    byteMessageArray[4] == 0x14 && byteMessageArray[5] == 0x0D && byteMessageArray[9] == 0xFD)  // Response to Read Level SQL
                {
                    boolTrcv_Connected = true;
                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 10);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0;
                    }
                }

                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE
                    byteMessageArray[4] == 0x15 && byteMessageArray[5] == 0x02 && byteMessageArray[9] == 0xFD)  // Response to Read Level Monitor
                {
                    boolTrcv_Connected = true;
                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 10);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0;
                    }
                }

                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE
                    byteMessageArray[4] == 0x15 && byteMessageArray[5] == 0x11 && byteMessageArray[9] == 0xFD)  // Response to Read Level RF Power
                {
                    boolTrcv_Connected = true;
                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 10);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0;
                    }
                }

                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x19 && byteMessageArray[6] == 0xFD)                          // Response to Read Transceiver ID
                {
                    boolTrcv_Connected = true;
                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 7);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0;
                    }
                }

                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x1A && byteMessageArray[5] == 0x03 && byteMessageArray[7] == 0xFD)  // Response to Read Memory NB
                {
                    boolTrcv_Connected = true;
                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 8);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0;
                    }
                }

                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x25 && byteMessageArray[11] == 0xFD)                         // Response to Read Operating Band/Freq.
                {
                    boolTrcv_Connected = true;
                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 12);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0;
                    }
                }

                if (byteMessageArray[0] == 0xFE && byteMessageArray[1] == 0xFE &&                        // FE FE    
                    byteMessageArray[4] == 0x26 && byteMessageArray[5] == 0x00 && byteMessageArray[9] == 0xFD)  // Response to Read Operating Band/Freq.
                {
                    boolTrcv_Connected = true;
                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 10);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0;
                    }
                }

                // FD ends every frame, so the buffer is cleared only after the tests above have
                // seen the complete frame.
                if (ReadArray[i] == 0xFD)      // 'FD' End of Message
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0;}
                }
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends a mode frame (command 06) or a frequency frame (command 05), never both. Write
        /// errors are dropped.
        /// </summary>
        private void IC7400_Write(int Frequency, int Modulation, int Audio, int IcomAdr)
        {

            // Data Format ' FE FE [Adr] E0 05 dd dd dd dd dd FD
            Byte[] ByteArray = new Byte[32];
            string strFreq;

            // Modes 1 to 9 except 8 are sent. Mode 8 and values of 10 and above fall through to
            // the frequency branch, which sends nothing when Frequency is 0.
            if (Modulation > 0 && Modulation != 0x08 && Modulation < 0x0A)
            {
                Byte ModVal = 0;

                switch (Modulation)
                {
                    case 1: ModVal = 0x00; break;
                    case 2: ModVal = 0x01; break;
                    case 3: ModVal = 0x03; break;
                    case 4: ModVal = 0x05; break;
                    case 5: ModVal = 0x02; break;
                    case 6: ModVal = 0x04; break;
                    case 7: ModVal = 0x07; break;
                    case 0x09: ModVal = 0x08; break;
                    default: ModVal = 0x63; break;
                }

                ByteArray[0] = 0xFE;
                ByteArray[1] = 0xFE;
                // Convert.ToByte throws for an address above 255; this is outside the try.
                ByteArray[2] = System.Convert.ToByte(IcomAdr);
                ByteArray[3] = 0xE0;
                ByteArray[4] = 0x06;
                ByteArray[5] = ModVal;
                ByteArray[6] = 0xFD;

                try { TRX1_COM_Port.Write(ByteArray, 0, 7); }
                catch (Exception) {}
                return;
            }

            if (Frequency > 0)
            {
                // Twelve digits, so indexes 2 to 11 hold the ten BCD digits that are sent.
                strFreq = Frequency.ToString("D12");

                ByteArray[0] = 0xFE;
                ByteArray[1] = 0xFE;
                ByteArray[2] = System.Convert.ToByte(IcomAdr);
                ByteArray[3] = 0xE0;
                ByteArray[4] = 0x05;

                // Packs two digits per byte, from the tens and ones in byte 5 up to the 10^9 and
                // 10^8 digits in byte 9. For example, 14074000 gives 00 40 07 14 00, the order the
                // reply decoder reads.
                ByteArray[5] = System.Convert.ToByte((strFreq[11] & 0x0F));
                ByteArray[5] = System.Convert.ToByte(((strFreq[10] & 0x0F) << 4) | ByteArray[5]);
                ByteArray[6] = System.Convert.ToByte((strFreq[9] & 0x0F));
                ByteArray[6] = System.Convert.ToByte(((strFreq[8] & 0x0F) << 4) | ByteArray[6]);
                ByteArray[7] = System.Convert.ToByte((strFreq[7] & 0x0F));
                ByteArray[7] = System.Convert.ToByte(((strFreq[6] & 0x0F) << 4) | ByteArray[7]);
                ByteArray[8] = System.Convert.ToByte((strFreq[5] & 0x0F));
                ByteArray[8] = System.Convert.ToByte(((strFreq[4] & 0x0F) << 4) | ByteArray[8]);
                ByteArray[9] = System.Convert.ToByte((strFreq[3] & 0x0F));
                ByteArray[9] = System.Convert.ToByte(((strFreq[2] & 0x0F) << 4) | ByteArray[9]);

                ByteArray[10] = 0xFD;

                try { TRX1_COM_Port.Write(ByteArray, 0, 11); }
                catch (Exception) {}
                return;
            }
        }

        /// <summary>
        /// Step 1 asks for the frequency (command 03) and step 2 for the mode (command 04). Each is
        /// a six-byte frame: FE FE, radio address, controller address, command, FD.
        /// </summary>
        private void IC7400_Request(int ControlAdr, int IcomAdr, int Message_Sq)
        {
            if (Only_Rec == false)
            {
                if (Message_Sq == 0x01)
                {
                    byteWriteArray[0] = System.Convert.ToByte(0xFE);
                    byteWriteArray[1] = System.Convert.ToByte(0xFE);
                    byteWriteArray[2] = System.Convert.ToByte(IcomAdr);
                    byteWriteArray[3] = System.Convert.ToByte(ControlAdr);
                    byteWriteArray[4] = System.Convert.ToByte(0x03);
                    byteWriteArray[5] = System.Convert.ToByte(0xFD);
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 6);
                    }
                    catch (Exception) {}

                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 6);
                    return;
                }
                else if (Message_Sq == 0x02)
                {
                    byteWriteArray[0] = System.Convert.ToByte(0xFE);
                    byteWriteArray[1] = System.Convert.ToByte(0xFE);
                    byteWriteArray[2] = System.Convert.ToByte(IcomAdr);
                    byteWriteArray[3] = System.Convert.ToByte(ControlAdr);
                    byteWriteArray[4] = System.Convert.ToByte(0x04);
                    byteWriteArray[5] = System.Convert.ToByte(0xFD);
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 6);
                    }
                    catch (Exception) { }
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 6);
                    return;
                }
            }
        }

        /// <summary>
        /// Same framing and terminator as ElecraftK3_Read, but the round has four steps: IF, FB, FT
        /// and XI. Each reply requests the next step, and the XI reply ends the round.
        /// </summary>
        private int[] TS480_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            int FT_Freq;

            for (int i = 0; i < Qty_RecBytes; i++)
            {
                if (intMessageOffset >= byteMessageArray.Length) intMessageOffset--;

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;
                // IF layout as in ElecraftK3_Read. The TX VFO comes from the separate FT reply
                // instead of byte 32.
                if (byteMessageArray[0] == 0x49 && byteMessageArray[1] == 0x46)      // I, F
                {
                    if (byteMessageArray[37] == 0x3B)      // ';'
                    {
                        FT_Freq = 0;
                        for (int k = 0; k < 11; k++)
                        {
                            if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                                FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                        }
                        intRet_Values[0] = FT_Freq;

                        // Mode digits map as in ElecraftK3_Read; '8' keeps the previous mode.
                        switch (byteMessageArray[29] & 0xFF)
                        {
                            case 0x31: intRet_Values[1] = 1; break;
                            case 0x32: intRet_Values[1] = 2; break;
                            case 0x33: intRet_Values[1] = 3; break;
                            case 0x34: intRet_Values[1] = 4; break;
                            case 0x35: intRet_Values[1] = 5; break;
                            case 0x36: intRet_Values[1] = 6; break;
                            case 0x37: intRet_Values[1] = 7; break;
                            case 0x39: intRet_Values[1] = 9; break;
                        }

                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 38);
                        // Without a relay, FB follows as step 2.
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            Message_Seq = 0x02;
                            COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                        }

                    }
                }

                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x42)      // F, B
                {
                    if (byteMessageArray[13] == 0x3B)      // ';'
                    {
                        FT_Freq = 0;
                        for (int k = 0; k < 11; k++)
                        {
                            if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                                FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                        }
                        intRet_Values[4] = FT_Freq;

                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 14);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            // Step 3 asks FT; for the transmit VFO.
                            Message_Seq = 0x03;
                            COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                        }
                    }
                }

                // The FT reply is 4 bytes; '1' at index 2 means TX on VFO B.
                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x54)      // F, T
                {
                    if (byteMessageArray[3] == 0x3B)      // ';'
                    {
                        if (byteMessageArray[2] == 0x31) intRet_Values[5] = 1; else intRet_Values[5] = 0;
                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 38);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            // Step 4 asks XI;.
                            Message_Seq = 0x04;
                            COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                        }
                    }
                }

                // The XI reply has ';' at 16 and 11 digits at 2 to 12. Its value is stored as
                // frequency B, over the FB value.
                if (byteMessageArray[0] == 0x58 && byteMessageArray[1] == 0x49)      // X, I
                {
                    if (byteMessageArray[16] == 0x3B)      // ';'
                    {
                        FT_Freq = 0;
                        for (int k = 0; k < 11; k++)
                        {
                            if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                                FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                        }
                        intRet_Values[4] = FT_Freq;

                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 17);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            Message_Seq = 0;
                        }
                    }
                }

                // The terminator test comes after the reply tests, as in ElecraftK3_Read.
                if (ReadArray[i] == 0x3B)      // ';'
                {
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                }
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends a mode, else a frequency, else CW text. Only the first field that qualifies is
        /// sent, and write errors are dropped.
        /// </summary>
        private void TS480_Write(int Frequency, int Modulation, int Audio, string CW)
        {
            // Frequency from 0000 bis 30000; Modulation from 0 bis 0x10; 
            // 1=LSB; 2=USB; 3=CW; 4=FM; 5=AM; 7=CW-Reverse; 9=FM-Data;
            Byte[] ByteArray = new Byte[32];
            string strFreq;

            string strMod_Z01 = Modulation.ToString("D1");

            // Modes 1 to 9 except 8 are sent as one digit, so 7 gives "MD7;". Other values fall
            // through to the frequency test.
            if (Modulation > 0 && Modulation != 0x08 && Modulation < 0x0A)
            {
                ByteArray[0] = System.Convert.ToByte('M');
                ByteArray[1] = System.Convert.ToByte('D');
                ByteArray[2] = (byte)strMod_Z01[0];
                ByteArray[3] = System.Convert.ToByte(';');
                try
                {
                    TRX1_COM_Port.Write(ByteArray, 0, 4);
                }
                catch (Exception)
                {}
                return;
            }
            if (Frequency > 0)
            {
                // Eleven digits, as in ElecraftK3_Write: 7074000 becomes FA00007074000;.
                strFreq = Frequency.ToString("D11");

                ByteArray[0] = System.Convert.ToByte('F');
                ByteArray[1] = System.Convert.ToByte('A');
                ByteArray[2] = System.Convert.ToByte(strFreq[0]);
                ByteArray[3] = System.Convert.ToByte(strFreq[1]);
                ByteArray[4] = System.Convert.ToByte(strFreq[2]);
                ByteArray[5] = System.Convert.ToByte(strFreq[3]);
                ByteArray[6] = System.Convert.ToByte(strFreq[4]);
                ByteArray[7] = System.Convert.ToByte(strFreq[5]);
                ByteArray[8] = System.Convert.ToByte(strFreq[6]);
                ByteArray[9] = System.Convert.ToByte(strFreq[7]);
                ByteArray[10] = System.Convert.ToByte(strFreq[8]);
                ByteArray[11] = System.Convert.ToByte(strFreq[9]);
                ByteArray[12] = System.Convert.ToByte(strFreq[10]);
                ByteArray[13] = System.Convert.ToByte(';');

                try { TRX1_COM_Port.Write(ByteArray, 0, 14); }
                catch (Exception){}
                return;
            }
            if (CW.Length > 0 && CW.Length <= 24)
            {
                ByteArray[0] = System.Convert.ToByte('K');
                ByteArray[1] = System.Convert.ToByte('Y');
                ByteArray[2] = System.Convert.ToByte(' ');
                // CW frames are padded to a fixed 28 bytes, as in ElecraftK3_Write.
                for (Int32 j = 0; j < 24; j++) { ByteArray[3 + j] = Convert.ToByte(0x20); }
                for (Int32 j = 0; j < CW.Length; j++) { ByteArray[3 + j] = Convert.ToByte(CW[j]); }
                ByteArray[27] = System.Convert.ToByte(';');

                try { TRX1_COM_Port.Write(ByteArray, 0, 28); }
                catch (Exception) { }
                return;
            }
        }

        /// <summary>
        /// Steps 1 to 4 send IF;, FB;, FT; and XI;. Steps 2 and 3 test the Message_Seq field, which
        /// holds the same value as the argument on every call from COM_Request.
        /// </summary>
        private void TS480_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            {
                if (Message_Sq == 0x01)
                {
                    byteWriteArray[0] = System.Convert.ToByte('I');
                    byteWriteArray[1] = System.Convert.ToByte('F');
                    byteWriteArray[2] = System.Convert.ToByte(';');
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }

                if (Message_Seq == 0x02)
                {
                    byteWriteArray[0] = System.Convert.ToByte('F');
                    byteWriteArray[1] = System.Convert.ToByte('B');
                    byteWriteArray[2] = System.Convert.ToByte(';');
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }

                if (Message_Seq == 0x03)
                {
                    byteWriteArray[0] = System.Convert.ToByte('F');
                    byteWriteArray[1] = System.Convert.ToByte('T');
                    byteWriteArray[2] = System.Convert.ToByte(';');
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }

                if (Message_Sq == 0x04)
                {
                    byteWriteArray[0] = System.Convert.ToByte('X');
                    byteWriteArray[1] = System.Convert.ToByte('I');
                    byteWriteArray[2] = System.Convert.ToByte(';');
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }
            }
        }

        /// <summary>
        /// Works like TS480_Read without the XI step: IF, then FB, then FT, whose reply ends the
        /// round.
        /// </summary>
        private int[] SDR_TS480_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            Int32 FT_Freq;

            for (int i = 0; i < Qty_RecBytes; i++)
            {
                if (intMessageOffset >= byteMessageArray.Length) intMessageOffset--;

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;
                if (byteMessageArray[0] == 0x49 && byteMessageArray[1] == 0x46)      // I, F
                {
                    if (byteMessageArray[37] == 0x3B)      // ';'
                    {
                        FT_Freq = 0;
                        for (int k = 0; k < 11; k++)
                        {
                            if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                                FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                        }
                        intRet_Values[0] = FT_Freq;

                        switch (byteMessageArray[29] & 0xFF)
                        {
                            case 0x31: intRet_Values[1] = 1; break;
                            case 0x32: intRet_Values[1] = 2; break;
                            case 0x33: intRet_Values[1] = 3; break;
                            case 0x34: intRet_Values[1] = 4; break;
                            case 0x35: intRet_Values[1] = 5; break;
                            case 0x36: intRet_Values[1] = 6; break;
                            case 0x37: intRet_Values[1] = 7; break;
                            case 0x39: intRet_Values[1] = 9; break;
                        }

                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 38);
                        // Without a relay, FB follows as step 2.
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            Message_Seq = 0x02;
                            COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                        }
                    }
                }

                // FB reply layout as in TS480_Read; FT follows as step 3.
                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x42)      // F, B
                {
                    if (byteMessageArray[13] == 0x3B)      // ';'
                    {
                        FT_Freq = 0;
                        for (int k = 0; k < 11; k++)
                        {
                            if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                                FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                        }
                        intRet_Values[4] = FT_Freq;

                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 14);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            Message_Seq = 0x03;
                            COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                        }
                    }
                }

                // The FT reply is 4 bytes; '1' at index 2 means TX on VFO B.
                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x54)      // F, T
                {
                    if (byteMessageArray[3] == 0x3B)      // ';'
                    {
                        if (byteMessageArray[2] == 0x31) intRet_Values[5] = 1; else intRet_Values[5] = 0;
                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 4);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            // Step 0 ends the three-step round.
                            Message_Seq = 0;
                        }
                    }
                }
              
                if (ReadArray[i] == 0x3B)      // ';'
                {
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                }
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends the same commands as TS480_Write.
        /// </summary>
        private void SDR_TS480_Write(int Frequency, int Modulation, int Audio, string CW)
        {
            // Frequency from 0000 bis 30000; Modulation from 0 bis 0x10; 
            // 1=LSB; 2=USB; 3=CW; 4=FM; 5=AM; 7=CW-Reverse; 9=FM-Data;
            Byte[] ByteArray = new Byte[32];
            string strFreq;

            string strMod_Z01 = Modulation.ToString("D1");

            if (Modulation > 0 && Modulation != 0x08 && Modulation < 0x0A)
            {
                ByteArray[0] = System.Convert.ToByte('M');
                ByteArray[1] = System.Convert.ToByte('D');
                ByteArray[2] = (byte)strMod_Z01[0];
                ByteArray[3] = System.Convert.ToByte(';');
                try
                {
                    TRX1_COM_Port.Write(ByteArray, 0, 4);
                }
                catch (Exception){}
                return;
            }
            if (Frequency > 0)
            {
                strFreq = Frequency.ToString("D11");

                ByteArray[0] = System.Convert.ToByte('F');
                ByteArray[1] = System.Convert.ToByte('A');
                ByteArray[2] = System.Convert.ToByte(strFreq[0]);
                ByteArray[3] = System.Convert.ToByte(strFreq[1]);
                ByteArray[4] = System.Convert.ToByte(strFreq[2]);
                ByteArray[5] = System.Convert.ToByte(strFreq[3]);
                ByteArray[6] = System.Convert.ToByte(strFreq[4]);
                ByteArray[7] = System.Convert.ToByte(strFreq[5]);
                ByteArray[8] = System.Convert.ToByte(strFreq[6]);
                ByteArray[9] = System.Convert.ToByte(strFreq[7]);
                ByteArray[10] = System.Convert.ToByte(strFreq[8]);
                ByteArray[11] = System.Convert.ToByte(strFreq[9]);
                ByteArray[12] = System.Convert.ToByte(strFreq[10]);
                ByteArray[13] = System.Convert.ToByte(';');

                try { TRX1_COM_Port.Write(ByteArray, 0, 14); }
                catch (Exception){}
                return;
            }
            if (CW.Length > 0 && CW.Length <= 24)
            {
                ByteArray[0] = System.Convert.ToByte('K');
                ByteArray[1] = System.Convert.ToByte('Y');
                ByteArray[2] = System.Convert.ToByte(' ');
                for (Int32 j = 0; j < 24; j++) { ByteArray[3 + j] = Convert.ToByte(0x20); }
                for (Int32 j = 0; j < CW.Length; j++) { ByteArray[3 + j] = Convert.ToByte(CW[j]); }
                ByteArray[27] = System.Convert.ToByte(';');

                try { TRX1_COM_Port.Write(ByteArray, 0, 28); }
                catch (Exception) { }
                return;
            }
        }

        /// <summary>
        /// Steps 1 to 3 send IF;, FB; and FT;. Every branch tests the Message_Seq field, which
        /// COM_Request callers always pass as the argument.
        /// </summary>
        private void SDR_TS480_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            {
                if (Message_Seq == 0x01)
                {
                    byteWriteArray[0] = System.Convert.ToByte('I');
                    byteWriteArray[1] = System.Convert.ToByte('F');
                    byteWriteArray[2] = System.Convert.ToByte(';');
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }

                if (Message_Seq == 0x02)
                {
                    byteWriteArray[0] = System.Convert.ToByte('F');
                    byteWriteArray[1] = System.Convert.ToByte('B');
                    byteWriteArray[2] = System.Convert.ToByte(';');
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }

                if (Message_Seq == 0x03)
                {
                    byteWriteArray[0] = System.Convert.ToByte('F');
                    byteWriteArray[1] = System.Convert.ToByte('T');
                    byteWriteArray[2] = System.Convert.ToByte(';');
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }
            }
        }

        /// <summary>
        /// Decodes ZZ-prefixed replies from the first receiver. A full round sends ZZFA, ZZFB,
        /// ZZMD, ZZME and ZZSW on TRX1 (steps 1 to 5), then moves to TRX2 with step 0x0B, where
        /// PowerSDR_TRX2_Read continues. A '?;' answer moves on to the step that would have
        /// followed.
        /// </summary>
        private int[] PowerSDR_TRX1_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            for (int i = 0; i < Qty_RecBytes; i++)
            {
                if (intMessageOffset >= byteMessageArray.Length) intMessageOffset--;

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;

                // The ZZFA reply is 16 bytes: 11 digits at 4 to 14 and ';' at 15.
                // "ZZFA00014074000;" gives 14074000.
                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                    byteMessageArray[2] == 0x46 && byteMessageArray[3] == 0x41)          // Z Z F A
                {
                  if (byteMessageArray[15] == 0x3B)                               // ';'
                  {
                      int FT_Freq = 0;
                      for (int k = 0; k < 11; k++)
                      {
                          if (byteMessageArray[k + 4] >= '0' && byteMessageArray[k + 4] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 4] & 0x0F);
                      }
                      // Frequency A comes from the first receiver's ZZFA.
                      intRet_Values[0] = FT_Freq;

                      ZZFA_Request = false;
                      boolTrcv_Connected = true;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;
                      // Only the first 12 of the 16 bytes go into Last_Answer.
                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 12);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          Message_Seq = 0x02;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }
                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                    byteMessageArray[2] == 0x46 && byteMessageArray[3] == 0x42)          // Z Z F B
                {
                  if (byteMessageArray[15] == 0x3B)                               // ';'
                  {
                      int FT_Freq = 0;
                      for (int k = 0; k < 11; k++)
                      {
                          if (byteMessageArray[k + 4] >= '0' && byteMessageArray[k + 4] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 4] & 0x0F);
                      }
                      // The first receiver's ZZFB goes into entry 4; the TRX2 replies write the
                      // same entry later in the round.
                      intRet_Values[4] = FT_Freq;

                      boolTrcv_Connected = true;
                      ZZFB_Request = false;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;
                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 12);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          Message_Seq = 0x03;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }
                // Mode replies are 7 bytes with two ASCII digits at 4 and 5. "ZZMD01;" gives code
                // 2, and "ZZMD30;" gives 6.
                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                    byteMessageArray[2] == 0x4D && byteMessageArray[3] == 0x44)          // Z Z M D
                {
                    if (byteMessageArray[6] == 0x3B)                               // ';'
                    {
                        // Switches on the second digit, then tests the first: 00 gives 1, 01 gives
                        // 2, 03 gives 3, 04 gives 7, 05 gives 4, 06 gives 5, 07 gives 0x0F, 09
                        // gives 0x10, 10 gives 0x11, 11 gives 0x12, 12 gives 0x13, 20 gives 0x14,
                        // 30 gives 6, 40 gives 0x15. Other pairs keep the previous mode.
                        int FT_Mod = byteMessageArray[5];
                        switch (FT_Mod) 
                        {
                            case 0x31:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x02;
                                if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x12;    // DIGL
                                break;
                            case 0x32:
                                if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x13;    // DIGU
                                break;
                            case 0x33:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x03;
                                break;
                            case 0x34:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x07;
                                break;
                            case 0x35:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x04;
                                break;
                            case 0x36:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x05;
                                break;
                            case 0x37:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x0F;
                                break;
                            case 0x39:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x10;
                                break;
                            case 0x30:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x01;
                                if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x11;    // DIGL
                                if (byteMessageArray[4] == 0x32)       intRet_Values[1] = 0x14;    // DIGU
                                if (byteMessageArray[4] == 0x33)       intRet_Values[1] = 0x06;    
                                if (byteMessageArray[4] == 0x34)       intRet_Values[1] = 0x15;    
                                break;                               
                        }

                        // This reply clears its flag but does not refill the retry counter or mark
                        // the link connected, so the timer armed by the request keeps running.
                        ZZMD_Request = false;
                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 7);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            // Without a relay, ZZME follows as step 4.
                            Message_Seq = 0x04;
                            COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                        }
                    }
                }
                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                    byteMessageArray[2] == 0x4D && byteMessageArray[3] == 0x45)          // Z Z M E
                {
                  if (byteMessageArray[6] == 0x3B)                               // ';'
                  {
                      int FT_Mod = byteMessageArray[5] & 0xFF;
                      switch (FT_Mod)
                      {
                          case 0x31:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x02;
                              if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x12;    // DIGL
                              break;
                          case 0x32:
                              if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x13;    // DIGU
                              break;
                          case 0x33:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x03;
                              break;
                          case 0x34:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x07;
                              break;
                          case 0x35:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x04;
                              break;
                          case 0x36:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x05;
                              break;
                          case 0x37:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x0F;
                              break;
                          case 0x39:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x10;
                              break;
                          case 0x30:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x01;
                              if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x11;    // DIGL
                              if (byteMessageArray[4] == 0x32)       intRet_Values[1] = 0x14;    // DIGU
                              if (byteMessageArray[4] == 0x33)       intRet_Values[1] = 0x06;
                              if (byteMessageArray[4] == 0x34)       intRet_Values[1] = 0x15;
                              break;
                      }

                      ZZME_Request = false;
                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 7);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          // Step 5 asks ZZSW on TRX1.
                          Message_Seq = 0x05;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }
                // The ZZSW reply is 6 bytes with one digit at 4. On this link '0' sets receive VFO
                // 1 and transmit VFO 0; any other digit leaves both.
                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                  byteMessageArray[2] == 0x53 && byteMessageArray[3] == 0x57)          // Z Z S W
                {
                  if (byteMessageArray[5] == 0x3B)                               // ';'
                  {
                      if (byteMessageArray[4] == 0x30)
                      {
                          intRet_Values[2] = 1;
                          intRet_Values[5] = 0;
                      }

                      boolTrcv_Connected = true;

                      ZZSW_Request = false;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;

                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 6);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          // Step 0x0B sends the round's next request, ZZFA, to TRX2.
                          Message_Seq = 0x0B;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                // A '?;' answer is taken in place of a reply to the pending query. The flag that
                // is still set picks the step that would have followed, and that request goes out
                // at once.
                if (byteMessageArray[0] == 0x3F && byteMessageArray[1] == 0x3B)      // ? ;
                {
                    if (ZZSW_Request == true)
                    {
                        ZZSW_TRX1 = false;
                        ZZSW_TRX2 = true;
                    }
                    boolTrcv_Connected = true;

                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 6);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        // If more than one flag were set, the last test would win. Each handled
                        // reply clears its own flag, so normally only one is set.
                        if (ZZFA_Request == true) { Message_Seq = 0x02; ZZFA_Request = false; }
                        if (ZZFB_Request == true) { Message_Seq = 0x03; ZZFB_Request = false; }
                        if (ZZMD_Request == true) { Message_Seq = 0x04; ZZMD_Request = false; }
                        if (ZZME_Request == true) { Message_Seq = 0x05; ZZME_Request = false; }
                        if (ZZSW_Request == true) { Message_Seq = 0x0B; ZZSW_Request = false; }
                        // If no flag was set, Message_Seq keeps its value and that step is sent
                        // again, unless it is 0.
                        if (Message_Seq >= 0x01) COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                    }
                }

                // ';' ends every ZZ reply and clears the buffer after the tests above.
                if (ReadArray[i] == 0x3B)      // ';'
                {
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                }
            }
            return intRet_Values;
        }

        /// <summary>
        /// Decodes the same ZZ replies from the second receiver and continues the round with steps
        /// 0x0C to 0x0F; the ZZSW reply on this link ends it. Both frequency replies land in entry
        /// 4, and the mode replies overwrite entry 1, which TRX2_Port_Receive does not copy. It
        /// uses the shared buffer and the TRX1 retry counter.
        /// </summary>
        private int[] PowerSDR_TRX2_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            for (int i = 0; i < Qty_RecBytes; i++)
            {
                if (intMessageOffset >= byteMessageArray.Length) intMessageOffset--;

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;

                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                    byteMessageArray[2] == 0x46 && byteMessageArray[3] == 0x41)          // Z Z F A
                {
                  if (byteMessageArray[15] == 0x3B)                               // ';'
                  {
                      int FT_Freq = 0;
                      for (int k = 0; k < 11; k++)
                      {
                          if (byteMessageArray[k + 4] >= '0' && byteMessageArray[k + 4] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 4] & 0x0F);
                      }
                      // The second receiver's VFO A frequency is reported as frequency B.
                      intRet_Values[4] = FT_Freq;

                      boolTrcv_Connected = true;
                      ZZFA_Request = false;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;

                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 12);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          // Step 0x0C asks ZZFB on TRX2.
                          Message_Seq = 0x0C;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                    byteMessageArray[2] == 0x46 && byteMessageArray[3] == 0x42)          // Z Z F B
                {
                  if (byteMessageArray[15] == 0x3B)                               // ';'
                  {
                      int FT_Freq = 0;
                      for (int k = 0; k < 11; k++)
                      {
                          if (byteMessageArray[k + 4] >= '0' && byteMessageArray[k + 4] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 4] & 0x0F);
                      }
                      intRet_Values[4] = FT_Freq;

                      boolTrcv_Connected = true;
                      ZZFB_Request = false;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;

                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 12);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          // Step 0x0D asks ZZMD on TRX2.
                          Message_Seq = 0x0D;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                    byteMessageArray[2] == 0x4D && byteMessageArray[3] == 0x44)          // Z Z M D
                {
                    if (byteMessageArray[6] == 0x3B)                               // ';'
                    {
                        int FT_Mod = byteMessageArray[5];
                        switch (FT_Mod)
                        {
                            case 0x31:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x02;
                                if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x12;    // DIGL
                                break;
                            case 0x32:
                                if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x13;    // DIGU
                                break;
                            case 0x33:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x03;
                                break;
                            case 0x34:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x07;
                                break;
                            case 0x35:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x04;
                                break;
                            case 0x36:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x05;
                                break;
                            case 0x37:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x0F;
                                break;
                            case 0x39:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x10;
                                break;
                            case 0x30:
                                if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x01;
                                if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x11;    // DIGL
                                if (byteMessageArray[4] == 0x32)       intRet_Values[1] = 0x14;    // DIGU
                                if (byteMessageArray[4] == 0x33)       intRet_Values[1] = 0x06;
                                if (byteMessageArray[4] == 0x34)       intRet_Values[1] = 0x15;
                                break;
                        }

                        ZZMD_Request = false;
                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 7);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            // Step 0x0E asks ZZME on TRX2.
                            Message_Seq = 0x0E;
                            COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                        }
                    }
                }

                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                    byteMessageArray[2] == 0x4D && byteMessageArray[3] == 0x45)          // Z Z M E
                {
                  if (byteMessageArray[6] == 0x3B)                               // ';'
                  {
                      int FT_Mod = byteMessageArray[5];
                      switch (FT_Mod)
                      {
                          case 0x31:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x02;
                              if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x12;    // DIGL
                              break;
                          case 0x32:
                              if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x13;    // DIGU
                              break;
                          case 0x33:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x03;
                              break;
                          case 0x34:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x07;
                              break;
                          case 0x35:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x04;
                              break;
                          case 0x36:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x05;
                              break;
                          case 0x37:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x0F;
                              break;
                          case 0x39:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x10;
                              break;
                          case 0x30:
                              if (byteMessageArray[4] == 0x30)       intRet_Values[1] = 0x01;
                              if (byteMessageArray[4] == 0x31)       intRet_Values[1] = 0x11;    // DIGL
                              if (byteMessageArray[4] == 0x32)       intRet_Values[1] = 0x14;    // DIGU
                              if (byteMessageArray[4] == 0x33)       intRet_Values[1] = 0x06;
                              if (byteMessageArray[4] == 0x34)       intRet_Values[1] = 0x15;
                              break;
                      }

                      ZZME_Request = false;
                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 7);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          // Step 0x0F asks ZZSW on TRX2, the last query of the round.
                          Message_Seq = 0x0F;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                if (byteMessageArray[0] == 0x5A && byteMessageArray[1] == 0x5A &&
                    byteMessageArray[2] == 0x53 && byteMessageArray[3] == 0x57)          // Z Z S W
                {
                    if (byteMessageArray[5] == 0x3B)                               // ';'
                    {
                        // On this link '0' selects receive VFO 0 and transmit VFO 1, the reverse
                        // of the TRX1 parser.
                        if (byteMessageArray[4] == 0x30)
                        {
                            intRet_Values[2] = 0;
                            intRet_Values[5] = 1;
                        }

                        boolTrcv_Connected = true;

                        ZZSW_Request = false;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 6);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            // Step 0 after the TRX2 ZZSW reply ends the ten-step round.
                            Message_Seq = 0x00;
                        }
                    }
                }

                // Same fallback as on TRX1, with the TRX2 step numbers. A pending ZZSW leads to
                // step 0, which the test below leaves unsent.
                if (byteMessageArray[0] == 0x3F && byteMessageArray[1] == 0x3B)      // ? ;
                {
                    if (ZZSW_Request == true)
                    {
                        ZZSW_TRX2 = false;
                        ZZSW_TRX1 = true;
                    }
                    boolTrcv_Connected = true;

                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 6);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        if (ZZFA_Request == true) { Message_Seq = 0x0C; ZZFA_Request = false; }
                        if (ZZFB_Request == true) { Message_Seq = 0x0D; ZZFB_Request = false; }
                        if (ZZMD_Request == true) { Message_Seq = 0x0E; ZZMD_Request = false; }
                        if (ZZME_Request == true) { Message_Seq = 0x0F; ZZME_Request = false; }
                        if (ZZSW_Request == true) { Message_Seq = 0x00; ZZSW_Request = false; }
                        if (Message_Seq >= 0x01) COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                    }
                }

                if (ReadArray[i] == 0x3B)      // ';'
                {
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                }
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends a ZZMD mode command or a ZZFA frequency command to the receiver chosen by TRX (1
        /// or 2). COM_Write always passes 1.
        /// </summary>
        private void PowerSDR_Write(int Frequency, int Modulation, int Audio, int TRX)
        {
            // Frequency from 00000 bis 30000000; Modulation from 0 bis 0x10; Audio from 0 bis 0x08
            // 1=LSB; 2=USB; 3=CW; 4=FM; 5=AM; 7=CW-Reverse; 9=FM-Data; 
            Byte[] ByteArray = new Byte[32];
            string strFreq;

            // Modes 1 to 9 except 8 index the two-digit table. Other values fall through to the
            // frequency branch.
            if (Modulation > 0 && Modulation != 0x08 && Modulation < 0x0A)
            {
                ByteArray[0] = System.Convert.ToByte('Z');
                ByteArray[1] = System.Convert.ToByte('Z');
                ByteArray[2] = System.Convert.ToByte('M');
                ByteArray[3] = System.Convert.ToByte('D');
                // Two digits as PowerSDR_TRX1_Read reads them (00 LSB, 01 USB, 03 CW, 05 FM, 06 AM,
                // 30 FSK, 04 CW-R). For example, mode 2 gives "ZZMD01;".
                string strMode = "000103050630040009".Substring(2 * Modulation - 2, 2);
                ByteArray[4] = (byte)strMode[0];
                ByteArray[5] = (byte)strMode[1];
                ByteArray[6] = System.Convert.ToByte(';');
                try
                {
                    if (TRX == 1) TRX1_COM_Port.Write(ByteArray, 0, 7);
                    if (TRX == 2) TRX2_COM_Port.Write(ByteArray, 0, 7);
                }
                catch (Exception) {}
                return;
            }
            if (Frequency > 0)
            {
                // Eleven digits: 14074000 gives ZZFA00014074000; in 16 bytes, the layout the ZZFA
                // reply decoder reads.
                strFreq = Frequency.ToString("D11");

                ByteArray[0] = System.Convert.ToByte('Z');
                ByteArray[1] = System.Convert.ToByte('Z');
                ByteArray[2] = System.Convert.ToByte('F');
                ByteArray[3] = System.Convert.ToByte('A');
                ByteArray[4] = System.Convert.ToByte(strFreq[0]);
                ByteArray[5] = System.Convert.ToByte(strFreq[1]);
                ByteArray[6] = System.Convert.ToByte(strFreq[2]);
                ByteArray[7] = System.Convert.ToByte(strFreq[3]);
                ByteArray[8] = System.Convert.ToByte(strFreq[4]);
                ByteArray[9] = System.Convert.ToByte(strFreq[5]);
                ByteArray[10] = System.Convert.ToByte(strFreq[6]);
                ByteArray[11] = System.Convert.ToByte(strFreq[7]);
                ByteArray[12] = System.Convert.ToByte(strFreq[8]);
                ByteArray[13] = System.Convert.ToByte(strFreq[9]);
                ByteArray[14] = System.Convert.ToByte(strFreq[10]);
                ByteArray[15] = System.Convert.ToByte(';');
                try
                {
                    if (TRX == 1) TRX1_COM_Port.Write(ByteArray, 0, 16);
                    if (TRX == 2) TRX2_COM_Port.Write(ByteArray, 0, 16);
                }
                catch (Exception) {}
                return;
            }
        }

        /// <summary>
        /// Sends one five-byte ZZ query. Steps 1 to 5 and 0x0B to 0x0F select the same five
        /// queries, with the low set going to TRX1 and the high set to TRX2. The TRX1 timer is
        /// armed for both links, and each query's flag is set before writing so that a '?;' answer
        /// can be matched.
        /// </summary>
        private void PowerSDR_Request(int Message_Sq, bool TRX2)
        {
            if (Only_Rec == false)
            { 
                // The port is chosen from the Message_Seq field, which holds the same value as the
                // argument on each call from COM_Request.
                if (Message_Sq == 0x01 || Message_Sq == 0x0B)
                {
                    byteWriteArray[0] = System.Convert.ToByte('Z');        // Z Z
                    byteWriteArray[1] = System.Convert.ToByte('Z');
                    byteWriteArray[2] = System.Convert.ToByte('F');        // F
                    byteWriteArray[3] = System.Convert.ToByte('A');        // A
                    byteWriteArray[4] = System.Convert.ToByte(';');        // ;
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                      ZZFA_Request = true;      

                      // Step 1 writes to TRX1; step 0x0B writes to TRX2.
                      if (Message_Seq == 0x01) TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                      else TRX2_COM_Port.Write(byteWriteArray, 0, 5);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    return;
                }
              
                if (Message_Seq == 0x02 || Message_Sq == 0x0C)
                {
                    byteWriteArray[0] = System.Convert.ToByte('Z');        // Z Z
                    byteWriteArray[1] = System.Convert.ToByte('Z');
                    byteWriteArray[2] = System.Convert.ToByte('F');        // F
                    byteWriteArray[3] = System.Convert.ToByte('B');        // B
                    byteWriteArray[4] = System.Convert.ToByte(';');        // ;
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        ZZFB_Request = true;

                      // Step 2 goes to TRX1; step 0x0C goes to TRX2.
                      if (Message_Seq == 0x02) TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                      else TRX2_COM_Port.Write(byteWriteArray, 0, 5);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    return;
                }

                if (Message_Seq == 0x03 || Message_Sq == 0x0D)
                {
                    byteWriteArray[0] = System.Convert.ToByte('Z');        // Z Z
                    byteWriteArray[1] = System.Convert.ToByte('Z');
                    byteWriteArray[2] = System.Convert.ToByte('M');        // M
                    byteWriteArray[3] = System.Convert.ToByte('D');        // D
                    byteWriteArray[4] = System.Convert.ToByte(';');        // ;
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        ZZMD_Request = true;

                      if (Message_Seq == 0x03) TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                      else TRX2_COM_Port.Write(byteWriteArray, 0, 5);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    return;
                }

                if (Message_Sq == 0x04 || Message_Sq == 0x0E)
                {
                    byteWriteArray[0] = System.Convert.ToByte('Z');        // Z Z
                    byteWriteArray[1] = System.Convert.ToByte('Z');
                    byteWriteArray[2] = System.Convert.ToByte('M');        // M
                    byteWriteArray[3] = System.Convert.ToByte('E');        // E
                    byteWriteArray[4] = System.Convert.ToByte(';');        // ;
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        ZZME_Request = true;

                      if (Message_Seq == 0x04) TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                      else TRX2_COM_Port.Write(byteWriteArray, 0, 5);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    return;
                }

                if (Message_Sq == 0x05 || Message_Sq == 0x0F)
                {
                    byteWriteArray[0] = System.Convert.ToByte('Z');        // Z Z
                    byteWriteArray[1] = System.Convert.ToByte('Z');
                    byteWriteArray[2] = System.Convert.ToByte('S');        // S
                    byteWriteArray[3] = System.Convert.ToByte('W');        // W
                    byteWriteArray[4] = System.Convert.ToByte(';');        // ;
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        ZZSW_Request = true;

                        // Step 5 goes to TRX1; step 0x0F goes to TRX2.
                        if (Message_Seq == 0x05) TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                        else TRX2_COM_Port.Write(byteWriteArray, 0, 5);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    return;
                }
            }
        }

        /// <summary>
        /// Decodes '@'-prefixed ASCII replies that end in CR. The round is RMM, RSM, AF, BF and
        /// then KV, whose reply ends it. Both mode replies write entry 1, so the RSM value replaces
        /// the RMM value.
        /// </summary>
        private int[] TT565_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            for (int i = 0; i < Qty_RecBytes; i++)
            {
                if (intMessageOffset >= byteMessageArray.Length) intMessageOffset--;

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;

                // The mode reply is 6 bytes: mode digit at 4, CR at 5.
                if (byteMessageArray[0] == 0x40 && byteMessageArray[1] == 0x52 &&
                    byteMessageArray[2] == 0x4D && byteMessageArray[3] == 0x4D)          // @ R M M
                {
                  if (byteMessageArray[5] == 0x0D)                               // CR
                  {
                      // Digits '0' to '6' map to codes 2, 1, 7, 3, 5, 4, 6. Other digits keep the
                      // previous mode.
                      switch (byteMessageArray[4] & 0xFF)
                      {
                          case 0x30: intRet_Values[1] = 0x02; break;      // USB
                          case 0x31: intRet_Values[1] = 0x01; break;      // LSB
                          case 0x32: intRet_Values[1] = 0x07; break;      // CW-NAR
                          case 0x33: intRet_Values[1] = 0x03; break;      // CW
                          case 0x34: intRet_Values[1] = 0x05; break;      // AM
                          case 0x35: intRet_Values[1] = 0x04; break;      // FM
                          case 0x36: intRet_Values[1] = 0x06; break;      // DIG
                      }

                      boolTrcv_Connected = true;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;

                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 6);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          // Without a relay, ?RSM follows as step 2.
                          Message_Seq = 0x02;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                if (byteMessageArray[0] == 0x40 && byteMessageArray[1] == 0x52 &&
                    byteMessageArray[2] == 0x53 && byteMessageArray[3] == 0x4D)          // @ R S M
                {
                  if (byteMessageArray[5] == 0x0D)                               // CR
                  {
                      switch (byteMessageArray[4] & 0xFF)
                      {
                          case 0x30: intRet_Values[1] = 0x02; break;      // USB
                          case 0x31: intRet_Values[1] = 0x01; break;      // LSB
                          case 0x32: intRet_Values[1] = 0x07; break;      // CW-NAR
                          case 0x33: intRet_Values[1] = 0x03; break;      // CW
                          case 0x34: intRet_Values[1] = 0x05; break;      // AM
                          case 0x35: intRet_Values[1] = 0x04; break;      // FM
                          case 0x36: intRet_Values[1] = 0x06; break;      // DIG
                      }

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;

                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 6);
                      boolTrcv_Connected = true;

                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          Message_Seq = 0x03;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                // Frequency replies have no fixed length, so this test waits until the latest byte
                // is a CR.
                if (byteMessageArray[0] == 0x40 && byteMessageArray[1] == 0x41 &&
                  byteMessageArray[2] == 0x46 && byteMessageArray[intMessageOffset - 1] == 0x0D)          // @ A F
                {
                  // Only 11- or 12-byte messages, with 7 or 8 digits after "@AF", are read.
                  // "@AF14074000" followed by CR is 12 bytes and gives 14074000.
                  if (intMessageOffset == 11 || intMessageOffset == 12)
                  {
                      int FT_Freq = 0;
                      int j;
                      if (intMessageOffset == 11) j = 7; else j = 8;
                      for (int k = 0; k < j; k++)
                      {
                          if (byteMessageArray[3 + k] >= '0' && byteMessageArray[3 + k] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[3 + k] & 0x0F);
                      }
                      intRet_Values[0] = FT_Freq;

                      COM_TRX1_Timeout.Enabled = false;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                      boolTrcv_Connected = true;

                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          // Step 4 asks ?BF for frequency B.
                          Message_Seq = 0x04;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                if (byteMessageArray[0] == 0x40 && byteMessageArray[1] == 0x42 &&
                    byteMessageArray[2] == 0x46 && byteMessageArray[intMessageOffset - 1] == 0x0D)          // @ B F
                {
                  if (intMessageOffset == 11 || intMessageOffset == 12)
                  {
                      int FT_Freq = 0;
                      int j;
                      if (intMessageOffset == 11) j = 7; else j = 8;
                      for (int k = 0; k < j; k++)
                      {
                          if (byteMessageArray[3 + k] >= '0' && byteMessageArray[3 + k] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[3 + k] & 0x0F);
                      }
                      intRet_Values[4] = FT_Freq;

                      COM_TRX1_Timeout.Enabled = false;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                      boolTrcv_Connected = true;

                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          Message_Seq = 0x05;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                // The KV reply is 7 bytes, with letters at 3 to 5 and CR at 6. Index 5 gives the
                // TX VFO, where B means 1.
                if (byteMessageArray[0] == 0x40 && byteMessageArray[1] == 0x4B &&
                    byteMessageArray[2] == 0x56 && byteMessageArray[6] == 0x0D)          // @ K V
                {
                    intRet_Values[5] = 0;
                    if (byteMessageArray[5] == 0x41) intRet_Values[5] = 0;      // TRX = A
                    if (byteMessageArray[5] == 0x42) intRet_Values[5] = 1;      // TRX = B
                    // With 'N' at index 5, the letter at index 3 decides instead.
                    if (byteMessageArray[5] == 0x4E)                            // TRX = Nar
                    {
                        if (byteMessageArray[3] == 0x41) intRet_Values[5] = 0;
                        if (byteMessageArray[3] == 0x42) intRet_Values[5] = 1;
                    }

                    COM_TRX1_Timeout.Enabled = false;

                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 7);
                    boolTrcv_Connected = true;

                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0;
                    }
                }
                // CR ends each reply and clears the buffer after the tests above.
                if (ReadArray[i] == 0x0D)      // CR
                {
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                }
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends a main-mode command or a frequency command. Write errors are dropped.
        /// </summary>
        private void TT565_Write(int Frequency, int Modulation, int Audio, string CW)
        {
            // Frequency from 00000 bis 30000000; Modulation from 0 bis 0x10;
            Byte[] ByteArray = new Byte[32];

            if (Modulation > 0)
            {
                ByteArray[0] = System.Convert.ToByte('@');
                ByteArray[1] = System.Convert.ToByte('R');
                ByteArray[2] = System.Convert.ToByte('M');
                ByteArray[3] = System.Convert.ToByte('M');

                // Codes 1 to 7 map to the digits the reader decodes in reverse, so 2 sends '0'.
                // Other codes leave a zero byte at index 4.
                switch (Modulation)
                {
                    case 0x01: ByteArray[4] = 0x31; break;
                    case 0x02: ByteArray[4] = 0x30; break;
                    case 0x03: ByteArray[4] = 0x33; break;
                    case 0x04: ByteArray[4] = 0x35; break;
                    case 0x05: ByteArray[4] = 0x34; break;
                    case 0x06: ByteArray[4] = 0x36; break;
                    case 0x07: ByteArray[4] = 0x32; break;
                }

                ByteArray[5] = System.Convert.ToByte(0x0D);
                try { TRX1_COM_Port.Write(ByteArray, 0, 6); }
                catch (Exception) {}
                return;
            }
            if (Modulation > 0)
            {
                ByteArray[0] = System.Convert.ToByte('@');
                ByteArray[1] = System.Convert.ToByte('R');
                ByteArray[2] = System.Convert.ToByte('S');
                ByteArray[3] = System.Convert.ToByte('M');

                switch (Modulation)
                {
                    case 0x01: ByteArray[4] = 0x31; break;
                    case 0x02: ByteArray[4] = 0x30; break;
                    case 0x03: ByteArray[4] = 0x33; break;
                    case 0x04: ByteArray[4] = 0x35; break;
                    case 0x05: ByteArray[4] = 0x34; break;
                    case 0x06: ByteArray[4] = 0x36; break;
                    case 0x07: ByteArray[4] = 0x32; break;
                }

                ByteArray[5] = System.Convert.ToByte(0x0D);
                try { TRX1_COM_Port.Write(ByteArray, 0, 6); }
                catch (Exception) {}
                return;
            }

            if (Frequency > 0)
            {
                ByteArray[0] = System.Convert.ToByte('@');
                ByteArray[1] = System.Convert.ToByte('A');
                ByteArray[2] = System.Convert.ToByte('F');
                string FreqString = " ";

                // Below 10 MHz the frequency is seven digits in 11 bytes; from 10 MHz up it is
                // eight digits in 12 bytes. For example, 7074000 gives @AF7074000 followed by ';'.
                if (Frequency < 10000000)
                {
                    FreqString = Frequency.ToString("D7");
                    ByteArray[3] = System.Convert.ToByte(FreqString[0]);      // 1
                    ByteArray[4] = System.Convert.ToByte(FreqString[1]);      // 2
                    ByteArray[5] = System.Convert.ToByte(FreqString[2]);      // 3
                    ByteArray[6] = System.Convert.ToByte(FreqString[3]);      // 4
                    ByteArray[7] = System.Convert.ToByte(FreqString[4]);      // 5
                    ByteArray[8] = System.Convert.ToByte(FreqString[5]);      // 6
                    ByteArray[9] = System.Convert.ToByte(FreqString[6]);      // 7
                    ByteArray[10] = System.Convert.ToByte(';');                // 8.

                    try { TRX1_COM_Port.Write(ByteArray, 0, 11); }
                    catch (Exception) {}
                    return;
                }

                if (Frequency >= 10000000)
                {
                    FreqString = Frequency.ToString("D8");
                    ByteArray[3] = System.Convert.ToByte(FreqString[0]);      // 1
                    ByteArray[4] = System.Convert.ToByte(FreqString[1]);      // 2
                    ByteArray[5] = System.Convert.ToByte(FreqString[2]);      // 3
                    ByteArray[6] = System.Convert.ToByte(FreqString[3]);      // 4
                    ByteArray[7] = System.Convert.ToByte(FreqString[4]);      // 5
                    ByteArray[8] = System.Convert.ToByte(FreqString[5]);      // 6
                    ByteArray[9] = System.Convert.ToByte(FreqString[6]);      // 7
                    ByteArray[10] = System.Convert.ToByte(FreqString[7]);      // 8
                    ByteArray[11] = System.Convert.ToByte(';');                // 9.

                    try { TRX1_COM_Port.Write(ByteArray, 0, 12); }
                    catch (Exception) {}
                    return;
                }
                return;
            }
        }

        /// <summary>
        /// Steps 1 to 5 send ?RMM, ?RSM, ?AF, ?BF and ?KV, each ended by CR.
        /// </summary>
        private void TT565_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            {
                if (Message_Sq == 0x01)
                {
                    byteWriteArray[0] = System.Convert.ToByte('?');
                    byteWriteArray[1] = System.Convert.ToByte('R');
                    byteWriteArray[2] = System.Convert.ToByte('M');
                    byteWriteArray[3] = System.Convert.ToByte('M');
                    byteWriteArray[4] = System.Convert.ToByte(0x0D);
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                    }
                    catch (Exception) {}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    return;
                }
                if (Message_Sq == 0x02)
                {
                    byteWriteArray[0] = System.Convert.ToByte('?');
                    byteWriteArray[1] = System.Convert.ToByte('R');
                    byteWriteArray[2] = System.Convert.ToByte('S');
                    byteWriteArray[3] = System.Convert.ToByte('M');
                    byteWriteArray[4] = System.Convert.ToByte(0x0D);
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                    }
                    catch (Exception) {}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    return;
                }
                // Step 3 arms the timer both before and after the write.
                if (Message_Sq == 0x03)
                {
                    byteWriteArray[0] = System.Convert.ToByte('?');
                    byteWriteArray[1] = System.Convert.ToByte('A');
                    byteWriteArray[2] = System.Convert.ToByte('F');
                    byteWriteArray[3] = System.Convert.ToByte(0x0D);
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 4);
                    }
                    catch (Exception) {}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 4);

                    COM_TRX1_Timeout.Enabled = true;
                    return;
                }
                if (Message_Sq == 0x04)
                {
                    byteWriteArray[0] = System.Convert.ToByte('?');
                    byteWriteArray[1] = System.Convert.ToByte('B');
                    byteWriteArray[2] = System.Convert.ToByte('F');
                    byteWriteArray[3] = System.Convert.ToByte(0x0D);
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 4);
                    }
                    catch (Exception) {}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 4);
                    return;
                }
                if (Message_Sq == 0x05)
                {
                    byteWriteArray[0] = System.Convert.ToByte('?');
                    byteWriteArray[1] = System.Convert.ToByte('K');
                    byteWriteArray[2] = System.Convert.ToByte('V');
                    byteWriteArray[3] = System.Convert.ToByte(0x0D);
                    try
                    {
                        Thread.Sleep(20);
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 4);
                    }
                    catch (Exception) {}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 4);
                    return;
                }
            }
        }

        /// <summary>
        /// Decodes the five-byte binary answer to the status query: four BCD frequency bytes and a
        /// mode byte. Decoding happens only while intMessageRequest is 5 and the buffer holds
        /// exactly five bytes after this event's bytes are appended.
        /// </summary>
        private int[] FT817_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            // While an answer is awaited, each call counts toward a limit. After more than five
            // events without a decode, the wait is dropped and both port buffers are flushed.
            if (intMessageRequest > 0)
            {
                intMessageTimeout++;
                if (intMessageTimeout > 5 || (intMessageRequest == 0 && Qty_RecBytes != 0))
                {
                    intMessageRequest = 0;
                    intMessageTimeout = 0;
                    intMessageOffset = 0;

                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);

                    try
                    {
                        TRX1_COM_Port.DiscardInBuffer();
                        TRX1_COM_Port.DiscardOutBuffer();
                    }
                    catch (Exception) {}
                }
            }

            for (int i = 0; i < Qty_RecBytes; i++)
            {
                // Overflowing the 40-byte buffer drops the partial answer and the pending wait.
                if (intMessageOffset >= byteMessageArray.Length)
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0; }
                    intMessageRequest = 0;
                    return intRet_Values;
                }

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;
            }
            // The test runs once, after the loop, so an answer that arrives together with extra
            // bytes leaves the count above 5 and is not decoded.
            if (intMessageRequest == 0x05 && intMessageOffset == 5)
            {
                // Packs the four bytes big-endian, two BCD digits per byte.
                int FT_Data = (byteMessageArray[0] << 24) + (byteMessageArray[1] << 16) + (byteMessageArray[2] << 8) + byteMessageArray[3];
                // Each nibble is one decimal digit, from hundreds of MHz down to tens of Hz once
                // the result is multiplied by 10. For example, 01 40 74 00 gives 1407400, which
                // times 10 is 14074000 Hz.
                long FT_Freq = (FT_Data & 0xF0000000) >> 28;
                FT_Freq *= 10000000;
                FT_Freq += ((FT_Data & 0x0F000000) >> 24) * 1000000;
                FT_Freq += ((FT_Data & 0x00F00000) >> 20) * 100000;
                FT_Freq += ((FT_Data & 0x000F0000) >> 16) * 10000;
                FT_Freq += ((FT_Data & 0x0000F000) >> 12) * 1000;
                FT_Freq += ((FT_Data & 0x00000F00) >> 8) * 100;
                FT_Freq += ((FT_Data & 0x000000F0) >> 4) * 10;
                FT_Freq += FT_Data & 0x0000000F;
                FT_Freq *= 10;

                intRet_Values[0] = (int)FT_Freq;

                // Mode byte mapping: 00 to 1, 01 to 2, 02 to 3, 03 to 7, 04 to 5, 06 to 0x0E, 08
                // to 4, 0A to 6, 0C to 8. Any other value sets 0.
                int FT_Mod = byteMessageArray[4];

                switch (FT_Mod)
                {
                    case 0x00: intRet_Values[1] = 0x01; break; 
                    case 0x01: intRet_Values[1] = 0x02; break;  
                    case 0x02: intRet_Values[1] = 0x03; break;  
                    case 0x03: intRet_Values[1] = 0x07; break;  
                    case 0x04: intRet_Values[1] = 0x05; break;  
                    case 0x06: intRet_Values[1] = 0x0E; break;
                    case 0x08: intRet_Values[1] = 0x04; break;
                    case 0x0A: intRet_Values[1] = 0x06; break;
                    case 0x0C: intRet_Values[1] = 0x08; break;
                    default: intRet_Values[1] = 0x00; break;
                }

                COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                COM_TRX1_Timeout.Enabled = false;

                Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                boolTrcv_Connected = true;
                if (RCP1A_COM_Port_Initialized == false)
                {
                    // One answer completes the round.
                    Message_Seq = 0x00;
                }
                // Buffer and wait are reset, so the next answer starts at offset 0.
                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                intMessageRequest = 0;
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends a five-byte binary command: a mode (opcode 07) if one is given, else a frequency
        /// (opcode 01).
        /// </summary>
        private void FT817_Write(int Frequency, int Modulation, int Audio)
        {
            // Frequency from 00000 bis 30000000; Modulation from 0 bis 0x08;
            Byte[] ByteArray = new Byte[14];

            // Modes 1 to 8 use the reverse of the reader's mapping, so 4 sends 08.
            if (Modulation > 0 && Modulation <= 0x08)
            {
                Byte ModVal = 0;

                switch (Modulation)
                {
                    case 1: ModVal = 0x00; break;
                    case 2: ModVal = 0x01; break;
                    case 3: ModVal = 0x02; break;
                    case 4: ModVal = 0x08; break;
                    case 5: ModVal = 0x04; break;
                    case 6: ModVal = 0x0A; break;
                    case 7: ModVal = 0x03; break;
                    case 8: ModVal = 0x0C; break;
                    default: ModVal = 0x63; break;
                }

                ByteArray[0] = ModVal;
                ByteArray[1] = 0x00;
                ByteArray[2] = 0x00;
                ByteArray[3] = 0x00;
                // The mode value goes in the first byte, bytes 1 to 3 are zero, and opcode 07 is
                // last.
                ByteArray[4] = 0x07;
                try 
                { 
                    TRX1_COM_Port.Write(ByteArray, 0, 5); 
                }
                catch (Exception){}
                return;
            }

            if (Frequency > 0)
            {
                // Digits 2 to 9 of the 11-digit string are the 10 Hz units. 14074000 gives
                // "00014074000", bytes 01 40 74 00 and opcode 01, the layout FT817_Read decodes.
                String strFreq = Frequency.ToString("D11");

                ByteArray[0] = System.Convert.ToByte((strFreq[2] & 0x0F) << 4);
                ByteArray[0] = System.Convert.ToByte((strFreq[3] & 0x0F) | ByteArray[0]);
                ByteArray[1] = System.Convert.ToByte((strFreq[4] & 0x0F) << 4);
                ByteArray[1] = System.Convert.ToByte((strFreq[5] & 0x0F) | ByteArray[1]);
                ByteArray[2] = System.Convert.ToByte((strFreq[6] & 0x0F) << 4);
                ByteArray[2] = System.Convert.ToByte((strFreq[7] & 0x0F) | ByteArray[2]);
                ByteArray[3] = System.Convert.ToByte((strFreq[8] & 0x0F) << 4);
                ByteArray[3] = System.Convert.ToByte((strFreq[9] & 0x0F) | ByteArray[3]);
                ByteArray[4] = 0x01;
                try 
                { 
                    TRX1_COM_Port.Write(ByteArray, 0, 5); 
                }
                catch (Exception){}
                return;
            }
        }

        /// <summary>
        /// Sends the status query 00 00 00 00 03 and sets intMessageRequest to 5 so that FT817_Read
        /// waits for the five-byte answer.
        /// </summary>
        private void FT817_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            { 
                if (Message_Sq == 0x01)
                {
                    byteWriteArray[0] = System.Convert.ToByte(0x00);
                    byteWriteArray[1] = System.Convert.ToByte(0x00);
                    byteWriteArray[2] = System.Convert.ToByte(0x00);
                    byteWriteArray[3] = System.Convert.ToByte(0x00);
                    byteWriteArray[4] = System.Convert.ToByte(0x03);
                    try
                    {
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                        // Offset and timeout are reset after a successful write, so each answer is
                        // counted from zero.
                        intMessageRequest = 5;
                        intMessageOffset = 0;
                        intMessageTimeout = 0;
                    }
                    catch (Exception){ intMessageRequest = 0; }
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    // Armed even after a failed write, so the tick resends the query.
                    COM_TRX1_Timeout.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same decoding as FT817_Read, for parser code 6.
        /// </summary>
        private int[] FT847_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            // While the answer is awaited, more than five events without a decode drop the wait
            // and flush both port buffers.
            if (intMessageRequest > 0)
            {
                intMessageTimeout++;
                if (intMessageTimeout > 5 || (intMessageRequest == 0 && Qty_RecBytes != 0))
                {
                    intMessageRequest = 0;
                    intMessageTimeout = 0;
                    intMessageOffset = 0;

                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);

                    try
                    {
                        TRX1_COM_Port.DiscardInBuffer();
                        TRX1_COM_Port.DiscardOutBuffer();
                    }
                    catch (Exception) {}
                }
            }

            for (int i = 0; i < Qty_RecBytes; i++)
            {
                if (intMessageOffset >= byteMessageArray.Length)
                {
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                    intMessageRequest = 0;
                    return intRet_Values;
                }

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;
            }
            // Same layout as FT817_Read: 01 40 74 00 with mode 01 gives 14074000 Hz and code 2.
            if (intMessageRequest == 0x05 && intMessageOffset == 5)
            {
                int FT_Data = (byteMessageArray[0] << 24) + (byteMessageArray[1] << 16) + (byteMessageArray[2] << 8) + byteMessageArray[3];
                long FT_Freq = (FT_Data & 0xF0000000) >> 28;
                FT_Freq *= 10000000;
                FT_Freq += ((FT_Data & 0x0F000000) >> 24) * 1000000;
                FT_Freq += ((FT_Data & 0x00F00000) >> 20) * 100000;
                FT_Freq += ((FT_Data & 0x000F0000) >> 16) * 10000;
                FT_Freq += ((FT_Data & 0x0000F000) >> 12) * 1000;
                FT_Freq += ((FT_Data & 0x00000F00) >> 8) * 100;
                FT_Freq += ((FT_Data & 0x000000F0) >> 4) * 10;
                FT_Freq += FT_Data & 0x0000000F;
                FT_Freq *= 10;

                intRet_Values[0] = (int)FT_Freq;

                int FT_Mod = byteMessageArray[4];

                switch (FT_Mod)
                {
                    case 0x00: intRet_Values[1] = 0x01; break;
                    case 0x01: intRet_Values[1] = 0x02; break;
                    case 0x02: intRet_Values[1] = 0x03; break;
                    case 0x03: intRet_Values[1] = 0x07; break;
                    case 0x04: intRet_Values[1] = 0x05; break;
                    case 0x06: intRet_Values[1] = 0x0E; break;
                    case 0x08: intRet_Values[1] = 0x04; break;
                    case 0x0A: intRet_Values[1] = 0x06; break;
                    case 0x0C: intRet_Values[1] = 0x08; break;
                    default: intRet_Values[1] = 0x00; break;
                }

                COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                COM_TRX1_Timeout.Enabled = false;

                Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                boolTrcv_Connected = true;
                if (RCP1A_COM_Port_Initialized == false)
                {
                    Message_Seq = 0x00;
                }
                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                intMessageRequest = 0;
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends the same commands as FT817_Write. While the link is not connected, each call first
        /// sends 00 00 00 00 00.
        /// </summary>
        private void FT847_Write(int Frequency, int Modulation, int Audio)
        {
            // Frequency from 00000 bis 30000000; Modulation from 0 bis 0x08;
            Byte[] ByteArray = new Byte[14];

            // Tested on every call, so until a reply has arrived each command is preceded by this
            // frame.
            if (Boolean.Equals(boolTrcv_Connected, false))
            {
                ByteArray[0] = 0x00;
                ByteArray[1] = 0x00;
                ByteArray[2] = 0x00;
                ByteArray[3] = 0x00;
                ByteArray[4] = 0x00;
                try { TRX1_COM_Port.Write(ByteArray, 0, 5); }
                catch (Exception){}
            }
            if (Modulation > 0 && Modulation <= 0x08)
            {
                Byte ModVal = 0;

                switch (Modulation)
                {
                    case 1: ModVal = 0x00; break;
                    case 2: ModVal = 0x01; break;
                    case 3: ModVal = 0x02; break;
                    case 4: ModVal = 0x08; break;
                    case 5: ModVal = 0x04; break;
                    case 6: ModVal = 0x0A; break;
                    case 7: ModVal = 0x03; break;
                    case 8: ModVal = 0x0C; break;
                    default: ModVal = 0x63; break;
                }

                ByteArray[0] = ModVal;
                ByteArray[1] = 0x00;
                ByteArray[2] = 0x00;
                ByteArray[3] = 0x00;
                ByteArray[4] = 0x07;
                try 
                { 
                   TRX1_COM_Port.Write(ByteArray, 0, 5); 
                }
                catch (Exception){}
                return;
            }

            if (Frequency > 0)
            {
                string strFreq = Frequency.ToString("D11");

                ByteArray[0] = System.Convert.ToByte((strFreq[2] & 0x0F) << 4);
                ByteArray[0] = System.Convert.ToByte((strFreq[3] & 0x0F) | ByteArray[0]);
                ByteArray[1] = System.Convert.ToByte((strFreq[4] & 0x0F) << 4);
                ByteArray[1] = System.Convert.ToByte((strFreq[5] & 0x0F) | ByteArray[1]);
                ByteArray[2] = System.Convert.ToByte((strFreq[6] & 0x0F) << 4);
                ByteArray[2] = System.Convert.ToByte((strFreq[7] & 0x0F) | ByteArray[2]);
                ByteArray[3] = System.Convert.ToByte((strFreq[8] & 0x0F) << 4);
                ByteArray[3] = System.Convert.ToByte((strFreq[9] & 0x0F) | ByteArray[3]);
                ByteArray[4] = 0x01;
                try 
                { 
                    TRX1_COM_Port.Write(ByteArray, 0, 5);
                }
                catch (Exception){}
                return;
            }
        }

        /// <summary>
        /// Same status query as FT817_Request.
        /// </summary>
        private void FT847_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            {
                if (Message_Sq == 0x01)
                {
                    byteWriteArray[0] = System.Convert.ToByte(0x00);
                    byteWriteArray[1] = System.Convert.ToByte(0x00);
                    byteWriteArray[2] = System.Convert.ToByte(0x00);
                    byteWriteArray[3] = System.Convert.ToByte(0x00);
                    byteWriteArray[4] = System.Convert.ToByte(0x03);
                    try
                    {
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                        // The five-byte answer is awaited only when the write succeeded; a failed
                        // write clears the wait.
                        intMessageRequest = 5;
                        intMessageOffset = 0;
                        intMessageTimeout = 0;
                    }
                    catch (Exception){ intMessageRequest = 0; }
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    COM_TRX1_Timeout.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Decodes ASCII replies ended by ';' in a three-step round: IF for frequency A and mode,
        /// FB for frequency B, FT for the transmit VFO.
        /// </summary>
        private int[] FT991_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            int i;
            Int32 FT_Freq;

            for (i = 0; i < Qty_RecBytes; i++)
            {
                if (intMessageOffset >= byteMessageArray.Length) intMessageOffset--;

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;

                // The IF reply is 28 bytes: nine digits at 5 to 13, the mode character at 21, and
                // ';' at 27.
                if (byteMessageArray[0] == 0x49 && byteMessageArray[1] == 0x46)      // I, F
                {
                  if (byteMessageArray[27] == 0x3B)                               // ';'
                  {
                      FT_Freq = 0;

                      for (int k = 0; k < 9; k++)
                      {
                          if (byteMessageArray[k + 5] >= '0' && byteMessageArray[k + 5] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 5] & 0x0F);
                      }
                      intRet_Values[0] = FT_Freq;

                      // '1' to '9' map to 1 to 9 and 'A' to 'C' to 10 to 12. Other characters keep
                      // the previous mode.
                      switch (byteMessageArray[21])
                      {
                          case 0x31: intRet_Values[1] = 1; break;
                          case 0x32: intRet_Values[1] = 2; break;
                          case 0x33: intRet_Values[1] = 3; break;
                          case 0x34: intRet_Values[1] = 4; break;
                          case 0x35: intRet_Values[1] = 5; break;
                          case 0x36: intRet_Values[1] = 6; break;
                          case 0x37: intRet_Values[1] = 7; break;
                          case 0x38: intRet_Values[1] = 8; break;
                          case 0x39: intRet_Values[1] = 9; break;
                          case 0x41: intRet_Values[1] = 10; break;
                          case 0x42: intRet_Values[1] = 11; break;
                          case 0x43: intRet_Values[1] = 12; break;
                      }

                      boolTrcv_Connected = true;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;

                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 28);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          // Without a relay, FB follows as step 2.
                          Message_Seq = 0x02;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x42)      // F, B
                {
                  // The FB reply is 12 bytes with 9 digits at 2..10. For example, "FB014074000;"
                  // gives 14074000.
                  if (byteMessageArray[11] == 0x3B)                               // ';'
                  {
                      FT_Freq = 0;

                      for (int k = 0; k < 9; k++)
                      {
                          if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                      }
                      intRet_Values[4] = FT_Freq;

                      boolTrcv_Connected = true;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;

                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 12);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          Message_Seq = 0x03;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                // The FT reply is 4 bytes; '1' at index 2 means TX on VFO B.
                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x54)      // F, T
                {
                    if (byteMessageArray[3] == 0x3B)                     // ';'
                    {
                        if (byteMessageArray[2] == 0x31) intRet_Values[5] = 1; else intRet_Values[5] = 0;
                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 4);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            Message_Seq = 0;
                        }
                    }
                }

                // ';' clears the buffer after the reply tests have run.
                if (ReadArray[i] == 0x3B)
                {
                    intMessageOffset = 0;
                    for (int j = 0; j < byteMessageArray.Length; j++) { byteMessageArray[j] = 0; }
                }
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends MD with two mode characters, else FA with nine frequency digits.
        /// </summary>
        private void FT991_Write(int Frequency, int Modulation, int Audio, string CW)
        {
            // Frequency from 00000 bis 30000000; Modulation from 0 bis 0x10; Audio from 0 bis 0x08
            // 1=LSB; 2=USB; 3=CW; 4=FM; 5=AM; 7=CW-Reverse; 9=FM-Data; B=DIGL; C=DIGU
            Byte[] ByteArray = new Byte[32];
            string strFreq;

            if (Modulation > 0)
            {
                // Two digits, so 3 gives "MD03;". Codes 10 to 12 are replaced below by 0A to 0C,
                // matching the reader.
                string strMod = Modulation.ToString("D2");

                ByteArray[0] = System.Convert.ToByte('M');
                ByteArray[1] = System.Convert.ToByte('D');
                ByteArray[2] = System.Convert.ToByte(strMod[0]);
                ByteArray[3] = System.Convert.ToByte(strMod[1]);
                ByteArray[4] = System.Convert.ToByte(';');

                if (Modulation == 10)
                {
                    ByteArray[2] = 0x30; ByteArray[3] = 0x41;
                }
                if (Modulation == 11)
                {
                    ByteArray[2] = 0x30; ByteArray[3] = 0x42;
                }
                if (Modulation == 12)
                {
                    ByteArray[2] = 0x30; ByteArray[3] = 0x43;
                }
              
                try 
                { 
                    TRX1_COM_Port.Write(ByteArray, 0, 5); 
                }
                catch (Exception) { }
                return;
            }

            if (Frequency > 0)
            {
                // Nine digits: 14074000 gives FA014074000; in 12 bytes, the same layout as the FB
                // reply.
                strFreq = Frequency.ToString("D9");

                ByteArray[0] = System.Convert.ToByte('F');
                ByteArray[1] = System.Convert.ToByte('A');
                ByteArray[2] = System.Convert.ToByte(strFreq[0]);
                ByteArray[3] = System.Convert.ToByte(strFreq[1]);
                ByteArray[4] = System.Convert.ToByte(strFreq[2]);
                ByteArray[5] = System.Convert.ToByte(strFreq[3]);
                ByteArray[6] = System.Convert.ToByte(strFreq[4]);
                ByteArray[7] = System.Convert.ToByte(strFreq[5]);
                ByteArray[8] = System.Convert.ToByte(strFreq[6]);
                ByteArray[9] = System.Convert.ToByte(strFreq[7]);
                ByteArray[10] = System.Convert.ToByte(strFreq[8]);
                ByteArray[11] = System.Convert.ToByte(';');
              
                try 
                { 
                    TRX1_COM_Port.Write(ByteArray, 0, 12); 
                }
                catch (Exception){}
                return;
            }
        }

        /// <summary>
        /// Steps 1 to 3 send IF;, FB; and FT;.
        /// </summary>
        private void FT991_Request(int Message_Sq)
        {
          if (Only_Rec == false)
          { 
              if (Message_Sq == 0x01)
              {
                  byteWriteArray[0] = System.Convert.ToByte('I');     // I
                  byteWriteArray[1] = System.Convert.ToByte('F');     // F
                  byteWriteArray[2] = System.Convert.ToByte(';');     // ;
                  try 
                  { 
                    Thread.Sleep(20);
                    COM_TRX1_Timeout.Enabled = true;
                    TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                  }
                  catch (Exception){}
                  Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                  return;
              }
              if (Message_Sq == 0x02)
              {
                  byteWriteArray[0] = System.Convert.ToByte('F');     // F
                  byteWriteArray[1] = System.Convert.ToByte('B');     // B
                  byteWriteArray[2] = System.Convert.ToByte(';');     // ;
                  try 
                  { 
                    Thread.Sleep(20);
                    COM_TRX1_Timeout.Enabled = true;
                    TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                  }
                  catch (Exception){}
                  Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                  return;
              }
              if (Message_Sq == 0x03)
              {
                  byteWriteArray[0] = System.Convert.ToByte('F');     // F
                  byteWriteArray[1] = System.Convert.ToByte('T');     // T
                  byteWriteArray[2] = System.Convert.ToByte(';');     // ;
                  try 
                  { 
                    Thread.Sleep(20);
                    COM_TRX1_Timeout.Enabled = true;
                    TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                  }
                  catch (Exception){}
                  Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                  return;
              }
          }
        }

        /// <summary>
        /// Collects binary status replies whose length depends on which query is pending: 28 bytes
        /// for 03 10, 6 for 01 FA, 14 for 02 10. A reply is decoded only when its flag is set and
        /// the count is exactly that length.
        /// </summary>
        private int[] FT920_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            // Bytes are appended without a length test. The buffer is emptied after each decoded
            // reply and by each request or command sent from this class.
            for (int i = 0; i < Qty_RecBytes; i++)
            {
                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;
            }

            if (Boolean.Equals(Yaesu_0310Request, true) && intMessageOffset == 28)      // 03 10 Read Status-Flags, Freqs
            {
              Yaesu_0310Request = false;

              COM_TRX1_Timeout.Enabled = false;

              // A 28-bit big-endian binary value in Hz, from the low nibble of byte 1 and bytes 2
              // to 4. For example, 00 D6 C0 90 gives 0xD6C090 = 14074000.
              int FT_Freq = (byteMessageArray[1] & 0x0F) << 24;     
              FT_Freq += byteMessageArray[2] << 16;
              FT_Freq += byteMessageArray[3] << 8;
              FT_Freq += byteMessageArray[4];
              intRet_Values[0] = FT_Freq;

              // Frequency B uses the same layout at bytes 15 to 18.
              FT_Freq = (byteMessageArray[15] & 0x0F) << 24;     
              FT_Freq += byteMessageArray[16] << 16;
              FT_Freq += byteMessageArray[17] << 8;
              FT_Freq += byteMessageArray[18];
              intRet_Values[4] = FT_Freq;

              // Only the low three bits of byte 7 are used; the value 7 gives mode code 0.
              int FT_Mod = byteMessageArray[7] & 0x07;
              switch (FT_Mod)
              {
                  case 0x00: intRet_Values[1] = 0x01; break;    // LSB
                  case 0x01: intRet_Values[1] = 0x02; break;    // USB
                  case 0x02: intRet_Values[1] = 0x03; break;    // CW
                  case 0x03: intRet_Values[1] = 0x05; break;    // AM
                  case 0x04: intRet_Values[1] = 0x04; break;    // FM
                  case 0x05: intRet_Values[1] = 0x06; break;    // DIG-USB
                  case 0x06: intRet_Values[1] = 0x08; break;    // DIG-LSB
                  default: intRet_Values[1] = 0x00; break;
              }

              boolTrcv_Connected = true;

              COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
              Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
              if (RCP1A_COM_Port_Initialized == false)
              {
                  // Without a relay, the 01 FA query follows as step 2.
                  Message_Seq = 0x02;
                  COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
              }

              intMessageOffset = 0;
              Array.Clear(byteMessageArray, 0, byteMessageArray.Length);

              return intRet_Values;
            }
           
            // TX is on VFO B when bit 0x01 or bit 0x10 of the first byte is set.
            if (Boolean.Equals(Yaesu_01FARequest, true) && intMessageOffset == 6)   // 01 FA Read Status RX/TX
            {
              Yaesu_01FARequest = false;

              COM_TRX1_Timeout.Enabled = false;

              if ((byteMessageArray[0] & 0x01) > 0 || (byteMessageArray[0] & 0x10) > 0) intRet_Values[5] = 1;
              else intRet_Values[5] = 0;
              boolTrcv_Connected = true;

              COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
              Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
              if (RCP1A_COM_Port_Initialized == false)
              {
                  Message_Seq = 0x00;
              }

              intMessageOffset = 0;
              Array.Clear(byteMessageArray, 0, byteMessageArray.Length);

              return intRet_Values;
            }

            if (Boolean.Equals(Yaesu_0210Request, true) && intMessageOffset == 14)  // 02 10 Read Modulation etc.
            {
              Yaesu_0210Request = false;

              COM_TRX1_Timeout.Enabled = false;

              int FT_Freq = (byteMessageArray[1] & 0x0F) << 24;     // Status von FT-920 playback in LSB
              FT_Freq += byteMessageArray[2] << 16;
              FT_Freq += byteMessageArray[3] << 8;
              FT_Freq += byteMessageArray[4];
              // This reply's value is shifted right by four and multiplied by 10, while the 03 10
              // reply above is stored as it is.
              intRet_Values[0] = (FT_Freq >> 4) * 10;

              int FT_Mod = byteMessageArray[7] & 0x07;
              switch (FT_Mod)
              {
                  case 0x00: intRet_Values[1] = 0x01; break;    // LSB
                  case 0x01: intRet_Values[1] = 0x02; break;    // USB
                  case 0x02: intRet_Values[1] = 0x03; break;    // CW
                  case 0x03: intRet_Values[1] = 0x05; break;    // AM
                  case 0x04: intRet_Values[1] = 0x04; break;    // FM
                  case 0x05: intRet_Values[1] = 0x06; break;    // DIG-USB
                  case 0x06: intRet_Values[1] = 0x08; break;    // DIG-LSB
                  default: intRet_Values[1] = 0x00; break;
              }

              boolTrcv_Connected = true;

              COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
              Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
              if (RCP1A_COM_Port_Initialized == false)
              {
                  Message_Seq = 0x00;
              }

              intMessageOffset = 0;
              Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends a five-byte binary command, mode (opcode 0C) or frequency (opcode 0A), then
        /// empties the reply buffer.
        /// </summary>
        private void FT920_Write(int Frequency, int Modulation, int Audio)
        {
            // Frequency from 00000 bis 30000000; Modulation from 0 bis 0x10; Audio from 0 bis 0x08
            // 1=LSB; 2=USB; 3=CW; 4=FM; 5=AM; 7=CW-Reverse; 9=FM-Data; B=DIGL; C=DIGU
            Byte[] ByteArray = new Byte[14];

            // Mode codes 1 to 11 and 13 have values. Code 12 and unlisted codes send 00, the same
            // as code 1.
            if (Modulation > 0)
            {
                Byte ModVal = 0x00;
                switch (Modulation)
                {
                    case 1: ModVal = 0x00; break;     // LSB
                    case 2: ModVal = 0x01; break;     // USB
                    case 3: ModVal = 0x02; break;     // CW
                    case 4: ModVal = 0x07; break;     // FM
                    case 5: ModVal = 0x04; break;     // AM 
                    case 6: ModVal = 0x08; break;     // DIGL
                    case 7: ModVal = 0x03; break;     // CW-R
                    case 8: ModVal = 0x0A; break;     // PKT-L
                    case 9: ModVal = 0x09; break;     // PKT-FM
                    case 0x0A: ModVal = 0x0B; break;  // FM-N 
                    case 0x0B: ModVal = 0x06; break;  // PKT-U
                    case 0x0D: ModVal = 0x05; break;  // AM-Sync
                    default: ModVal = 0x00; break;
                }

                ByteArray[0] = 0x00;
                ByteArray[1] = 0x00;
                ByteArray[2] = 0x00;
                ByteArray[3] = ModVal;
                ByteArray[4] = 0x0C;
                try 
                { 
                   TRX1_COM_Port.Write(ByteArray, 0, 5); 
                }
                catch (Exception){}
              
                // The buffer is emptied after each command, so the next status reply is counted
                // from 0.
                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                return;
            }
          
            if (Frequency > 0)
            {
                // Packs digits 2 to 9 of the 11-digit string, least significant byte first, in 10
                // Hz steps. 14074000 gives 00 74 40 01 and opcode 0A; the last digit, single
                // hertz, is dropped.
                string strFreq = Frequency.ToString("D11");

                ByteArray[0] = System.Convert.ToByte(strFreq[9] & 0x0F);
                ByteArray[0] = System.Convert.ToByte(((strFreq[8] & 0x0F) << 4) | ByteArray[0]);
                ByteArray[1] = System.Convert.ToByte(strFreq[7] & 0x0F);
                ByteArray[1] = System.Convert.ToByte(((strFreq[6] & 0x0F) << 4) | ByteArray[1]);
                ByteArray[2] = System.Convert.ToByte(strFreq[5] & 0x0F);
                ByteArray[2] = System.Convert.ToByte(((strFreq[4] & 0x0F) << 4) | ByteArray[2]);
                ByteArray[3] = System.Convert.ToByte(strFreq[3] & 0x0F);
                ByteArray[3] = System.Convert.ToByte(((strFreq[2] & 0x0F) << 4) | ByteArray[3]);
                ByteArray[4] = 0x0A;
                try 
                { 
                  TRX1_COM_Port.Write(ByteArray, 0, 5); 
                }
                catch (Exception){}
              
                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                return;
            }
        }

        /// <summary>
        /// Step 1 sends 03 10, the long status query, and step 2 sends 01 FA. The flag is set only
        /// after a successful write, and the buffer is emptied afterwards so the byte count starts
        /// at 0.
        /// </summary>
        private void FT920_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            { 
                if (Message_Sq == 0x01)       // 0x03 0x10 = Read Status-Flags to FT-920
                {
                    byteWriteArray[0] = System.Convert.ToByte(0x00);
                    byteWriteArray[1] = System.Convert.ToByte(0x00);
                    byteWriteArray[2] = System.Convert.ToByte(0x00);
                    byteWriteArray[3] = System.Convert.ToByte(0x03);
                    byteWriteArray[4] = System.Convert.ToByte(0x10);
                    try
                    {
                        // The timer is armed before the write, so a failed write is resent on the
                        // next tick.
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                        Yaesu_0310Request = true;
                        intMessageOffset = 0;
                        intMessageTimeout = 0;
                    }
                    catch (Exception) { Yaesu_0310Request = false; }
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);

                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                    return;
                }
                if (Message_Sq == 0x02)       // 01 FA Read Status RX/TX
                {
                    byteWriteArray[0] = System.Convert.ToByte(0x00);
                    byteWriteArray[1] = System.Convert.ToByte(0x00);
                    byteWriteArray[2] = System.Convert.ToByte(0x00);
                    byteWriteArray[3] = System.Convert.ToByte(0x01);
                    byteWriteArray[4] = System.Convert.ToByte(0xFA);
                    try
                    {
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                        Yaesu_01FARequest = true;
                      intMessageOffset = 0;
                      intMessageTimeout = 0;
                    }
                    catch (Exception) { Yaesu_01FARequest = false; }
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);

                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                    return;
                }
            }
        }

        /// <summary>
        /// Same scheme as FT920_Read with other reply lengths: 32 bytes for 03 10, 5 for 01 FA, 16
        /// for 02 10.
        /// </summary>
        private int[] FT990_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            for (int i = 0; i < Qty_RecBytes; i++)
            {
                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;
            }

            if (Yaesu_0310Request == true && intMessageOffset == 32)      // 03 10 Read Status-Flags, Freqs
            {
                Yaesu_0310Request = false;

                COM_TRX1_Timeout.Enabled = false;

                // A 24-bit big-endian value in 10 Hz steps from bytes 1 to 3. For example, 15 79
                // A8 gives 0x1579A8 = 1407400, which times 10 is 14074000 Hz.
                int FT_Freq = byteMessageArray[1] << 16;     // Status von FT-990 playback in LSB
                FT_Freq += byteMessageArray[2] << 8;
                FT_Freq += byteMessageArray[3];
                intRet_Values[0] = FT_Freq * 10;

                // Frequency B comes from bytes 17 to 19, with the same scaling.
                FT_Freq = byteMessageArray[17] << 16;     // Status von FT-990 playback in LSB
                FT_Freq += byteMessageArray[18] << 8;
                FT_Freq += byteMessageArray[19];
                intRet_Values[4] = FT_Freq * 10;

                int FT_Mod = byteMessageArray[7] & 0x07;
                switch (FT_Mod)
                {
                    case 0x00: intRet_Values[1] = 0x01; break;    // LSB
                    case 0x01: intRet_Values[1] = 0x02; break;    // USB
                    case 0x02: intRet_Values[1] = 0x03; break;    // CW
                    case 0x03: intRet_Values[1] = 0x05; break;    // AM
                    case 0x04: intRet_Values[1] = 0x04; break;    // FM
                    case 0x05: intRet_Values[1] = 0x06; break;    // DIG-USB
                    case 0x06: intRet_Values[1] = 0x08; break;    // DIG-LSB
                    default: intRet_Values[1] = 0x00; break;
                }

                boolTrcv_Connected = true;

                COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                if (RCP1A_COM_Port_Initialized == false)
                {
                    // Without a relay, the 01 FA query follows as step 2.
                    Message_Seq = 0x02;
                    COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                }

                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);

                return intRet_Values;
            }

            if (Yaesu_01FARequest == true && intMessageOffset == 5)   // 01 FA Read Status RX/TX
            {
                    Yaesu_01FARequest = false;

                    COM_TRX1_Timeout.Enabled = false;

                    // TX is on VFO B only when bits 0x02 and 0x01 are both set.
                    if ((byteMessageArray[0] & 0x02) > 0 && (byteMessageArray[0] & 0x01) > 0) intRet_Values[5] = 1;
                    else intRet_Values[5] = 0;
                    boolTrcv_Connected = true;

                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0x00;
                    }

                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);

                    return intRet_Values;
            }

            if (Yaesu_0210Request == true && intMessageOffset == 16)  // 02 10 Read Modulation etc.
            {
                    Yaesu_0210Request = false;

                    COM_TRX1_Timeout.Enabled = false;

                    int FT_Freq = byteMessageArray[1] << 16;     // Status von FT-990 playback in LSB
                    FT_Freq += byteMessageArray[2] << 8;
                    FT_Freq += byteMessageArray[3];
                    // Bits 4 to 23 of the value from bytes 1 to 3, multiplied by 10.
                    intRet_Values[0] = ((FT_Freq >> 4) & 0x000FFFFF) * 10;

                    int FT_Mod = byteMessageArray[7] & 0x07;
                    switch (FT_Mod)
                    {
                        case 0x00: intRet_Values[1] = 0x01; break;    // LSB
                        case 0x01: intRet_Values[1] = 0x02; break;    // USB
                        case 0x02: intRet_Values[1] = 0x03; break;    // CW
                        case 0x03: intRet_Values[1] = 0x05; break;    // AM
                        case 0x04: intRet_Values[1] = 0x04; break;    // FM
                        case 0x05: intRet_Values[1] = 0x06; break;    // DIG-USB
                        case 0x06: intRet_Values[1] = 0x08; break;    // DIG-LSB
                        default: intRet_Values[1] = 0x00; break;
                    }

                    boolTrcv_Connected = true;

                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0x03;
                        FT990_Request(Message_Seq);
                    }
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
            }
            return intRet_Values;
        }

        /// <summary>
        /// Same command formats as FT920_Write.
        /// </summary>
        private void FT990_Write(int Frequency, int Modulation, int Audio)
        {
            // Frequency from 00000 bis 30000000; Modulation from 0 bis 0x10; Audio from 0 bis 0x08
            // 1=LSB; 2=USB; 3=CW; 4=FM; 5=AM; 7=CW-Reverse; 9=FM-Data; B=DIGL; C=DIGU
            Byte[] ByteArray = new Byte[14];

            if (Modulation > 0)
            {
                Byte ModVal = 0x00;
                switch (Modulation)
                {
                    case 1: ModVal = 0x00; break;     // LSB
                    case 2: ModVal = 0x01; break;     // USB
                    case 3: ModVal = 0x02; break;     // CW
                    case 4: ModVal = 0x07; break;     // FM
                    case 5: ModVal = 0x04; break;     // AM 
                    case 6: ModVal = 0x08; break;     // DIGL
                    case 7: ModVal = 0x03; break;     // CW-R
                    case 8: ModVal = 0x0A; break;     // PKT-L
                    case 9: ModVal = 0x09; break;     // PKT-FM
                    case 0x0A: ModVal = 0x0B; break;  // FM-N 
                    case 0x0B: ModVal = 0x06; break;  // PKT-U
                    case 0x0D: ModVal = 0x05; break;  // AM-Sync
                    default: ModVal = 0x00; break;
                }

                ByteArray[0] = 0x00;
                ByteArray[1] = 0x00;
                ByteArray[2] = 0x00;
                ByteArray[3] = ModVal;
                ByteArray[4] = 0x0C;
                try
                {
                    TRX1_COM_Port.Write(ByteArray, 0, 5);
                }
                catch (Exception) { }

                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                return;
            }

            if (Frequency > 0)
            {
                string strFreq = Frequency.ToString("D11");

                ByteArray[0] = System.Convert.ToByte(strFreq[9] & 0x0F);
                ByteArray[0] = System.Convert.ToByte(((strFreq[8] & 0x0F) << 4) | ByteArray[0]);
                ByteArray[1] = System.Convert.ToByte(strFreq[7] & 0x0F);
                ByteArray[1] = System.Convert.ToByte(((strFreq[6] & 0x0F) << 4) | ByteArray[1]);
                ByteArray[2] = System.Convert.ToByte(strFreq[5] & 0x0F);
                ByteArray[2] = System.Convert.ToByte(((strFreq[4] & 0x0F) << 4) | ByteArray[2]);
                ByteArray[3] = System.Convert.ToByte(strFreq[3] & 0x0F);
                ByteArray[3] = System.Convert.ToByte(((strFreq[2] & 0x0F) << 4) | ByteArray[3]);
                ByteArray[4] = 0x0A;
                try
                {
                    TRX1_COM_Port.Write(ByteArray, 0, 5);
                }
                catch (Exception) { }

                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                return;
            }
        }

        /// <summary>
        /// Same two queries as FT920_Request.
        /// </summary>
        private void FT990_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            { 
                if (Message_Sq == 0x01)       // 0x03 0x10 = Read Status-Flags to FT-990
                {
                    byteWriteArray[0] = System.Convert.ToByte(0x00);
                    byteWriteArray[1] = System.Convert.ToByte(0x00);
                    byteWriteArray[2] = System.Convert.ToByte(0x00);
                    byteWriteArray[3] = System.Convert.ToByte(0x03);
                    byteWriteArray[4] = System.Convert.ToByte(0x10);
                    try
                    {
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                        Yaesu_0310Request = true;
                        intMessageOffset = 0;
                        intMessageTimeout = 0;
                    }
                    catch (Exception) { Yaesu_0310Request = false; }
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                    return;
                }
                if (Message_Sq == 0x02)       // 01 FA Read Status RX/TX
                {
                    byteWriteArray[0] = System.Convert.ToByte(0x00);
                    byteWriteArray[1] = System.Convert.ToByte(0x00);
                    byteWriteArray[2] = System.Convert.ToByte(0x00);
                    byteWriteArray[3] = System.Convert.ToByte(0x01);
                    byteWriteArray[4] = System.Convert.ToByte(0xFA);
                    try
                    {
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                        Yaesu_01FARequest = true;
                        intMessageOffset = 0;
                        intMessageTimeout = 0;
                    }
                    catch (Exception) { Yaesu_01FARequest = false; }
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);

                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                    return;
                }
            }
        }

        /// <summary>
        /// Same scheme as FT920_Read with lengths 32 (03 10), 6 (01 FA) and 16 (02 10). Each
        /// frequency is the 28-bit value shifted right by four, then multiplied by 10.
        /// </summary>
        private int[] FT1000_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            for (int i = 0; i < Qty_RecBytes; i++)
            {
                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;
            }

            if (Yaesu_0310Request == true && intMessageOffset == 32)      // 03 10 Read Status-Flags, Freqs
            {
                Yaesu_0310Request = false;

                COM_TRX1_Timeout.Enabled = false;

                // Example: bytes 01 57 9A 80 give 0x01579A80, which shifted right by four is
                // 0x1579A8 = 1407400, so 14074000 Hz.
                int FT_Freq = (byteMessageArray[1] & 0x0F) << 24;     // Status von FT-1000 MK-V playback in LSB
                FT_Freq += byteMessageArray[2] << 16;
                FT_Freq += byteMessageArray[3] << 8;
                FT_Freq += byteMessageArray[4];
                intRet_Values[0] = (FT_Freq >> 4) * 10;

                // Frequency B uses bytes 17 to 20 the same way.
                FT_Freq = (byteMessageArray[17] & 0x0F) << 24;     // Status von FT-1000 MK-V playback in LSB
                FT_Freq += byteMessageArray[18] << 16;
                FT_Freq += byteMessageArray[19] << 8;
                FT_Freq += byteMessageArray[20];
                intRet_Values[4] = (FT_Freq >> 4) * 10;

                int FT_Mod = byteMessageArray[7] & 0x07;
                switch (FT_Mod)
                {
                    case 0x00: intRet_Values[1] = 0x01; break;    // LSB
                    case 0x01: intRet_Values[1] = 0x02; break;    // USB
                    case 0x02: intRet_Values[1] = 0x03; break;    // CW
                    case 0x03: intRet_Values[1] = 0x05; break;    // AM
                    case 0x04: intRet_Values[1] = 0x04; break;    // FM
                    case 0x05: intRet_Values[1] = 0x06; break;    // DIG-USB
                    case 0x06: intRet_Values[1] = 0x08; break;    // DIG-LSB
                    default: intRet_Values[1] = 0x00; break;
                }

                boolTrcv_Connected = true;

                COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                if (RCP1A_COM_Port_Initialized == false)
                {
                    // Without a relay, the 01 FA query follows as step 2.
                    Message_Seq = 0x02;
                    COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                }

                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);

                return intRet_Values;
            }

            if (Yaesu_01FARequest == true && intMessageOffset == 6)   // 01 FA Read Status RX/TX
            {
                    Yaesu_01FARequest = false;

                    COM_TRX1_Timeout.Enabled = false;

                    // TX is on VFO B when bit 0x01 of the first byte is set.
                    if ((byteMessageArray[0] & 0x01) > 0) intRet_Values[5] = 1;
                    else intRet_Values[5] = 0;
                    boolTrcv_Connected = true;

                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0x00;
                    }
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                    return intRet_Values;
            }

            if (Yaesu_0210Request == true && intMessageOffset == 16)  // 02 10 Read Modulation etc.
            {
                    Yaesu_0210Request = false;

                    COM_TRX1_Timeout.Enabled = false;

                    int FT_Freq = (byteMessageArray[1] & 0x0F) << 24;     // Status von FT-1000 playback in LSB
                    FT_Freq += byteMessageArray[2] << 16;
                    FT_Freq += byteMessageArray[3] << 8;
                    FT_Freq += byteMessageArray[4];
                    intRet_Values[0] = (FT_Freq >> 4) * 10;

                    int FT_Mod = byteMessageArray[7] & 0x07;
                    switch (FT_Mod)
                    {
                        case 0x00: intRet_Values[1] = 0x01; break;    // LSB
                        case 0x01: intRet_Values[1] = 0x02; break;    // USB
                        case 0x02: intRet_Values[1] = 0x03; break;    // CW
                        case 0x03: intRet_Values[1] = 0x05; break;    // AM
                        case 0x04: intRet_Values[1] = 0x04; break;    // FM
                        case 0x05: intRet_Values[1] = 0x06; break;    // DIG-USB
                        case 0x06: intRet_Values[1] = 0x08; break;    // DIG-LSB
                        default: intRet_Values[1] = 0x00; break;
                    }
                    
                    boolTrcv_Connected = true;

                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, intMessageOffset);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        Message_Seq = 0x00;
                    }
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
            }
            return intRet_Values;
        }

        /// <summary>
        /// Same command formats as FT920_Write: eight BCD digits in 10 Hz steps, least significant
        /// byte first, with opcode 0A for frequency and 0C for mode.
        /// </summary>
        private void FT1000_Write(int Frequency, int Modulation, int Audio)
        {
            // Frequency from 00000 bis 30000000; Modulation from 0 bis 0x10; Audio from 0 bis 0x08
            // 1=LSB; 2=USB; 3=CW; 4=FM; 5=AM; 7=CW-Reverse; 9=FM-Data; B=DIGL; C=DIGU
            Byte[] ByteArray = new Byte[14];

            if (Modulation > 0)
            {
                Byte ModVal = 0x00;
                switch (Modulation)
                {
                    case 1: ModVal = 0x00; break;     // LSB
                    case 2: ModVal = 0x01; break;     // USB
                    case 3: ModVal = 0x02; break;     // CW
                    case 4: ModVal = 0x07; break;     // FM
                    case 5: ModVal = 0x04; break;     // AM 
                    case 6: ModVal = 0x08; break;     // DIGL
                    case 7: ModVal = 0x03; break;     // CW-R
                    case 8: ModVal = 0x0A; break;     // PKT-L
                    case 9: ModVal = 0x09; break;     // PKT-FM
                    case 0x0A: ModVal = 0x0B; break;  // FM-N 
                    case 0x0B: ModVal = 0x06; break;  // PKT-U
                    case 0x0D: ModVal = 0x05; break;  // AM-Sync
                    default: ModVal = 0x00; break;
                }

                ByteArray[0] = 0x00;
                ByteArray[1] = 0x00;
                ByteArray[2] = 0x00;
                ByteArray[3] = ModVal;
                ByteArray[4] = 0x0C;
                try
                {
                    TRX1_COM_Port.Write(ByteArray, 0, 5);
                }
                catch (Exception) { }

                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                return;
            }

            if (Frequency > 0)
            {
                string strFreq = Frequency.ToString("D11");

                ByteArray[0] = System.Convert.ToByte(strFreq[9] & 0x0F);
                ByteArray[0] = System.Convert.ToByte(((strFreq[8] & 0x0F) << 4) | ByteArray[0]);
                ByteArray[1] = System.Convert.ToByte(strFreq[7] & 0x0F);
                ByteArray[1] = System.Convert.ToByte(((strFreq[6] & 0x0F) << 4) | ByteArray[1]);
                ByteArray[2] = System.Convert.ToByte(strFreq[5] & 0x0F);
                ByteArray[2] = System.Convert.ToByte(((strFreq[4] & 0x0F) << 4) | ByteArray[2]);
                ByteArray[3] = System.Convert.ToByte(strFreq[3] & 0x0F);
                ByteArray[3] = System.Convert.ToByte(((strFreq[2] & 0x0F) << 4) | ByteArray[3]);
                ByteArray[4] = 0x0A;
                try
                {
                    TRX1_COM_Port.Write(ByteArray, 0, 5);
                }
                catch (Exception) { }

                intMessageOffset = 0;
                Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                return;
            }
        }

        /// <summary>
        /// Step 1 sends 03 10 and step 2 sends 01 FA. Each clears the other two reply flags, so
        /// only the matching reply length is accepted.
        /// </summary>
        private void FT1000_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            { 
                if (Message_Sq == 0x01)       // 0x03 0x10 = Read Status-Flags to FT-1000 MK-V
                {
                    byteWriteArray[0] = System.Convert.ToByte(0x00);
                    byteWriteArray[1] = System.Convert.ToByte(0x00);
                    byteWriteArray[2] = System.Convert.ToByte(0x00);
                    byteWriteArray[3] = System.Convert.ToByte(0x03);
                    byteWriteArray[4] = System.Convert.ToByte(0x10);
                    try
                    {
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                        Yaesu_0310Request = true;
                        Yaesu_0210Request = false;
                        Yaesu_01FARequest = false;
                        intMessageOffset = 0;
                    }
                    catch (Exception) { Yaesu_0310Request = false; }
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                    return;
                }
                if (Message_Sq == 0x02)       // 01 FA Read Status RX/TX
                {
                    byteWriteArray[0] = System.Convert.ToByte(0x00);
                    byteWriteArray[1] = System.Convert.ToByte(0x00);
                    byteWriteArray[2] = System.Convert.ToByte(0x00);
                    byteWriteArray[3] = System.Convert.ToByte(0x01);
                    byteWriteArray[4] = System.Convert.ToByte(0xFA);
                    try
                    {
                        COM_TRX1_Timeout.Enabled = true;
                        TRX1_COM_Port.Write(byteWriteArray, 0, 5);
                        Yaesu_0310Request = false;
                        Yaesu_0210Request = false;
                        Yaesu_01FARequest = true;
                        intMessageOffset = 0;
                    }
                    catch (Exception) { Yaesu_01FARequest = false; }
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 5);
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                    return;
                }
            }
        }

        /// <summary>
        /// Decodes ASCII replies ended by ';' in a four-step round: IF, FR for the receive VFO, FB
        /// and FT. An FA reply is also decoded and ends the round.
        /// </summary>
        private int[] FT2000_Read(byte[] ReadArray, int Qty_RecBytes)
        {
            int i;
            int FT_Freq;

            for (i = 0; i < Qty_RecBytes; i++)
            {
                if (intMessageOffset >= byteMessageArray.Length) intMessageOffset--;

                byteMessageArray[intMessageOffset] = ReadArray[i];
                intMessageOffset++;
                // The IF reply is 27 bytes: eight digits at 5 to 12, the mode character at 20, and
                // ';' at 26.
                if (byteMessageArray[0] == 0x49 && byteMessageArray[1] == 0x46)      // I, F
                {
                    if (byteMessageArray[26] == 0x3B)      // ';'
                    {
                        FT_Freq = 0;
                        for (int k = 0; k < 8; k++)
                        {
                            if (byteMessageArray[k+5] >= '0' && byteMessageArray[k+5] <= '9') 
                                FT_Freq = FT_Freq * 10 + (byteMessageArray[k+5] & 0x0F);
                        }
                        intRet_Values[0] = FT_Freq;

                        // '1' to '9' map to 1 to 9 and 'A' to 'C' to 10 to 12. Other characters
                        // keep the previous mode.
                        switch (byteMessageArray[20])
                        {
                            case 0x31: intRet_Values[1] = 1; break;
                            case 0x32: intRet_Values[1] = 2; break;
                            case 0x33: intRet_Values[1] = 3; break;
                            case 0x34: intRet_Values[1] = 4; break;
                            case 0x35: intRet_Values[1] = 5; break;
                            case 0x36: intRet_Values[1] = 6; break;
                            case 0x37: intRet_Values[1] = 7; break;
                            case 0x38: intRet_Values[1] = 8; break;
                            case 0x39: intRet_Values[1] = 9; break;
                            case 0x41: intRet_Values[1] = 10; break;
                            case 0x42: intRet_Values[1] = 11; break;
                            case 0x43: intRet_Values[1] = 12; break;
                        }

                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 27);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            Message_Seq = 0x02;
                            COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                        }
                    }
                }

                // The FR reply is 4 bytes. The digit's low nibble is the receive VFO number, so
                // '1' gives 1.
                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x52 && byteMessageArray[3] == 0x3B) // F R ;
                {
                    intRet_Values[2] = byteMessageArray[2] & 0x0F;
                    boolTrcv_Connected = true;

                    COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                    COM_TRX1_Timeout.Enabled = false;

                    Last_Answer = BitConverter.ToString(byteMessageArray, 0, 4);
                    if (RCP1A_COM_Port_Initialized == false)
                    {
                        // Without a relay, FB follows as step 3.
                        Message_Seq = 0x03;
                        COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                    }
                }

                // The FB reply is 11 bytes with eight digits at 2 to 9. "FB14074000;" gives
                // 14074000.
                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x42)      // F, B
                {
                  if (byteMessageArray[10] == 0x3B)                               // ';'
                  {
                      FT_Freq = 0;
                      for (int k = 0; k < 8; k++)
                      {
                          if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                      }
                      intRet_Values[4] = FT_Freq;

                      boolTrcv_Connected = true;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;

                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 11);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          // FT follows as step 4.
                          Message_Seq = 0x04;
                          COM_Request(intTransceiverCode, 0xE0, intIcomAddress, Message_Seq);
                      }
                  }
                }

                // The FT reply is 4 bytes; '1' at index 2 means TX on VFO B.
                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x54)      // F, T
                {
                    if (byteMessageArray[3] == 0x3B)                     // ';'
                    {
                        if (byteMessageArray[2] == 0x31) intRet_Values[5] = 1; else intRet_Values[5] = 0;
                        boolTrcv_Connected = true;

                        COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                        COM_TRX1_Timeout.Enabled = false;

                        Last_Answer = BitConverter.ToString(byteMessageArray, 0, 4);
                        if (RCP1A_COM_Port_Initialized == false)
                        {
                            Message_Seq = 0;
                        }
                    }
                }

                // An FA reply, 11 bytes like FB, sets frequency A and ends the round.
                if (byteMessageArray[0] == 0x46 && byteMessageArray[1] == 0x41)      // F, A
                {
                  if (byteMessageArray[10] == 0x3B)                               // ';'
                  {
                      FT_Freq = 0;
                      for (int k = 0; k < 8; k++)
                      {
                          if (byteMessageArray[k + 2] >= '0' && byteMessageArray[k + 2] <= '9')
                              FT_Freq = FT_Freq * 10 + (byteMessageArray[k + 2] & 0x0F);
                      }
                      intRet_Values[0] = FT_Freq;

                      boolTrcv_Connected = true;

                      COM_TRX1_Timeout_Ctr = COM_TRX1_Timeout_Init;
                      COM_TRX1_Timeout.Enabled = false;

                      Last_Answer = BitConverter.ToString(byteMessageArray, 0, 11);
                      if (RCP1A_COM_Port_Initialized == false)
                      {
                          Message_Seq = 0x00;
                      }
                  }
                }
                // ';' clears the buffer after all the reply tests above.
                if (ReadArray[i] == 0x3B)
                {
                    intMessageOffset = 0;
                    Array.Clear(byteMessageArray, 0, byteMessageArray.Length);
                }
            }
            return intRet_Values;
        }

        /// <summary>
        /// Sends a mode (MD with two characters), else a frequency (FA with eight digits), else an
        /// audio level (FK with one digit).
        /// </summary>
        private void FT2000_Write(int Frequency, int Modulation, int Audio, string CW)
        {
            // Frequency from 00000 bis 30000000; Modulation from 0 bis 0x10; Audio from 0 bis 0x08
            // 1=LSB; 2=USB; 3=CW; 4=FM; 5=AM; 7=CW-Reverse; 9=FM-Data; B=DIGL; C=DIGU
            Byte[] ByteArray = new Byte[32];
            string strFreq;

            if (Modulation > 0)
            {
                // Two digits, as in FT991_Write; codes 10 to 12 become 0A to 0C.
                string strMod = Modulation.ToString("D2");

                ByteArray[0] = System.Convert.ToByte('M');
                ByteArray[1] = System.Convert.ToByte('D');
                ByteArray[2] = System.Convert.ToByte(strMod[0]);
                ByteArray[3] = System.Convert.ToByte(strMod[1]);
                ByteArray[4] = System.Convert.ToByte(';');

                if (Modulation == 10)
                {
                    ByteArray[2] = 0x30; ByteArray[3] = 0x41;
                }
                if (Modulation == 11)
                {
                    ByteArray[2] = 0x30; ByteArray[3] = 0x42;
                }
                if (Modulation == 12)
                {
                    ByteArray[2] = 0x30; ByteArray[3] = 0x43;
                }
                try 
                   { 
                   TRX1_COM_Port.Write(ByteArray, 0, 5); 
                      }
                catch (Exception){}
                return;
            }
            if (Frequency > 0)
            {
                // Eight digits in 11 bytes: 7074000 gives FA07074000;.
                strFreq = Frequency.ToString("D8");

                ByteArray[0] = System.Convert.ToByte('F');
                ByteArray[1] = System.Convert.ToByte('A');
                ByteArray[2] = System.Convert.ToByte(strFreq[0]);
                ByteArray[3] = System.Convert.ToByte(strFreq[1]);
                ByteArray[4] = System.Convert.ToByte(strFreq[2]);
                ByteArray[5] = System.Convert.ToByte(strFreq[3]);
                ByteArray[6] = System.Convert.ToByte(strFreq[4]);
                ByteArray[7] = System.Convert.ToByte(strFreq[5]);
                ByteArray[8] = System.Convert.ToByte(strFreq[6]);
                ByteArray[9] = System.Convert.ToByte(strFreq[7]);
                ByteArray[10] = System.Convert.ToByte(';');
                try 
                { 
                   TRX1_COM_Port.Write(ByteArray, 0, 11); 
                   }
                catch (Exception){}
                return;
            }
            if (Audio > 0)
            {
                // Only the first character of the level is sent, so levels 1 to 9 give FK1; to
                // FK9;.
                string strAudio_Level = Audio.ToString();

                ByteArray[0] = System.Convert.ToByte('F');
                ByteArray[1] = System.Convert.ToByte('K');
                ByteArray[2] = System.Convert.ToByte(strAudio_Level[0]);
                ByteArray[3] = System.Convert.ToByte(';');
                try 
                { 
                   TRX1_COM_Port.Write(ByteArray, 0, 4); 
                   }
                catch (Exception){}
                return;
            }
        }

        /// <summary>
        /// Steps 1 to 4 send IF;, FR;, FB; and FT;.
        /// </summary>
        private void FT2000_Request(int Message_Sq)
        {
            if (Only_Rec == false)
            { 
                if (Message_Sq == 0x01)
                {
                    byteWriteArray[0] = System.Convert.ToByte('I');     // I
                    byteWriteArray[1] = System.Convert.ToByte('F');     // F
                    byteWriteArray[2] = System.Convert.ToByte(';');     // ;
                    try 
                    {
                      Thread.Sleep(20);
                      COM_TRX1_Timeout.Enabled = true;
                      TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }

                if (Message_Sq == 0x02)
                {
                    byteWriteArray[0] = System.Convert.ToByte('F');     // F
                    byteWriteArray[1] = System.Convert.ToByte('R');     // R
                    byteWriteArray[2] = System.Convert.ToByte(';');     // ;
                    try 
                    { 
                      Thread.Sleep(20);
                      COM_TRX1_Timeout.Enabled = true;
                      TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }

                if (Message_Sq == 0x03)
                {
                    byteWriteArray[0] = System.Convert.ToByte('F');     // F
                    byteWriteArray[1] = System.Convert.ToByte('B');     // B
                    byteWriteArray[2] = System.Convert.ToByte(';');     // ;
                    try 
                    { 
                       Thread.Sleep(20);
                       COM_TRX1_Timeout.Enabled = true;
                       TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }

                if (Message_Sq == 0x04)
                {
                    byteWriteArray[0] = System.Convert.ToByte('F');     // F
                    byteWriteArray[1] = System.Convert.ToByte('T');     // T
                    byteWriteArray[2] = System.Convert.ToByte(';');     // ;
                    try 
                    { 
                    Thread.Sleep(20);
                    COM_TRX1_Timeout.Enabled = true;
                    TRX1_COM_Port.Write(byteWriteArray, 0, 3);
                    }
                    catch (Exception){}
                    Last_Request = BitConverter.ToString(byteWriteArray, 0, 3);
                    return;
                }
            }
        }
    }
}
