/*
 * Talks to a DPS ARM board over a serial port through one shared instance. ConfigurePort asks for
 * a baud rate in a dialog, opens the port, reads the firmware version and accepts the board only
 * if that version is at least MinVersionStr. Each command is a short byte frame: kHeaderByte, a
 * command byte and, for some commands, an index and a value. Queries discard stale input, write
 * their frame, then read the reply byte by byte under a 4-second timeout. Commands and queries
 * take one static mutex before touching the port. Status, output-parameter and debug text go to
 * the UI through static delegates.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace WelraTia
{
    /// <summary>
    /// Manages communication with the DPS USB serial com port
    /// </summary>
    public class SerialArmManager
    {
        /// <summary>
        /// Parameter indices supported by ARM firmware version
        /// </summary>
        public enum ParamIndices
        {
            /// <summary>
            /// Each value goes on the wire as a single byte (see SetParamValue), so the firmware
            /// sees the number, not the name, and every member must fit in 0..255. Members up to
            /// ParamIdxNumParameters are numbered one after another from 0, so inserting one shifts
            /// every value that follows it.
            /// </summary>
            ParamIdxInputHpf = 0,
            ParamIdxInputGain,
            ParamIdxShelf1Gain,
            ParamIdxShelf2Gain,
            ParamIdxAgc1Thresh,
            ParamIdxAgc1Ratio,
            ParamIdxAgc1Attack,
            ParamIdxAgc1Release,
            ParamIdxAgc1Makeup,
            ParamIdxShelf3Gain,
            ParamIdxShelf4Gain,
            ParamIdxBellF1Gain,
            ParamIdxBellF1Q,
            ParamIdxBellF1Freq,
            ParamIdxBellF2Gain,
            ParamIdxBellF2Q,
            ParamIdxBellF2Freq,
            ParamIdxBellF3Gain,
            ParamIdxBellF3Q,
            ParamIdxBellF3Freq,
            ParamIdxBellF4Gain,
            ParamIdxBellF4Q,
            ParamIdxBellF4Freq,
            ParamIdxBellF5Gain,
            ParamIdxBellF5Q,
            ParamIdxBellF5Freq,
            ParamIdxBellF6Gain,
            ParamIdxBellF6Q,
            ParamIdxBellF6Freq,
            ParamIdxBellF7Gain,
            ParamIdxBellF7Q,
            ParamIdxBellF7Freq,
            ParamIdxBellF8Gain,
            ParamIdxBellF8Q,
            ParamIdxBellF8Freq,
            ParamIdxBellF9Gain,
            ParamIdxBellF9Q,
            ParamIdxBellF9Freq,
            ParamIdxBellF10Gain,
            ParamIdxBellF10Q,
            ParamIdxBellF10Freq,
            ParamIdxAgcXoverFreq,
            ParamIdxAgc2Thresh,
            ParamIdxAgc2Ratio,
            ParamIdxAgc2Attack,
            ParamIdxAgc2Release,
            ParamIdxAgc2Makeup,
            ParamIdxAgc3Thresh,
            ParamIdxAgc3Ratio,
            ParamIdxAgc3Attack,
            ParamIdxAgc3Release,
            ParamIdxAgc3Makeup,
            ParamIdxOutputGain,
            ParamIdxInputHpfBypass,
            ParamIdxBellF1Bypass,
            ParamIdxBellF2Bypass,
            ParamIdxBellF3Bypass,
            ParamIdxBellF4Bypass,
            ParamIdxBellF5Bypass,
            ParamIdxBellF6Bypass,
            ParamIdxBellF7Bypass,
            ParamIdxBellF8Bypass,
            ParamIdxBellF9Bypass,
            ParamIdxBellF10Bypass,
            ParamIdxAgcMultibandBypass,
            ParamIdxAgcMidbandBypass,
            ParamIdxAgcHighbandBypass,
            ParamIdxUserEqPosition,
            ParamIdxSwXoverFreq,
            ParamIdxSwLowShelfFreq,
            ParamIdxSwHighShelfFreq,
            ParamIdxSwAgcThresh,
            ParamIdxSwAgcRatio,
            ParamIdxSwAgcAttack,
            ParamIdxSwAgcRelease,
            ParamIdxSwAgcMakeup,
            ParamIdxSwMGain,
            ParamIdxSwSGain,
            ParamIdxSwLowGain,
            ParamIdxSwHighGain,
            ParamIdxNoisegateRelease,
            ParamIdxNoisegateHysteresis,
            ParamIdxNoisegateFloor,
            ParamIdxNoisegateHold,
            ParamIdxNoisegateThresh,
            ParamIdxVirtualBassBypass,
            ParamIdxVirtualBassRecLevel,
            ParamIdxVirtualBassThreshold,
            ParamIdxVirtualBassLevelTarget,
            ParamIdxVirtualBassMaxBoost,
            ParamIdxVirtualBassResponseTime,
            ParamIdxResonantLpfQ,
            ParamIdxResonantLpfFreq,
            ParamIdxSignalFlowMode,
            ParamIdxLorsarenAgcMode,
            ParamIdxAgcXoverMidFreq,
            ParamIdxHighAgcMode,
            ParamIdxAgc1ReleaseMode,
            ParamIdxAgc1LogScale,
            ParamIdxAgc1LookAhead,
            ParamIdxAgc2ReleaseMode,
            ParamIdxAgc2LogScale,
            ParamIdxAgc2LookAhead,
            ParamIdxAgc3ReleaseMode,
            ParamIdxAgc3LogScale,
            ParamIdxAgc3LookAhead,
            ParamIdxAgcSwReleaseMode,
            ParamIdxAgcSwLogScale,
            ParamIdxAgcSwLookAhead,
            ParamIdxSwBypass,
            ParamIdxNoiseGateBypass,
            ParamIdxW1LimiterBypass,
            ParamIdxW1LimiterInputGain,
            ParamIdxW1LimiterThreshold,
            ParamIdxW1LimiterCeiling,
            ParamIdxW1LimiterRelease,
            /// <summary>
            /// Takes the next value in sequence, 116, one past ParamIdxW1LimiterRelease, which
            /// makes it equal to the count of the members above it.
            /// </summary>
            ParamIdxNumParameters,
            /// <summary>
            /// Explicit values start separate blocks here. Adding members in the sequence above
            /// does not move these, as long as that sequence stays below 150.
            /// </summary>
            ParamIdxUserGain = 150,
            ParamIdxUserEqBassGain,
            ParamIdxUserEqBassQ,
            ParamIdxUserEqBassFc,
            ParamIdxUserEqTrebleGain,
            ParamIdxUserEqTrebleQ,
            ParamIdxUserEqTrebleFc,
            ParamIdxUserEqBypass,
            ParamIdxHeadphoneMode = 159,
            ParamIdxFlag0 = 162,
            ParamIdxFlag1 = 163,
            ParamIdxVersion = 170,
            ParamIdxInfo = 171,
            ParamIdxNotes = 172,
            /// <summary>
            /// These aliases reuse the BellF1 numbers, so a Band1 name and its BellF1 twin send the
            /// identical byte.
            /// </summary>
            ParamIdxBand1Gain = ParamIdxBellF1Gain,
            ParamIdxBand1Q = ParamIdxBellF1Q,
            ParamIdxBand1Fc = ParamIdxBellF1Freq,
            ParamIdxBand1Bypass = ParamIdxBellF1Bypass,
        };

        /// <summary>
        /// Meter indices supported by ARM firmware version
        /// </summary>
        public enum MeterIndices
        {
            /// <summary>
            /// GetAllMeterValues reads one reply byte per member, in this order, and stores each at
            /// its own value as array index. The values must therefore stay 0..12 with no gaps,
            /// which gives 13 bytes per request.
            /// </summary>
            MeterIdxAgc1Left = 0,
            MeterIdxAgc1Right = 1,
            MeterIdxAgc2Left = 2,
            MeterIdxAgc2Right = 3,
            MeterIdxAgc3Left = 4,
            MeterIdxAgc3Right = 5,
            MeterIdxOutputLeft = 6,
            MeterIdxOutputRight = 7,
            MeterIdxInputLeft = 8,
            MeterIdxInputRight = 9,
            MeterIndexStereoWiden = 10,
            MeterIndexVirtualBass = 11,
            MeterIndexSubwoofer = 12
        }

        /// <summary>
        /// Group of meters that can be monitored by the UI
        /// </summary>
        public enum MeterGroups
        {
            /// <summary>
            /// Each member's value indexes fMetersEnabled, which holds one flag per member. A new
            /// group also needs a new entry in that array, or SetMeterEnabled and GetMeterEnabled
            /// throw IndexOutOfRangeException for it.
            /// </summary>
            MeterGroupAgc1 = 0,
            MeterGroupAgc2,
            MeterGroupAgc3,
            MeterGroupInOut,
            MeterGroupStereoWide,
            MeterGroupVirtualBass
        };

        #region Classes for reporting communication status and requesting changes to the UI
        /// <summary>
        /// The handlers are static, so every subscriber hears events from the single instance, and
        /// each is invoked with a null sender.
        /// </summary>
        public delegate void ConnStatusHandler(object sender, ConnStatusArgs args);
        public static ConnStatusHandler ConnStatusUpdate;

        public delegate void OutputParamHandler(object sender, OutputParamArmArgs args);
        public static OutputParamHandler OutputParamUpdate;

        public delegate void SerialDebugHandler(object sender, SerialDebugArgs args);
        public static SerialDebugHandler SerialDebugUpdate;

        /// <summary>
        /// With no subscriber attached the delegate is null and nothing happens.
        /// </summary>
        private void UpdateConnStatus(DevicesMgr.ConnStatus stat)
        {
            if (ConnStatusUpdate != null)
            {
                ConnStatusUpdate(null, new ConnStatusArgs(stat));
            }
        }

        /// <summary>
        /// Called only from SetParamValue, and only for the user gain and EQ range or
        /// ParamIdxSwSGain.
        /// </summary>
        private void UpdateOutputParam(string outParams)
        {
            if (OutputParamUpdate != null)
            {
                OutputParamUpdate(null, new OutputParamArmArgs(outParams));
            }
        }

        /// <summary>
        /// isTransmit marks bytes sent to the board (true) apart from bytes or text received or
        /// local messages (false).
        /// </summary>
        public void UpdateSerialDebug(string outParams, bool isTransmit)
        {
            if (SerialDebugUpdate != null)
            {
                SerialDebugUpdate(null, new SerialDebugArgs(outParams, isTransmit));
            }
        }
        #endregion

        /// <summary>
        /// Set by ConfigurePort from GetVersion and reset to "" by ClosePort, so an empty value
        /// means no accepted firmware version is currently held.
        /// </summary>
        public string VersionStr { get; set; }
        public string UcidStr { get; set; }

        /// <summary>
        /// Minimum version of DPS ARM firmware supported by this application
        /// </summary>
        public string MinVersionStr { get; } = "4.3.1";

        /// <summary>
        /// Arbitrary header byte to identify full packet
        /// </summary>
        public static byte kHeaderByte = 0xFF;

        // messages to be send to the ARM over the serial port
        public byte[] fSetParamBytes = { kHeaderByte, (byte)0xFE, 0x00, 0x00 };
        /// <summary>
        /// GetParamValue, GetVarLengthParamValue and GetVersion each overwrite the third byte with
        /// an index and send this same array, so it may only be changed while fMutex is held.
        /// </summary>
        public byte[] fGetParamBytes = { kHeaderByte, (byte)0xFC, 0x00 };
        /// <summary>
        /// The third byte is replaced with a MeterIndices value before each send.
        /// </summary>
        public byte[] fGetMeterBytes = { kHeaderByte, (byte)0xFD, 0x00 };
        public byte[] fGetAllParamBytes = { kHeaderByte, 0xFB };
        public byte[] fLoadPresetBytes = { kHeaderByte, (byte)0xFA, 0x00 };
        /// <summary>
        /// This two-byte frame and the five below it are written with a length of 2 and carry no
        /// index or value.
        /// </summary>
        public byte[] fEnableDpsBytes = { kHeaderByte, 0xF8 };
        public byte[] fBypassDpsBytes = { kHeaderByte, 0xF9 };
        public byte[] fEnableSwBytes = { kHeaderByte, 0xF6 };
        public byte[] fBypassSwBytes = { kHeaderByte, 0xF7 };
        public byte[] fEnableLevelsBytes = { kHeaderByte, 0xF4 };
        public byte[] fBypassLevelsBytes = { kHeaderByte, 0xF5 };
        /// <summary>
        /// A single command byte, not a frame. SetUiState places it second, after kHeaderByte, in a
        /// frame it builds itself.
        /// </summary>
        public byte kSendAllIndicesByte = 0xF3;
        public byte[] fGetAllMetersBytes = { kHeaderByte, 0xF2 };
        /// <summary>
        /// One flag per MeterGroups member, in enum order. All groups start enabled except
        /// MeterGroupInOut at position 3. These flags live only here; the board is told nothing
        /// when they change, except through EnableLevelMeters.
        /// </summary>
        public bool[] fMetersEnabled = { true, true, true, false, true, true};
        /// <summary>
        /// Indexed directly by the fifth version byte in ConfigurePort. Position 0 is also the
        /// result when GetVersion leaves the UCID unset. A UCID byte of 7 or more raises
        /// IndexOutOfRangeException there, and ConfigurePort's catch block handles it.
        /// </summary>
        public string[] UcidValues = { "Demo",
                                       "NPCA120",
                                       "NPCA121",
                                       "NPCP225",
                                       "NPCP226",
                                       "I94124N",
                                       "I94124G"};
        /// <summary>
        /// A private constructor means the static instance below is the only object, so every
        /// caller shares one port and one set of frame arrays.
        /// </summary>
        private SerialArmManager() { }

        /// <summary>
        /// An unnamed Mutex is local to this process. It belongs to the thread that acquired it and
        /// can be taken again by that same thread, which lets ConfigurePort call GetVersion. It
        /// must be released on the thread that took it.
        /// </summary>
        private static readonly Mutex fMutex = new Mutex();
        /// <summary>
        /// Null until ConfigurePort creates it. ClosePort sets it back to null after closing an
        /// open port.
        /// </summary>
        private SerialPort fComPort;
        /// <summary>
        /// Built when the type is first used, so Instance returns the same object every time.
        /// </summary>
        private static readonly SerialArmManager instance = new SerialArmManager();

        /// <summary>
        /// Returns singleton instance of SerialArmManager class
        /// </summary>
        public static SerialArmManager Instance
        {
             get
             {
                return instance;
             }
        }

        /// <summary>
        /// Configure COM port port with a settings dialog
        /// </summary>
        /// <param name="name">COM port name</param>
        /// <returns>0 if DPS is present, 1 if it is not detected</returns>
        public int ConfigurePort(string name)
        {
            // Stays 1 unless the version check passes, so a cancelled dialog, an exception, an
            // empty version or an older firmware all return 1.
            int retVal = 1;
            var serialDlg = new SerialArmForm();
            // The dialog is prefilled with the last baud rate saved in the user settings.
            serialDlg.Baud = WelraTia.Properties.Settings.Default.SerialArmBaud.ToString();
            if (System.Windows.Forms.DialogResult.OK == serialDlg.ShowDialog())
            {
                try
                {
                    // Int32.Parse throws FormatException on non-numeric text, which the catch
                    // block handles. The baud rate is saved before the port opens, so it persists
                    // even if opening fails.
                    WelraTia.Properties.Settings.Default.SerialArmBaud = Int32.Parse(serialDlg.Baud);
                    WelraTia.Properties.Settings.Default.Save();
                    fComPort = new SerialPort(name, Int32.Parse(serialDlg.Baud));
                    // Every later ReadByte waits at most 4000 ms; a silent device raises
                    // TimeoutException, which the query methods treat as a lost connection.
                    fComPort.ReadTimeout = 4000;
                    fComPort.WriteTimeout = 4000;
                    VersionStr = "";
                    // Starts at 0 because GetVersion leaves it untouched when it reads no version,
                    // so UcidStr then becomes UcidValues[0].
                    int ucidInt = 0;
                    fComPort.Open();
                    // GetVersion returns "" if all four version bytes are zero or if a timeout
                    // closed the port; in either case retVal stays 1.
                    VersionStr = GetVersion(ref ucidInt);
                    UcidStr = UcidValues[ucidInt];
                    if (VersionStr != "")
                    {
                        // The string has the form "a.b.c.d" built by GetVersion, so Version parses
                        // it as major, minor, build and revision.
                        var userVerision = new Version(VersionStr);
                        var minVersion = new Version(MinVersionStr);
                        if (userVerision.CompareTo(minVersion) >= 0) // not less than
                        {
                            retVal = 0;
                        }
                        else
                        {
                            UpdateSerialDebug("ARM version " + VersionStr + " is not supported with this version of Profile Creator.", false);
                            // ClosePort also clears VersionStr, so after a rejection only the
                            // debug message keeps the version text.
                            ClosePort();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached by parse errors, failures to open the port, read errors other than
                    // timeouts, and an out-of-range UCID. ClosePort accepts a null port, so this
                    // works even when nothing was opened.
                    ClosePort();
                    DpsMessages.ShowErrorMsg(ex.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                    UpdateSerialDebug(ex.Message, false);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Closes serial port and cleans up resources
        /// </summary>
        public void ClosePort()
		{
			// fComPort returns to null only when the port was open. PortIsOpen reports false in
			// both cases.
			if (fComPort != null)
			{
				if (fComPort.IsOpen)
				{
					// Any exception from Close is swallowed, so callers in catch blocks are not
					// interrupted a second time.
					try
					{
						fComPort.Close();
					}
					catch (Exception)
					{
					}
					fComPort = null;
				}
			}
            // Cleared even when there was no port, so VersionStr is empty after every call.
            VersionStr = "";
        }

        ///<value>Read only accessor to indicate if serial port is present</value>
        public bool PortIsOpen
        {
            get
            {
                // Every command and query checks this first, so calls made without an open port do
                // nothing and return their default result.
                return ((fComPort != null) && (fComPort.IsOpen));
            }
        }

        ///<value>Read only accessor to retrieve serial port name</value>
        public string PortName
        {
            get
            {
                if (PortIsOpen)
                    return fComPort.PortName;
                else
                    return ("");
            }
        }

        /// <summary>
        /// Prints the number of waiting bytes, then reads bytes from the port's input buffer and
        /// writes them to the console as decimal numbers.
        /// </summary>
        private static void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            var sp = (SerialPort)sender;
            System.Console.WriteLine("Bytes to read: {0}", sp.BytesToRead);

            for (var i = 0; i < sp.BytesToRead; ++i)
            {
                System.Console.Write("{0}  ", sp.ReadByte());
            }

            System.Console.WriteLine();
        }

        /// <summary>
        /// Enable/Bypass DPS processing
        /// </summary>
        /// <param name="enable"></param>
        public void EnableDps(bool enable)
        {
            // Write-only: no reply is read. The try/finally releases the mutex, but a write
            // exception such as a timeout still reaches the caller, unlike in the query methods.
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                try
                {
                    if (enable)
                        fComPort.Write(fEnableDpsBytes, 0, 2);
                    else
                        fComPort.Write(fBypassDpsBytes, 0, 2);
                }
                finally
                {
                    fMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Enable/Bypass Stereo Wide processing
        /// </summary>
        /// <param name="enable"></param>
        public void EnableStereoWide(bool enable)
        {
            // Same two-byte, write-only pattern as EnableDps, using the stereo-wide frame pair.
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                try
                {
                    if (enable)
                        fComPort.Write(fEnableSwBytes, 0, 2);
                    else
                        fComPort.Write(fBypassSwBytes, 0, 2);
                }
                finally
                {
                    fMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Enable input/output level meters
        /// </summary>
        /// <param name="enable"></param>
        public void EnableLevelMeters(bool enable)
        {
            // Same write-only pattern as EnableDps, using the level frame pair.
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                try
                {
                    if (enable)
                        fComPort.Write(fEnableLevelsBytes, 0, 2);
                    else
                        fComPort.Write(fBypassLevelsBytes, 0, 2);
                }
                finally
                {
                    fMutex.ReleaseMutex();
                }
            }
            // Runs even when the port is closed, so the local in/out meter flag follows the
            // request whether or not anything was sent.
            SetMeterEnabled(MeterGroups.MeterGroupInOut, enable);
        }

        /// <summary>
        /// Send a parameter value to the DPS ARM
        /// </summary>
        /// <param name="index">See ParamIndices enum for valid parameters</param>
        /// <param name="value">Value of parameter being set</param>
        public void SetParamValue(ParamIndices index, int value)
        {
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                try
                {
                    // Both casts keep only the low byte in the default unchecked context. For
                    // example, value 300 is sent as 0x2C (300 - 256 = 44), and -1 is sent as 0xFF.
                    fSetParamBytes[2] = (byte)index;
                    fSetParamBytes[3] = (byte)value;
                    fComPort.Write(fSetParamBytes, 0, 4);
                    // The range 150..157 is ParamIdxUserGain through ParamIdxUserEqBypass. For
                    // UserGain set to 10, BitConverter gives "FF-FE-96-0A" and the replacement
                    // produces "0xFF, 0xFE, 0x96, 0x0A".
                    if (((index >= ParamIndices.ParamIdxUserGain) && (index <= ParamIndices.ParamIdxUserEqBypass)) ||
                        (index == ParamIndices.ParamIdxSwSGain))
                        UpdateOutputParam("0x" + BitConverter.ToString(fSetParamBytes).Replace("-", ", 0x"));
                    // The debug view gets the plain dash-separated hex form, for every parameter
                    // index.
                    UpdateSerialDebug(BitConverter.ToString(fSetParamBytes), true);
                }
                finally
                {
                    fMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Retrieve a parameter value from the DPS ARM
        /// </summary>
        /// <param name="index">See ParamIndices enum for valid parameters</param>
        /// <returns>Value of the requested parameter</returns>
        public int GetParamValue(ParamIndices index)
        {
            // Stays 0 when the port is closed or the read fails, so a caller cannot tell that case
            // apart from a real reply of 0.
            int retVal = 0;
            if (PortIsOpen)
			{
                fMutex.WaitOne();
                // The status is reported as normal before the request; a timeout below switches it
                // to error.
                UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                try
                {
                    fGetParamBytes[2] = (byte)index;
                    // Dropping leftover input ensures the next byte read is the reply to this
                    // request and not part of an earlier one.
                    fComPort.DiscardInBuffer();
                    fComPort.Write(fGetParamBytes, 0, 3);
                    UpdateSerialDebug(BitConverter.ToString(fGetParamBytes), true);
                    // Blocks until one byte arrives or the 4000 ms timeout expires, so the result
                    // lies in 0..255.
                    retVal = fComPort.ReadByte();
                    UpdateSerialDebug(BitConverter.ToString(new byte[] { (byte)retVal }), false);
                }
                catch (TimeoutException e)
                {
                    // After a timeout the port is closed, so every later call does nothing until
                    // ConfigurePort succeeds again.
                    ClosePort();
                    DpsMessages.ShowErrorMsg(e.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                catch (Exception e)
                {
                    // Other exceptions are only written to the console; the port stays open and
                    // retVal keeps its last value.
                    Console.WriteLine(e.Message);
                }
                fMutex.ReleaseMutex();
            }
            return (retVal);
        }

        /// <summary>
        /// Retrieve a variable-length parameter value from the DPS ARM
        /// </summary>
        /// <param name="index">See ParamIndices enum for valid parameters</param>
        /// <returns>Byte array containing zero or more UTF8 characters</returns>
        public byte[] GetVarLengthParamValue(ParamIndices index)
        {
            // Stays null if the port is closed or the read fails; GetInfo and GetNotes treat a
            // null result as empty text.
            byte[] retIndex = null;
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                try
                {
                    fGetParamBytes[2] = (byte)index;
                    fComPort.DiscardInBuffer();
                    fComPort.Write(fGetParamBytes, 0, 3);
                    UpdateSerialDebug(BitConverter.ToString(fGetParamBytes), true);
                    // The length arrives as two bytes, low byte first. For example, 05 00 gives 5
                    // and 00 01 gives 256, so at most 65535 bytes can follow.
                    int requestLen = fComPort.ReadByte() | (fComPort.ReadByte() << 8);
                    // A length of 0 yields an empty array rather than null.
                    retIndex = new byte[requestLen];
                    for (int i = 0; i < requestLen; ++i)
                    {
                        // Each byte waits up to 4000 ms. If the device stops early, retIndex has
                        // already been allocated, so the array is returned with zeros after the
                        // last byte received.
                        retIndex[i] = (byte)fComPort.ReadByte();
                    }
                    UpdateSerialDebug(BitConverter.ToString(retIndex), false);
                }
                catch (TimeoutException e)
                {
                    ClosePort();
                    DpsMessages.ShowErrorMsg(e.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                fMutex.ReleaseMutex();
            }
            return (retIndex);
        }

        /// <summary>
        /// Retrieve firmware version from the DPS ARM, including 4 numeric fields and the UCID
        /// </summary>
        /// <param name="ucid"></param>
        /// <returns>Version string in a Version class-conversion compatible format</returns>
        public string GetVersion(ref int ucid)
        {
            // Stays "" when the port is closed, when a read fails, or when all four version bytes
            // are zero.
            string retVersion = "";
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                try
                {
                    // The reply is five bytes: the four version fields from least to most
                    // significant, then the UCID.
                    byte[] version = new byte[5];
                    fGetParamBytes[2] = (byte)ParamIndices.ParamIdxVersion;
                    fComPort.DiscardInBuffer();
                    fComPort.Write(fGetParamBytes, 0, 3);
                    UpdateSerialDebug(BitConverter.ToString(fGetParamBytes), true);
                    for (int i = 0; i < 5; ++i)
                    {
                        version[i] = (byte)fComPort.ReadByte();
                    }
                    if ((version[3] != 0) || (version[2] != 0) || (version[1] != 0) || (version[0] != 0))
                    {
                        retVersion = string.Format("{0}.{1}.{2}.{3}", version[3], version[2], version[1], version[0]);
                        ucid = version[4];
                    }
                    // The raw five bytes are logged even when no version string was built.
                    UpdateSerialDebug(BitConverter.ToString(version), false);
                }
                catch (TimeoutException e)
                {
                    ClosePort();
                    DpsMessages.ShowErrorMsg(e.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                fMutex.ReleaseMutex();
            }
            return retVersion;
        }

        /// <summary>
        /// Retrieve the firmware version information and UCID string
        /// </summary>
        /// <returns>Information formatted as a single string</returns>
        public string GetInfo()
        {
            // A null result from a closed port or a failed read becomes an empty array, so the
            // method returns "" instead of throwing.
            var info = GetVarLengthParamValue(ParamIndices.ParamIdxInfo);
            var retVal = Encoding.UTF8.GetString(info ?? new byte[0]);
            UpdateSerialDebug(retVal, false);
            return retVal;
        }

        /// <summary>
        /// Retrieve the current stored notes from the DPS ARM
        /// </summary>
        /// <returns>Notes formatted as a single string, with LF replaced by CRLF</returns>
        public string GetNotes()
        {
            var notes = GetVarLengthParamValue(ParamIndices.ParamIdxNotes);
            var retVal = Encoding.UTF8.GetString(notes ?? new byte[0]);
            // Every LF becomes CRLF. Text that already contains CRLF would therefore become CR CR
            // LF.
            retVal = retVal.Replace("\n", "\r\n");
            UpdateSerialDebug(retVal, false);
            return retVal;
        }

		/// <summary>
		/// Load a preset stored in ARM flash memory
		/// </summary>
		/// <param name="preset">0 = default, 1 = preset1, etc.</param>
		public void LoadArmPreset(int preset)
		{
			if (PortIsOpen)
			{
                fMutex.WaitOne();
                try
                {
                    // The preset number is cut to its low byte, and no reply is read.
                    fLoadPresetBytes[2] = (byte)preset;
                    fComPort.Write(fLoadPresetBytes, 0, 3);
                    UpdateSerialDebug(BitConverter.ToString(fLoadPresetBytes), true);
                }
                finally
                {
                    fMutex.ReleaseMutex();
                }
            }
		}

        /// <summary>
        /// Enable or disable a group of meters
        /// </summary>
        /// <param name="meter">One of the defined meters</param>
        /// <param name="enable">true to enable, false to disable</param>
        public void SetMeterEnabled(MeterGroups meter, bool enable)
        {
            // Only the local flag changes; nothing is sent to the board.
            fMetersEnabled[(int)meter] = enable;
        }

        /// <summary>
        /// Set the enabled state for all meters
        /// </summary>
        /// <param name="enable">true or false</param>
        public void SetAllMetersEnabled(bool enable)
        {
            // Enum.GetValues visits every MeterGroups member, so all six flags are set.
            foreach (MeterGroups meter in Enum.GetValues(typeof(MeterGroups)))
                fMetersEnabled[(int)meter] = enable;
        }

        /// <summary>
        /// Returns the enabled state of a meter group
        /// </summary>
        /// <param name="meter">One of the defined meters</param>
        /// <returns>true if enabled, false if disabled</returns>
        public bool GetMeterEnabled(MeterGroups meter)
        {
            return fMetersEnabled[(int)meter];
        }

        /// <summary>
        /// Update a meter value from the DPS ARM
        /// </summary>
        /// <param name="meter">One of the MeterIndices enum choices</param>
        /// <returns>Meter value 0 to 1</returns>
        public float GetMeterValue(MeterIndices meter)
        {
            // Unlike the parameter queries, this method reports no connection status. A timeout
            // closes the port and shows the message, and the result stays 0.
            int retVal = 0;
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                try
                {
                    fGetMeterBytes[2] = (byte)meter;
                    fComPort.DiscardInBuffer();
                    fComPort.Write(fGetMeterBytes, 0, 3);
                    retVal = fComPort.ReadByte();
                }
                catch (TimeoutException e)
                {
                    ClosePort();
                    DpsMessages.ShowErrorMsg(e.Message);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                fMutex.ReleaseMutex();
            }
            // Most meters map the byte 0..255 onto 0..1; for example, 128 gives about 0.502. The
            // virtual bass meter is divided by 10 instead, so 35 gives 3.5 and the largest result
            // is 25.5.
            if (meter != MeterIndices.MeterIndexVirtualBass)
                return (float)(retVal / 255.0);
            else
                return (float)(retVal / 10.0);
        }

        /// <summary>
        /// Update all meter values from the DPS ARM
        /// </summary>
        /// <returns>Array of meter values, each ranging 0 to 1</returns>
        public float[] GetAllMeterValues()
        {
            // n is 13 here, the number of MeterIndices members, and exactly that many reply bytes
            // are read.
            int n = Enum.GetValues(typeof(MeterIndices)).Length;
            float[] retVal = new float[n];
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                try
                {
                    fComPort.DiscardInBuffer();
                    fComPort.Write(fGetAllMetersBytes, 0, 2);
                    // Position i holds the meter whose index is i. After a timeout partway
                    // through, the remaining positions stay 0.
                    for (int i = 0; i < n; ++i)
                    {
                        int meter = fComPort.ReadByte();
                        // Applies the same split scaling as GetMeterValue, with the virtual bass
                        // entry at position 11.
                        retVal[i] = (i == (int)MeterIndices.MeterIndexVirtualBass) ? (float)(meter / 10.0) : (float)(meter / 255.0);
                    }
                }
                catch (TimeoutException e)
                {
                    ClosePort();
                    DpsMessages.ShowErrorMsg(e.Message);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                fMutex.ReleaseMutex();
            }

            return retVal;
        }

        /// <summary>
        /// Send the UI state to the DPS ARM
        /// </summary>
        /// <param name="indices">List of parameter index values</param>
        public void SetUiState(Queue<int> indices)
        {
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                try
                {
                    // The frame is the header, the command byte and one byte per queued value. For
                    // example, a queue {3, 5} is sent as FF-F3-03-05, and each value is cut to its
                    // low byte.
                    int n = indices.Count + 2;
                    byte[] serialBytes = new byte[n];
                    serialBytes[0] = kHeaderByte;
                    serialBytes[1] = kSendAllIndicesByte;

                    int c = 2;
                    foreach (int i in indices)
                    {
                        byte b = (byte)i;
                        serialBytes[c++] = b;
                    }

                    // Input is discarded before the write even though nothing is read back
                    // afterwards.
                    fComPort.DiscardInBuffer();
                    fComPort.Write(serialBytes, 0, n);
                    UpdateSerialDebug(BitConverter.ToString(serialBytes), true);
                }
                catch (TimeoutException e)
                {
                    ClosePort();
                    DpsMessages.ShowErrorMsg(e.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                fMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Retrieve the current UI state from the DPS ARM
        /// </summary>
        /// <returns>List of parameter index values</returns>
        public Queue<int> GetUiState()
        {
            // Empty when the port is closed; in that case only an empty debug line is produced
            // below.
            Queue<int> retVal = new Queue<int>();
            if (PortIsOpen)
            {
                fMutex.WaitOne();
                UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                try
                {
                    fComPort.DiscardInBuffer();
                    fComPort.Write(fGetAllParamBytes, 0, 2);
                    UpdateSerialDebug(BitConverter.ToString(fGetAllParamBytes), true);
                    int p;
                    // Bytes are read until a 0xFF arrives, and that 0xFF is also queued. For
                    // example, a reply of 03 05 FF gives the queue {3, 5, 255}. Each byte may wait
                    // up to 4000 ms, so a device that never sends 0xFF ends the loop with a
                    // timeout.
                    do
                    {
                        p = fComPort.ReadByte();
                        retVal.Enqueue(p);
                    } while ((p != 0xFF) && (fComPort.IsOpen));
                }
                catch (TimeoutException e)
                {
                    ClosePort();
                    DpsMessages.ShowErrorMsg(e.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                fMutex.ReleaseMutex();
            }
            // Runs outside the mutex and after any error, logging whatever was queued as
            // space-separated decimal values.
            var stringBuilder = new StringBuilder();
            foreach(var q in retVal)
            {
                stringBuilder.AppendFormat("{0} ", q);
            }
            UpdateSerialDebug(stringBuilder.ToString(), false);
            return retVal;
        }
    }
}
