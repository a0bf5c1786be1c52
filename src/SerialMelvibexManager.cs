using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Threading;

namespace WelraTia
{
    // Singleton
    internal class SerialMelvibexManager
    {
        // Enum

        public enum ConfigModes { MelvibexMode2Pt0, MelvibexMode2Pt1, MelvibexMode4Pt0, MelvibexMode4Pt1, MelvibexModeUnknown };

        // Delegate
        public delegate void ConnStatusHandler(object sender, ConnStatusArgs args);
        /// <summary>
        /// Raised with a null sender, because the raising methods are instance methods of a
        /// singleton that subscribers already reach through Instance.
        /// </summary>
        public static ConnStatusHandler ConnStatusUpdate;

        public delegate void SerialDebugHandler(object sender, SerialDebugArgs args);
        /// <summary>
        /// Receives every transmitted command and received reply unless the caller of SendCommand
        /// turns debug output off.
        /// </summary>
        public static SerialDebugHandler SerialDebugUpdate;

        private SerialPort fComPort;

        // Members
        private static readonly SerialMelvibexManager instance;
        /// <summary>
        /// One mutex guards every send-and-read exchange, so replies from overlapping commands
        /// cannot interleave on the port.
        /// </summary>
        private static Mutex fMutex = new Mutex();

        /// <summary>
        /// The single instance is built in the static constructor, so it exists before any static
        /// member of the class is first used.
        /// </summary>
        static SerialMelvibexManager()
        {
            instance = new SerialMelvibexManager();
        }

        /// <summary>
        /// Prepended to every command except "mon" and any command containing "dvl"; the trailing
        /// carriage return is added only together with this prefix.
        /// </summary>
        private string fPrefixCmd = "dsp dps ";

        private SerialMelvibexManager() { }
        public static SerialMelvibexManager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Subscribers are called synchronously on the thread that sends the command, so a slow
        /// handler delays the serial exchange.
        /// </summary>
        private void UpdateConnStatus(DevicesMgr.ConnStatus stat)
        {
            if (ConnStatusUpdate != null)
            {
                ConnStatusUpdate(null, new ConnStatusArgs(stat));
            }
        }

        private void UpdateSerialDebug(string outParams, bool isTransmit)
        {
            if (SerialDebugUpdate != null)
            {
                SerialDebugUpdate(null, new SerialDebugArgs(outParams, isTransmit));
            }
        }

        /// <summary>
        /// Returns 1 if opening the port or the first exchange throws, and otherwise the value from
        /// SendMon, which is 1 when the device did not answer.
        /// </summary>
        public int ConfigurePort(string name)
        {
            int retVal = 1;

            // Opens at 115200 baud with the other SerialPort settings left at their defaults.
            fComPort = new SerialPort(name, 115200);
            // A read that waits longer than 4 seconds for the prompt raises TimeoutException,
            // which SendCommand treats as a lost connection.
            fComPort.ReadTimeout = 4000;
            fComPort.WriteTimeout = 4000;
            try
            {
                fComPort.Open();
                // The "mon" exchange is followed by a noise-gate read, so a port counts as
                // connected only after a full command round trip has been tried.
                retVal = SendMon();
            }
            catch (Exception e1)
            {
                // Closes the half-opened port so that PortIsOpen reports false after a failed
                // connect.
                ClosePort();
                DpsMessages.ShowErrorMsg(e1.Message);
                UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
            }
            return retVal;
        }

        /// <summary>
        /// fComPort is cleared only when the port was open; a port that exists but is closed stays
        /// referenced.
        /// </summary>
        public void ClosePort()
        {
            if ((fComPort != null) && fComPort.IsOpen)
            {
                fComPort.Close();
                fComPort = null;
            }
        }

        public bool PortIsOpen
        {
            get
            {
                return ((fComPort != null) && (fComPort.IsOpen));
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no port is open, so callers can show it
        /// directly.
        /// </summary>
        public string PortName
        {
            get
            {
                if (PortIsOpen)
                {
                    return fComPort.PortName;
                }
                else
                {
                    return "";
                }
            }
        }

        /// melvibex: #DPS#MN2PT0# DPS ENABLED COMMAND
        /// melvibex: DB0P7120: DPS DYNAMICS PROCESSING ENABLE/DISABLE [O]
        /// 0xR1: ch0 = #data[31:24]
        ///       ch1 = #data[23:16]
        ///       ch2 = #data[15:8]
        ///       DPS Disable/[Enable] = data[7:0]
        private bool ParseBoolFromUart(string response)
        {
            // Stays false when the reply cannot be parsed, so a malformed answer reads as disabled
            // or not bypassed.
            var enabled = false;

            try
            {
                // Only the first space-separated token is used; its third colon-separated piece
                // holds the hex value, e.g. "R:1:0A" gives 10 here and true in ParseBoolFromUart.
                var spl = response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                var tmp = spl[0].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                // Any nonzero hex value counts as true, not only 1.
                enabled = (Convert.ToInt32(tmp[2], 16) != 0);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return enabled;
        }

        private int ParseIntFromUart(string response)
        {
            // Returns 0 when the token is missing or is not hex, so a parse failure cannot be told
            // apart from a real zero.
            int result = 0;
            try
            {
                var spl = response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                var tmp = spl[0].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                result = Convert.ToInt32(tmp[2], 16);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return result;
        }

        public string SendCommand(string command, bool updateDebug = true)
        {
            // Both "mon" and any command containing "dvl" are sent exactly as given, without
            // prefix or carriage return.
            if (!command.Equals("mon"))  // mon no prefix needed
            {
                if (command.IndexOf("dvl") == -1) // DVL rwparam no prefix
                {
                    command = fPrefixCmd + command + "\r";
                }
            }

            // Stays empty when the port is closed or the exchange fails, and every reply parser
            // must cope with that.
            var response = "";

            if (PortIsOpen)
            {
                // Held across write and read so that each reply belongs to its own command; it is
                // released after both catch blocks, which catch every exception.
                fMutex.WaitOne();
                UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                try
                {
                    // Rewrites every "0x0b" in the whole command, including one inside a longer
                    // token, so "0x0b12" becomes "0xb12".
                    command = command.Replace("0x0b", "0xb"); // Fix dsp == 0b0
                    // Drops bytes left over from an earlier exchange so that ReadTo does not
                    // return a stale reply.
                    fComPort.DiscardInBuffer();
                    // Written as a char array, so the port's encoding decides the bytes on the
                    // wire.
                    fComPort.Write(command.ToCharArray(), 0, command.Length);
                    if (updateDebug)
                    {
                        UpdateSerialDebug(command, true);
                    }
                    // "mon" is never prefixed, so this comparison still sees it unchanged after
                    // the prefixing above.
                    if (!command.Equals("mon"))
                    {
                        // Blocks until the "MN>" prompt arrives; the prompt itself is consumed and
                        // is not part of the response.
                        response = fComPort.ReadTo("MN>");
                        if (updateDebug)
                        {
                            UpdateSerialDebug(response, false);
                        }
                    }
                    else
                    {
                        // "mon" gets whatever has already arrived, with no wait for a prompt, so
                        // its reply may be empty or partial.
                        response = fComPort.ReadExisting();
                    }
                    // Throws away anything that arrived after the prompt so that it cannot prefix
                    // the next reply.
                    fComPort.ReadExisting();
                }
                catch (TimeoutException e1)
                {
                    // A timeout is treated as a lost link: the port is closed, so every later call
                    // skips the wire until ConfigurePort is called again.
                    ClosePort();
                    DpsMessages.ShowErrorMsg(e1.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                catch (Exception e2)
                {
                    // Other failures leave the port open and only report the error status.
                    Console.WriteLine(e2.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                fMutex.ReleaseMutex();
            }
            // Strip out dirty Melvibex ASCII (extraneous null characters after MN> prompt)
            int idx = response.IndexOf("AUDIF");
            if (idx != -1)
            {
                // Removes text from "AUDIF" up to, but not including, the next newline (or to the
                // end of the reply when none follows), so the line break and the later lines remain.
                int nl = response.IndexOf('\n', idx);
                int idx2 = (nl == -1 ? response.Length : nl) - idx;
                response = response.Remove(idx, idx2);
            }
            return response;
        }

        /// <summary>
        /// Static, so it is shared by all callers and reset to unknown at the start of every
        /// GetConfigMode.
        /// </summary>
        public static ConfigModes ConfigMode { get; set; } = ConfigModes.MelvibexModeUnknown;

        /// <summary>
        /// Returns 1 when the device did not answer: a failed exchange closes the port and sends the
        /// error status.
        /// </summary>
        public int SendMon()
        {
            var retVal = 0;
            SendCommand("mon", true);
            GetNoiseGate();
            return PortIsOpen ? retVal : 1;
        }

        public void EnableDps(Boolean enable)
        {
            if (PortIsOpen)
            {
                // The flag is written as "0x01" or "0x00", while EnableMeters sends a bare "1" or
                // "0".
                string cmd = "0x00010000 " + (enable ? "0x01" : "0x00");
                SendCommand(cmd);
            }
        }

        public bool GetEnableDps()
        {
            string cmd = "0x00010100";
            bool enable = false;
            if (PortIsOpen)
            {
                //  Dps Out:
                //#DPS#MN2PT0#
                //DPS ENABLED COMMAND
                //DB0P7120 - DPS DYNAMICS PROCESSING ENABLE/DISABLE[O]
                //0xR1 : ch0 = #data[31:24]
                //          ch1 = #data[23:16]
                //          ch2 = #data[15: 8]
                //DPS DISABLE/[ENABLE] = data[7:0]
                string resp = SendCommand(cmd);
                string[] stringSeparators = new string[] { "\r", "\n" };
                var tmpQ = resp.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                // The value is on the second nonempty reply line; a reply with fewer lines yields
                // false.
                enable = tmpQ.Length > 1 && ParseBoolFromUart(tmpQ[1]);
            }
            return enable;
        }

        public void EnableMeters(Boolean enable)
        {
            if (PortIsOpen)
            {
                string cmd = "0x00020000 " + (enable ? "1" : "0");
                SendCommand(cmd);
            }
        }

        /// <summary>
        /// Both outputs are always created with Channel 0 and 1, so callers get zeroed meters when
        /// the port is closed or the reply is short.
        /// </summary>
        public void GetMeters(out MetersEventArgs left, out MetersEventArgs right, int profileId)
        {
            left = new MetersEventArgs();
            left.Channel = 0;
            right = new MetersEventArgs();
            right.Channel = 1;

            if (PortIsOpen)
            {
                // profileId is added as decimal text to a fixed seven-character prefix, so only 0
                // to 9 keep the address at eight hex digits; profile 2 gives "0x00050102".
                string cmd = "0x0005010" + profileId;
                string resp = SendCommand(cmd, false);
                try
                {
                    var respQ = resp.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // Line 1 of the reply is the left channel and line 2 the right; each line
                    // needs at least six hex values after its second colon.
                    if (respQ.Length > 1)
                    {
                        var currQ = respQ[1].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[2].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (currQ.Length > 5)
                        {
                            // Input and output meters are Q19 fixed point, while compressor gain
                            // reductions use Q23.
                            left.InputMeter = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[0], 16), DpsParamData.DPS_Q19);
                            left.OutputMeter = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[1], 16), DpsParamData.DPS_Q19);
                            left.Compressor1GR = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[2], 16), DpsParamData.DPS_Q23);
                            left.Compressor2GR = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[3], 16), DpsParamData.DPS_Q23);
                            left.Compressor3GR = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[4], 16), DpsParamData.DPS_Q23);
                            // With preset index 3 the left stereo-widen value is not read and
                            // keeps its default, while the right channel always reads it.
                            if (GlobalState.Instance.SelectedPresetIdx != 3)
                            {
                                left.StereoWidenGR = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[5], 16), DpsParamData.DPS_Q23);
                            }
                        }
                    }
                    if (respQ.Length > 2)
                    {
                        var currQ = respQ[2].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[2].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (currQ.Length > 5)
                        {
                            right.InputMeter = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[0], 16), DpsParamData.DPS_Q19);
                            right.OutputMeter = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[1], 16), DpsParamData.DPS_Q19);
                            right.Compressor1GR = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[2], 16), DpsParamData.DPS_Q23);
                            right.Compressor2GR = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[3], 16), DpsParamData.DPS_Q23);
                            right.Compressor3GR = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[4], 16), DpsParamData.DPS_Q23);
                            right.StereoWidenGR = DpsParamData.FixedToFloat(Convert.ToInt32(currQ[5], 16), DpsParamData.DPS_Q23);
                        }
                    }
                }

                catch (Exception e1)
                {
                    Console.WriteLine("GetMeters: " + e1.Message);
                }
            }
        }

        public ConfigModes GetConfigMode()
        {
            // Resets the shared mode first, so any failure below leaves MelvibexModeUnknown.
            ConfigMode = ConfigModes.MelvibexModeUnknown;
            if (PortIsOpen)
            {
                try
                {
                    string cmd = "0x00000100";
                    string resp = SendCommand(cmd);
                    string[] stringSeparators = new string[] { "\r", "\n" };
                    var tmpQ = resp.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                    // The raw integer is cast without a range check, so a value outside 0 to 4
                    // becomes an unnamed ConfigModes value.
                    ConfigMode = (ConfigModes)ParseIntFromUart(tmpQ[1]);
                }
                catch (Exception)
                {
                }
            }
            return ConfigMode;
        }

        public ConfigModes SetConfigMode(ConfigModes mode)
        {
            if (PortIsOpen)
            {
                // The mode's enum index is sent as two hex digits, e.g. MelvibexMode4Pt1 is "0x03".
                string cmd = "0x00000000 " + String.Format("0x{0:x2}", ((int)mode));
                SendCommand(cmd);
            }
            // Returns the mode read back from the device, not the requested one, so a rejected
            // write shows as a mismatch.
            return GetConfigMode();
        }

        public void SetLorsarenAgcMode(int mode)
        {
            if (PortIsOpen)
            {
                // mode is sent as at least two hex digits, e.g. 10 becomes "0x0a".
                string cmd = "0x00090000 " + String.Format("0x{0:x2}", mode);
                SendCommand(cmd);
            }
        }

        public void SetHighAgcMode(int mode)
        {
            if (PortIsOpen)
            {
                string cmd = "0x000A0000 " + String.Format("0x{0:x2}", mode);
                SendCommand(cmd);
            }
        }

        public void SetDpsUserGain(float gain)
        {
            if (PortIsOpen)
            {
                // gain is converted to Q19 fixed point as given, with no decibel conversion, while
                // GetDpsUserGain returns decibels.
                string g_f = String.Format("0x{0:x6}", DpsParamData.DPS_Fixed(gain, DpsParamData.DPS_Q19));
                string cmd = "0x00060000 " + g_f;
                SendCommand(cmd);
            }
        }

        public float GetDpsUserGain()
        {
            float gain = 0f;
            if (PortIsOpen)
            {
                string cmd = "0x00060100";
                string resp = SendCommand(cmd);
                var tmpQ = resp.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Reads the Q19 linear value and converts it to decibels.
                if (tmpQ.Length > 1)
                {
                    gain = DpsCoeffTables.LinearToDecibel(DpsParamData.FixedToFloat(ParseIntFromUart(tmpQ[1]), DpsParamData.DPS_Q19));
                }
            }
            return gain;
        }

        // *************

        public void SetBypassMultiband(int bypass, int profileId)
        {
            if (PortIsOpen)
            {
                // Any nonzero bypass value is sent as 0x01; profileId must be a single digit to
                // keep the address at eight hex digits.
                string cmd = "0x0202000" + profileId + (bypass == 0 ? " 0x00" : " 0x01");
                SendCommand(cmd);
            }
        }

        public bool GetBypassMultiband(int profileId)
        {
            string cmd = "0x0202010" + profileId;
            // Defaults to true, so a closed port reports the band as bypassed.
            bool isBypass = true;
            if (PortIsOpen)
            {
                string resp = SendCommand(cmd);
                // The second reply line is parsed, as in GetEnableDps; a shorter reply is passed whole.
                var tmpQ = resp.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                isBypass = ParseBoolFromUart(tmpQ.Length > 1 ? tmpQ[1] : resp);
            }
            return isBypass;
        }

        public void SetBypassHighband(int bypass, int profileId)
        {
            if (PortIsOpen)
            {
                string cmd = "0x0203000" + profileId + (bypass == 0 ? " 0x00" : " 0x01");
                SendCommand(cmd);
            }
        }

        public bool GetBypassHighband(int profileId)
        {
            string cmd = "0x0203010" + profileId;
            bool isBypass = true;
            if (PortIsOpen)
            {
                string resp = SendCommand(cmd);
                var tmpQ = resp.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                isBypass = ParseBoolFromUart(tmpQ.Length > 1 ? tmpQ[1] : resp);
            }
            return isBypass;
        }

        public void SetBypassMidband(int bypass, int profileId)
        {
            if (PortIsOpen)
            {
                string cmd = "0x0204000" + profileId + (bypass == 0 ? " 0x00" : " 0x01");
                SendCommand(cmd);
            }
        }

        public bool GetBypassMidband(int profileId)
        {
            string cmd = "0x0204010" + profileId;
            bool isBypass = true;
            if (PortIsOpen)
            {
                string resp = SendCommand(cmd);
                var tmpQ = resp.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                isBypass = ParseBoolFromUart(tmpQ.Length > 1 ? tmpQ[1] : resp);
            }
            return isBypass;
        }

        public void SetInputGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                // The leading space in the format separates the value from the address appended
                // below.
                string g_f = String.Format(" 0x{0:x6}", DpsParamData.DPS_Fixed(gain, DpsParamData.DPS_Q19));
                string cmd = "0x0200000" + profileId + g_f;
                SendCommand(cmd);
            }
        }

        /// <summary>
        /// Always returns 0; the reply is only written to the console.
        /// </summary>
        public float GetInputGain(int profileId)
        {
            if (PortIsOpen)
            {
                string cmd = "0x0200010" + profileId;
                string resp = SendCommand(cmd);
                Console.WriteLine("GetInputGain: " + resp);
            }
            return 0f;
        }

        public void SetOutputGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string g_f = String.Format(" 0x{0:x6}", DpsParamData.DPS_Fixed(gain, DpsParamData.DPS_Q19));
                string cmd = "0x0201000" + profileId + g_f;
                SendCommand(cmd);
            }
        }

        /// <summary>
        /// Always returns 0; the reply is read and discarded.
        /// </summary>
        public float GetOutputGain(int profileId)
        {
            if (PortIsOpen)
            {
                string cmd = "0x0201010" + profileId;
                string resp = SendCommand(cmd);
            }
            return 0f;
        }

        public void SetUserEqPosition(int pos, int profileId)
        {
            if (PortIsOpen)
            {
                string cmd = "0x0205000" + profileId + (pos == 0 ? " 0x00" : " 0x01");
                SendCommand(cmd);
            }
        }

        public bool GetUserEqPosition(int profileId)
        {
            string cmd = "0x0205010" + profileId;
            // Defaults to true when the port is closed or the reply cannot be parsed.
            bool result = true;
            if (PortIsOpen)
            {
                string resp = SendCommand(cmd);
                result = ParseBoolFromUart(resp);
            }
            return result;
        }

        // ***

        private string CompressorToMelvibex4Pt1(int num, DpsParamData data)
        {
            string result = "";
            switch (num)
            {
                case 1:
                    // Release index 4 is sent as 20, "0x000014"; dB values become linear before
                    // the fixed-point conversion.
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6} 0x{3:x6} 0x{4:x6} 0x{5:x6}",
                        data.Attack1Idx, data.Release1Idx * 5,
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.MakeupGain1Db), DpsParamData.DPS_Q19),
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.Thresh1Db), DpsParamData.DPS_Q23),
                        (int)data.Ratio1Val,
                        0);
                    break;

                case 2:
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6} 0x{3:x6} 0x{4:x6} 0x{5:x6}",
                        data.Attack2Idx, data.Release2Idx * 5,
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.MakeupGain2Db), DpsParamData.DPS_Q19),
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.Thresh2Db), DpsParamData.DPS_Q23),
                        (int)data.Ratio2Val,
                        0);
                    break;

                case 3:
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6} 0x{3:x6} 0x{4:x6} 0x{5:x6}",
                        data.Attack3Idx, data.Release3Idx * 5,
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.MakeupGain3Db), DpsParamData.DPS_Q19),
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.Thresh3Db), DpsParamData.DPS_Q23),
                        (int)data.Ratio3Val,
                        0);
                    break;

                case 4:
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6} 0x{3:x6} 0x{4:x6} 0x{5:x6}",
                        data.AttackSwIdx, data.ReleaseSwIdx * 5,
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.MakeupGainSwDbVal), DpsParamData.DPS_Q19),
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.ThreshSwDbVal), DpsParamData.DPS_Q23),
                        (int)data.RatioSwVal,
                        0);
                    break;
            }
            // Empty for any num outside 1 to 4, so the command is then sent as an address with no
            // data.
            return result;
        }

        public void SetCompressor(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                // Callers pass a 0-based num; it is shifted to 1 to 4 both for the data and for
                // the address byte.
                string attack = CompressorToMelvibex4Pt1(num + 1, data);
                // num 0 with profile 2 gives the address "0x03010002".
                string cmd = String.Format("0x03{0:x2}000{1}{2}", num + 1, profileId, attack);
                SendCommand(cmd);
            }
        }

        private string ShelfToMelvibex4Pt1(int num, DpsParamData data)
        {
            string result = "";
            // This starting value is overwritten in every case below and matters only for a num
            // outside 1 to 6, where it is unused.
            float fc = (float)data.Sense1Idx / 100f * 12f;
            switch (num)
            {
                case 1:
                    // A gain index of 48 gives 12 dB and each index step is half a dB, so index 24
                    // gives 0 dB; the result is sent as a linear Q19 value.
                    fc = ((float)data.Shelf1GainIdx - 48f) / 2f + 12f;
                    // Odd shelves send 1 as the second field and even shelves send 0.
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(fc), DpsParamData.DPS_Q19),
                        1,
                        0);
                    break;

                case 2:
                    fc = ((float)data.Shelf2GainIdx - 48f) / 2f + 12f;
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(fc), DpsParamData.DPS_Q19),
                        0,
                        0);
                    break;

                case 3:
                    fc = ((float)data.Shelf3GainIdx - 48f) / 2f + 12f;
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(fc), DpsParamData.DPS_Q19),
                        1,
                        0);
                    break;

                case 4:
                    fc = ((float)data.Shelf4GainIdx - 48f) / 2f + 12f;
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(fc), DpsParamData.DPS_Q19),
                        0,
                        0);
                    break;

                case 5:
                    fc = ((float)data.ShelfSwLoGainIdx - 48f) / 2f + 12f;
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(fc), DpsParamData.DPS_Q19),
                        1,
                        0);
                    break;

                case 6:
                    fc = ((float)data.ShelfSwHiGainIdx - 48f) / 2f + 12f;
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(fc), DpsParamData.DPS_Q19),
                        0,
                        0);
                    break;
            }
            return result;
        }

        public void SetShelf(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                // Same 0-based to 1-based shift as SetCompressor; shelves 5 and 6 are the SW low
                // and high shelves.
                string shelf = ShelfToMelvibex4Pt1(num + 1, data);
                string cmd = String.Format("0x04{0:x2}000{1}{2}", num + 1, profileId, shelf);
                SendCommand(cmd);
            }
        }

        /// <summary>
        /// num is used without a shift: 0 is the input filter, 1 to 4 the compressor band filters
        /// and 5 and 6 the SW crossover; other values give empty data.
        /// </summary>
        private string LinkwitzRileyToMelvibex4Pt1(int num, DpsParamData data)
        {
            string result = "";
            switch (num)
            {
                case 0: // input
                    // Frequencies are sent as truncated integer hertz; only the input filter sends
                    // its bypass flag in the third field.
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        (int)data.InputFcHz, 0, data.InputFcBypass ? 1 : 0);
                    break;
                case 1: // lp
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        (int)data.CompLoFcHz, 1, 0);
                    break;

                case 2: // hp
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        (int)data.CompHiFcHz, 0, 0);
                    break;

                case 3: // hp
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        (int)data.CompHiFcHz, 1, 0);
                    break;

                case 4: // lp
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        (int)data.CompLoFcHz, 0, 0);
                    break;

                case 5: // x
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        (int)data.XOverSwHz, 1, 0);
                    break;

                case 6: // x
                    result += String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6}",
                        (int)data.XOverSwHz, 0, 0);
                    break;
            }
            return result;
        }

        public void SetLRFilter(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                // Unlike the shelf and compressor setters, num goes into the address unchanged.
                string filter = LinkwitzRileyToMelvibex4Pt1(num, data);
                string cmd = String.Format("0x05{0:x2}000{1}{2}", num, profileId, filter);
                SendCommand(cmd);
            }
        }

        /// <summary>
        /// Tag num-1 is read from data, so bell 1 uses tag 0; the fields are gain in dB converted
        /// to linear Q19, integer hertz, Q as Q19, and bypass as 0 or 1.
        /// </summary>
        private string BellFilterToMelvibex4Pt1(int num, DpsParamData data)
        {
            string result = "" +
                String.Format(" 0x{0:x6} 0x{1:x6} 0x{2:x6} 0x{3:x6}",
                    DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.GetGainDbForTag(num - 1)), DpsParamData.DPS_Q19),
                    (int)data.GetFcHzForTag(num - 1),
                    DpsParamData.DPS_Fixed(data.GetQValForTag(num - 1), DpsParamData.DPS_Q19),
                    data.GetBypassForTag(num - 1) ? 1 : 0);
            return result;
        }

        public void SetBellFilter(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                string filter = BellFilterToMelvibex4Pt1(num, data);
                String cmd = String.Format("0x06{0:x2}000{1}{2}", num, profileId, filter);
                SendCommand(cmd);
            }
        }

        public void SetUserEq(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                // User EQ bands are read from tag num+10, after the tags used by SetBellFilter,
                // while the address still carries num.
                string filter = BellFilterToMelvibex4Pt1(num + 11, data);
                String cmd = String.Format("0x08{0:x2}000{1}{2}", num, profileId, filter);
                SendCommand(cmd);
            }
        }

        // ***
        public void SetSwLoGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                // Unlike SetInputGain, these SW gains are given in dB and converted to linear
                // before the Q19 conversion.
                string g_f = String.Format(" 0x{0:x6}", DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(gain), DpsParamData.DPS_Q19));
                string cmd = "0x0700000" + profileId + g_f;
                SendCommand(cmd);
            }
        }

        public void SetSwMidGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string g_f = String.Format(" 0x{0:x6}", DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(gain), DpsParamData.DPS_Q19));
                string cmd = "0x0701000" + profileId + g_f;
                SendCommand(cmd);
            }
        }

        public void SetSwMGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string g_f = String.Format(" 0x{0:x6}", DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(gain), DpsParamData.DPS_Q19));
                string cmd = "0x0702000" + profileId + g_f;
                SendCommand(cmd);
            }
        }

        public void SetSwSGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string g_f = String.Format(" 0x{0:x6}", DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(gain), DpsParamData.DPS_Q19));
                string cmd = "0x0703000" + profileId + g_f;
                SendCommand(cmd);
            }
        }

        // *******
        // stereo widen
        public void SetBypassStereoWide(bool bypass, int profileId)
        {
            if (PortIsOpen)
            {
                // Sent as 0x01 when bypassed, so true turns the widener off.
                string cmd = "0x0704000" + profileId + (bypass ? " 0x01" : " 0x00");
                SendCommand(cmd);
            }
        }


        // ***

        public void SetNoiseGateAttack(int index)
        {
            if (PortIsOpen)
            {
                // The index is sent as raw hex with at least six digits and is not scaled; these
                // noise gate writes carry no profile number.
                string cmd = "0x01000000" + String.Format(" 0x{0:x6}", index);
                SendCommand(cmd);
            }
        }

        public void SetNoiseGateRelease(int index)
        {
            if (PortIsOpen)
            {
                string cmd = "0x01010000" + String.Format(" 0x{0:x6}", index);
                SendCommand(cmd);
            }
        }

        public void SetNoiseGateThreshold(int index)
        {
            if (PortIsOpen)
            {
                string cmd = "0x01020000" + String.Format(" 0x{0:x6}", index);
                SendCommand(cmd);
            }
        }

        public void SetNoiseGateFloor(int index)
        {
            if (PortIsOpen)
            {
                string cmd = "0x01030000" + String.Format(" 0x{0:x6}", index);
                SendCommand(cmd);
            }
        }

        public void SetNoiseGateHold(int index)
        {
            if (PortIsOpen)
            {
                string cmd = "0x01040000" + String.Format(" 0x{0:x6}", index);
                SendCommand(cmd);
            }
        }

        public void SetNoiseGateHysteresis(int index)
        {
            if (PortIsOpen)
            {
                string cmd = "0x01050000" + String.Format(" 0x{0:x6}", index);
                SendCommand(cmd);
            }
        }

        /// <summary>
        /// The noise gate values come first and then the channel values, so consumers must dequeue
        /// in that order.
        /// </summary>
        public Queue<int> GetParamsForChannel(int channel)
        {
            var ngParamsQ = GetNoiseGate();
            var chParamsQ = GetChannelData(channel);
            return CombineQs(ngParamsQ, chParamsQ);
        }

        public Queue<int> GetNoiseGate()
        {
            var ngQ = new Queue<int>();
            string cmd = "0x00040100";
            if (PortIsOpen)
            {
                //#DPS#MN2PT0#
                //NOISE GATE ATTACK[0] NOISE GATE RELEASE[0]
                //NOISE GATE THRESHOLD[0] NOISE GATE FLOOR[0]
                //NOISE GATE HOLD[0] NOISE GATE HYSTERESIS[0]
                //0xR1 : data[23:0] (Read command)
                //
                //Output Port:
                //#DPS#MN2PT0#
                //0xR1 : ch0 = #data[31:24]
                //         ch1 = #data[23:16]
                //         ch2 = #data[15: 8]
                //NOISE GATE ATTACK = data[5:0]
                //NOISE GATE RELEASE = data[5:0]
                //NOISE GATE THRESHOLD = data[5:0]
                //NOISE GATE FLOOR = data[2:0]
                //NOISE GATE HOLD = data[3:0]
                //NOISE GATE HYSTERESIS = data[4:0]
                string resp = SendCommand(cmd);
                try
                {
                    string[] stringSeparators = new string[] { "\r", "\n" };
                    var tmpQ = resp.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                    // The values are on the fifth nonempty reply line after its second colon, and
                    // all of them are parsed as hex.
                    var splitR = tmpQ[4].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in splitR[2].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        ngQ.Enqueue(Convert.ToInt32(s, 16));
                    }
                }
                catch (Exception e1)
                {
                    // A short or malformed reply gives a partial or empty queue instead of an
                    // exception.
                    Console.WriteLine(e1.Message);
                }
            }
            return ngQ;
        }

        public Queue<int> GetChannelData(int channel)
        {
            var dataQ = new Queue<int>();
            // channel must be a single digit to keep the address at eight hex digits.
            string cmd = "0x0004010" + channel;
            if (PortIsOpen)
            {
                //#DPS#MN2PT0#
                //GET PARAMETERS COMMAND
                //
                //
                //Ch0
                //DB1P8000 - COMP1 ATTACK[3C]
                //DB1P8008 - COMP1 RELEASE[8]
                //DB1P8010 - COMP1 MAKEUP GAIN[0 / 576E - 05]
                //DB1P8018 - COMP1 THRESH[ - 6 / 1000000]
                //DB1P8020 - COMP1 RATIO[13]
                //DB1P8028 - COMP1 C / S RATIO[0]
                //DB1P8030 - COMP1 C / S RATIO[0]
                //DB1P8038 - COMP1 C / S RATIO[0]
                //DB1P8040 - COMP1 C / S RATIO[0]
                //DB1P8048 - COMP1 C / S RATIO[0]
                //DB1P8050 - COMP1 C / S RATIO[0]
                //DB1P8058 - COMP1 C / S RATIO[0]
                //
                //DB1P8060 - COMP2 ATTACK[1]
                //DB1P8068 - COMP2 RELEASE[8]
                //DB1P8070 - COMP2 MAKEUP GAIN[1E46 E - 05]
                //DB1P8078 - COMP2 THRESH[ - D2F / 576E - 06]
                //DB1P8080 - COMP2 RATIO[2]
                //DB1P8088 - COMP2 C / S RATIO[0]
                //DB1P8090 - COMP2 C / S RATIO[0]
                //DB1P8098 - COMP2 C / S RATIO[0]
                //DB1P80A0 - COMP2 C / S RATIO[0]
                //DB1P80A8 - COMP2 C / S RATIO[0]
                //DB1P80B0 - COMP2 C / S RATIO[0]
                //DB1P80B8 - COMP2 C / S RATIO[0]
                //
                //DB1P8100 - COMP3 ATTACK[4]
                //DB1P8108 - COMP3 RELEASE[9]
                //DB1P8110 - COMP3 MAKEUP GAIN[0 + 05]
                //DB1P8118 - COMP3 THRESH[ - 47 / 278A]
                //DB1P8120 - COMP3 RATIO[5]
                //DB1P8128 - COMP3 C / S RATIO[0]
                //DB1P8130 - COMP3 C / S RATIO[0]
                //DB1P8138 - COMP3 C / S RATIO[0]
                //DB1P8140 - COMP3 C / S RATIO[0]
                //DB1P8148 - COMP3 C / S RATIO[0]
                //DB1P8150 - COMP3 C / S RATIO[0]
                //DB1P8158 - COMP3 C / S RATIO[0]
                //
                //DB1P80C0 - COMPSW ATTACK[0]
                //DB1P80C8 - COMPSW RELEASE[0]
                //DB1P80D0 - COMPSW MAKEUP GAIN[0]
                //DB1P80D8 - COMPSW THRESH[0]
                //DB1P80E0 - COMPSW RATIO[0]
                //DB1P80E8 - COMPSW C / S RATIO[0]
                //DB1P80F0 - COMPSW C / S RATIO[0]
                //DB1P80F8 - COMPSW C / S RATIO[0]
                //DB1P8160 - COMPSW C / S RATIO[0]
                //DB1P8168 - COMPSW C / S RATIO[0]
                //DB1P8170 - COMPSW C / S RATIO[0]
                //DB1P8178 - COMPSW C / S RATIO[0]
                //
                //DB1P8180 - DPS0 INPUT FC[14]
                //DB1P8188 - DPS0 INPUT BYPASS[0]
                //DB1P8190 - DPS0 COMP LP1 FC[1] DB1P8198 - DPS0 COMP LP1 2ND ORD CASCADE[0]
                //DB1P81A0 - DPS0 COMP HP1 FC[1] DB1P81A8 - DPS0 COMP HP1 2ND ORD CASCADE[0]
                //DB1P81B0 - DPS0 COMP HP2 FC[14] DB1P81B8 - DPS0 COMP HP2 2ND ORD CASCADE[1]
                //DB1P81C0 - DPS0 COMP LP2 FC[14] DB1P81C8 - DPS0 COMP LP2 2ND ORD CASCADE[1]
                //DB1P81D0 - DPS0 XOVER SW FC[E] DB1P81D8 - DPS0 XOVER SW BYPASS[0]
                //
                //DB1P8200 - DPS0 SHELF1 GAIN[30]
                //DB1P8208 - DPS0 SHELF1 FC[1] DB1P8210 - DPS0 SHELF1 Q[1]
                //DB1P8218 - DPS0 SHELF2 GAIN[30]
                //DB1P8220 - DPS0 SHELF2 FC[1] DB1P8228 - DPS0 SHELF2 Q[0]
                //DB1P8230 - DPS0 SHELF3 GAIN[30]
                //DB1P8238 - DPS0 SHELF3 FC[D] DB1P8240 - DPS0 SHELF3 Q[1]
                //DB1P8248 - DPS0 SHELF4 GAIN[30]
                //DB1P8250 - DPS0 SHELF4 FC[D] DB1P8258 - DPS0 SHELF4 Q[0]
                //DB1P8260 - DPS0 SHELFSW LO GAIN[30]
                //DB1P8268 - DPS0 SHELFSW LO FC[1] DB1P8270 - DPS0 SHELFSW LO Q[1]
                //DB1P8278 - DPS0 SHELFSW HI GAIN[30]
                //DB1P8280 - DPS0 SHELFSW HI FC[D] DB1P8288 - DPS0 SHELFSW HI Q[1]
                //
                //DB1P8290 - DPS0 PEQ1 GAIN[30]
                //DB1P8298 - DPS0 PEQ1 FC[9] DB1P82A0 - DPS0 PEQ1 Q[1]
                //DB1P82A8 - DPS0 PEQ1 BYPASS[0]
                //DB1P82B0 - DPS0 PEQ2 GAIN[30]
                //DB1P82B8 - DPS0 PEQ2 FC[8] DB1P82C0 - DPS0 PEQ2 Q[19]
                //DB1P82C8 - DPS0 PEQ2 BYPASS[0]
                //DB1P82D0 - DPS0 PEQ3 GAIN[30]
                //DB1P82D8 - DPS0 PEQ3 FC[9] DB1P82E0 - DPS0 PEQ3 Q[1]
                //DB1P82E8 - DPS0 PEQ3 BYPASS[0]
                //DB1P82F0 - DPS0 PEQ4 GAIN[30]
                //DB1P82F8 - DPS0 PEQ4 FC[D] DB1P8300 - DPS0 PEQ4 Q[1]
                //DB1P8308 - DPS0 PEQ4 BYPASS[0]
                //DB1P8310 - DPS0 PEQ5 GAIN[30]
                //DB1P8318 - DPS0 PEQ5 FC[11] DB1P8320 - DPS0 PEQ5 Q[1]
                //DB1P8328 - DPS0 PEQ5 BYPASS[0]
                //
                //DB1P8330 - DPS0 U - PEQ GAIN[30]
                //DB1P8338 - DPS0 U - PEQ FC[1] DB1P8340 - DPS0 U - PEQ Q[1]
                //DB1P8348 - DPS0 U - PEQ BYPASS[0]
                //
                //Ch1
                //...<Same as Ch0>...
                //
                //Ch2
                //DB7P8000 - DPS0 SW GAIN[30]
                //DB7P8008 - DPS0 SW2 GAIN[12E946 3F]
                //DB7P8010 - DPS0 SW3 GAIN[2540 7E]
                //DB7P8018 - DPS0 SW4 GAIN[2540 7E]
                //DB7P8020 - DPS0 STEREO WIDE BYPASS[0]
                //DB7P8028 - DPS0 MAKEUP GAIN[0]
                //DB7P8030 - DPS0 THRESH[0]
                //DB7P8038 - DPS0 RATIO[0]
                //DB7P8040 - DPS0 SWG ATTACK[0]
                //DB7P8048 - DPS0 SWG RELEASE[0]
                //
                //
                //Output Port + Input Data:
                //#DPS#MN2PT0#
                //[24bit Data To Write]
                //=== Ch0 Data ===
                //0xR1: COMP1._ATTACK = data[5:0] (0...59 - cubeDSP); data[3:0] (0...15 - Melvibex)
                //0xR2: COMP1._RELEASE = data[6:0] (0...99)
                //0xR3: COMP1._MAKEUP_GAIN = data[23:0] (0.0 ... 16.0 dB)
                //0xR4: COMP1._THRESH = data[23:0] (-0.9235... 0.0 dB)
                //0xR5: COMP1._C / S_Ratio = data[4:0] (1 ~ 30)
                //0xR6: COMP1._CSR2 = data[23:0]
                //0xR7: COMP1._CSR3 = data[23:0]
                //0xR8: COMP1._CSR4 = data[23:0]
                //0xR9: COMP1._CSR5 = data[23:0]
                //0xRA: COMP1._CSR6 = data[23:0]
                //0xRB: COMP1._CSR7 = data[23:0]
                //0xRC: COMP1._CSR8 = data[23:0]
                //0xRD: COMP2._ATTACK = data[5:0]
                //0xRE: COMP2._RELEASE = data[6:0]
                //0xRF: COMP2._MAKEUP_GAIN = data[23:0]
                //0xR10: COMP2._THRESH = data[23:0]
                //0xR11: COMP2._C / S_Ratio = data[4:0]
                //0xR12: COMP2._CSR2 = data[23:0]
                //0xR13: COMP2._CSR3 = data[23:0]
                //0xR14: COMP2._CSR4 = data[23:0]
                //0xR15: COMP2._CSR5 = data[23:0]
                //0xR16: COMP2._CSR6 = data[23:0]
                //0xR17: COMP2._CSR7 = data[23:0]
                //0xR18: COMP2._CSR8 = data[23:0]
                //0xR19: COMP3._ATTACK = data[5:0]
                //0xR1A: COMP3._RELEASE = data[6:0]
                //0xR1B: COMP3._MAKEUP_GAIN = data[23:0]
                //0xR1C: COMP3._THRESH = data[23:0]
                //0xR1D: COMP3._C / S_Ratio = data[4:0]
                //0xR1E: COMP3._CSR2 = data[23:0]
                //0xR1F: COMP3._CSR3 = data[23:0]
                //0xR20: COMP3._CSR4 = data[23:0]
                //0xR21: COMP3._CSR5 = data[23:0]
                //0xR22: COMP3._CSR6 = data[23:0]
                //0xR23: COMP3._CSR7 = data[23:0]
                //0xR24: COMP3._CSR8 = data[23:0]
                //0xR25: COMPSW_ATTACK = data[5:0]
                //0xR26: COMPSW_RELEASE = data[6:0]
                //0xR27: COMPSW_MAKEUP_GAIN = data[23:0]
                //0xR28: COMPSW_THRESH = data[23:0]
                //0xR29: COMPSW_C / S_Ratio = data[4:0]
                //0xR2A: COMPSW_CSR2 = data[23:0]
                //0xR2B: COMPSW_CSR3 = data[23:0]
                //0xR2C: COMPSW_CSR4 = data[23:0]
                //0xR2D: COMPSW_CSR5 = data[23:0]
                //0xR2E: COMPSW_CSR6 = data[23:0]
                //0xR2F: COMPSW_CSR7 = data[23:0]
                //0xR30: COMPSW_CSR8 = data[23:0]
                //
                //0xR31: INPUT_FC = data[23:0]
                //0xR32: INPUT_BYPASS = data[1:0]
                //0xR33: COMP_LP1_FC = data[23:0]
                //0xR34: COMP_LP1_2ND_ORD_CASCADE = data[1:0]
                //0xR35: COMP_HP1_FC = data[23:0]
                //0xR36: COMP_HP1_2ND_ORD_CASCADE = data[1:0]
                //0xR37: COMP_HP2_FC = data[23:0]
                //0xR38: COMP_HP2_2ND_ORD_CASCADE = data[1:0]
                //0xR39: COMP_LP2_FC = data[23:0]
                //0xR3A: COMP_LP2_2ND_ORD_CASCADE = data[1:0]
                //0xR3B: XOVER_SW_FC = data[23:0]
                //0xR3C: XOVER_SW_BYPASS = data[1:0]
                //
                //0xR3D: SHELF1_GAIN = data[23:0]
                //0xR3E: SHELF1_FC = data[23:0]
                //0xR3F: SHELF1_Q = data[23:0]
                //0xR40: SHELF2_GAIN = data[23:0]
                //0xR41: SHELF2_FC = data[23:0]
                //0xR42: SHELF2_Q = data[23:0]
                //0xR43: SHELF3_GAIN = data[23:0]
                //0xR44: SHELF3_FC = data[23:0]
                //0xR45: SHELF3_Q = data[23:0]
                //0xR46: SHELF4_GAIN = data[23:0]
                //0xR47: SHELF4_FC = data[23:0]
                //0xR48: SHELF4_Q = data[23:0]
                //0xR49: SHELFSW_LO_GAIN = data[23:0]
                //0xR4A: SHELFSW_LO_FC = data[23:0]
                //0xR4B: SHELFSW_LO_Q = data[23:0]
                //0xR4C: SHELFSW_HI_GAIN = data[23:0]
                //0xR4D: SHELFSW_HI_FC = data[23:0]
                //0xR4E: SHELFSW_HI_Q = data[23:0]
                //0xR4F: PEQ1_GAIN = data[23:0]
                //0xR50: PEQ1_FC = data[23:0]
                //0xR51: PEQ1_Q = data[23:0]
                //0xR52: PEQ1_BYPASS = data[1:0]
                //0xR53: PEQ2_GAIN = data[23:0]
                //0xR54: PEQ2_FC = data[23:0]
                //0xR55: PEQ2_Q = data[23:0]
                //0xR56: PEQ2_BYPASS = data[1:0]
                //0xR57: PEQ3_GAIN = data[23:0]
                //0xR58: PEQ3_FC = data[23:0]
                //0xR59: PEQ3_Q = data[23:0]
                //0xR5A: PEQ3_BYPASS = data[1:0]
                //0xR5B: PEQ4_GAIN = data[23:0]
                //0xR5C: PEQ4_FC = data[23:0]
                //0xR5D: PEQ4_Q = data[23:0]
                //0xR5E: PEQ4_BYPASS = data[1:0]
                //0xR5F: PEQ5_GAIN = data[23:0]
                //0xR60: PEQ5_FC = data[23:0]
                //0xR61: PEQ5_Q = data[23:0]
                //0xR62: PEQ5_BYPASS = data[1:0]
                //0xR63: UPEQ_GAIN = data[23:0]
                //0xR64: UPEQ_FC = data[23:0]
                //0xR65: UPEQ_Q = data[23:0]
                //0xR66: UPEQ_BYPASS = data[1:0]
                //
                //=== Ch1 Data ===
                //...<Same as Ch0>...
                //
                //=== Ch2 Data ===
                //0xR78: SW_GAIN[2:0] = data[23:0]
                //0xR79: SW2_GAIN[3:0] = data[23:0]
                //0xR7A: SW3_GAIN[3:0] = data[23:0]
                //0xR7B: SW4_GAIN[3:0] = data[23:0]
                //0xR7C: STEREO_WIDE_BYPASS = data[0:0]
                //0xR7D: MAKEUP_GAIN[14:0] = data[14:0]
                //0xR7E: THRESH[16:0] = data[16:0]
                //0xR7F: RATIO[7:0] = data[7:0]
                //0xR80: SWG_ATTACK[1:0] = data[1:0]
                //0xR81: SWG_RELEASE[10:0] = data[10:0]
                //
                //
                string resp = SendCommand(cmd);
                Console.WriteLine(resp);
                try
                {
                    string[] stringSeparators = new string[] { "\r", "\n" };
                    var tmpQ = resp.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                    // Lines 2 to 14 are taken whole, and every space-separated token on them must
                    // be pure hex; one bad token stops parsing, leaving the values already queued.
                    for (int i = 2; i < 15; i++)
                    {
                        var splitR = tmpQ[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in splitR)
                        {
                            dataQ.Enqueue(Convert.ToInt32(s, 16));
                        }
                    }
                    // Line 15 is skipped; lines 16 to 18 are added only when channel is not 3 and
                    // the reply has at least 19 lines.
                    if ((channel != 3) && (tmpQ.Length > 18))
                    {
                        for (int i = 16; i < 19; i++)
                        {
                            var splitR = tmpQ[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string s in splitR)
                            {
                                dataQ.Enqueue(Convert.ToInt32(s, 16));
                            }

                        }
                    }
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message);
                }
            }
            return dataQ;
        }

        /// <summary>
        /// Drains both inputs, so they are empty afterwards; the order is q1 first and then q2.
        /// </summary>
        private Queue<int> CombineQs(Queue<int> q1, Queue<int> q2)
        {
            var result = new Queue<int>();
            while (q1.Count > 0)
            {
                result.Enqueue(q1.Dequeue());
            }
            while (q2.Count > 0)
            {
                result.Enqueue(q2.Dequeue());
            }
            return result;
        }
    }
}
