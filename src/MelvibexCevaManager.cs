/*
 * Drives a DSP device over a serial port by sending text commands and parsing the hex words in its
 * replies. Each setter or getter builds a hex command string and passes it to SendCommand. The
 * string is usually a fixed code with a profile or index digit appended, plus hex-formatted
 * arguments. SendCommand adds the prefix and carriage return, writes the command while holding a
 * shared static mutex, and reads the reply up to the "MN>" prompt. Getters split that reply into
 * lines, take hex fields by position, and convert them back to floats, percentages or queues of
 * ints. ConfigurePort must open the port first; while the port is closed, commands do nothing, and
 * a read timeout closes it.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace WelraTia
{
    /// <summary>
    /// Singleton: the private constructor and the static readonly instance mean every caller shares
    /// one port field, and the static mutex orders their commands.
    /// </summary>
    class MelvibexCevaManager
    {
        public delegate void ConnStatusHandler(object sender, ConnStatusArgs args);
        public static ConnStatusHandler ConnStatusUpdate;//This delegate is used to update the top panel information
        public delegate void SerialDebugHandler(object sender, SerialDebugArgs args);
        /// <summary>
        /// Receives each command as written and each reply as read, unless the caller passes
        /// sendDebug false, as GetMeters does.
        /// </summary>
        public static SerialDebugHandler SerialDebugUpdate;

        SerialPort fComPort;                                    // Object to manage the serial port communication
        string fPrefixCmd = "dsp dps ";//dsp dps 0x00002100
        /// <summary>
        /// Full-scale crossbar gain: 0x8000000 (134217728) stands for 100 percent, so 50 percent is
        /// sent as 0x4000000 and read back as 50.
        /// </summary>
        static int fMaxCrossMixScalar = 0x8000000;


        /// <summary>
        /// Static and shared by every caller of the singleton. SendCommand holds it from the input
        /// discard to the final drain, so the writes and reads of two commands cannot interleave.
        /// </summary>
        static private Mutex fMutex = new Mutex();
        static private readonly MelvibexCevaManager instance = new MelvibexCevaManager();

        private MelvibexCevaManager() { }
        public static MelvibexCevaManager Instance
        {
            get
            {
                return instance;
            }
        }



        /// <summary>
        /// Raised with a null sender; nothing happens when no handler is attached.
        /// </summary>
        private void UpdateConnStatus(DevicesMgr.ConnStatus stat)
        {
            if (ConnStatusUpdate != null)
            {
                ConnStatusUpdate(null, new ConnStatusArgs(stat));
            }
        }

        /// <summary>
        /// Raises the debug event only when a handler is attached and sendDebug is true.
        /// </summary>
        private void UpdateSerialDebug(string outParams, bool isTransmit, bool sendDebug = true)
        {
            if (SerialDebugUpdate != null && sendDebug == true)
            {
                SerialDebugUpdate(null, new SerialDebugArgs(outParams, isTransmit));
            }
        }

        

        #region Port Commands
        /// <summary>
        /// Create a serial port with the specified name and default rate.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int ConfigurePort(string name)
        {
            // Returns 1 when opening fails. On success it returns what SendMon returns, which is
            // 1 when the device did not answer.
            int retval = 1;
            // Each call builds a new SerialPort at 115200 baud. The 4000 ms timeouts bound how
            // long SendCommand's ReadTo waits for the prompt before it throws TimeoutException.
            fComPort = new SerialPort(name, 115200);
            fComPort.ReadTimeout = 4000;
            fComPort.WriteTimeout = 4000;
            try
            {
                fComPort.Open();
                // The handshake runs straight after opening. A timeout inside it closes the port,
                // which SendMon reports by returning 1.
                retval = SendMon();
            }
            catch (Exception ex)
            {
                // An exception from Open or from the handshake shows the message and sets error
                // status, and retval stays 1.
                ClosePort();
                DpsMessages.ShowErrorMsg(ex.Message);
                UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
            }

            return retval;
        }

        /// <summary>
        /// Closes port if it is open and sets it to null.
        /// </summary>
        public void ClosePort()
        {
            // A port object that exists but is not open is kept. Only an open port is closed and
            // dropped, after which PortIsOpen is false and PortName returns "".
            if (fComPort != null && fComPort.IsOpen)
            {
                fComPort.Close();
                fComPort = null;
            }
        }

        /// <summary>
        /// determines if there is a valid open port.
        /// </summary>
        public bool PortIsOpen
        {
            get
            {
                return (fComPort != null && fComPort.IsOpen);
            }
        }

        /// <summary>
        /// Accessor to determine the name of the port.
        /// </summary>
        public string PortName
        {
            get
            {
                if (PortIsOpen)
                    return fComPort.PortName;
                return "";
            }
        }

        /// <summary>
        /// Takes the first space-separated token of the line, splits it on ':' and reads the third
        /// field as hex. For example, "a:b:0000001F rest" gives 31, so true. Too few fields or a
        /// non-hex field is logged to the console and gives false.
        /// </summary>
        bool ParseBoolFromUart(string response)
        {
            bool retval = false;
            try
            {
                int temp = Convert.ToInt32(response.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[2], 16);
                retval = (temp == 0) ? false : true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return retval;
        }

        /// <summary>
        /// Same field extraction as ParseBoolFromUart, but returns the raw int. Any parse failure
        /// returns 0, which callers cannot tell apart from a real zero.
        /// </summary>
        int ParseIntFromUart(string response)
        {
            int retval = 0;
            try
            {
                int temp = Convert.ToInt32(response.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[2], 16);
                retval = temp;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return retval;
        }

        /// <summary>
        /// Returns the reply text before the "MN&gt;" prompt. The result is "" when the port is
        /// closed, when the read fails, or for "mon", which returns whatever had already arrived
        /// right after the write.
        /// </summary>
        public string SendCommand(string command, bool sendDebug = true)
        {
            // "mon" and any command containing "dvl" are sent unchanged, with no prefix and no
            // trailing carriage return. All other commands get fPrefixCmd in front and "\r" at the
            // end.
            if (!command.Equals("mon") && command.IndexOf("dvl") == -1)
            {
                command = fPrefixCmd + command + "\r";
            }
            string retval = "";
            if (PortIsOpen)
            {
                //try to wait this out until the mon command is complete
                fMutex.WaitOne();
                // Status is set to normal before every attempt, so one successful command clears
                // an earlier error shown in the panel.
                UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusNormal);

                try
                {
                    // Applies to the whole string, prefix included, so any "0x0b" becomes "0xb".
                    // For example, "... 0x0b020001" is sent as "... 0xb020001".
                    command = command.Replace("0x0b", "0xb");
                    // Drops stale bytes so that ReadTo only sees the reply to this command.
                    fComPort.DiscardInBuffer();
                    fComPort.Write(command.ToCharArray(), 0, command.Length);
                    UpdateSerialDebug(command, true, sendDebug);

                    if (!command.Equals("mon"))
                    {
                        // Blocks up to the 4000 ms ReadTimeout. The prompt itself is consumed but
                        // is not part of the returned text.
                        retval = fComPort.ReadTo("MN>");
                        UpdateSerialDebug(retval, false, sendDebug);
                    }
                    else
                    {
                        retval = fComPort.ReadExisting();
                    }

                    // Drains anything left after the prompt so it does not leak into the next
                    // reply.
                    fComPort.ReadExisting();
                }
                catch (TimeoutException ex)
                {
                    // Only a timeout closes the port. Every later call then does nothing until
                    // ConfigurePort runs again.
                    ClosePort();
                    DpsMessages.ShowErrorMsg(ex.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                catch (Exception ex)
                {
                    // Other failures only log and set error status; the port stays open.
                    Console.WriteLine(ex.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }

                // Released after both catch blocks, so the mutex is freed whether the exchange
                // succeeded or failed.
                fMutex.ReleaseMutex();
            }

            return retval;
        }

        /// <summary>
        /// Returns 0 when the port is still open after the exchange and 1 otherwise. A timeout in
        /// either command closes the port and so yields 1.
        /// </summary>
        public int SendMon()
        {
            int retval = 0;

            SendCommand("mon");
            // Its result is discarded; the call is a second round trip that must reach the prompt
            // within the timeout.
            GetNoiseGate();

            return PortIsOpen ? retval : 1;
        }

        /// <summary>
        /// Sends "0x00010000 0x01" to enable and "0x00010000 0x00" to disable.
        /// </summary>
        public void EnableDps(bool enable)
        {
            if (PortIsOpen)
            {
                string param1 = "0x00010000";
                string param2 = enable ? " 0x01" : " 0x00";
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        /// <summary>
        /// Returns false when the port is closed, as well as on a short or unparsable reply.
        /// </summary>
        public bool GetEnableDps()
        {
            string param1 = "0x00010100";
            bool retval = false;

            if (PortIsOpen)
            {
                string value = SendCommand(param1);
                string[] separator = { "\r", "\n" };
                string[] split = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                // Uses the second reply line. A reply with fewer than two lines yields false.
                retval = split.Length > 1 && ParseBoolFromUart(split[1]);
            }

            return retval;
        }

        /// <summary>
        /// Enables the meters.  Assuming this should be done during tuning time and is best left
        /// off at all other times.
        /// </summary>
        /// <param name="enable"></param>
        public void EnableMeters(bool enable)
        {
            if (PortIsOpen)
            {
                string param1 = "0x00020000";
                string param2 = enable ? " 1" : " 0";
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        /// <summary>
        /// Both outputs are always created with their channel set, 0 for left and 1 for right. When
        /// the port is closed or the reply is short, their meter fields stay at their default
        /// values.
        /// </summary>
        public void GetMeters(out MetersEventArgs left, out MetersEventArgs right, int profileId)
        {
            left = new MetersEventArgs();
            left.Channel = 0;
            right = new MetersEventArgs();
            right.Channel = 1;

            if (PortIsOpen)
            {
                // The profile id is appended as decimal text, so profile 2 queries "0x00050102".
                string command = "0x0005010" + profileId;
                // Debug output is suppressed for this command and its reply.
                string metersParsed = SendCommand(command, false);

                try
                {
                    string[] temp = metersParsed.Split(new[] { "\r", "\n", }, StringSplitOptions.RemoveEmptyEntries);
                    if (temp.Length > 1)
                    {
                        string[] metersLeft = temp[1].Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[2].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        // At least six words are needed. With fewer, no left value is set.
                        if (metersLeft.Length > 5)
                        {
                            left.InputMeter = DpsParamData.FixedToFloat(Convert.ToInt32(metersLeft[0], 16), DpsParamData.DPS_Q27);
                            left.OutputMeter = DpsParamData.FixedToFloat(Convert.ToInt32(metersLeft[1], 16), DpsParamData.DPS_Q27);
                            left.Compressor1GR = DpsParamData.FixedToFloat(Convert.ToInt32(metersLeft[2], 16), DpsParamData.DPS_Q27);
                            left.Compressor2GR = DpsParamData.FixedToFloat(Convert.ToInt32(metersLeft[3], 16), DpsParamData.DPS_Q27);
                            left.Compressor3GR = DpsParamData.FixedToFloat(Convert.ToInt32(metersLeft[4], 16), DpsParamData.DPS_Q27);
                            // The left stereo widener reading is skipped for the DRIVE_EQ and
                            // USER_EQ presets. The right channel below has no such check.
                            if (GlobalState.Instance.SelectedPresetIdx != (int)PresetIdx.DRIVE_EQ
                                && GlobalState.Instance.SelectedPresetIdx != (int)PresetIdx.USER_EQ)
                            {
                                left.StereoWidenGR = DpsParamData.FixedToFloat(Convert.ToInt32(metersLeft[5], 16), DpsParamData.DPS_Q27);
                            }
                        }
                    }

                    if (temp.Length > 2)
                    {
                        string[] metersRight = temp[2].Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[2].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (metersRight.Length > 5)
                        {
                            right.InputMeter = DpsParamData.FixedToFloat(Convert.ToInt32(metersRight[0], 16), DpsParamData.DPS_Q27);
                            right.OutputMeter = DpsParamData.FixedToFloat(Convert.ToInt32(metersRight[1], 16), DpsParamData.DPS_Q27);
                            right.Compressor1GR = DpsParamData.FixedToFloat(Convert.ToInt32(metersRight[2], 16), DpsParamData.DPS_Q27);
                            right.Compressor2GR = DpsParamData.FixedToFloat(Convert.ToInt32(metersRight[3], 16), DpsParamData.DPS_Q27);
                            right.Compressor3GR = DpsParamData.FixedToFloat(Convert.ToInt32(metersRight[4], 16), DpsParamData.DPS_Q27);
                            right.StereoWidenGR = DpsParamData.FixedToFloat(Convert.ToInt32(metersRight[5], 16), DpsParamData.DPS_Q27);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception here leaves any fields already filled in place and the rest at
                    // their default values.
                    Console.WriteLine("GetMeters: " + ex.Message);
                }
            }
        }




        /// <summary>
        /// The gain is encoded to Q27 as given, with no decibel conversion, so callers pass a
        /// linear value.
        /// </summary>
        public void SetDpsUserGain(float gain)
        {
            if (PortIsOpen)
            {
                string param1 = "0x00060000";
                string param2 = string.Format(" 0x{0:x}", DpsParamData.DPS_Fixed(gain, DpsParamData.DPS_Q27));
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public float GetDpsUserGain()
        {
            float retval = 0;

            if (PortIsOpen)
            {
                string param1 = "0x00060100";

                string value = SendCommand(param1);
                string[] separator = { "\r", "\n" };
                string[] split = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length > 1)
                    retval = DpsCoeffTables.LinearToDecibel(DpsParamData.FixedToFloat(ParseIntFromUart(split[1]), DpsParamData.DPS_Q27));
            }
            return retval;
        }

        /// <summary>
        /// Any nonzero bypass sends 0x01. For example, profile 2 with bypass 1 sends "0x02020002
        /// 0x01".
        /// </summary>
        public void SetBypassMultiband(int bypass, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0202000" + profileId;
                string param2 = (bypass == 0) ? " 0x00" : " 0x01";
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        /// <summary>
        /// Defaults to true when the port is closed. An unparsable reply returns false.
        /// </summary>
        public bool GetBypassMultiband(int profileId)
        {
            string param1 = "0x0202010" + profileId;
            bool retval = true;

            if (PortIsOpen)
            {
                string value = SendCommand(param1);
                // The second reply line goes to the parser, as in GetEnableDps. A shorter reply
                // is passed whole.
                string[] split = value.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                retval = ParseBoolFromUart(split.Length > 1 ? split[1] : value);
            }
            return retval;
        }

        /// <summary>
        /// Same pattern as SetBypassMultiband with code 0x0203; the getter below uses 0x0203010 and
        /// the same defaults.
        /// </summary>
        public void SetBypassHighband(int bypass, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0203000" + profileId;
                string param2 = (bypass == 0) ? " 0x00" : " 0x01";
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public bool GetBypassHighband(int profileId)
        {
            string param1 = "0x0203010" + profileId;
            bool retval = true;

            if (PortIsOpen)
            {
                string value = SendCommand(param1);
                string[] split = value.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                retval = ParseBoolFromUart(split.Length > 1 ? split[1] : value);
            }
            return retval;
        }

        /// <summary>
        /// Same pattern with code 0x0204 for the set and 0x0204010 for the get.
        /// </summary>
        public void SetBypassMidband(int bypass, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0204000" + profileId;
                string param2 = (bypass == 0) ? " 0x00" : " 0x01";
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public bool GetBypassMidband(int profileId)
        {
            string param1 = "0x0204010" + profileId;
            bool retval = true;

            if (PortIsOpen)
            {
                string value = SendCommand(param1);
                string[] split = value.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                retval = ParseBoolFromUart(split.Length > 1 ? split[1] : value);
            }
            return retval;
        }




        /// <summary>
        /// Like SetDpsUserGain, the gain is sent as a linear Q27 value with no decibel conversion;
        /// SetOutputGain does the same with code 0x0201.
        /// </summary>
        public void SetInputGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0200000" + profileId;
                string param2 = string.Format(" 0x{0:x}", DpsParamData.DPS_Fixed(gain, DpsParamData.DPS_Q27));
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public float GetInputGain(int profileId)
        {
            string param1 = "0x0200010" + profileId;

            if (PortIsOpen)
            {
                string value = SendCommand(param1);
                Console.WriteLine("GetInputGain: " + value);
            }
           
            return 0.0f;
        }

        public void SetOutputGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0201000" + profileId;
                string param2 = string.Format(" 0x{0:x}", DpsParamData.DPS_Fixed(gain, DpsParamData.DPS_Q27));
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public float GetOutputGain(int profileId)
        {
            string param1 = "0x0201010" + profileId;

            if (PortIsOpen)
            {
                SendCommand(param1);
            }

            return 0.0f;

        }

        /// <summary>
        /// Any nonzero pos sends 0x01. The getter returns true when the port is closed.
        /// </summary>
        public void SetUserEqPosition(int pos, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0205000" + profileId;
                string param2 = (pos == 0) ? " 0x00" : " 0x01";
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public bool GetUserEqPosition(int profileId)
        {
            string param1 = "0x0205010" + profileId;
            bool retval = true;

            if (PortIsOpen)
            {
                string value = SendCommand(param1);
                string[] split = value.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                retval = ParseBoolFromUart(split.Length > 1 ? split[1] : value);
            }
            return retval;
        }

        /// <summary>
        /// Takes a 1-based compressor number: cases 1 to 3 use the numbered fields and 4 uses the
        /// Sw fields. Any other number returns "", and the command is then sent with no arguments.
        /// The six words sent are:
        /// </summary>
        string CompressorToMelvibexCeva(int num, DpsParamData data)
        {
            string compParams = "";
            switch (num)
            {
                case 1:
                    // the attack index; the release index times 5; makeup gain converted from dB
                    // to linear and then to Q27; threshold converted from dB to linear and then to
                    // Q31; the ratio truncated to int; and a trailing 0.
                    compParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x} 0x{3:x} 0x{4:x} 0x{5:x}",
                                            data.Attack1Idx,
                                            data.Release1Idx*5,
                                            DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.MakeupGain1Db), DpsParamData.DPS_Q27),
                                            DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.Thresh1Db), DpsParamData.DPS_Q31),
                                            (int)data.Ratio1Val,
                                            0);
                    break;
                case 2:
                      compParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x} 0x{3:x} 0x{4:x} 0x{5:x}",
                                            data.Attack2Idx,
                                            data.Release2Idx*5,
                                            DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.MakeupGain2Db), DpsParamData.DPS_Q27),
                                            DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.Thresh2Db), DpsParamData.DPS_Q31),
                                            (int)data.Ratio2Val,
                                            0);
                    break;
                case 3:
                      compParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x} 0x{3:x} 0x{4:x} 0x{5:x}",
                                            data.Attack3Idx,
                                            data.Release3Idx*5,
                                            DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.MakeupGain3Db), DpsParamData.DPS_Q27),
                                            DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.Thresh3Db), DpsParamData.DPS_Q31),
                                            (int)data.Ratio3Val,
                                            0);
                    break;
                case 4:
                      compParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x} 0x{3:x} 0x{4:x} 0x{5:x}",
                                            data.AttackSwIdx,
                                            data.ReleaseSwIdx*5,
                                            DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.MakeupGainSwDbVal), DpsParamData.DPS_Q27),
                                            DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.ThreshSwDbVal), DpsParamData.DPS_Q31),
                                            (int)data.RatioSwVal,
                                            0);
                    break;

            }
            return compParams;
        }

        public void SetCompressor(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                // Callers pass a 0-based index. The helper and the command byte both use num + 1.
                string compParams = CompressorToMelvibexCeva(num + 1, data);
                // For example, num 0 and profile 1 give "0x03010001" followed by the six words.
                string command1 = string.Format("0x03{0:x2}000{1}{2}", (num + 1), profileId, compParams);
                SendCommand(command1);
            }
        }

        /// <summary>
        /// Takes a 1-based shelf number from 1 to 6. Odd cases send the high-shelf mode and even
        /// cases the low-shelf mode.
        /// </summary>
        string ShelfToMelvibexCeva(int num, DpsParamData data)
        {
            string shelfParams = "";
            // This Sense1Idx value is replaced in every case from 1 to 6 and is never sent.
            float shelfGainDb = data.Sense1Idx / 100f * 12f;
            switch (num)
            {
                case 1:
                    // The index is in half-dB steps centred on 24. Index 48 gives 12 dB, 24 gives
                    // 0 dB and 0 gives -12 dB, and the result is then converted to linear and to
                    // Q27.
                    shelfGainDb = (data.Shelf1GainIdx - 48)/2f + 12f;
                    shelfParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}", 
                                                    DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(shelfGainDb), 
                                                    DpsParamData.DPS_Q27),
                                                    (int)DpsShelfMode.BreakFreqModes.SHELFMODE_HIGHSHELF, 0/*Not used in CEVA implementation*/);
                    break;
                case 2:
                    shelfGainDb = (data.Shelf2GainIdx - 48) / 2f + 12f;
                    shelfParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                    DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(shelfGainDb),
                                                    DpsParamData.DPS_Q27),
                                                    (int)DpsShelfMode.BreakFreqModes.SHELFMODE_LOWSHELF, 0/*Not used in CEVA implementation*/);
                     break;
                case 3:
                    shelfGainDb = (data.Shelf3GainIdx - 48) / 2f + 12f;
                    shelfParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                    DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(shelfGainDb),
                                                    DpsParamData.DPS_Q27),
                                                    (int)DpsShelfMode.BreakFreqModes.SHELFMODE_HIGHSHELF, 0/*Not used in CEVA implementation*/);
                   break;
                case 4:
                    shelfGainDb = (data.Shelf4GainIdx - 48) / 2f + 12f;
                    shelfParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                    DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(shelfGainDb),
                                                    DpsParamData.DPS_Q27),
                                                    (int)DpsShelfMode.BreakFreqModes.SHELFMODE_LOWSHELF, 0/*Not used in CEVA implementation*/);
                    break;
                case 5:
                    shelfGainDb = (data.ShelfSwLoGainIdx - 48) / 2f + 12f;
                    shelfParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                    DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(shelfGainDb),
                                                    DpsParamData.DPS_Q27),
                                                    (int)DpsShelfMode.BreakFreqModes.SHELFMODE_HIGHSHELF, 0/*Not used in CEVA implementation*/);
                    break;
                case 6:
                    shelfGainDb = (data.ShelfSwHiGainIdx - 48) / 2f + 12f;
                    shelfParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(shelfGainDb),
                                                DpsParamData.DPS_Q27),
                                                (int)DpsShelfMode.BreakFreqModes.SHELFMODE_LOWSHELF, 0/*Not used in CEVA implementation*/);
                    break;
            }

            return shelfParams;
        }

        public void SetShelf(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                // As with SetCompressor, a 0-based num becomes num + 1 for both the helper and the
                // command byte; num 0 and profile 3 give "0x04010003".
                string shelfParams = ShelfToMelvibexCeva(num + 1, data);
                string command1 = string.Format("0x04{0:x2}000{1}{2}", (num + 1), profileId, shelfParams);
                SendCommand(command1);
            }
        }



        /// <summary>
        /// Uses num as given, with cases 0 to 6; any other value returns "". Only case 0 takes its
        /// bypass from the data; the other cases send a fixed 0/1 second word and bypass 0.
        /// </summary>
        string LinkwitzRileyToMelvibexCeva(int num, DpsParamData data)
        {
            string lrParams = "";
            switch (num)
            {
                case 0://Example Fc=248, isBypass=1
                    //Frequency Crossover for band 0
                    lrParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                (int)data.InputFcHz,
                                                0,      //Placeholder - Not used
                                                data.InputFcBypass ? 1 : 0);    //Bypass Switch
                    break;
                case 1:
                    //Crossover frequency yellow 4-8kHz 
                    lrParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                (int)data.CompLoFcHz,
                                                1,
                                                0);
                    break;
                case 2:
                    //Crossover frequency yellow 4-8kHz 
                    lrParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                (int)data.CompHiFcHz,
                                                0,
                                                0);
                    break;
                case 3:
                    //Crossover frequency blue 3-7kHz 
                    lrParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                (int)data.CompHiFcHz,
                                                1,
                                                0);
                    break;
                case 4:
                    //Crossover frequency blue 3-7kHz 
                    lrParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                (int)data.CompLoFcHz,
                                                0,
                                                0);
                    break;
                case 5:
                    //Crossover frequency between high-zone and full-zone presets
                    lrParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                (int)data.XOverSwHz,
                                                1,
                                                0);
                    break;
                case 6:
                    //Crossover frequency between high-zone and full-zone presets
                    lrParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x}",
                                                (int)data.XOverSwHz,
                                                0,
                                                0);
                    break;
            }

            return lrParams;
        }

        public void SetLRFilter(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                // Unlike SetShelf and SetCompressor, num is not shifted here, so num 0 sends
                // "0x0500000" followed by the profile digit.
                string lrParams = LinkwitzRileyToMelvibexCeva(num, data);
                string command1 = string.Format("0x05{0:x2}000{1}{2}", num, profileId, lrParams);
                SendCommand(command1);
            }
        }

        /// <summary>
        /// Looks up tag num - 1. It sends the gain converted from dB to linear and to Q27, the
        /// centre frequency truncated to int, the Q value in Q27 and the bypass flag as 1 or 0.
        /// </summary>
        string BellFilterToMelvibexCeva(int num, DpsParamData data)
        {
            string bellParams = "";
            bellParams += string.Format(" 0x{0:x} 0x{1:x} 0x{2:x} 0x{3:x}",
                                        DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(data.GetGainDbForTag(num-1)), DpsParamData.DPS_Q27),
                                        (int)data.GetFcHzForTag(num-1),
                                        DpsParamData.DPS_Fixed(data.GetQValForTag(num-1), DpsParamData.DPS_Q27),
                                        data.GetBypassForTag(num-1) ? 1 : 0);
            return bellParams;
        }

        public void SetBellFilter(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                string bellParams = BellFilterToMelvibexCeva(num, data);
                // num is both the command byte and the tag source. For example, num 3 with profile
                // 1 sends "0x06030001" using tag 2.
                string command1 = string.Format("0x06{0:x2}000{1}{2}", num, profileId, bellParams);
                SendCommand(command1);
            }
        }

        public void SetUserEq(int num, DpsParamData data, int profileId)
        {
            if (PortIsOpen)
            {
                // Tags are offset by 11 - 1, so user EQ band 0 reads tag 10, while the command
                // byte stays num under code 0x08.
                string bellParams = BellFilterToMelvibexCeva(num + 11, data);
                string command1 = string.Format("0x08{0:x2}000{1}{2}", num, profileId, bellParams);
                SendCommand(command1);
            }
        }

        /// <summary>
        /// Gains here are in dB, converted to linear and then to Q27. The four Sw gain setters
        /// differ only in the sub-code, 0x0700 to 0x0703.
        /// </summary>
        public void SetSwLoGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0700000" + profileId;
                string param2 = string.Format(" 0x{0:x}", DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(gain), DpsParamData.DPS_Q27));
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public void SetSwMidGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0701000" + profileId;
                string param2 = string.Format(" 0x{0:x}", DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(gain), DpsParamData.DPS_Q27));
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public void SetSwMGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0702000" + profileId;
                string param2 = string.Format(" 0x{0:x}", DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(gain), DpsParamData.DPS_Q27));
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public void SetSwSGain(float gain, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0703000" + profileId;
                string param2 = string.Format(" 0x{0:x}", DpsParamData.DPS_Fixed(DpsCoeffTables.DecibelToLinear(gain), DpsParamData.DPS_Q27));
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        /// <summary>
        /// Here true sends 0x01, which is the reverse of the int-based bypass setters, where any
        /// nonzero value sends 0x01.
        /// </summary>
        public void SetBypassStereoWide(bool bypass, int profileId)
        {
            if (PortIsOpen)
            {
                string param1 = "0x0704000" + profileId;
                string param2 = bypass ? " 0x01" : " 0x00";
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }


        /// <summary>
        /// The six noise-gate setters send the index as hex with no range check, under codes 0x0100
        /// to 0x0105.
        /// </summary>
        public void SetNoiseGateAttack(int index)
        {
            if (PortIsOpen)
            {
                string param1 = "0x01000000";
                string param2 = string.Format(" 0x{0:x}", index);
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public void SetNoiseGateRelease(int index)
        {
            if (PortIsOpen)
            {
                string param1 = "0x01010000";
                string param2 = string.Format(" 0x{0:x}", index);
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public void SetNoiseGateThreshold(int index)
        {
            if (PortIsOpen)
            {
                string param1 = "0x01020000";
                string param2 = string.Format(" 0x{0:x}", index);
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public void SetNoiseGateFloor(int index)
        {
            if (PortIsOpen)
            {
                string param1 = "0x01030000";
                string param2 = string.Format(" 0x{0:x}", index);
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }
        public void SetNoiseGateHold(int index)
        {
            if (PortIsOpen)
            {
                string param1 = "0x01040000";
                string param2 = string.Format(" 0x{0:x}", index);
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        public void SetNoiseGateHysteresis(int index)
        {
            if (PortIsOpen)
            {
                string param1 = "0x01050000";
                string param2 = string.Format(" 0x{0:x}", index);
                string command1 = param1 + param2;
                SendCommand(command1);
            } 
        }

        #region Crossbar Functions

        /// <summary>
        /// Returns eight percentages for 8-to-1 mixer 0 to 5. Indexes above 5, a closed port or a
        /// parse failure leave zeros, or partial values if parsing stopped midway.
        /// </summary>
        public float[] GetCrossMatrix8to1(int index)
        {
            float[] retval = new float[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            if (index > 5)
                return retval;

            string param1 = "0x0900010" + index;
            if (PortIsOpen)
            {
                string value = SendCommand(param1);

                try
                {
                    string[] separator = { "\r", "\n" };
                    string[] responses = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    string[] split = responses[1].Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[2].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < 6; i++)
                    {
                        // The raw word divided by full scale, times 100. For example, 0x4000000
                        // gives 50.
                        retval[i] = (float)Convert.ToInt32(split[i], 16) / (float)fMaxCrossMixScalar * 100.0f;
                    }

                    split = responses[3].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    retval[6] = (float)Convert.ToInt32(split[0], 16) / (float)fMaxCrossMixScalar * 100.0f;
                    retval[7] = (float)Convert.ToInt32(split[1], 16) / (float)fMaxCrossMixScalar * 100.0f;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns without sending for indexes above 5 or when fewer than eight values are given.
        /// Extra values are ignored.
        /// </summary>
        public void SetCrossMatrix8to1(int index, float[] fVals)
        {
            int numInputs = 8;
            if (index > 5
                || fVals.Length < numInputs)
                return;

            int[] iVals = new int[numInputs];
            for (int i = 0; i < numInputs; i++)
            {
                // Percent to fixed point, truncated toward zero. For example, 25 becomes
                // 0x2000000.
                iVals[i] = (int)(fVals[i] / 100f * fMaxCrossMixScalar);
            }

            if (PortIsOpen)
            {
                string param1 = "0x0900000" + index;
                string param2 = string.Format(" 0x{0:x} 0x{1:x} 0x{2:x} 0x{3:x} 0x{4:x} 0x{5:x} 0x{6:x} 0x{7:x}",
                    iVals[0], iVals[1], iVals[2], iVals[3], iVals[4], iVals[5], iVals[6], iVals[7]);

                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        /// <summary>
        /// Returns fixed sizes: 6 columns matching the 8-to-1 indexes 0 to 5, and 8 rows matching
        /// their inputs.
        /// </summary>
        public void GetNumPreMixers(out int columns, out int rows)
        {
            columns = 6;
            rows = 8;
        }

        /// <summary>
        /// The array has eight slots, but only the first six are filled. Indexes above 4 return
        /// zeros.
        /// </summary>
        public float[] GetCrossMatrix6to1(int index)
        {
            float[] retval = new float[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            if (index > 4)
                return retval;

            string param1 = "0x0901010" + index;
            if (PortIsOpen)
            {
                string value = SendCommand(param1);

                try
                {
                    string[] separator = { "\r", "\n" };
                    string[] responses = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    string[] split = responses[2].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < 6; i++)
                    {
                        retval[i] = (float)Convert.ToInt32(split[i], 16) / (float)fMaxCrossMixScalar * 100.0f;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return retval;
        }

        /// <summary>
        /// Needs at least six values and an index of 4 or less; otherwise nothing is sent.
        /// </summary>
        public void SetCrossMatrix6to1(int index, float[] fVals)
        {
            int numInputs = 6;
            if (index > 4
                || fVals.Length < numInputs)
                return;

            int[] iVals = new int[numInputs];
            for (int i = 0; i < numInputs; i++)
            {
                iVals[i] = (int)(fVals[i] / 100f * fMaxCrossMixScalar);
            }

            if (PortIsOpen)
            {
                string param1 = "0x0901000" + index;
                string param2 = string.Format(" 0x{0:x} 0x{1:x} 0x{2:x} 0x{3:x} 0x{4:x} 0x{5:x}", iVals[0], iVals[1], iVals[2], iVals[3], iVals[4], iVals[5]); 
                string command1 = param1 + param2;
                SendCommand(command1);
            }
        }

        /// <summary>
        /// 5 columns match the 6-to-1 indexes 0 to 4, and 6 rows match their inputs.
        /// </summary>
        public void GetNumPostMixers(out int columns, out int rows)
        {
            columns = 5;
            rows = 6;
        }

        #endregion

        #region Delay Functions

        /// <summary>
        /// Indexes above 4 are ignored. The index is inserted as a decimal digit, so index 2 builds
        /// "0x0A020000".
        /// </summary>
        public void SetDelay(int index, float delay)
        {
            if (index > 4)
                return;

            //Set Delay
            if (PortIsOpen)
            {
                // The delay is scaled by 1000 and truncated. For example, 2.5 becomes 2500, sent
                // as 0x9c4.
                string param2 = string.Format("0x{0:x}", (int)(delay * 1000f));
                string param1 = "0x0A0" + index + "0000 " + param2;
                SendCommand(param1);
            }    
        }

        /// <summary>
        /// Reverses SetDelay's scaling: a raw 2500 returns 2.5. A closed port, an index of 5 or
        /// more, or a short reply returns 0.
        /// </summary>
        public float GetDelay(int index)
        {
            float retval = 0;
            if (index >= 5 || !PortIsOpen)
                return 0;
            try
            {
                string param1 = "0x0A0" + index + "0100";
                string value = SendCommand(param1);

                string[] separator = { "\r", "\n" };
                string[] split = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                retval = ParseIntFromUart(split[1])/1000f;
            }
            catch (Exception)
            {
            }


            return retval;
        }

        /// <summary>
        /// Matches the index limit of 0 to 4 in SetDelay and GetDelay.
        /// </summary>
        public int GetNumDelays()
        {
            return 5;
        }
        #endregion

        #endregion

        /// <summary>
        /// Noise-gate words come first, followed by the channel words, in reply order. This costs
        /// two serial round trips.
        /// </summary>
        public Queue<int> GetParamsForChannel(int channel)
        {
            Queue<int> resultsNoiseGate = GetNoiseGate();
            Queue<int> resultsCompSVFs = GetChannelData(channel);

            return CombineQs(resultsNoiseGate, resultsCompSVFs);
        }

        //01060300 private cmd 06, user_input 03, arg1 00 ,
        //01 06 03 00 arg1 args2 args3 args4 args5

        //Attack Release Threshold Floor Hold Hysteresis
        public Queue<int> GetNoiseGate()
        {
            // An empty queue means the port was closed or the reply could not be split. Words
            // parsed before a failure stay in the queue.
            Queue<int> retval = new Queue<int>();
            string param1 = "0x01060300";
            if (PortIsOpen)
            {
                string value = SendCommand(param1);

                try
                {
                    string[] separator = { "\r", "\n" };
                    string[] responses = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    string[] split = responses[1].Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[2].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in split)
                    {
                        retval.Enqueue(Convert.ToInt32(s, 16));
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            return retval;
        }

        //0000 X 01 private cmd 00, sub-command 00 01, profile_id X (0 = global 1 = DPS)
        public Queue<int> GetChannelData(int channel)
        {
            /* Query Frame Format
             * 0x0004 10 0 - CMD + Last2Bit&SubCmd + Ch + Band - Note: Only 2 bits available for sub-commands here
             */
            Queue<int> retval = new Queue<int>();
            // The channel is appended as decimal text, so channel 3 queries "0x00040103".
            string param1 = "0x0004010" + channel;
            if (PortIsOpen)
            {
                string value = SendCommand(param1);
                // The whole reply goes to the console on every call, unlike the other getters.
                Console.WriteLine(value);

                try
                {
                    string[] separator = { "\r", "\n" };
                    string[] responses = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                    //13 lines of data containing DPS params Starting on item 2
                    for (int i = 2; i < 15; i++)
                    {
                        string[] split = responses[i].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in split)
                        {
                            retval.Enqueue(Convert.ToInt32(s, 16));
                        }
                    }

                    if (channel != 3 && channel != 4 && responses.Length > 18)
                    {
                        for (int i = 16; i < 19; i++)
                        {
                            string[] split = responses[i].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string s in split)
                            {
                                retval.Enqueue(Convert.ToInt32(s, 16));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return retval;
        }

        /// <summary>
        /// Drains both inputs into a new queue, q1 first, so both arguments are empty afterwards.
        /// </summary>
        Queue<int> CombineQs(Queue<int> q1, Queue<int> q2)
        {
            Queue<int> retval = new Queue<int>();
            while (q1.Count > 0)
            {
                retval.Enqueue(q1.Dequeue());
            }

            while (q2.Count > 0)
            {
                retval.Enqueue(q2.Dequeue());
            }

            return retval;
        }

    }//end class
}
