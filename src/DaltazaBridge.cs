/*
 * Wraps a native device library in a process-wide singleton that sends command frames to the
 * device and reads back replies. Each exchange holds a shared Mutex and often writes a parameter
 * into byte 2 of a frame template owned by SerialArmManager. Most exchanges flush before writing,
 * then read a fixed-size or length-prefixed reply. ConfigureBridge is the entry point: it opens
 * the device, reads the version and ucid into SerialArmManager, and accepts the device only when
 * the version is at least MinVersionStr. Read methods catch exceptions and report them, so callers
 * then get zeroed, empty or null results rather than an exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Threading;

namespace WelraTia {
    internal sealed class DaltazaBridge {
        /// <summary>
        /// Created once by the static constructor and handed out through Instance.
        /// </summary>
        private static readonly DaltazaBridge instance;
        /// <summary>
        /// Serializes each write/read exchange so that replies pair with their requests, and guards
        /// the shared frame templates whose byte 2 is overwritten per call.
        /// </summary>
        static Mutex fMutex;
        /// <summary>
        /// Five seconds, in the milliseconds that the native calls take as ulTimeOutMS.
        /// </summary>
        static ulong kPortTimeoutMs = 5 * 1000;
        /// <summary>
        /// The same object as SerialArmManager.Instance; it holds every frame template and the
        /// header bytes used here.
        /// </summary>
        static SerialArmManager fArmMgr;

        [DllImport("DaltazaBridge.dll")]
        public static extern Int64 OpenDevice();

        [DllImport("DaltazaBridge.dll")]
        public static extern Int64 CloseDevice();

        [DllImport("DaltazaBridge.dll")]
        public static extern Int64 ReadFromDevice([Out] Byte[] pszBuf, ref UInt64 ulSize, UInt64 ulTimeOutMS);

        [DllImport("DaltazaBridge.dll")]
        public static extern Int64 WriteToDevice([In] Byte[] pszBuf, ref UInt64 ulSize, UInt64 ulTimeOutMS);

        [DllImport("DaltazaBridge.dll")]
        public static extern Int64 FlushToDevice();

        [DllImport("DaltazaBridge.dll")]
        public static extern Int64 DSPLoggerUI(bool show);

        [DllImport("DaltazaBridge.dll")]
        public static extern Int64 IsConnectToDevice(ref bool connect);

        /// <summary>
        /// Runs on first use of the class, so SerialArmManager.Instance is resolved before any
        /// bridge method touches fArmMgr.
        /// </summary>
        static DaltazaBridge() {
            instance = new DaltazaBridge();
            fMutex = new Mutex();
            fArmMgr = SerialArmManager.Instance;
        }

        DaltazaBridge() {
        }

        public static DaltazaBridge Instance {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Returns 0 only when OpenDevice returns 0, the version text is non-empty and it is not
        /// below MinVersionStr; every other path returns 1. A too-old version closes the device
        /// again. An empty version leaves it open but still returns 1.
        /// </summary>
        public int ConfigureBridge() {
            int retCode = 1;
            if ((OpenDevice() == 0)) {
                try {
                    FlushToDevice();
                    int armUcid = 0;
                    SerialArmManager.Instance.VersionStr = "";
                    SerialArmManager.Instance.VersionStr = GetVersion(ref armUcid);
                    // armUcid stays 0 when GetVersion finds an all-zero version, so UcidValues[0]
                    // is used; an index outside the table throws and is reported by the catch
                    // below.
                    SerialArmManager.Instance.UcidStr = SerialArmManager.Instance.UcidValues[armUcid];
                    if (!string.IsNullOrEmpty(SerialArmManager.Instance.VersionStr)) {
                        Version armVer = new Version(SerialArmManager.Instance.VersionStr);
                        Version minVer = new Version(SerialArmManager.Instance.MinVersionStr);
                        if (armVer.CompareTo(minVer) >= 0) {
                            retCode = 0;
                        } else {
                            DpsMessages.ShowErrorMsg("ARM version " + SerialArmManager.Instance.VersionStr + " is not supported with this version of Profile Creator.");
                            CloseBridge();
                        }
                    }
                } catch (Exception e) {
                    DpsMessages.ShowErrorMsg(e.Message);
                }
            }

            return retCode;
        }

        public void CloseBridge() {
            CloseDevice();
        }

        /// <summary>
        /// Sends the whole enable or bypass frame unchanged; no reply is read.
        /// </summary>
        public void EnableDps(bool enable) {
            fMutex.WaitOne();
            if (enable) {
                UInt64 size = (UInt64)fArmMgr.fEnableDpsBytes.Length;
                WriteToDevice(fArmMgr.fEnableDpsBytes, ref size, kPortTimeoutMs);
            } else {
                UInt64 size = (UInt64)fArmMgr.fBypassDpsBytes.Length;
                WriteToDevice(fArmMgr.fBypassDpsBytes, ref size, kPortTimeoutMs);
            }
            fMutex.ReleaseMutex();
        }

        public void EnableStereoWide(bool enable) {
            fMutex.WaitOne();
            if (enable) {
                UInt64 size = (UInt64)fArmMgr.fEnableSwBytes.Length;
                WriteToDevice(fArmMgr.fEnableSwBytes, ref size, kPortTimeoutMs);
            } else {
                UInt64 size = (UInt64)fArmMgr.fBypassSwBytes.Length;
                WriteToDevice(fArmMgr.fBypassSwBytes, ref size, kPortTimeoutMs);
            }
            fMutex.ReleaseMutex();
        }

        /// <summary>
        /// Switches the level meters on the device, then records the state in SerialArmManager for
        /// the in/out meter group.
        /// </summary>
        public void EnableLevelMeters(bool enable) {
            fMutex.WaitOne();
            if (enable) {
                UInt64 size = (UInt64)fArmMgr.fEnableLevelsBytes.Length;
                WriteToDevice(fArmMgr.fEnableLevelsBytes, ref size, kPortTimeoutMs);
            } else {
                UInt64 size = (UInt64)fArmMgr.fBypassLevelsBytes.Length;
                WriteToDevice(fArmMgr.fBypassLevelsBytes, ref size, kPortTimeoutMs);
            }
            fMutex.ReleaseMutex();

            // Runs after the mutex is released, because it only updates local state and sends
            // nothing to the device.
            fArmMgr.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupInOut, enable);
        }

        /// <summary>
        /// Byte 2 carries the parameter index and byte 3 the value. Only the low eight bits of
        /// value are sent, so 300 goes out as 44.
        /// </summary>
        public void SetParamValue(SerialArmManager.ParamIndices index, int value) {
            fMutex.WaitOne();
            UInt64 size = (UInt64)fArmMgr.fSetParamBytes.Length;
            fArmMgr.fSetParamBytes[2] = (Byte)index;
            fArmMgr.fSetParamBytes[3] = (Byte)value;
            WriteToDevice(fArmMgr.fSetParamBytes, ref size, kPortTimeoutMs);
            fMutex.ReleaseMutex();
        }

        /// <summary>
        /// Flushes first so that the single byte read afterward is this request's reply. The result
        /// is in 0..255 and stays 0 when the read throws, because the buffer starts zeroed.
        /// </summary>
        public int GetParamValue(SerialArmManager.ParamIndices index) {
            Byte[] value = new Byte[1];
            fMutex.WaitOne();
            UInt64 size;
            try {
                size = (UInt64)fArmMgr.fGetParamBytes.Length;
                fArmMgr.fGetParamBytes[2] = (Byte)index;
                FlushToDevice();
                WriteToDevice(fArmMgr.fGetParamBytes, ref size, kPortTimeoutMs);
                size = 1; // wait for 1 single char
                ReadFromDevice(value, ref size, kPortTimeoutMs);
            }
            catch (TimeoutException e) {
                DpsMessages.ShowErrorMsg(e.Message);
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            fMutex.ReleaseMutex();

            return value[0];
        }

        /// <summary>
        /// The reply is a two-byte length, low byte first, followed by that many data bytes.
        /// Returns null if an exception occurs before the buffer is allocated, and an empty array
        /// when the length is 0.
        /// </summary>
        public Byte[] GetVarLengthParamValue(SerialArmManager.ParamIndices index) {

            Byte[] ret = null;
            fMutex.WaitOne();
            try {
                UInt64 size = (UInt64)fArmMgr.fGetParamBytes.Length;
                fArmMgr.fGetParamBytes[2] = (Byte)index;
                FlushToDevice();
                WriteToDevice(fArmMgr.fGetParamBytes, ref size, kPortTimeoutMs);


                // get length of data
                size = 2; // wait for 2 chars
                Byte[] lengthBytes = new Byte[2];
                ReadFromDevice(lengthBytes, ref size, kPortTimeoutMs);
                // Little-endian join: bytes 0x10, 0x01 give 0x0110, a length of 272.
                size = (UInt64)(lengthBytes[0] | (lengthBytes[1] << 8));
                ret = new Byte[size];

                // get the data
                ReadFromDevice(ret, ref size, kPortTimeoutMs);
            }
            catch (TimeoutException e) {
                DpsMessages.ShowErrorMsg(e.Message);
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            fMutex.ReleaseMutex();

            return ret;
        }

        public string GetVersion(ref int ucid) {
            string versionStr = "";
            fMutex.WaitOne();
            try {
                Byte[] version = new Byte[5];
                UInt64 size = (UInt64)fArmMgr.fGetParamBytes.Length;
                // Sends the version index as the parameter index, through the same get-parameter
                // frame that GetParamValue uses.
                fArmMgr.fGetParamBytes[2] = (Byte)SerialArmManager.ParamIndices.ParamIdxVersion;
                FlushToDevice();
                WriteToDevice(fArmMgr.fGetParamBytes, ref size, kPortTimeoutMs);
                size = 5; // wait for 5 chars
                ReadFromDevice(version, ref size, kPortTimeoutMs);
                // All four version bytes zero means no version: the result stays "" and ucid keeps
                // its incoming value.
                if (version[3] != 0 || version[2] != 0 || version[1] != 0 || version[0] != 0) {
                    versionStr = string.Format("{0}.{1}.{2}.{3}", version[3], version[2], version[1], version[0]);
                    ucid = version[4];
                }
            }
            catch (TimeoutException e) {
                DpsMessages.ShowErrorMsg(e.Message);
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            fMutex.ReleaseMutex();

            return versionStr;
        }

        public string GetInfo() {
            // The result is null when the read throws early, and is then taken as empty text.
            Byte[] infoData = GetVarLengthParamValue(SerialArmManager.ParamIndices.ParamIdxInfo);
            return System.Text.Encoding.UTF8.GetString(infoData ?? new Byte[0]);
        }

        /// <summary>
        /// Each LF becomes CRLF, so text that already holds CRLF ends up with CR CR LF.
        /// </summary>
        public string GetNotes() {
            Byte[] notesData = GetVarLengthParamValue(SerialArmManager.ParamIndices.ParamIdxNotes);
            return System.Text.Encoding.UTF8.GetString(notesData ?? new Byte[0]).Replace("\n", "\r\n");
        }

        /// <summary>
        /// Writes the preset number into byte 2, keeping only its low eight bits, and sends the
        /// load frame without reading a reply.
        /// </summary>
        public void LoadArmPreset(int preset) {
            fMutex.WaitOne();
            fArmMgr.fLoadPresetBytes[2] = (Byte)preset;
            UInt64 size = (UInt64)fArmMgr.fLoadPresetBytes.Length;
            WriteToDevice(fArmMgr.fLoadPresetBytes, ref size, kPortTimeoutMs);   // reset DSP values
            fMutex.ReleaseMutex();
        }

        /// <summary>
        /// Reads one byte for the chosen meter. The virtual bass meter is divided by 10 (25 gives
        /// 2.5); every other meter is divided by 255 to land in 0..1 (128 gives about 0.502). A
        /// failed read leaves 0.
        /// </summary>
        public float GetMeterValue(SerialArmManager.MeterIndices meter) {
            Byte[] value = new Byte[1];
            fMutex.WaitOne();
            try {
                UInt64 size = (UInt64)fArmMgr.fGetMeterBytes.Length;
                fArmMgr.fGetMeterBytes[2] = (Byte)meter;
                FlushToDevice();
                WriteToDevice(fArmMgr.fGetMeterBytes, ref size, kPortTimeoutMs);
                size = 1; // wait for 1 single char
                ReadFromDevice(value, ref size, kPortTimeoutMs);
            }
            catch (TimeoutException e) {
                DpsMessages.ShowErrorMsg(e.Message);
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            fMutex.ReleaseMutex();

            if (meter == SerialArmManager.MeterIndices.MeterIndexVirtualBass) {
                return value[0] / 10f;
            }
            else {
                return value[0] / 255f;
            }
        }

        /// <summary>
        /// The reply length is taken from the number of members of MeterIndices, one byte per meter
        /// in reply order. On failure the returned array keeps its zeros.
        /// </summary>
        public float[] GetAllMeterValues() {
            UInt64 size = (UInt64)Enum.GetValues(typeof(SerialArmManager.MeterIndices)).Length;
            Byte[] allMeters = new Byte[size];
            float[] floats = new float[size];
            fMutex.WaitOne();
            try {
                FlushToDevice();
                size = (UInt64)fArmMgr.fGetAllMetersBytes.Length;
                WriteToDevice(fArmMgr.fGetAllMetersBytes, ref size, kPortTimeoutMs);
                size = (UInt64)Enum.GetValues(typeof(SerialArmManager.MeterIndices)).Length;
                ReadFromDevice(allMeters, ref size, kPortTimeoutMs);

                for (int i = 0; i < (int)size; ++i) {
                    // Position 11 alone is divided by 10, matching the scaling GetMeterValue gives
                    // MeterIndexVirtualBass; the loop runs over size as left by the read.
                    floats[i] = (i == 11) ? allMeters[i] / 10f : allMeters[i] / 255f;
                }
            }
            catch (TimeoutException e) {
                DpsMessages.ShowErrorMsg(e.Message);
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            fMutex.ReleaseMutex();

            return floats;
        }

        /// <summary>
        /// Builds a frame of the header byte, the send-all-indices byte, then one byte per queued
        /// index in queue order. Three indices give a five-byte frame. The foreach does not
        /// dequeue, so the caller's queue is unchanged, and values above 255 keep only their low
        /// eight bits.
        /// </summary>
        public void SetUiState(Queue<int> indices) {
            fMutex.WaitOne();
            try {
                UInt64 count = (UInt64)indices.Count + 2;
                Byte[] stateToSet = new Byte[count];
                stateToSet[0] = SerialArmManager.kHeaderByte;
                stateToSet[1] = fArmMgr.kSendAllIndicesByte;
                int j = 2;
                foreach (var index in indices) {
                    var curIndex = (Byte)index;
                    stateToSet[j++] = curIndex;
                }
                FlushToDevice();
                WriteToDevice(stateToSet, ref count, kPortTimeoutMs);
            }
            catch (TimeoutException e) {
                DpsMessages.ShowErrorMsg(e.Message);
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            fMutex.ReleaseMutex();
        }

        /// <summary>
        /// Sends the get-all frame, then collects reply bytes as ints. The loop stops early when
        /// ReadFromDevice returns nonzero or delivers fewer than one byte, and in that case no 0xFF
        /// terminator is queued.
        /// </summary>
        public Queue<int> GetUiState() {
            Queue<int> retValue = new Queue<int>();

            fMutex.WaitOne();
            try {
                FlushToDevice();
                UInt64 size = (UInt64)fArmMgr.fGetAllParamBytes.Length;
                WriteToDevice(fArmMgr.fGetAllParamBytes, ref size, kPortTimeoutMs);
                Byte[] curChar = new Byte[1];
                // Reads one byte at a time until 0xFF arrives. The terminator is queued as well,
                // so the queue always ends in 255 unless a read fails or throws.
                do {
                    size = 1; // wait for 1 single char
                    if (ReadFromDevice(curChar, ref size, kPortTimeoutMs) != 0 || size != 1) {
                        break;
                    }
                    retValue.Enqueue((int)curChar[0]);
                } while (curChar[0] != 0xFF);
            }
            catch (TimeoutException e) {
                DpsMessages.ShowErrorMsg(e.Message);
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            fMutex.ReleaseMutex();

            return retValue;
        }
    }
}
