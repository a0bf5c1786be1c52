/*
 * Keeps one shared binary image of the device's four DPS parameter presets and moves it between
 * the application's preset data and a TCP connection. Edits flow from GlobalState's current and
 * saved DpsParamData through the Populate methods, which scale decibels, ratios and indices into
 * the packed structs; UpdateJ6DataBlock then marshals the whole packet and writes it on the
 * control stream. GetJ6DpsStatus goes the other way: it sends a fixed get-status packet, reads
 * until all four presets have arrived, and ParseAllParams turns each block back into indices
 * through ParseJ6DpsBlock. Configure must open the control connection before either direction
 * sends anything. A second connection opened by EnableMeters lets GetMeters poll gain reduction
 * separately, and GetParamSourceString renders the same presets as C source text.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WelraTia.Properties;
using System.IO;
namespace WelraTia
{
    public class Jacinto6Manager
    {
        public delegate void ConnStatusHandler(object sender, ConnStatusArgs args);
        /// <summary>
        /// Static multicast delegate raised through UpdateConnStatus with a null sender; every call
        /// here passes ConnStatusError, after a failed connect, send or status read.
        /// </summary>
        public static ConnStatusHandler ConnStatusUpdate;

        public delegate void SerialDebugHandler(object sender, SerialDebugArgs args);
        /// <summary>
        /// Static delegate raised through UpdateSerialDebug with a null sender; it receives a
        /// one-line text note for each parameter packet sent and for each status request and reply,
        /// with isTransmit true for outgoing traffic.
        /// </summary>
        public static SerialDebugHandler SerialDebugUpdate;

        #region Create Packets
        // General packet header - see 'APPE_Library' - appe_shm_open.h
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct J6DataPacketHeader
        {
            /// <summary>
            /// Pack = 1 lays the fields out back to back with no padding, so the header is 17
            /// bytes: an int, four bytes, the opcode, a second int and four more bytes. dataLength
            /// stays in host byte order while dataLength2 is filled through
            /// IPAddress.HostToNetworkOrder; the constructor sets both for the status request, and
            /// UpdateJ6DataBlock sets them on every send of the parameter packet.
            /// </summary>
            public int dataLength; // in bytes
            public byte instanceId; // 7 -  APPE_DATA_PIPE_DPS_INSTANCE_ID
            public byte dummy1;
            public byte dummy2;
            public byte dummy3;
            public byte opcode; // 241 - APPE_OPCODE_PROCESS_CTRL
            public int dataLength2; // byte order swapped
            public byte functionCode; // 90 - APPE_FUNCTION_CODE_DPS_GET_SET_CTRL
            public byte subFunctionCode; // 200 - get, 201 - set
            public byte pipeId; // 0
            public byte pipeType; // 1 APPE_PIPE_TYPE_DATA_PIPE
        };
        /// <summary>
        /// Values for the header's subFunctionCode: the set code goes out with the full parameter
        /// packet in UpdateJ6DataBlock, the get code in the fixed status request built by the
        /// constructor.
        /// </summary>
        const int DPS_GET_STATUS = 200;
        const int DPS_SET_STATUS = 201;

        /// <summary>
        /// One preset's parameters in wire order, 221 bytes with Pack = 1. Its Marshal.SizeOf is
        /// used to step between presets in ParseAllParams, GetMeters and ReadStatusReply. Adding,
        /// removing or reordering a field therefore shifts every later offset and the size of the
        /// whole packet, and PresetSourceString must list the fields in this same order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DpsJ6ParamBlock
        {
            public UInt16 sampleRate; // 32000, 44100, 48000 ONLY

            public UInt16 inputGain;
            public compressor compressor1;
            public compressor compressor2;
            public compressor compressor3;
            public shelfFilter shelfFilter1;
            public shelfFilter shelfFilter2;
            public shelfFilter shelfFilter3;
            public shelfFilter shelfFilter4;
            public linkwitzRileyFilter lowCutFilter;
            public linkwitzRileyFilter LRFilter1; // xover Low
            public linkwitzRileyFilter LRFilter2; // xover High
            public linkwitzRileyFilter LRFilter3; // xover High
            public linkwitzRileyFilter LRFilter4; // xover Low
            public bellFilter bellFilter1;
            public bellFilter bellFilter2;
            public bellFilter bellFilter3;
            public bellFilter bellFilter4;
            public bellFilter bellFilter5;
            public bellFilter bellFilter6;
            public bellFilter bellFilter7;
            public bellFilter bellFilter8;
            public bellFilter bellFilter9;
            public bellFilter bellFilter10;
            public bellFilter bellFilter11;
            public bellFilter bellFilter12;
            public UInt16 userGain;
            public UInt16 outputGain;
            public byte bypassMultiband;
            public byte bypassHighBand;
            public byte bypassMidBand;
            public byte userEqPosition; // 0 = disabled, 1 = enabled pre, 2 = enabled post
            public compressorSW compressorSw;
            public shelfFilter shelfFilterSwLo;
            public shelfFilter shelfFilterSwHi;
            public linkwitzRileyFilter xoverSwLo;
            public linkwitzRileyFilter xoverSwHi;
            public UInt16 lowGainSw;
            public UInt16 midGainSw;
            public UInt16 mGainSw;
            public UInt16 sGainSw;
            public byte bypassSw;
            public UInt16 noiseGateRelease;
            public UInt16 noiseGateHysteresis;
            public UInt16 noiseGateFloor;
            /// <summary>
            /// Holds the threshold index's distance from 99 as computed in PopulateNoiseGate, not
            /// the index itself.
            /// </summary>
            public UInt16 noiseGateThreshold;
            public byte noiseGateHold;
            /// <summary>
            /// Delays are stored in tenths by MapRatio and change only through SetDelay;
            /// PopulateDpsBlockParams leaves both untouched, so they keep their values across every
            /// rebuild of the presets.
            /// </summary>
            public UInt16 delayA;
            public UInt16 delayB;
        };

        /// <summary>
        /// The full set-status message: the 17-byte header, three ints and four presets, 913 bytes
        /// in all, with the first preset starting at byte 29. UpdateJ6DataBlock sends it as one
        /// write and takes its length fields from Marshal.SizeOf of this type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct J6DataPacket
        {
            public J6DataPacketHeader header;
            /// <summary>
            /// Set on each send to the packet size minus the 17-byte header, 913 - 17 = 896, the
            /// byte count that follows the header.
            /// </summary>
            public int payloadSize;
            /// <summary>
            /// 1 or 0 from SetDpsEnabled; GetDpsEnabled tests for exactly 1. ParseAllParams does
            /// not write this field or globalBypass from a status reply.
            /// </summary>
            public int enable;
            public int globalBypass;
            public DpsJ6ParamBlock dpsPreset1;
            public DpsJ6ParamBlock dpsPreset2;
            public DpsJ6ParamBlock dpsPreset3;
            public DpsJ6ParamBlock dpsPreset4;
        };

        // For Get Status
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct J6GetStatusPacket
        {
            /// <summary>
            /// Fixed 20-byte get-status request, the 17-byte header plus three bytes. The
            /// constructor fills it once, and GetJ6DpsStatus and GetMeters both send it unchanged.
            /// </summary>
            public J6DataPacketHeader header;
            public byte cmdType; // 0
            public byte reserved; // 0
            public byte cmdStatus; // 0 on Write, 0/1 on Read (0x0 - IDPS_CMD_SUCCESS 	0x1 - IDPS_CMD_FAILURE)
        }

        // Global packet instance
        private const int fBlockOffset = 25;
        /// <summary>
        /// Both packets are static, but they get their constant header values from the private
        /// constructor that runs while the singleton is created. fJ6DpsDataPacket also holds the
        /// working copy of all four presets, which the Populate calls, SetDelay and the Get
        /// accessors read and write.
        /// </summary>
        private static J6DataPacket fJ6DpsDataPacket = new J6DataPacket();
        private static J6GetStatusPacket fGetStatusPacket = new J6GetStatusPacket();
        #endregion

        /// <summary>
        /// Control connection opened by Configure and closed by Close; the two methods that write
        /// to it first check that fJ6TcpClient is non-null and Connected.
        /// </summary>
        private TcpClient fJ6TcpClient;
        private NetworkStream fJ6Stream;
        /// <summary>
        /// Second connection to the saved address and port, opened and closed by EnableMeters and
        /// used only by GetMeters, so meter polling does not share a stream with parameter traffic.
        /// </summary>
        private TcpClient fMetersTcpClient;
        private NetworkStream fMetersStream;
        /// <summary>
        /// While true, UpdateJ6DataBlock returns at once without sending; ParseAllParams holds it
        /// set while it writes received values into the parameter data and rebuilds the packet.
        /// </summary>
        private bool fSuspendSendData;

        #region DPSStructs
        /// <summary>
        /// 13 bytes packed. PopulateCompressors does not write maxGR_A or maxGR_B; GetMeters reads
        /// them from a status reply as the channel 0 and channel 1 gain reduction.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct compressor
        {
            public UInt16 attack;// milliseconds
            public UInt16 release; // milliseconds
            public UInt16 makeupGain; // dB
            public UInt16 threshold; // dB
            public UInt16 ratioIndex;
            public byte maxGR_A; // dB  read/write
            public byte maxGR_B; // dB  read/write
            public byte bypass;
        };

        /// <summary>
        /// 12 bytes packed; unlike compressor it has a single maxGR, which GetMeters reports for
        /// both channels.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct compressorSW
        {
            public UInt16 attack;// milliseconds
            public UInt16 release; // milliseconds
            public UInt16 makeupGain; // dB
            public UInt16 threshold; // dB
            public UInt16 ratioIndex;
            public byte maxGR; // dB
            public byte bypass;
        };

        /// <summary>
        /// 4 bytes packed; gain is produced by MapValue with multiplier 100.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct shelfFilter
        {
            public UInt16 gain;
            public byte isLowShelf;
            public byte bypass;
        };

        /// <summary>
        /// 4 bytes packed; frequency is whole hertz from a plain cast, with no scaling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct linkwitzRileyFilter
        {
            public UInt16 frequency;
            public byte isLowPass;
            public byte bypass;
        };

        /// <summary>
        /// 7 bytes packed; Q holds tenths via MapRatio, so a Q of 0.7 is sent as 7.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct bellFilter
        {
            public UInt16 gain;
            public UInt16 frequency;
            public UInt16 Q; // Q*10
            public byte bypass;
        };
        #endregion

        /// <summary>
        /// Created during static initialization, which runs in textual order, so the two packet
        /// fields above have already run their initializers and the constructor's header setup
        /// stands. If this line moved above those fields, their initializers would run afterwards
        /// and reset both packets to zeros.
        /// </summary>
        static readonly Jacinto6Manager instance = new Jacinto6Manager();
        // Explicit static constructor to tell C# compiler
        // not to mark type as beforefieldinit
        static Jacinto6Manager()
        {
        }

        /// <summary>
        /// Private, so the static field holds the only instance. It writes the constant header
        /// bytes of both static packets and completes the status request, including its lengths and
        /// get code; the parameter packet's lengths and code are left for UpdateJ6DataBlock.
        /// </summary>
        Jacinto6Manager()
        {
            // Initialize constant stuff
            fJ6DpsDataPacket = new J6DataPacket();
            fJ6DpsDataPacket.header.instanceId = 7; // APPE_DATA_PIPE_DPS_INSTANCE_ID
            fJ6DpsDataPacket.header.opcode = 241; // APPE_OPCODE_PROCESS_CTRL
            fJ6DpsDataPacket.header.functionCode = 90; // APPE_FUNCTION_CODE_DPS_GET_SET_CTRL
            fJ6DpsDataPacket.header.pipeId = 0; // 0
            fJ6DpsDataPacket.header.pipeType = 1; // 1 APPE_PIPE_TYPE_DATA_PIPE

            fGetStatusPacket = new J6GetStatusPacket();
            fGetStatusPacket.header.instanceId = 7; // APPE_DATA_PIPE_DPS_INSTANCE_ID
            fGetStatusPacket.header.opcode = 241; // APPE_OPCODE_PROCESS_CTRL
            fGetStatusPacket.header.functionCode = 90; // APPE_FUNCTION_CODE_DPS_GET_SET_CTRL
            fGetStatusPacket.header.pipeId = 0; // 0
            fGetStatusPacket.header.pipeType = 1; // 1 APPE_PIPE_TYPE_DATA_PIPE

            // Calculate and set the data length
            var size = Marshal.SizeOf(typeof(J6GetStatusPacket));
            // The request is 20 bytes, so dataLength becomes 20 - 4 = 16, the bytes after that int
            // itself, while dataLength2 is the number 2 put into network byte order.
            var newVal = System.Net.IPAddress.HostToNetworkOrder(2);
            fGetStatusPacket.header.dataLength = size - sizeof(int);
            fGetStatusPacket.header.dataLength2 = newVal;
            fGetStatusPacket.header.subFunctionCode = DPS_GET_STATUS; // 200 get status
            fGetStatusPacket.cmdType = 0; // Unused
            fGetStatusPacket.reserved = 0; // Unused
            fGetStatusPacket.cmdStatus = 0; // Unused
        }

        /// <summary>
        /// Single access point to the manager; static initialization has created the instance
        /// before the first read.
        /// </summary>
        public static Jacinto6Manager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Raises ConnStatusUpdate only when a handler is attached, so an empty delegate causes no
        /// NullReferenceException.
        /// </summary>
        void UpdateConnStatus(DevicesMgr.ConnStatus stat)
        {
            if (ConnStatusUpdate != null)
            {
                ConnStatusUpdate(null, new ConnStatusArgs(stat));
            }
        }

        /// <summary>
        /// Shows the address dialog pre-filled from saved settings and, on OK, opens the control
        /// connection. Returns 0 when the connection is made and 1 when the dialog is cancelled or
        /// the port parse or connect throws; the failure path also passes the message to
        /// DpsMessages.ShowErrorMsg and raises ConnStatusError.
        /// </summary>
        public int Configure()
        {
            int status = 1;
            var dlg = new Jacinto6Form();
            dlg.IpAddress = Settings.Default.Jacinto6IP;
            dlg.Port = Settings.Default.Jacinto6Port.ToString();
            if (DialogResult.OK == dlg.ShowDialog())
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The TcpClient constructor resolves and connects synchronously, so the UI
                    // thread waits here; int.Parse throws for a non-numeric or out-of-range port,
                    // and the catch turns that into status 1.
                    fJ6TcpClient = new TcpClient(dlg.IpAddress, int.Parse(dlg.Port));
                    fJ6Stream = fJ6TcpClient.GetStream();
                    // Settings are written only after the connection is made, so a failed attempt
                    // leaves the previously saved address and port for the next dialog and for
                    // EnableMeters.
                    Settings.Default.Jacinto6IP = dlg.IpAddress;
                    Settings.Default.Jacinto6Port = int.Parse(dlg.Port);
                    Settings.Default.Save();
                    status = 0; // Dialog for setting IP should have been okay            
                    Cursor.Current = Cursors.Default;
                }
                catch (System.Exception e)
                {
                    DpsMessages.ShowErrorMsg(e.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                    status = 1;
                }
            }

            return status;
        }

        /// <summary>
        /// Closes the control stream first and then the client; the client step runs only while
        /// Connected is true.
        /// </summary>
        public void Close()
        {
            if (fJ6Stream != null)
            {
                fJ6Stream.Close();
                fJ6Stream = null;
            }
            if ((fJ6TcpClient != null) && (fJ6TcpClient.Connected == true))
            {
                fJ6TcpClient.Close();
                fJ6TcpClient = null;
            }
        }

        // Convert the packet struct to a byte array
        byte[] J6DataBlockBytes()
        {
            // Marshals the static parameter packet into an unmanaged buffer and copies it out,
            // giving 913 bytes in struct field order. Ints and UInt16s stay in host byte order;
            // only dataLength2 was converted beforehand.
            var size = Marshal.SizeOf(typeof(J6DataPacket));
            byte[] arr = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(fJ6DpsDataPacket, ptr, true);
            Marshal.Copy(ptr, arr, 0, size);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }
	
		/// <summary>
		/// Inverse of J6DataBlockBytes: copies the first Marshal.SizeOf(J6DataPacket) bytes of arr
		/// into unmanaged memory and reads the struct back. arr must hold at least 913 bytes, or
		/// Marshal.Copy throws.
		/// </summary>
		J6DataPacket PacketFromBytes(byte[] arr)
		{
			J6DataPacket pkt = new J6DataPacket();

			int size = Marshal.SizeOf(typeof(J6DataPacket));
            IntPtr ptr = Marshal.AllocHGlobal(size);

            Marshal.Copy(arr, 0, ptr, size);

            pkt = (J6DataPacket)Marshal.PtrToStructure(ptr, pkt.GetType());
            Marshal.FreeHGlobal(ptr);
            return pkt;
		}

		/// <summary>
		/// Reads one 221-byte preset starting at offset; offset + 221 must not exceed arr.Length or
		/// Marshal.Copy throws. ParseAllParams and GetMeters pass fBlockOffset plus a whole number
		/// of block sizes.
		/// </summary>
		DpsJ6ParamBlock DpsParamsFromBytes(byte[] arr, int offset)
		{
			DpsJ6ParamBlock pkt = new DpsJ6ParamBlock();

			int size = Marshal.SizeOf(typeof(DpsJ6ParamBlock));
            IntPtr ptr = Marshal.AllocHGlobal(size);

            Marshal.Copy(arr, offset, ptr, size);

            pkt = (DpsJ6ParamBlock)Marshal.PtrToStructure(ptr, pkt.GetType());
            Marshal.FreeHGlobal(ptr);
			
			return pkt;
		}

        // Convert the packet struct to a byte array
        byte[] J6GetStatusBytes()
        {
            // Same marshalling as J6DataBlockBytes, applied to the 20-byte status request; that
            // packet does not change after construction, so every call returns identical bytes.
            var size = Marshal.SizeOf(typeof(J6GetStatusPacket));
            byte[] arr = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(fGetStatusPacket, ptr, true);
            Marshal.Copy(ptr, arr, 0, size);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        /// <summary>
        /// Raises SerialDebugUpdate only when a handler is attached.
        /// </summary>
        void UpdateSerialDebug(string outParams, bool isTransmit)
        {
            if (SerialDebugUpdate != null)
            {
                SerialDebugUpdate(null, new SerialDebugArgs(outParams, isTransmit));
            }
        }

        /// <summary>
        /// Writes packet as raw bytes to packet.bin in the executable's directory, replacing any
        /// earlier file, and prints the path to the console.
        /// </summary>
        public void WritePacketFile(byte[] packet)
        {
			string path = Application.ExecutablePath;
			string directory = Path.GetDirectoryName(path);

			string fileName = Path.Combine(directory, "packet.bin");
			Console.WriteLine(fileName);
            using (var wstream = new BinaryWriter(File.Open(fileName, FileMode.Create)))
            {
                wstream.Write(packet);
            }
        }

        /// <summary>
        /// Rebuilds all four presets from the application's parameter data and sends the whole
        /// packet on the control connection. It returns without doing anything while ParseAllParams
        /// runs, and also when AutoUpdateJ6 is off unless forceUpdate is true, as SetDelay passes.
        /// Errors while writing or reading go to DpsMessages.ShowErrorMsg and raise ConnStatusError
        /// instead of propagating.
        /// </summary>
        public void UpdateJ6DataBlock(bool forceUpdate = false)
        {
            if ((fSuspendSendData == true) ||
                ((forceUpdate == false) && (Settings.Default.AutoUpdateJ6 == false)))
            {
                // Allow data to be sent externally
                return;
            }

            // Runs even when no connection is open, so the in-memory packet still tracks the
            // latest edits.
            PopulateAllParams();

            if ((fJ6TcpClient != null) && (fJ6TcpClient.Connected == true))
            {
                try
                {
                    // Get ready to transmit
                    var size = Marshal.SizeOf(typeof(J6DataPacket));
                    // With the 913-byte packet, dataLength2 carries 898 in network byte order,
                    // dataLength is 913 - 4 = 909, and payloadSize is 913 - 17 = 896.
                    var newVal = System.Net.IPAddress.HostToNetworkOrder(size - 15);
                    Console.WriteLine("DATA LENGTH: {0}", size);
                    fJ6DpsDataPacket.header.dataLength = size - sizeof(int);
                    fJ6DpsDataPacket.header.dataLength2 = newVal;
                    fJ6DpsDataPacket.header.subFunctionCode = DPS_SET_STATUS; // 200 get status 201 set status
                    fJ6DpsDataPacket.payloadSize = size - 17;
                    var j6DataBlockBytes = J6DataBlockBytes();
                    // The whole packet goes out in one Write; NetworkStream.Write blocks until the
                    // bytes are handed to the socket.
                    fJ6Stream.Write(j6DataBlockBytes, 0, j6DataBlockBytes.Length);
                    UpdateSerialDebug("APPE DPS_SET_STATUS packet sent", true);

                    // Read response if available
                    if (fJ6Stream.CanRead)
                    {
                        // CanRead only reports that the stream supports reading, so this Read
                        // waits for the device's reply; the bytes that one Read returns are taken
                        // off the stream and not examined.
                        byte[] myReadBuffer = new byte[1024];
                        fJ6Stream.Read(myReadBuffer, 0, myReadBuffer.Length);
                    }
                }
                catch (System.Exception e)
                {
                    DpsMessages.ShowErrorMsg(e.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
            }
        }

        /// <summary>
        /// Requests the device's current presets and loads them into GlobalState: it sends the
        /// fixed get-status packet, waits for a full reply, then hands the buffer to
        /// ParseAllParams. Does nothing without a connection; failures go to
        /// DpsMessages.ShowErrorMsg and raise ConnStatusError.
        /// </summary>
        public void GetJ6DpsStatus()
        {
            if ((fJ6TcpClient != null) && (fJ6TcpClient.Connected == true))
            {
                try
                {
                    var j6GetStatusBytes = J6GetStatusBytes();
                    fJ6Stream.Write(j6GetStatusBytes, 0, j6GetStatusBytes.Length);
                    UpdateSerialDebug("APPE DPS_GET_STATUS status packet sent", true);

                    // Read response if available
                    if (fJ6Stream.CanRead)
                    {
                        byte[] myReadBuffer = new byte[1024];
                        // Blocks until at least 909 bytes have arrived, the 25-byte lead-in plus
                        // four 221-byte presets; the 1024-byte buffer has room for that.
                        var rxBytes = ReadStatusReply(fJ6Stream, myReadBuffer);
                        // Parsing uses fixed offsets from the buffer start, so any bytes past the
                        // four presets are ignored.
                        ParseAllParams(myReadBuffer);
                        UpdateSerialDebug(String.Format("APPE DPS_GET_STATUS status packet received {0} bytes", rxBytes), false);
                    }
                }
                catch (System.Exception e)
                {
                    DpsMessages.ShowErrorMsg(e.Message);
                    UpdateConnStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
            }
        }

        // A Read returns only what has arrived so far, so it is repeated until the status reply's
        // header and all four preset blocks are in; a connection closed before that is an error.
        int ReadStatusReply(NetworkStream stream, byte[] buffer)
        {
            var rxBytes = 0;
            // With 221-byte presets the loop ends once 25 + 4 * 221 = 909 bytes have arrived; the
            // last Read may have delivered more, up to the buffer's end.
            while (rxBytes < fBlockOffset + 4 * Marshal.SizeOf(typeof(DpsJ6ParamBlock)))
            {
                // Each Read appends after the bytes already held and may return any count from 1
                // up to the free space; NetworkStream.Read returns 0 when the peer has closed its
                // side.
                var n = stream.Read(buffer, rxBytes, buffer.Length - rxBytes);
                if (n == 0)
                {
                    throw new IOException("The connection closed before the status reply was complete.");
                }
                rxBytes += n;
            }
            return rxBytes;
        }

        /// <summary>
        /// Stores 1 or 0 and goes through UpdateJ6DataBlock, which sends only when AutoUpdateJ6 is
        /// set and no parse is in progress.
        /// </summary>
        public void SetDpsEnabled(bool enable)
        {
            fJ6DpsDataPacket.enable = enable ? 1 : 0;
            UpdateJ6DataBlock();
        }

        /// <summary>
        /// Reflects the value last set locally.
        /// </summary>
        public bool GetDpsEnabled()
        {
            return (fJ6DpsDataPacket.enable == 1);
        }

        /// <summary>
        /// Same pattern as SetDpsEnabled, applied to the globalBypass word.
        /// </summary>
        public void SetGlobalBypass(bool bypass)
        {
            fJ6DpsDataPacket.globalBypass = bypass ? 1 : 0;
            UpdateJ6DataBlock();
        }

        public bool GetGlobalBypass()
        {
            return (fJ6DpsDataPacket.globalBypass == 1);
        }

        /// <summary>
        /// Opens or closes the meter connection. Opening connects to the saved Jacinto6IP and
        /// Jacinto6Port settings, which Configure updates after a successful connection, and passes
        /// any error to DpsMessages.ShowErrorMsg instead of throwing. Closing mirrors Close: it
        /// releases the stream, then the client if it still reports Connected.
        /// </summary>
        public void EnableMeters(bool enable) // 10Hz
        {
            if (enable)
            {
                try
                {
                    fMetersTcpClient = new TcpClient(Settings.Default.Jacinto6IP, Settings.Default.Jacinto6Port);
                    fMetersStream = fMetersTcpClient.GetStream();
                }
                catch (Exception e)
                {
                    DpsMessages.ShowErrorMsg(e.Message);
                }
            }
            else
            {
                if (fMetersStream != null)
                {
                    fMetersStream.Close();
                    fMetersStream = null;
                }
                if ((fMetersTcpClient != null) && (fMetersTcpClient.Connected == true))
                {
                    fMetersTcpClient.Close();
                    fMetersTcpClient = null;
                }
            }
        }

        /// <summary>
        /// Polls gain reduction for the selected preset by sending the get-status request over the
        /// meter connection and reading one full reply. Both out objects are created first with
        /// Channel 0 and 1, so callers still receive them, with only Channel set, when the meter
        /// connection is closed or a read fails.
        /// </summary>
        public void GetMeters(out MetersEventArgs left, out MetersEventArgs right)
        {
            left = new MetersEventArgs();
            left.Channel = (int)0;
            right = new MetersEventArgs();
            right.Channel = (int)1;

            if ((fMetersTcpClient != null) && (fMetersTcpClient.Connected == true))
            {
                try
                {
                    // Each poll is a full get-status exchange; the reply carries all four presets,
                    // and only the selected one is decoded.
                    var j6GetStatusBytes = J6GetStatusBytes();
                    fMetersStream.Write(j6GetStatusBytes, 0, j6GetStatusBytes.Length);

                    // Read response if available
                    if (fMetersStream.CanRead)
                    {
                        byte[] myReadBuffer = new byte[1024];
                        var rxBytes = ReadStatusReply(fMetersStream, myReadBuffer);

                        var size = Marshal.SizeOf(typeof(DpsJ6ParamBlock));
                        // Preset n starts at fBlockOffset + (n - 1) * 221, so preset 1 is at byte
                        // 25 and preset 4 at 25 + 663 = 688; any other SelectedPresetIdx yields a
                        // default block whose fields are all zero, and so zero readings.
                        var dpsParam =
                            (GlobalState.Instance.SelectedPresetIdx == 1) ? DpsParamsFromBytes(myReadBuffer, fBlockOffset) :
                            (GlobalState.Instance.SelectedPresetIdx == 2) ? DpsParamsFromBytes(myReadBuffer, fBlockOffset + size) :
                            (GlobalState.Instance.SelectedPresetIdx == 3) ? DpsParamsFromBytes(myReadBuffer, fBlockOffset + (size * 2)) :
                            (GlobalState.Instance.SelectedPresetIdx == 4) ? DpsParamsFromBytes(myReadBuffer, fBlockOffset + (size * 3)) :
                            new DpsJ6ParamBlock();

                        // Currently, 0 is left to right direction
                        left.InputMeter = (float)0.0;
                        left.OutputMeter = (float)0.0;
                        // Gain reduction bytes are scaled by 0.01, so a raw maxGR_A of 150 gives
                        // 1.5f; the A fields feed channel 0 and the B fields channel 1, while
                        // input and output meters are set to zero.
                        left.Compressor1GR = dpsParam.compressor1.maxGR_A * 0.01f;
                        left.Compressor2GR = dpsParam.compressor2.maxGR_A * 0.01f;
                        left.Compressor3GR = dpsParam.compressor3.maxGR_A * 0.01f;
                        // The stereo widener has one maxGR byte, so both channels report the same
                        // StereoWidenGR.
                        left.StereoWidenGR = dpsParam.compressorSw.maxGR * 0.01f;
                        right.InputMeter = (float)0.0;
                        right.OutputMeter = (float)0.0;
                        right.Compressor1GR = dpsParam.compressor1.maxGR_B * 0.01f;
                        right.Compressor2GR = dpsParam.compressor2.maxGR_B * 0.01f;
                        right.Compressor3GR = dpsParam.compressor3.maxGR_B * 0.01f;
                        right.StereoWidenGR = dpsParam.compressorSw.maxGR * 0.01f;
                    }
                }
                catch (IOException)
                {
                    //We dont care about these. Assume its closed and just let it reopen. 
                }
                catch (System.Exception e)
                {
                    DpsMessages.ShowErrorMsg(e.Message);
                }
            }
        }

        /// <summary>
        /// Fills each of the four preset blocks in the packet from GlobalState: the slot matching
        /// SelectedPresetIdx takes CurParamData and the others their matching SavedNParamData. If
        /// SelectedPresetIdx is outside 1 to 4, all four come from saved data.
        /// </summary>
        public void PopulateAllParams()
        {
            if (GlobalState.Instance.SelectedPresetIdx == 1)
            {
                PopulateDpsBlockParams(GlobalState.Instance.CurParamData, ref fJ6DpsDataPacket.dpsPreset1);
            }
            else
            {
                PopulateDpsBlockParams(GlobalState.Instance.Saved1ParamData, ref fJ6DpsDataPacket.dpsPreset1);
            }

            if (GlobalState.Instance.SelectedPresetIdx == 2)
            {
                PopulateDpsBlockParams(GlobalState.Instance.CurParamData, ref fJ6DpsDataPacket.dpsPreset2);
            }
            else
            {
                PopulateDpsBlockParams(GlobalState.Instance.Saved2ParamData, ref fJ6DpsDataPacket.dpsPreset2);
            }

            if (GlobalState.Instance.SelectedPresetIdx == 3)
            {
                PopulateDpsBlockParams(GlobalState.Instance.CurParamData, ref fJ6DpsDataPacket.dpsPreset3);
            }
            else
            {
                PopulateDpsBlockParams(GlobalState.Instance.Saved3ParamData, ref fJ6DpsDataPacket.dpsPreset3);
            }

            if (GlobalState.Instance.SelectedPresetIdx == 4)
            {
                PopulateDpsBlockParams(GlobalState.Instance.CurParamData, ref fJ6DpsDataPacket.dpsPreset4);
            }
            else
            {
                PopulateDpsBlockParams(GlobalState.Instance.Saved4ParamData, ref fJ6DpsDataPacket.dpsPreset4);
            }
        }

        /// <summary>
        /// Decodes the four presets of a status reply at offsets 25, 246, 467 and 688. Each is
        /// written into its SavedNParamData and, for the selected slot, also into CurParamData;
        /// PopulateAllParams then rebuilds the outgoing packet from the decoded values. Only preset
        /// 1's sampleRate is copied to GlobalState, and fromBytes must hold at least 909 bytes.
        /// </summary>
        public void ParseAllParams(byte[] fromBytes)
        {
            // Blocks UpdateJ6DataBlock for the whole parse, so no partly loaded state is sent back
            // to the device.
            fSuspendSendData = true;
            var offset = fBlockOffset;
            var size = Marshal.SizeOf(typeof(DpsJ6ParamBlock));
            var dpsParam = DpsParamsFromBytes(fromBytes, offset);

            if (GlobalState.Instance.SelectedPresetIdx == 1)
            {
                ParseJ6DpsBlock(dpsParam, GlobalState.Instance.CurParamData);
            }
            ParseJ6DpsBlock(dpsParam, GlobalState.Instance.Saved1ParamData);

            // Note we assign sample rate in dpsParams for convenience in saving presets
            GlobalState.Instance.SampleRate = dpsParam.sampleRate;

            // Each step advances by one 221-byte preset; the order 1 to 4 matches the dpsPreset
            // fields in J6DataPacket.
            offset += size;
            dpsParam = DpsParamsFromBytes(fromBytes, offset);
            if (GlobalState.Instance.SelectedPresetIdx == 2)
            {
                ParseJ6DpsBlock(dpsParam, GlobalState.Instance.CurParamData);
            }
            ParseJ6DpsBlock(dpsParam, GlobalState.Instance.Saved2ParamData);

            offset += size;
            dpsParam = DpsParamsFromBytes(fromBytes, offset);
            if (GlobalState.Instance.SelectedPresetIdx == 3)
            {
                ParseJ6DpsBlock(dpsParam, GlobalState.Instance.CurParamData);
            }
            ParseJ6DpsBlock(dpsParam, GlobalState.Instance.Saved3ParamData);

            offset += size;
            dpsParam = DpsParamsFromBytes(fromBytes, offset);
            if (GlobalState.Instance.SelectedPresetIdx == 4)
            {
                ParseJ6DpsBlock(dpsParam, GlobalState.Instance.CurParamData);
            }
            ParseJ6DpsBlock(dpsParam, GlobalState.Instance.Saved4ParamData);

            // Rebuilding here makes the packet hold the values as they come back through the index
            // mappings, so a later send repeats them rather than older packet contents.
            PopulateAllParams();
            // Cleared only after the packet is rebuilt, so sending resumes with the packet
            // matching the parsed data.
            fSuspendSendData = false;
        }

        // ===============================
        // Floating point to J6 conversion utility
        // ===============================

        // Convert floating point values to appropriate values for employment in J6
        public UInt16 MapValue(float value, float mult)
        {
            // Converts decibels to a scaled unsigned integer: DpsCoeffTables.DecibelToLinear gives
            // a linear factor, which is multiplied by mult and truncated. The product must stay
            // within 0 to 65535 for the cast; with mult 100 a linear 1.5 becomes 150, and with
            // mult 10000 the usable linear range ends near 6.55.
            return (UInt16)(DpsCoeffTables.DecibelToLinear(value) * mult);
        }

        // Undo the mapping of MapValue
        public float UnMapValue(UInt16 value, float mult)
        {
            // Inverse of MapValue up to truncation: divides by mult before LinearToDecibel, so 150
            // with mult 100 gives the decibels for a linear 1.5. Callers must pass the same
            // multiplier the value was mapped with.
            return DpsCoeffTables.LinearToDecibel((float)value / mult);
        }

        /// <summary>
        /// Inverse of UnMapRatio; the input must be at most 6553.5 for the scaled result to fit in
        /// a UInt16.
        /// </summary>
        public UInt16 MapRatio(float ratio)
        {
            // Stores tenths as an integer, so 2.5 becomes 25, rounded to the nearest tenth (a
            // float 1.4 is 13.99... tenths). The same encoding is used for Q and delays.
            return (UInt16)(ratio * 10.0 + 0.5);
        }

        /// <summary>
        /// Divides tenths back to a float, so 25 becomes 2.5f; ParseJ6DpsBlock and
        /// ParseJ6BellFilter look the result up in float tables by exact equality.
        /// </summary>
        public float UnMapRatio(UInt16 ratio)
        {
            return ratio / 10.0f;
        }

        /// <summary>
        /// Converts one DpsParamData into a packed preset: gains through MapValue, ratios and Q
        /// through MapRatio, frequencies and attack as plain casts, and release times multiplied by
        /// 5. It overwrites every field except the gain-reduction bytes and the two delays, and
        /// also leaves the band bypass flags when OutputAgcMode matches no case. ParseJ6DpsBlock
        /// performs the reverse mapping.
        /// </summary>
        public void PopulateDpsBlockParams(DpsParamData fromDps, ref DpsJ6ParamBlock toBlock)
        {
            // Every preset gets the same global sample rate, while ParseAllParams restores it from
            // preset 1 only.
            toBlock.sampleRate = (UInt16)GlobalState.Instance.SampleRate;
            toBlock.inputGain = MapValue(fromDps.InputGainDbs, 100.0f);
            PopulateCompressors(fromDps, ref toBlock);
            PopulateShelfs(fromDps, ref toBlock);
            PopulateLinkwitz(fromDps, ref toBlock);
            PopulateBellFilters(fromDps, ref toBlock);
            // userGain uses multiplier 1000 rather than 100, so ParseJ6DpsBlock must unmap it with
            // 1000 as well; it is restored as decibels, not as an index.
            toBlock.userGain = MapValue(fromDps.UserGainDbs, 1000.0f);
            toBlock.outputGain = MapValue(fromDps.OutputGainDbs, 100.0f);
            // The four modes map to (multiband, high, mid) bypass flags: 2Band (0,1,0), 3Band
            // (0,0,0), FullBand (1,0,0), LowOnly (0,1,1). ParseJ6DpsBlock decodes these back to
            // the same modes, and any other mode leaves the flags as they were.
            switch (fromDps.OutputAgcMode)
            {
                case DpsParamData.OutputAgcType.AgcType2Band:
                    {
                        toBlock.bypassMultiband = 0;
                        toBlock.bypassHighBand = 1;
                        toBlock.bypassMidBand = 0;
                    }
                    break;
                case DpsParamData.OutputAgcType.AgcType3Band:
                    {
                        toBlock.bypassMultiband = 0;
                        toBlock.bypassHighBand = 0;
                        toBlock.bypassMidBand = 0;
                    }
                    break;
                case DpsParamData.OutputAgcType.AgcTypeFullBand:
                    {
                        toBlock.bypassMultiband = 1;
                        toBlock.bypassHighBand = 0;
                        toBlock.bypassMidBand = 0;
                    }
                    break;
                case DpsParamData.OutputAgcType.AgcTypeLowOnly:
                    {
                        toBlock.bypassMultiband = 0;
                        toBlock.bypassHighBand = 1;
                        toBlock.bypassMidBand = 1;
                    }
                    break;
            }
            // Written as a raw byte; the field's own comment lists 0, 1 and 2 as its values.
            toBlock.userEqPosition = (byte)fromDps.UserEqPosition;
            PopulateStereoWide(fromDps, ref toBlock);
            PopulateNoiseGate(fromDps, ref toBlock);
        }

        /// <summary>
        /// Each of the three compressors gets attack as its raw index, release as index times 5
        /// (index 4 sends 20), makeup gain with multiplier 100, threshold with multiplier 10000 and
        /// ratio in tenths; bypass is set to 0.
        /// </summary>
        void PopulateCompressors(DpsParamData fromDps, ref DpsJ6ParamBlock toBlock)
        {
            toBlock.compressor1.attack = (UInt16)fromDps.Attack1Idx;
            toBlock.compressor1.release = (UInt16)(fromDps.Release1Idx * 5);
            toBlock.compressor1.makeupGain = MapValue(fromDps.MakeupGain1Db, 100.0f);
            toBlock.compressor1.threshold = MapValue(fromDps.Thresh1Db, 10000.0f);
            toBlock.compressor1.ratioIndex = MapRatio(fromDps.Ratio1Val);
            toBlock.compressor1.bypass = (byte)(0);
            toBlock.compressor2.attack = (UInt16)fromDps.Attack2Idx;
            toBlock.compressor2.release = (UInt16)(fromDps.Release2Idx * 5);
            toBlock.compressor2.makeupGain = MapValue(fromDps.MakeupGain2Db, 100.0f);
            toBlock.compressor2.threshold = MapValue(fromDps.Thresh2Db, 10000.0f);
            toBlock.compressor2.ratioIndex = MapRatio(fromDps.Ratio2Val);
            toBlock.compressor2.bypass = (byte)(0);
            toBlock.compressor3.attack = (UInt16)fromDps.Attack3Idx;
            toBlock.compressor3.release = (UInt16)(fromDps.Release3Idx * 5);
            toBlock.compressor3.makeupGain = MapValue(fromDps.MakeupGain3Db, 100.0f);
            toBlock.compressor3.threshold = MapValue(fromDps.Thresh3Db, 10000.0f);
            toBlock.compressor3.ratioIndex = MapRatio(fromDps.Ratio3Val);
            toBlock.compressor3.bypass = (byte)(0);
        }

        /// <summary>
        /// Shelves 1 and 3 are set as low shelves and 2 and 4 as high shelves, none bypassed; only
        /// the gains come from the parameter data.
        /// </summary>
        void PopulateShelfs(DpsParamData fromDps, ref DpsJ6ParamBlock toBlock)
        {
            toBlock.shelfFilter1.gain = MapValue(fromDps.Shelf1GainDbVal, 100.0f);
            toBlock.shelfFilter1.isLowShelf = 1;
            toBlock.shelfFilter1.bypass = 0;
            toBlock.shelfFilter2.gain = MapValue(fromDps.Shelf2GainDbVal, 100.0f);
            toBlock.shelfFilter2.isLowShelf = 0;
            toBlock.shelfFilter2.bypass = 0;
            toBlock.shelfFilter3.gain = MapValue(fromDps.Shelf3GainDbVal, 100.0f);
            toBlock.shelfFilter3.isLowShelf = 1;
            toBlock.shelfFilter3.bypass = 0;
            toBlock.shelfFilter4.gain = MapValue(fromDps.Shelf4GainDbVal, 100.0f);
            toBlock.shelfFilter4.isLowShelf = 0;
            toBlock.shelfFilter4.bypass = 0;
        }

        /// <summary>
        /// Builds the input filter with isLowPass 0 and two crossovers: LRFilter1 (low-pass) and
        /// LRFilter4 (high-pass) share CompLoFcHz, and LRFilter3 (low-pass) and LRFilter2
        /// (high-pass) share CompHiFcHz. ParseJ6DpsBlock reads the frequencies back from LRFilter1
        /// and LRFilter2 only.
        /// </summary>
        void PopulateLinkwitz(DpsParamData fromDps, ref DpsJ6ParamBlock toBlock)
        {
            // Hertz values are truncated to whole numbers; ParseJ6DpsBlock turns this one back
            // into an index by frequency / 20 - 1.
            toBlock.lowCutFilter.frequency = (UInt16)fromDps.InputFcHz;
            toBlock.lowCutFilter.isLowPass = 0;
            toBlock.lowCutFilter.bypass = (byte)(fromDps.InputFcBypass ? 1 : 0);
            toBlock.LRFilter1.frequency = (UInt16)fromDps.CompLoFcHz;
            toBlock.LRFilter1.isLowPass = 1;
            toBlock.LRFilter1.bypass = 0;
            toBlock.LRFilter2.frequency = (UInt16)fromDps.CompHiFcHz;
            toBlock.LRFilter2.isLowPass = 0;
            toBlock.LRFilter2.bypass = 0;
            toBlock.LRFilter3.frequency = (UInt16)fromDps.CompHiFcHz;
            toBlock.LRFilter3.isLowPass = 1;
            toBlock.LRFilter3.bypass = 0;
            toBlock.LRFilter4.frequency = (UInt16)fromDps.CompLoFcHz;
            toBlock.LRFilter4.isLowPass = 0;
            toBlock.LRFilter4.bypass = 0;
        }

        /// <summary>
        /// Bell filters 1 to 12 take the parameter data's tags 0 to 11 in order; gain uses
        /// multiplier 100, Q is in tenths and frequency is a plain cast.
        /// </summary>
        void PopulateBellFilters(DpsParamData fromDps, ref DpsJ6ParamBlock toBlock)
        {
            toBlock.bellFilter1.frequency = (UInt16)fromDps.GetFcHzForTag(0);
            toBlock.bellFilter1.gain = MapValue(fromDps.GetGainDbForTag(0), 100.0f);
            toBlock.bellFilter1.Q = MapRatio(fromDps.GetQValForTag(0));
            toBlock.bellFilter1.bypass = (byte)(fromDps.GetBypassForTag(0) ? 1 : 0);
            toBlock.bellFilter2.frequency = (UInt16)fromDps.GetFcHzForTag(1);
            toBlock.bellFilter2.gain = MapValue(fromDps.GetGainDbForTag(1), 100.0f);
            toBlock.bellFilter2.Q = MapRatio(fromDps.GetQValForTag(1));
            toBlock.bellFilter2.bypass = (byte)(fromDps.GetBypassForTag(1) ? 1 : 0);
            toBlock.bellFilter3.frequency = (UInt16)fromDps.GetFcHzForTag(2);
            toBlock.bellFilter3.gain = MapValue(fromDps.GetGainDbForTag(2), 100.0f);
            toBlock.bellFilter3.Q = MapRatio(fromDps.GetQValForTag(2));
            toBlock.bellFilter3.bypass = (byte)(fromDps.GetBypassForTag(2) ? 1 : 0);
            toBlock.bellFilter4.frequency = (UInt16)fromDps.GetFcHzForTag(3);
            toBlock.bellFilter4.gain = MapValue(fromDps.GetGainDbForTag(3), 100.0f);
            toBlock.bellFilter4.Q = MapRatio(fromDps.GetQValForTag(3));
            toBlock.bellFilter4.bypass = (byte)(fromDps.GetBypassForTag(3) ? 1 : 0);
            toBlock.bellFilter5.frequency = (UInt16)fromDps.GetFcHzForTag(4);
            toBlock.bellFilter5.gain = MapValue(fromDps.GetGainDbForTag(4), 100.0f);
            toBlock.bellFilter5.Q = MapRatio(fromDps.GetQValForTag(4));
            toBlock.bellFilter5.bypass = (byte)(fromDps.GetBypassForTag(4) ? 1 : 0);
            toBlock.bellFilter6.frequency = (UInt16)fromDps.GetFcHzForTag(5);
            toBlock.bellFilter6.gain = MapValue(fromDps.GetGainDbForTag(5), 100.0f);
            toBlock.bellFilter6.Q = MapRatio(fromDps.GetQValForTag(5));
            toBlock.bellFilter6.bypass = (byte)(fromDps.GetBypassForTag(5) ? 1 : 0);
            toBlock.bellFilter7.frequency = (UInt16)fromDps.GetFcHzForTag(6);
            toBlock.bellFilter7.gain = MapValue(fromDps.GetGainDbForTag(6), 100.0f);
            toBlock.bellFilter7.Q = MapRatio(fromDps.GetQValForTag(6));
            toBlock.bellFilter7.bypass = (byte)(fromDps.GetBypassForTag(6) ? 1 : 0);
            toBlock.bellFilter8.frequency = (UInt16)fromDps.GetFcHzForTag(7);
            toBlock.bellFilter8.gain = MapValue(fromDps.GetGainDbForTag(7), 100.0f);
            toBlock.bellFilter8.Q = MapRatio(fromDps.GetQValForTag(7));
            toBlock.bellFilter8.bypass = (byte)(fromDps.GetBypassForTag(7) ? 1 : 0);
            toBlock.bellFilter9.frequency = (UInt16)fromDps.GetFcHzForTag(8);
            toBlock.bellFilter9.gain = MapValue(fromDps.GetGainDbForTag(8), 100.0f);
            toBlock.bellFilter9.Q = MapRatio(fromDps.GetQValForTag(8));
            toBlock.bellFilter9.bypass = (byte)(fromDps.GetBypassForTag(8) ? 1 : 0);
            toBlock.bellFilter10.frequency = (UInt16)fromDps.GetFcHzForTag(9);
            toBlock.bellFilter10.gain = MapValue(fromDps.GetGainDbForTag(9), 100.0f);
            toBlock.bellFilter10.Q = MapRatio(fromDps.GetQValForTag(9));
            toBlock.bellFilter10.bypass = (byte)(fromDps.GetBypassForTag(9) ? 1 : 0);
            toBlock.bellFilter11.frequency = (UInt16)fromDps.GetFcHzForTag(10);
            toBlock.bellFilter11.gain = MapValue(fromDps.GetGainDbForTag(10), 100.0f);
            toBlock.bellFilter11.Q = MapRatio(fromDps.GetQValForTag(10));
            toBlock.bellFilter11.bypass = (byte)(fromDps.GetBypassForTag(10) ? 1 : 0);
            toBlock.bellFilter12.frequency = (UInt16)fromDps.GetFcHzForTag(11);
            toBlock.bellFilter12.gain = MapValue(fromDps.GetGainDbForTag(11), 100.0f);
            toBlock.bellFilter12.Q = MapRatio(fromDps.GetQValForTag(11));
            toBlock.bellFilter12.bypass = (byte)(fromDps.GetBypassForTag(11) ? 1 : 0);
        }

        /// <summary>
        /// Fills the stereo-widener compressor with the same scaling as the main compressors, a low
        /// and a high shelf, a crossover pair sharing XOverSwHz, four gains with multiplier 100,
        /// and the widener's bypass flag.
        /// </summary>
        void PopulateStereoWide(DpsParamData fromDps, ref DpsJ6ParamBlock toBlock)
        {
            toBlock.compressorSw.attack = (UInt16)fromDps.AttackSwIdx;
            toBlock.compressorSw.release = (UInt16)(fromDps.ReleaseSwIdx * 5);
            toBlock.compressorSw.makeupGain = MapValue(fromDps.MakeupGainSwDbVal, 100.0f);
            toBlock.compressorSw.threshold = MapValue(fromDps.ThreshSwDbVal, 10000.0f);
            toBlock.compressorSw.ratioIndex = MapRatio(fromDps.RatioSwVal);
            toBlock.compressorSw.bypass = (byte)(0);
            toBlock.shelfFilterSwLo.gain = MapValue(fromDps.ShelfSwLoGainDbVal, 100.0f);
            toBlock.shelfFilterSwLo.isLowShelf = 1;
            toBlock.shelfFilterSwLo.bypass = 0;
            toBlock.shelfFilterSwHi.gain = MapValue(fromDps.ShelfSwHiGainDbVal, 100.0f);
            toBlock.shelfFilterSwHi.isLowShelf = 0;
            toBlock.shelfFilterSwHi.bypass = 0;
            toBlock.xoverSwLo.frequency = (UInt16)(fromDps.XOverSwHz);
            toBlock.xoverSwLo.isLowPass = 1;
            toBlock.xoverSwLo.bypass = 0;
            toBlock.xoverSwHi.frequency = (UInt16)(fromDps.XOverSwHz);
            toBlock.xoverSwHi.isLowPass = 0;
            toBlock.xoverSwHi.bypass = 0;
            toBlock.lowGainSw = MapValue(fromDps.LoGainSwDb, 100.0f);
            toBlock.midGainSw = MapValue(fromDps.MidGainSwDb, 100.0f);
            toBlock.mGainSw = MapValue(fromDps.MGainSwDb, 100.0f);
            toBlock.sGainSw = MapValue(fromDps.SGainSwDb, 100.0f);
            toBlock.bypassSw = (byte)(fromDps.UserStereoWideBypass ? 1 : 0);
        }

        /// <summary>
        /// Release uses the same times-5 scaling as the compressors.
        /// </summary>
        void PopulateNoiseGate(DpsParamData fromDps, ref DpsJ6ParamBlock toBlock)
        {
            toBlock.noiseGateRelease = (UInt16)(fromDps.NoiseGateReleaseIdx * 5);
            // Hysteresis and floor go through MapValue as decibels. The floor index is shifted by
            // 40 first, so index 10 maps -30 with multiplier 1000, and ParseJ6DpsBlock adds 40.5
            // back to get 10.
            toBlock.noiseGateHysteresis = MapValue(fromDps.NoiseGateHysteresisIdx, 100.0f);
            toBlock.noiseGateFloor = MapValue(fromDps.NoiseGateFloorIdx - 40, 1000.0f);
            // Sends the distance from 99: index 30 becomes 69, and ParseJ6DpsBlock computes 99 -
            // 69 = 30; for indices from 0 to 99 the round trip returns the same index.
            toBlock.noiseGateThreshold = (UInt16)(Math.Abs(fromDps.NoiseGateThreshIdx - 99));
            // The hold index is cast straight to a byte, so it must lie in 0 to 255.
            toBlock.noiseGateHold = (byte)fromDps.NoiseGateHoldIdx;
        }

        /// <summary>
        /// Restores one bell filter's settings for the given tag. Gain, frequency and Q are
        /// converted to table indices, and each setter is skipped when its index comes out
        /// negative, which for frequency and Q means the value is not in DpsCoeffTables; bypass is
        /// set in every case.
        /// </summary>
        public void ParseJ6BellFilter(bellFilter j6BellFilter, DpsParamData toDps, int tag)
        {
            // Gain index 60 stands for 18 dB, with 0.5 dB steps: 0 dB gives (0 - 18) * 2 + 60.5 =
            // 24.5, truncated to 24. The cast truncates toward zero, so the +0.5 rounds to nearest
            // only for non-negative results.
            int idx = (int)(((UnMapValue(j6BellFilter.gain, 100.0f)) - 18.0f) * 2.0f + 60.5f);
            if (idx >= 0)
                toDps.SetGainIdxForTag(idx, tag);
            // The frequency must match a table entry exactly after conversion to float; a value
            // the table does not hold leaves the previous index in place.
            idx = Array.IndexOf(DpsCoeffTables.FcArray, (float)(j6BellFilter.frequency));
            if (idx >= 0)
                toDps.SetFcIdxForTag(idx, tag);
            toDps.SetBypassForTag(j6BellFilter.bypass == 1, tag);
            // Q is compared as the float tenths / 10, so a stored 14 must equal the table's entry
            // for 1.4 exactly to be found.
            idx = Array.IndexOf(DpsCoeffTables.QArray, UnMapRatio(j6BellFilter.Q));
            if (idx >= 0)
                toDps.SetQIdxForTag(idx, tag);
        }

        // Reverse conversion DPS_J6 to floating point
        public int ParseJ6DpsBlock(DpsJ6ParamBlock j6Block, DpsParamData toDps)
        {
            // Turns one packed preset into the indices and values held by DpsParamData. Returns 0
            // on success, or -1 if any step throws; the exception message then goes to the
            // console, and fields assigned before the failure keep their new values. Most index
            // formulas add a half before the int cast so that non-negative results round to the
            // nearest step.
            var status = 0;
            try
            {
                // Input and makeup gains use index 104 for 12 dB with 0.5 dB steps: 12 dB gives 0
                // * 2 + 104.5, truncated to 104, and 0 dB gives 80.
                toDps.InputGainIdx = (int)(((UnMapValue(j6Block.inputGain, 100.0f)) - 12) * 2.0f + 104.5f);
                toDps.Attack1Idx = j6Block.compressor1.attack;
                // Integer division undoes the times-5 release scaling: 20 gives 4.
                toDps.Release1Idx = j6Block.compressor1.release / 5;
                toDps.MakeupGain1Idx = (int)((UnMapValue(j6Block.compressor1.makeupGain, 100.0f) - 12) * 2 + 104.5f);
                // Thresholds use index 104 for 0 dB: -10 dB gives -20 + 104.5 = 84.5, truncated to
                // 84.
                toDps.Thresh1Idx = (int)(UnMapValue(j6Block.compressor1.threshold, 10000.0f) * 2 + 104.5f);
                // A ratio not found in ratioArray gives IndexOf's -1, which Math.Max turns into
                // index 0.
                toDps.Ratio1Idx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, UnMapRatio(j6Block.compressor1.ratioIndex)));
                toDps.Attack2Idx = j6Block.compressor2.attack;
                toDps.Release2Idx = j6Block.compressor2.release / 5;
                toDps.MakeupGain2Idx = (int)((UnMapValue(j6Block.compressor2.makeupGain, 100.0f) - 12) * 2 + 104.5f);
                toDps.Thresh2Idx = (int)(UnMapValue(j6Block.compressor2.threshold, 10000.0f) * 2 + 104.5f);
                toDps.Ratio2Idx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, UnMapRatio(j6Block.compressor2.ratioIndex)));
                toDps.Attack3Idx = j6Block.compressor3.attack;
                toDps.Release3Idx = j6Block.compressor3.release / 5;
                toDps.MakeupGain3Idx = (int)((UnMapValue(j6Block.compressor3.makeupGain, 100.0f) - 12) * 2 + 104.5f);
                toDps.Thresh3Idx = (int)(UnMapValue(j6Block.compressor3.threshold, 10000.0f) * 2 + 104.5f);
                toDps.Ratio3Idx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, UnMapRatio(j6Block.compressor3.ratioIndex)));
                // Shelf indices start at -12 dB: -12 dB gives index 0 and 0 dB gives 24.
                toDps.Shelf1GainIdx = (int)((UnMapValue(j6Block.shelfFilter1.gain, 100.0f) + 12) * 2 + 0.5);
                var shelf2gain = UnMapValue(j6Block.shelfFilter2.gain, 100.0f);
                // Sense1Idx comes from shelf 2's gain as a percentage of 12 dB: 6 dB gives 50.5,
                // truncated to 50.
                toDps.Sense1Idx = (int)(shelf2gain * 100.0f / 12.0f + 0.5);
                toDps.Shelf2GainIdx = (int)((shelf2gain + 12.0f) * 2 + 0.5);
                toDps.Shelf3GainIdx = (int)((UnMapValue(j6Block.shelfFilter3.gain, 100.0f) + 12) * 2 + 0.5);
                toDps.Shelf4GainIdx = (int)((UnMapValue(j6Block.shelfFilter4.gain, 100.0f) + 12) * 2 + 0.5);
                // Integer division: 100 Hz gives 100 / 20 - 1 = 4, and 110 Hz gives the same 4.
                toDps.InputFcIdx = (j6Block.lowCutFilter.frequency / 20) - 1;
                toDps.InputFcBypass = j6Block.lowCutFilter.bypass == 1;
                // IndexOf uses exact float equality; a frequency missing from FcArray gives -1,
                // and that value is stored.
                toDps.CompLoFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)(j6Block.LRFilter1.frequency));
                toDps.CompHiFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)(j6Block.LRFilter2.frequency));
                ParseJ6BellFilter(j6Block.bellFilter1, toDps, 0);
                ParseJ6BellFilter(j6Block.bellFilter2, toDps, 1);
                ParseJ6BellFilter(j6Block.bellFilter3, toDps, 2);
                ParseJ6BellFilter(j6Block.bellFilter4, toDps, 3);
                ParseJ6BellFilter(j6Block.bellFilter5, toDps, 4);
                ParseJ6BellFilter(j6Block.bellFilter6, toDps, 5);
                ParseJ6BellFilter(j6Block.bellFilter7, toDps, 6);
                ParseJ6BellFilter(j6Block.bellFilter8, toDps, 7);
                ParseJ6BellFilter(j6Block.bellFilter9, toDps, 8);
                ParseJ6BellFilter(j6Block.bellFilter10, toDps, 9);
                ParseJ6BellFilter(j6Block.bellFilter11, toDps, 10);
                ParseJ6BellFilter(j6Block.bellFilter12, toDps, 11);
                // Unmapped with multiplier 1000 to match PopulateDpsBlockParams, and kept in
                // decibels rather than as an index.
                toDps.UserGainDbs = UnMapValue(j6Block.userGain, 1000.0f);
                // Output gain index 127 stands for 23.5 dB: 23.5 dB gives 127.5, truncated to 127,
                // and each 0.5 dB is one step.
                toDps.OutputGainIdx = (int)((UnMapValue(j6Block.outputGain, 100.0f) - 23.5) * 2.0 + 127.5);
                var mBand = j6Block.bypassMultiband;
                var hBand = j6Block.bypassHighBand;
                var baBand = j6Block.bypassMidBand;
                // The checks run in order, so a set multiband flag means FullBand whatever the
                // other two hold; mid and high together mean LowOnly, high alone means 2Band, and
                // anything else means 3Band. This inverts the table in PopulateDpsBlockParams.
                if (mBand == 1)
                {
                    toDps.OutputAgcMode = DpsParamData.OutputAgcType.AgcTypeFullBand;
                }
                else if ((baBand == 1) && (hBand == 1))
                {
                    toDps.OutputAgcMode = DpsParamData.OutputAgcType.AgcTypeLowOnly;
                }
                else if (hBand == 1)
                {
                    toDps.OutputAgcMode = DpsParamData.OutputAgcType.AgcType2Band;
                }
                else
                {
                    toDps.OutputAgcMode = DpsParamData.OutputAgcType.AgcType3Band;
                }

                toDps.UserEqPosition = (int)j6Block.userEqPosition;
                toDps.AttackSwIdx = j6Block.compressorSw.attack;
                toDps.ReleaseSwIdx = j6Block.compressorSw.release / 5;
                toDps.MakeupGainSwIdx = (int)(((UnMapValue(j6Block.compressorSw.makeupGain, 100.0f) - 12)) * 2 + 104.5f);
                // Same threshold mapping as the main compressors, with the terms written in the
                // other order.
                toDps.ThreshSwIdx = (int)(104.5f + UnMapValue(j6Block.compressorSw.threshold, 10000.0f) * 2.0f);
                toDps.RatioSwIdx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, UnMapRatio(j6Block.compressorSw.ratioIndex)));
                toDps.ShelfSwLoGainIdx = (int)((UnMapValue(j6Block.shelfFilterSwLo.gain, 100.0f) + 12) * 2 + 0.5f);
                toDps.ShelfSwHiGainIdx = (int)((UnMapValue(j6Block.shelfFilterSwHi.gain, 100.0f) + 12) * 2 + 0.5f);
                // Computed from the ShelfSwHiGainIdx just set, in integer arithmetic, so the
                // division truncates before the 0.5 is added: index 36 gives 12 * 100 / 24 = 50,
                // and index 37 gives 1300 / 24 = 54.
                toDps.SenseSwIdx = (int)(((toDps.ShelfSwHiGainIdx - 24)) * 100 / 24 + 0.5f);
                // Only the low crossover's frequency is read; PopulateStereoWide writes the same
                // XOverSwHz into both.
                toDps.XOverSwIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)(j6Block.xoverSwLo.frequency));
                // These four gains use index 48 for 12 dB: 12 dB gives 48.5, truncated to 48, and
                // 0 dB gives 24.
                toDps.LoGainSwIdx = (int)(((UnMapValue(j6Block.lowGainSw, 100.0f) - 12) * 2) + 48.5);
                toDps.MidGainSwIdx = (int)(((UnMapValue(j6Block.midGainSw, 100.0f) - 12) * 2) + 48.5);
                toDps.MGainSwIdx = (int)(((UnMapValue(j6Block.mGainSw, 100.0f) - 12) * 2) + 48.5);
                toDps.SGainSwIdx = (int)(((UnMapValue(j6Block.sGainSw, 100.0f) - 12) * 2) + 48.5);
                toDps.UserStereoWideBypass = j6Block.bypassSw == 1;
                toDps.NoiseGateReleaseIdx = j6Block.noiseGateRelease / 5;
                // Undoes PopulateNoiseGate's distance from 99: 69 gives 30.
                toDps.NoiseGateThreshIdx = -j6Block.noiseGateThreshold + 99;
                // Adds back the 40 subtracted in PopulateNoiseGate, plus 0.5 for rounding.
                toDps.NoiseGateFloorIdx = (int)(UnMapValue(j6Block.noiseGateFloor, 1000.0f) + 40.5f);
                toDps.NoiseGateHoldIdx = j6Block.noiseGateHold;
                toDps.NoiseGateHysteresisIdx = (int)(UnMapValue(j6Block.noiseGateHysteresis, 100.0f) + 0.5f);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                status = -1;
            }
            return status;
        }

        /// <summary>
        /// Renders a compressor's eight fields as C initializer text, each followed by a comma and
        /// a space, so the caller can place the next value straight after it.
        /// </summary>
        private string CompressorSourceString(compressor j6Comp)
        {
            System.Text.StringBuilder paramDef = new System.Text.StringBuilder();
            paramDef.AppendFormat("{0}, ", j6Comp.attack);
            paramDef.AppendFormat("{0}, ", j6Comp.release);
            paramDef.AppendFormat("{0}, ", j6Comp.makeupGain);
            paramDef.AppendFormat("{0}, ", j6Comp.threshold);
            paramDef.AppendFormat("{0}, ", j6Comp.ratioIndex);
            paramDef.AppendFormat("{0}, ", j6Comp.maxGR_A);
            paramDef.AppendFormat("{0}, ", j6Comp.maxGR_B);
            paramDef.AppendFormat("{0}, ", j6Comp.bypass);
            return paramDef.ToString();
        }

        /// <summary>
        /// Same as CompressorSourceString, for the seven fields of compressorSW.
        /// </summary>
        private string CompressorSwSourceString(compressorSW j6Comp)
        {
            System.Text.StringBuilder paramDef = new System.Text.StringBuilder();
            paramDef.AppendFormat("{0}, ", j6Comp.attack);
            paramDef.AppendFormat("{0}, ", j6Comp.release);
            paramDef.AppendFormat("{0}, ", j6Comp.makeupGain);
            paramDef.AppendFormat("{0}, ", j6Comp.threshold);
            paramDef.AppendFormat("{0}, ", j6Comp.ratioIndex);
            paramDef.AppendFormat("{0}, ", j6Comp.maxGR);
            paramDef.AppendFormat("{0}, ", j6Comp.bypass);
            return paramDef.ToString();
        }

        /// <summary>
        /// Renders a shelf's three fields, each with a trailing comma; the Linkwitz-Riley and bell
        /// helpers below follow the same form.
        /// </summary>
        private string ShelfSourceString(shelfFilter j6Shelf)
        {
            System.Text.StringBuilder paramDef = new System.Text.StringBuilder();
            paramDef.AppendFormat("{0}, ", j6Shelf.gain);
            paramDef.AppendFormat("{0}, ", j6Shelf.isLowShelf);
            paramDef.AppendFormat("{0}, ", j6Shelf.bypass);
            return paramDef.ToString();
        }

        private string LinkwitzRSourceString(linkwitzRileyFilter j6LinkR)
        {
            System.Text.StringBuilder paramDef = new System.Text.StringBuilder();
            paramDef.AppendFormat("{0}, ", j6LinkR.frequency);
            paramDef.AppendFormat("{0}, ", j6LinkR.isLowPass);
            paramDef.AppendFormat("{0}, ", j6LinkR.bypass);
            return paramDef.ToString();
        }

        private string BellSourceString(bellFilter j6Bell)
        {
            System.Text.StringBuilder paramDef = new System.Text.StringBuilder();
            paramDef.AppendFormat("{0}, ", j6Bell.gain);
            paramDef.AppendFormat("{0}, ", j6Bell.frequency);
            paramDef.AppendFormat("{0}, ", j6Bell.Q);
            paramDef.AppendFormat("{0}, ", j6Bell.bypass);
            return paramDef.ToString();
        }
    
        /// <summary>
        /// Renders one preset as a brace-enclosed C initializer for a #define, one field or
        /// sub-struct per line, each line ending in a backslash so the macro continues. Entries
        /// must follow DpsJ6ParamBlock's field order. The sub-struct helpers supply their own
        /// trailing commas, which is why their format strings have none.
        /// </summary>
        private string PresetSourceString(DpsJ6ParamBlock j6Block)
        {
            System.Text.StringBuilder paramDef = new System.Text.StringBuilder();

            paramDef.Append("{ \\\n   44100, \\");
            paramDef.AppendFormat("\n   {0}, /* inputGain */ \\", j6Block.inputGain);
            paramDef.AppendFormat("\n   {0} /* compressor1 */ \\", CompressorSourceString(j6Block.compressor1));
            paramDef.AppendFormat("\n   {0} /* compressor2 */ \\", CompressorSourceString(j6Block.compressor2));
            paramDef.AppendFormat("\n   {0} /* compressor3 */ \\", CompressorSourceString(j6Block.compressor3));
            paramDef.AppendFormat("\n   {0} /* shelfFilter1 */ \\", ShelfSourceString(j6Block.shelfFilter1));
            paramDef.AppendFormat("\n   {0} /* shelfFilter2 */ \\", ShelfSourceString(j6Block.shelfFilter2));
            paramDef.AppendFormat("\n   {0} /* shelfFilter3 */ \\", ShelfSourceString(j6Block.shelfFilter3));
            paramDef.AppendFormat("\n   {0} /* shelfFilter4 */ \\", ShelfSourceString(j6Block.shelfFilter4));
            paramDef.AppendFormat("\n   {0} /* lowCutFilter */ \\", LinkwitzRSourceString(j6Block.lowCutFilter));
            paramDef.AppendFormat("\n   {0} /* LR_Filter1 */ \\", LinkwitzRSourceString(j6Block.LRFilter1));
            paramDef.AppendFormat("\n   {0} /* LR_Filter2 */ \\", LinkwitzRSourceString(j6Block.LRFilter2));
            paramDef.AppendFormat("\n   {0} /* LR_Filter3 */ \\", LinkwitzRSourceString(j6Block.LRFilter3));
            paramDef.AppendFormat("\n   {0} /* LR_Filter4 */ \\", LinkwitzRSourceString(j6Block.LRFilter4));
            paramDef.AppendFormat("\n   {0} /* bellFilter1 */ \\", BellSourceString(j6Block.bellFilter1));
            paramDef.AppendFormat("\n   {0} /* bellFilter2 */ \\", BellSourceString(j6Block.bellFilter2));
            paramDef.AppendFormat("\n   {0} /* bellFilter3 */ \\", BellSourceString(j6Block.bellFilter3));
            paramDef.AppendFormat("\n   {0} /* bellFilter4 */ \\", BellSourceString(j6Block.bellFilter4));
            paramDef.AppendFormat("\n   {0} /* bellFilter5 */ \\", BellSourceString(j6Block.bellFilter5));
            paramDef.AppendFormat("\n   {0} /* bellFilter6 */ \\", BellSourceString(j6Block.bellFilter6));
            paramDef.AppendFormat("\n   {0} /* bellFilter7 */ \\", BellSourceString(j6Block.bellFilter7));
            paramDef.AppendFormat("\n   {0} /* bellFilter8 */ \\", BellSourceString(j6Block.bellFilter8));
            paramDef.AppendFormat("\n   {0} /* bellFilter9 */ \\", BellSourceString(j6Block.bellFilter9));
            paramDef.AppendFormat("\n   {0} /* bellFilter10 */ \\", BellSourceString(j6Block.bellFilter10));
            paramDef.AppendFormat("\n   {0} /* bellFilter11 */ \\", BellSourceString(j6Block.bellFilter11));
            paramDef.AppendFormat("\n   {0} /* bellFilter12 */ \\", BellSourceString(j6Block.bellFilter12));
            paramDef.AppendFormat("\n   {0}, /* userGain */ \\", j6Block.userGain);
            paramDef.AppendFormat("\n   {0}, /* outputGain */ \\", j6Block.outputGain);
            paramDef.AppendFormat("\n   {0}, /* bypassMultiband */ \\", j6Block.bypassMultiband);
            paramDef.AppendFormat("\n   {0}, /* bypassHighband */ \\", j6Block.bypassHighBand);
            paramDef.AppendFormat("\n   {0}, /* bypassMidband */ \\", j6Block.bypassMidBand);
            paramDef.AppendFormat("\n   {0}, /* userEQPosition */ \\", j6Block.userEqPosition);
            paramDef.AppendFormat("\n   {0} /* SW_compressor */ \\", CompressorSwSourceString(j6Block.compressorSw));
            paramDef.AppendFormat("\n   {0} /* SW_shelfFilter_Low */ \\", ShelfSourceString(j6Block.shelfFilterSwLo));
            paramDef.AppendFormat("\n   {0} /* SW_shelfFilter_High */ \\", ShelfSourceString(j6Block.shelfFilterSwHi));
            paramDef.AppendFormat("\n   {0} /* SW_xover_Low */ \\", LinkwitzRSourceString(j6Block.xoverSwLo));
            paramDef.AppendFormat("\n   {0} /* SW_xover_High */ \\", LinkwitzRSourceString(j6Block.xoverSwHi));
            paramDef.AppendFormat("\n   {0}, /* SW_lowGain */ \\", j6Block.lowGainSw);
            paramDef.AppendFormat("\n   {0}, /* SW_midGain */ \\", j6Block.midGainSw);
            paramDef.AppendFormat("\n   {0}, /* SW_mGain */ \\", j6Block.mGainSw);
            paramDef.AppendFormat("\n   {0}, /* SW_sGain */ \\", j6Block.sGainSw);
            paramDef.AppendFormat("\n   {0}, /* SW_bypass */ \\", j6Block.bypassSw);
            paramDef.AppendFormat("\n   {0}, /* NG_release */ \\", j6Block.noiseGateRelease);
            paramDef.AppendFormat("\n   {0}, /* NG_hysteresis */ \\", j6Block.noiseGateHysteresis);
            paramDef.AppendFormat("\n   {0}, /* NG_floor */ \\", j6Block.noiseGateFloor);
            paramDef.AppendFormat("\n   {0}, /* NG_threshold */ \\", j6Block.noiseGateThreshold);
            paramDef.AppendFormat("\n   {0}, /* NG_hold */ \\", j6Block.noiseGateHold);
            paramDef.AppendFormat("\n   {0}, /* delay_A */ \\", j6Block.delayA);
            // The last entry has no trailing comma, which closes the initializer list.
            paramDef.AppendFormat("\n   {0} /* delay_B */ \\", j6Block.delayB);
            // The closing brace's line has no backslash, so the macro ends there.
            paramDef.Append("\n}\n");
            return paramDef.ToString();
        }

        /// <summary>
        /// Produces C source text: two #include lines, the caller's notes, then each
        /// caller-supplied preset text followed by a #define for that preset, the comments text,
        /// and an IDPS_PARAMS initializer that refers to PresetA to PresetD. The text arguments are
        /// inserted verbatim.
        /// </summary>
        public string GetParamSourceString(string notes, string presetA, string presetB, string presetC, string presetD, string comments)
        {
            System.Text.StringBuilder paramDef = new System.Text.StringBuilder();

            // Refreshes the packet from the current parameter data first, so the output reflects
            // the latest edits even when automatic sending is off.
            PopulateAllParams();
            paramDef.Append("#include <xdc/std.h>\n");
            paramDef.Append("#include \"idps_bgv.h\"\n\n");
            paramDef.Append(notes);

            paramDef.AppendFormat("\n\n{0}", presetA);
            paramDef.AppendFormat("#define PresetA \\\n{0}\n", PresetSourceString(fJ6DpsDataPacket.dpsPreset1));
            paramDef.Append(presetB);
            paramDef.AppendFormat("#define PresetB \\\n{0}\n", PresetSourceString(fJ6DpsDataPacket.dpsPreset2));
            paramDef.Append(presetC);
            paramDef.AppendFormat("#define PresetC \\\n{0}\n", PresetSourceString(fJ6DpsDataPacket.dpsPreset3));
            paramDef.Append(presetD);
            paramDef.AppendFormat("#define PresetD \\\n{0}\n", PresetSourceString(fJ6DpsDataPacket.dpsPreset4));

            paramDef.AppendFormat("\n{0}", comments);
            paramDef.Append("\nIDPS_Params IDPS_PARAMS = {\n");
            paramDef.Append("   sizeof(IDPS_Params),\n");
            // enable and global_bypass are written as fixed 1 and 0, independent of the packet's
            // enable and globalBypass fields.
            paramDef.Append("   1,      /* enable */\n");
            paramDef.Append("   0,      /* global_bypass */\n");
            paramDef.Append("   PresetA,\n");
            paramDef.Append("   PresetB,\n");
            paramDef.Append("   PresetC,\n");
            paramDef.Append("   PresetD\n");
            paramDef.Append("};\n");
            return paramDef.ToString();
        }

        /// <summary>
        /// Index n selects preset n / 2 + 1, with even indices giving delayA and odd indices
        /// delayB: index 5 reads preset 3's delayB. Values come back from tenths, so a stored 123
        /// returns 12.3f; indices outside 0 to 7 return 0.
        /// </summary>
        public float GetDelay(int index)
        {
            var value = 0.0f;
            switch (index)
            {
                case 0:
                    value = UnMapRatio(fJ6DpsDataPacket.dpsPreset1.delayA);
                    break;
                case 1:
                    value = UnMapRatio(fJ6DpsDataPacket.dpsPreset1.delayB);
                    break;
                case 2:
                    value = UnMapRatio(fJ6DpsDataPacket.dpsPreset2.delayA);
                    break;
                case 3:
                    value = UnMapRatio(fJ6DpsDataPacket.dpsPreset2.delayB);
                    break;
                case 4:
                    value = UnMapRatio(fJ6DpsDataPacket.dpsPreset3.delayA);
                    break;
                case 5:
                    value = UnMapRatio(fJ6DpsDataPacket.dpsPreset3.delayB);
                    break;
                case 6:
                    value = UnMapRatio(fJ6DpsDataPacket.dpsPreset4.delayA);
                    break;
                case 7:
                    value = UnMapRatio(fJ6DpsDataPacket.dpsPreset4.delayB);
                    break;
                default:
                    value = 0.0f;
                    break;
            }
            return value;
        }
        
        /// <summary>
        /// Stores a delay in tenths on the preset chosen as in GetDelay, so 12.3 becomes 123, then
        /// sends with forceUpdate so the change goes out even when automatic updates are off. An
        /// index outside 0 to 7 changes nothing but still triggers the send.
        /// </summary>
        public void SetDelay(int index, float delay)
        {
            switch (index)
            {
                case 0:
                    fJ6DpsDataPacket.dpsPreset1.delayA = MapRatio(delay);
                    break;
                case 1:
                    fJ6DpsDataPacket.dpsPreset1.delayB = MapRatio(delay);
                    break;
                case 2:
                    fJ6DpsDataPacket.dpsPreset2.delayA = MapRatio(delay);
                    break;
                case 3:
                    fJ6DpsDataPacket.dpsPreset2.delayB = MapRatio(delay);
                    break;
                case 4:
                    fJ6DpsDataPacket.dpsPreset3.delayA = MapRatio(delay);
                    break;
                case 5:
                    fJ6DpsDataPacket.dpsPreset3.delayB = MapRatio(delay);
                    break;
                case 6:
                    fJ6DpsDataPacket.dpsPreset4.delayA = MapRatio(delay);
                    break;
                case 7:
                    fJ6DpsDataPacket.dpsPreset4.delayB = MapRatio(delay);
                    break;
            }
            // Still skipped while ParseAllParams has sending suspended.
            UpdateJ6DataBlock(forceUpdate: true);
        }
        
        /// <summary>
        /// Matches the eight cases handled by GetDelay and SetDelay, two per preset.
        /// </summary>
        public int GetNumDelays()
        {
            return 8;
        }
    }
}
