// Stand-in for the transceiver on the CAT serial line of Serial_CAT.CAT_DLL (every model of
// GetAvailable_Transceivers). It holds a state (frequency A and B, mode, RX and TX VFO), answers the
// queries each *_Request method sends in the format the matching *_Read method parses, and applies
// the *_Write commands to the state. It prints each request and answer; state lines on stdin
// ("A 14.074", "B 7.1", "M USB", "RX B", "TX B") retune it.
// Usage: mono TrcvSim.exe "<model>" <port> [<TRX2 port, PowerSDR>] [A=14.074] [B=7.1] [M=USB] [RX=A] [TX=A]
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

static class TrcvSim
{
    static string Model;
    static long FreqA = 14074000, FreqB = 7100000;
    static int Mode = 2, Rx, Tx;     // mode as CAT_DLL's internal code (Get_TrcvData's texts)
    static readonly object Sync = new object();
    static readonly string[] Models = { "Yaesu FT-2000", "Elecraft K3", "Yaesu FT-1000MP Mk-V Field", "Kenwood TS-480", "Yaesu FT-817",
        "Yaesu FT-847", "Icom IC-7400", "Icom IC-706", "Icom IC-735", "SDR TS-480", "Yaesu FT-991", "Yaesu FT-920", "TenTec Orion 565",
        "Yaesu FT-990", "PowerSDR" };
    static readonly string[] ModeNames = { "", "LSB", "USB", "CW", "FM", "AM", "FSK", "CW-R", "PKT-L", "FSK-R", "PKT-FM", "FM-N", "PKT-U", "AM-Sync", "FM-W" };

    static int Main(string[] args)
    {
        if (args.Length < 2) { Console.Error.WriteLine("Usage: TrcvSim.exe \"<model>\" <port> [<port2>] [A=14.074] [B=7.1] [M=USB] [RX=A] [TX=A]"); return 1; }
        Model = args[0];
        if (!Models.Contains(Model)) { Console.Error.WriteLine("Models: " + string.Join(", ", Models)); return 1; }
        var ports = args.Skip(1).Where(a => !a.Contains("=")).ToList();
        foreach (string a in args.Skip(1).Where(a => a.Contains("="))) Apply(a.Replace('=', ' '));
        var threads = new List<Thread>();
        foreach (string name in ports)
        {
            var port = new SerialPort { PortName = name };
            port.Open();
            var t = new Thread(() => Serve(port, name)) { IsBackground = true };
            t.Start();
            threads.Add(t);
        }
        Console.WriteLine(Model + " on " + string.Join(", ", ports) + ": " + State());
        string line;
        while ((line = Console.ReadLine()) != null)
            if (line.Trim().Length > 0) Console.WriteLine(Apply(line) ? State() : "? " + line);
        foreach (var t in threads) t.Join();
        return 0;
    }

    static string State()
    {
        lock (Sync) return "A " + FreqA / 1e6 + " MHz, B " + FreqB / 1e6 + " MHz, " + ModeNames[Mode] + ", RX " + "AB"[Rx] + ", TX " + "AB"[Tx];
    }

    /// <summary>One state line: "A 14.074", "B 7.1" (MHz), "M USB", "RX B", "TX A".</summary>
    static bool Apply(string line)
    {
        string[] p = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length < 2) return false;
        string v = p[1].Trim();
        double mhz;
        bool isMhz = double.TryParse(v.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out mhz);
        lock (Sync)
            switch (p[0].ToUpperInvariant())
            {
                case "A": if (!isMhz) return false; FreqA = (long)Math.Round(mhz * 1e6); return true;
                case "B": if (!isMhz) return false; FreqB = (long)Math.Round(mhz * 1e6); return true;
                case "M": int m = Array.FindIndex(ModeNames, n => n.Length > 0 && n.Equals(v, StringComparison.OrdinalIgnoreCase)); if (m < 0) return false; Mode = m; return true;
                case "RX": if (v != "A" && v != "B") return false; Rx = v == "B" ? 1 : 0; return true;
                case "TX": if (v != "A" && v != "B") return false; Tx = v == "B" ? 1 : 0; return true;
            }
        return false;
    }

    // ---- framing: text frames end in ';' (Orion also CR), CI-V frames in FD, other Yaesu frames are 5 bytes
    static bool Text { get { return !Model.Contains("Icom") && Binary5 == false; } }
    static bool Binary5 { get { return new[] { "Yaesu FT-817", "Yaesu FT-847", "Yaesu FT-920", "Yaesu FT-990", "Yaesu FT-1000MP Mk-V Field" }.Contains(Model); } }

    static void Serve(SerialPort port, string name)
    {
        var frame = new List<byte>();
        byte[] buf = new byte[256];
        while (true)
        {
            int n = port.Read(buf, 0, buf.Length);
            for (int i = 0; i < n; i++)
            {
                byte b = buf[i];
                if (Model.Contains("Icom") && frame.Count == 0 && b != 0xFE) continue;
                frame.Add(b);
                bool end = Binary5 ? frame.Count == 5 : Model.Contains("Icom") ? b == 0xFD : (b == ';' || (b == 0x0D && Model == "TenTec Orion 565"));
                if (!end) continue;
                byte[] req = frame.ToArray();
                frame.Clear();
                byte[] ans;
                lock (Sync) ans = Answer(req);
                Console.WriteLine(name + " > " + Show(req) + (ans != null ? "   < " + Show(ans) : ""));
                if (ans == null) continue;
                // Like a serial line, the answer arrives in more than one piece.
                int half = ans.Length / 2;
                port.Write(ans, 0, half);
                Thread.Sleep(10);
                port.Write(ans, half, ans.Length - half);
            }
        }
    }

    static string Show(byte[] b)
    {
        if (Text) return Encoding.ASCII.GetString(b).Replace("\r", "\\r");
        return BitConverter.ToString(b);
    }

    static byte[] Ascii(string s) { return Encoding.ASCII.GetBytes(s); }
    static string D(long v, int digits) { return v.ToString(new string('0', digits)); }
    static char Hex(int code) { return "0123456789ABCDEF"[code & 0x0F]; }

    static byte[] Answer(byte[] req)
    {
        switch (Model)
        {
            case "Kenwood TS-480": case "SDR TS-480": case "Elecraft K3": return Kenwood(Encoding.ASCII.GetString(req));
            case "Yaesu FT-991": case "Yaesu FT-2000": return Yaesu(Encoding.ASCII.GetString(req), Model == "Yaesu FT-991" ? 9 : 8);
            case "PowerSDR": return PowerSDR(Encoding.ASCII.GetString(req));
            case "TenTec Orion 565": return Orion(Encoding.ASCII.GetString(req));
            case "Icom IC-7400": case "Icom IC-706": case "Icom IC-735": return Icom(req);
            case "Yaesu FT-817": case "Yaesu FT-847": return FT817(req);
            default: return BinaryYaesu(req);
        }
    }

    // Kenwood TS-480 (also SDR TS-480, Elecraft K3): IF (38 bytes), FB, FT, XI; writes MDn; FA<11>;
    static byte[] Kenwood(string r)
    {
        string mode = Mode < 10 ? Mode.ToString() : "0";
        if (r == "IF;") return Ascii("IF" + D(FreqA, 11) + "00000" + "+0000" + "000" + "00" + "0" + mode + Rx + "0" + Tx + "0" + "00" + "0" + ";");
        if (r == "FB;") return Ascii("FB" + D(FreqB, 11) + ";");
        if (r == "FT;") return Ascii("FT" + Tx + ";");
        if (r == "XI;") return Ascii("XI" + D(FreqB, 11) + mode + "00;");
        if (r.StartsWith("MD") && r.Length == 4) Mode = r[2] - '0';
        if (r.StartsWith("FA") && r.Length == 14) FreqA = long.Parse(r.Substring(2, 11));
        return null;
    }

    // Yaesu FT-991 (9 frequency digits) and FT-2000 (8): IF, FR, FB, FT; writes MD0x; FA<digits>;
    static byte[] Yaesu(string r, int digits)
    {
        if (r == "IF;") return Ascii("IF001" + D(FreqA, digits) + "+0000" + "00" + Hex(Mode) + "0000" + "0;");
        if (r == "FR;") return Ascii("FR" + Rx + ";");
        if (r == "FB;") return Ascii("FB" + D(FreqB, digits) + ";");
        if (r == "FT;") return Ascii("FT" + Tx + ";");
        if (r.StartsWith("MD") && r.Length == 5) Mode = Convert.ToInt32(r.Substring(3, 1), 16);
        if (r.StartsWith("FA") && r.Length == digits + 3) FreqA = long.Parse(r.Substring(2, digits));
        return null;
    }

    // PowerSDR ZZ commands, the same on both ports: ZZFA, ZZFB, ZZMD, ZZME, ZZSW; writes ZZMDnn; ZZFA<11>;
    static readonly string[] SdrModes = { "", "00", "01", "03", "05", "06", "30", "04" };
    static byte[] PowerSDR(string r)
    {
        string mode = Mode < SdrModes.Length ? SdrModes[Mode] : "01";
        if (r == "ZZFA;") return Ascii("ZZFA" + D(FreqA, 11) + ";");
        if (r == "ZZFB;") return Ascii("ZZFB" + D(FreqB, 11) + ";");
        if (r == "ZZMD;" || r == "ZZME;") return Ascii(r.Substring(0, 4) + mode + ";");
        if (r == "ZZSW;") return Ascii("ZZSW" + Tx + ";");
        if (r.StartsWith("ZZMD") && r.Length == 7) { int m = Array.IndexOf(SdrModes, r.Substring(4, 2)); if (m > 0) Mode = m; return null; }
        if (r.StartsWith("ZZFA") && r.Length == 16) { FreqA = long.Parse(r.Substring(4, 11)); return null; }
        return Ascii("?;");
    }

    // Ten-Tec Orion: ?RMM ?RSM ?AF ?BF ?KV, answers end in CR; writes @RMMn, @AF<digits>
    const string OrionModes = "?10354672";     // internal code -> Orion mode digit (index = code)
    static byte[] Orion(string r)
    {
        r = r.TrimEnd('\r', ';');
        char mode = Mode < OrionModes.Length ? OrionModes[Mode] : '0';
        if (r == "?RMM" || r == "?RSM") return Ascii("@" + r.Substring(1) + mode + "\r");
        if (r == "?AF") return Ascii("@AF" + FreqA + "\r");
        if (r == "?BF") return Ascii("@BF" + FreqB + "\r");
        if (r == "?KV") return Ascii("@KV" + "AB"[Rx] + "AB"[Rx] + "AB"[Tx] + "\r");
        if (r.StartsWith("@RMM") && r.Length == 5) { int m = OrionModes.IndexOf(r[4]); if (m > 0) Mode = m; }
        if (r.StartsWith("@AF") && r.Length > 3) FreqA = long.Parse(r.Substring(3));
        return null;
    }

    // Icom CI-V: 03 read frequency, 04 read mode; 05 / 06 set them (answered FB = OK)
    static readonly byte[] IcomModes = { 0xFF, 0x00, 0x01, 0x03, 0x05, 0x02, 0x04, 0x07, 0xFF, 0x08 };
    static byte[] Icom(byte[] r)
    {
        if (r.Length < 6) return null;
        byte radio = r[2], ctrl = r[3];
        if (r[4] == 0x03 && r.Length == 6)
        {
            string d = D(FreqA, 10);
            var ans = new byte[] { 0xFE, 0xFE, ctrl, radio, 0x03, 0, 0, 0, 0, 0, 0xFD };
            for (int k = 0; k < 5; k++) ans[5 + k] = (byte)(((d[8 - 2 * k] - '0') << 4) | (d[9 - 2 * k] - '0'));
            return ans;
        }
        if (r[4] == 0x04 && r.Length == 6)
            return new byte[] { 0xFE, 0xFE, ctrl, radio, 0x04, Mode < IcomModes.Length ? IcomModes[Mode] : (byte)0x01, 0x01, 0xFD };
        if (r[4] == 0x05 && r.Length == 11)
        {
            long f = 0;
            for (int k = 4; k >= 0; k--) f = f * 100 + (r[5 + k] >> 4) * 10 + (r[5 + k] & 0x0F);
            FreqA = f;
        }
        else if (r[4] == 0x06 && r.Length == 7) { int m = Array.IndexOf(IcomModes, r[5]); if (m > 0) Mode = m; }
        else return null;
        return new byte[] { 0xFE, 0xFE, ctrl, radio, 0xFB, 0xFD };
    }

    // Yaesu FT-817 / FT-847 five-byte commands: 03 read (4 BCD bytes in 10 Hz, mode byte); 01 / 07 set
    static readonly byte[] Ft817Modes = { 0xFF, 0x00, 0x01, 0x02, 0x08, 0x04, 0x0A, 0x03, 0x0C };
    static byte[] FT817(byte[] r)
    {
        if (r[4] == 0x03)
        {
            string d = D(FreqA / 10, 8);
            var ans = new byte[5];
            for (int k = 0; k < 4; k++) ans[k] = (byte)(((d[2 * k] - '0') << 4) | (d[2 * k + 1] - '0'));
            ans[4] = Mode < Ft817Modes.Length ? Ft817Modes[Mode] : (byte)0x01;
            return ans;
        }
        if (r[4] == 0x01) FreqA = Bcd(r, 0, 1) * 10;
        if (r[4] == 0x07) { int m = Array.IndexOf(Ft817Modes, r[0]); if (m > 0) Mode = m; }
        return null;
    }

    static long Bcd(byte[] r, int from, int step)
    {
        long v = 0;
        for (int k = 0; k < 4; k++) { byte b = r[from + k * step]; v = v * 100 + (b >> 4) * 10 + (b & 0x0F); }
        return v;
    }

    // Yaesu FT-920 / FT-990 / FT-1000MP: 03 10 status and frequencies, 01 FA RX/TX status, 02 10 mode
    // block; 0A (4 BCD bytes, low first, 10 Hz) and 0C (mode byte) set them.
    static readonly int[] StatusModes = { 7, 0, 1, 2, 4, 3, 5, 7, 6 };            // internal code -> status mode bits
    static readonly int[] SetModes = { -1, 0x00, 0x01, 0x02, 0x07, 0x04, 0x08, 0x03, 0x0A, 0x09, 0x0B, 0x06, -1, 0x05 };
    static byte[] BinaryYaesu(byte[] r)
    {
        bool ft920 = Model == "Yaesu FT-920", ft990 = Model == "Yaesu FT-990";
        int mode = Mode < StatusModes.Length ? StatusModes[Mode] : 7;
        if (r[3] == 0x03 && r[4] == 0x10)
        {
            var ans = new byte[ft920 ? 28 : 32];
            if (ft920) { Put(ans, 1, FreqA, 4); Put(ans, 15, FreqB, 4); }
            else if (ft990) { Put(ans, 1, FreqA / 10, 3); Put(ans, 17, FreqB / 10, 3); }
            else { Put(ans, 1, (FreqA / 10) << 4, 4); Put(ans, 17, (FreqB / 10) << 4, 4); }
            ans[7] = (byte)mode;
            return ans;
        }
        if (r[3] == 0x01 && r[4] == 0xFA)
        {
            var ans = new byte[ft990 ? 5 : 6];
            ans[0] = (byte)(Tx == 1 ? (ft990 ? 0x03 : 0x01) : 0);
            return ans;
        }
        if (r[3] == 0x02 && r[4] == 0x10)
        {
            var ans = new byte[ft920 ? 14 : 16];
            if (ft990) Put(ans, 1, ((FreqA / 10) << 4) & 0xFFFFFF, 3); else Put(ans, 1, (FreqA / 10) << 4, 4);
            ans[7] = (byte)mode;
            return ans;
        }
        if (r[4] == 0x0A) FreqA = Bcd(r, 3, -1) * 10;
        if (r[4] == 0x0C) { int m = Array.IndexOf(SetModes, (int)r[3]); if (m > 0) Mode = m; }
        return null;
    }

    static void Put(byte[] a, int at, long v, int bytes)
    {
        for (int k = bytes - 1; k >= 0; k--) { a[at + k] = (byte)(v & 0xFF); v >>= 8; }
    }
}
