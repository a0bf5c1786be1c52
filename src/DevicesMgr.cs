/*
 * Routes signal-processing control, metering and preset loading to one active back end: a
 * floating-point or fixed-point driver library, a serial ARM board, a bridge, two Melvibex targets
 * or a Jacinto 6. ConfigureDevice stores the chosen target in fCurDevice only on success, and
 * CloseDevice resets it to none. The other methods branch on that field and leave targets without
 * a case untouched. Many setters ignore their argument and instead resend state from
 * fCurDpsParams, from GlobalState's current parameters or from a rebuilt block, so callers must
 * update that state first. A thread-pool timer polls the meters and raises MetersEvent, and
 * LoadDpsParams pushes a whole preset.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace WelraTia
{
    /// <summary>
    /// Every member is static, so one device state is shared across the whole process. The meter
    /// timer's callback reads the same fields from a thread-pool thread while UI code calls the
    /// setters, and no lock is taken around fCurDevice or the manager calls. A change of device
    /// type while metering runs is therefore picked up at the next timer tick.
    /// </summary>
    public class DevicesMgr
    {
        /// <summary>
        /// No member has an explicit value, so the values run from 0 for DeviceTypeNone upward in
        /// declaration order. DeviceTypeNone is the "nothing open" state. It is what CloseDevice
        /// leaves behind, and passing it to ConfigureDevice closes the current target and returns
        /// -1, because the switch there has no case for it.
        /// </summary>
        public enum DeviceTypes
        {
            DeviceTypeNone,
            DeviceTypeDpsDriver,
            DeviceTypeDpsDriverFixed,
            DeviceTypeSerialArm,
            DeviceTypeMelvibex4Pt1,
            DeviceTypeMelvibexCeva,
            DeviceTypeJacinto6,
            DeviceTypeDaltazaBridge,
        };

        /// <summary>
        /// The values 0 and 1 are explicit, so casting this enum to and from int keeps the same
        /// meaning even if its members are reordered.
        /// </summary>
        public enum ConnStatus
        {
            ConnStatusNormal = 0,
            ConnStatusError = 1,
        };

        /// <summary>
        /// The field is written by ConfigureDevice (only when the target reports status 0), by
        /// SetDeviceType and by CloseDevice. SetDeviceType changes it without opening or closing
        /// anything, so the stored type can name a target that was never configured. Every later
        /// setter would then call into that target's manager as if it were open.
        /// </summary>
        private static DeviceTypes fCurDevice = DeviceTypes.DeviceTypeNone;

        /// <summary>
        /// Declared as a plain public delegate field, not an event. Subscribing with = replaces
        /// every earlier handler, and any caller can invoke it. EnableDps raises it with a null
        /// sender and EventArgs.Empty after each call, whether or not a device is configured.
        /// </summary>
        public delegate void DpsEnabledHandler(object sender, EventArgs args);
        public static DpsEnabledHandler DpsEnabled;

        /// <summary>
        /// Raised from GetMeterVals on the timer's thread-pool thread, so UI handlers must marshal
        /// to their own thread before they touch controls. As with DpsEnabled, this is a plain
        /// delegate field: = replaces subscribers, and += adds one. A null value makes every meter
        /// branch skip its raise.
        /// </summary>
        public delegate void MetersEventHandler(object sender, MetersEventArgs args);
        public static MetersEventHandler MetersEvent;

        /// <summary>
        /// Non-null exactly while metering runs, which is the state IsMeteringOn reports.
        /// StartMeterHandling assigns it only when a target is configured, and StopMeterHandling
        /// disposes it and sets it back to null.
        /// </summary>
        private static Timer fMetersTimer = null;
        /// <summary>
        /// Polling periods in milliseconds, passed as the Timer period. The bridge reuses the ARM
        /// period of 100. Both Melvibex targets use 100, Jacinto 6 uses 50, and both driver targets
        /// use fMetersPeriodLocal, also 50. The due time is always 0, so the first poll starts at
        /// once.
        /// </summary>
        private static int fMetersPeriodArm = 100;
        private static int fMetersPeriodJacinto6 = 50;
        private static int fMetersPeriodMelvibex = 100;
        private static int fMetersPeriodLocal = 50;

        private static bool fLeftChannel = true;
        /// <summary>
        /// Holds the last value passed to EnableDps. IsDpsEnabled returns it for the ARM and bridge
        /// targets, whose state is not read back from the device. Other targets ignore it. It
        /// starts false, so ARM and bridge report DPS off until EnableDps has been called once.
        /// </summary>
        private static bool fDpsEnabled = false;

        /// <summary>
        /// The three serial managers are fetched from their Instance members once, at type
        /// initialisation, and reused for the life of the process. The Jacinto 6, bridge and driver
        /// managers are reached through Instance or static calls each time instead.
        /// </summary>
        private static SerialArmManager fArmMgr = SerialArmManager.Instance;
        private static SerialMelvibexManager fMelvibexMgr = SerialMelvibexManager.Instance;
        private static MelvibexCevaManager fMelvibexCevaMgr = MelvibexCevaManager.Instance;
        /// <summary>
        /// Holds the parameter object that GlobalState.Instance.CurParamData returned when this
        /// type was first initialised. The ARM, bridge and fixed-driver paths read values from this
        /// reference. The Melvibex paths instead read GlobalState.Instance.CurParamData on every
        /// call.
        /// </summary>
        private static DpsParamData fCurDpsParams = GlobalState.Instance.CurParamData;

        /// <summary>
        /// Only overwrites the stored type. No port, driver or bridge is opened, closed or
        /// restored, and the meter timer keeps running with whatever period it was given.
        /// GetMeterVals will poll the new type on its next tick.
        /// </summary>
        public static void SetDeviceType(DeviceTypes device)
        {
            fCurDevice = device;
        }

        /// <summary>
        /// Read-only view of fCurDevice. GetMeterVals and LoadDpsParams use it interchangeably with
        /// the field, so both always see the same value.
        /// </summary>
        public static DeviceTypes CurrentDeviceType
        {
            get
            {
                return fCurDevice;
            }
        }

        /// <summary>
        /// Converts a signed fixed-point integer with q fractional bits by multiplying it by 1 /
        /// 2^q. With q = 27, 134217728 (1 &lt;&lt; 27) gives 1.0, 67108864 gives 0.5 and -134217728
        /// gives -1.0. GetMeterVals is the only caller, and every call there passes 27.
        /// </summary>
        private static float FixedToFloat(int fixedNum, int q)
        {
            return (float)((float)fixedNum * (1.0f / ((float)(1 << q))));
        }

        /// <summary>
        /// Opens the requested target and returns its status. That is 0 on success, the back end's
        /// own code on failure, and -1 for a type with no case, such as DeviceTypeNone. fCurDevice
        /// is updated only on success, so a failed open after CloseDevice leaves no device
        /// selected. On the two driver paths deviceName is read through Length and must not be
        /// null; an empty name skips SetOutputDevice.
        /// </summary>
        public static int ConfigureDevice(DeviceTypes type, string deviceName)
        {
            int status = -1;

            // We don't want to close the drivers if they are active already
            if (!(DPSDriverManager.Instance.IsActive &&
                (type == DeviceTypes.DeviceTypeDpsDriverFixed || type == DeviceTypes.DeviceTypeDpsDriver)))
            {
                // Reached for every request except a driver type while the driver library is
                // already active. Switching between the floating-point and fixed driver therefore
                // skips RestoreDrivers. If that reconfiguration then fails, fCurDevice still holds
                // the previous driver type, because neither CloseDevice nor the success branch
                // changed it.
                CloseDevice();
            }

            switch (type)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    // The second argument is the only difference from the fixed-point case below,
                    // which passes true. Both cases set the output device only after
                    // ConfigureDrivers has returned 0.
                    status = DPSDriverManager.Instance.ConfigureDrivers(true, false);
                    if (status == 0)
                    {
                        fCurDevice = DeviceTypes.DeviceTypeDpsDriver;
                        if (deviceName.Length > 0)
                        {
                            DPSDriverManager.Instance.SetOutputDevice(deviceName);
                        }

                        Console.WriteLine("ConfigureDrivers SUCCESS");
                    }
                    else
                    {
                        Console.WriteLine("ConfigureDrivers FAILED");
                        // Only the two driver paths show an error message to the user, with the
                        // numeric status folded into the text. Failures on the serial, Melvibex,
                        // Jacinto 6 and bridge paths are written only to the console. Those
                        // callers must check the returned status themselves.
                        DpsMessages.ShowErrorMsg(String.Format("{0} Err = {1}",
                            "DPS Driver Configure Error", status));
                    }
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    status = DPSDriverManager.Instance.ConfigureDrivers(true, true);
                    if (status == 0)
                    {
                        fCurDevice = DeviceTypes.DeviceTypeDpsDriverFixed;
                        if (deviceName.Length > 0)
                        {
                            DPSDriverManager.Instance.SetOutputDevice(deviceName);
                        }

                        Console.WriteLine("ConfigureDrivers SUCCESS");
                    }
                    else
                    {
                        Console.WriteLine("ConfigureDrivers FAILED");
                        DpsMessages.ShowErrorMsg(String.Format("{0} Err = {1}",
                            "DPS Driver Configure Error", status));
                    }
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    // For the serial and Melvibex targets, deviceName is passed through as the port
                    // name. The Jacinto and bridge targets ignore it.
                    status = fArmMgr.ConfigurePort(deviceName);
                    if (status == 0)
                    {
                        fCurDevice = DeviceTypes.DeviceTypeSerialArm;
                        Console.WriteLine("ConfigurePort SUCCESS");
                    }
                    else
                    {
                        Console.WriteLine("ConfigurePort FAILED");
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    status = fMelvibexMgr.ConfigurePort(deviceName);
                    if (status == 0)
                    {
                        fCurDevice = DeviceTypes.DeviceTypeMelvibex4Pt1;
                        Console.WriteLine("ConfigurePort SUCCESS");
                    }
                    else
                    {
                        Console.WriteLine("ConfigurePort FAILED");
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    status = fMelvibexCevaMgr.ConfigurePort(deviceName);
                    if (status == 0)
                    {
                        fCurDevice = DeviceTypes.DeviceTypeMelvibexCeva;
                        Console.WriteLine("ConfigurePort SUCCESS");
                    }
                    else
                    {
                        Console.WriteLine("ConfigurePort FAILED");
                    }
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    status = Jacinto6Manager.Instance.Configure();
                    if (status == 0)
                    {
                        fCurDevice = DeviceTypes.DeviceTypeJacinto6;
                        Console.WriteLine("Configure Jacinto 6 SUCCESS");
                    }
                    else
                    {
                        Console.WriteLine("Configure Jacinto 6 FAILED");
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    status = DaltazaBridge.Instance.ConfigureBridge();
                    if (status == 0)
                    {
                        fCurDevice = DeviceTypes.DeviceTypeDaltazaBridge;
                        Console.WriteLine("ConfigurePort SUCCESS");
                    }
                    else
                    {
                        Console.WriteLine("ConfigurePort FAILED");
                    }
                    break;
            }

            return status;
        }

        /// <summary>
        /// Releases whichever target is current, then sets the type to none in every case,
        /// including when nothing was open. Call StopMeterHandling before this method.
        /// StopMeterHandling uses fCurDevice to switch off device-side meters, and after this call
        /// the type is none, so that step would be skipped while the timer went on firing.
        /// </summary>
        public static void CloseDevice()
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    // Both driver types are released with the same RestoreDrivers call, matching
                    // ConfigureDevice, which uses one manager for both.
                    DPSDriverManager.Instance.RestoreDrivers();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.ClosePort();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.ClosePort();
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.ClosePort();
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.Close();
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.CloseBridge();
                    break;
            }

            fCurDevice = DeviceTypes.DeviceTypeNone;
        }

        /// <summary>
        /// Enables meters on the target, then starts a timer that first fires at once and then
        /// repeats at the target's period. With no device configured nothing is enabled and no
        /// timer is created. One callback serves every target: GetMeterVals branches on fCurDevice
        /// at each tick, so a type change during metering changes what is polled.
        /// </summary>
        public static void StartMeterHandling()
        {
            var handler = new TimerCallback(GetMeterVals);

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    // The floating-point driver enables meters through its tuning call and the
                    // fixed driver through its own call. Both pass 1 here and 0 in
                    // StopMeterHandling.
                    DPSDriverManager.Tuning_SetMetersEnabled(1);
                    fMetersTimer = new System.Threading.Timer(handler, null, 0, fMetersPeriodLocal);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSMeteringSetEnabled_Fixed(1);
                    fMetersTimer = new System.Threading.Timer(handler, null, 0, fMetersPeriodLocal);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.EnableLevelMeters(true);
                    fMetersTimer = new System.Threading.Timer(handler, null, 0, fMetersPeriodArm);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.EnableLevelMeters(true);
                    fMetersTimer = new System.Threading.Timer(handler, null, 0, fMetersPeriodArm);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.EnableMeters(true);
                    fMetersTimer = new System.Threading.Timer(handler, null, 0, fMetersPeriodMelvibex);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.EnableMeters(true);
                    fMetersTimer = new System.Threading.Timer(handler, null, 0, fMetersPeriodMelvibex);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.EnableMeters(true);
                    fMetersTimer = new System.Threading.Timer(handler, null, 0, fMetersPeriodJacinto6);
                    break;
            }
        }

        /// <summary>
        /// Disposes the timer first so that no further ticks are queued. A callback that is already
        /// running can still finish. The method then switches off device-side metering for the
        /// current type and finally pushes clearing values to subscribers. When metering is off,
        /// the timer step is skipped and the device-side disable still runs.
        /// </summary>
        public static void StopMeterHandling()
        {
            if (fMetersTimer != null)
            {
                fMetersTimer.Dispose();
                fMetersTimer = null;
            }

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_SetMetersEnabled(0);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSMeteringSetEnabled_Fixed(0);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.EnableLevelMeters(false);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.EnableLevelMeters(false);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.EnableMeters(false);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.EnableMeters(false);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.EnableMeters(false);
                    break;
            }

            // The clearing events, and the settings writes around them, happen only when
            // MetersEvent has at least one subscriber.
            if (MetersEvent != null)
            {
                // Clear meters
                bool temp = Properties.Settings.Default.MeterSmoothing;
                // Meter smoothing is switched off and saved before the two clearing raises. The
                // earlier value is restored and saved again afterwards, so the application
                // settings are written twice on each stop that has subscribers.
                Properties.Settings.Default.MeterSmoothing = false;
                Properties.Settings.Default.Save();
                // One args object carries channel 0 with every meter value at 1.0. After the first
                // raise its Channel is set to 1 and the same object is raised again, so a handler
                // that keeps the reference from the first call will see Channel 1.
                MetersEventArgs args = new MetersEventArgs(0, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f);
                MetersEvent(null, args);
                args.Channel = 1;
                MetersEvent(null, args);
                Properties.Settings.Default.MeterSmoothing = temp;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Timer callback. arg is the null state given to the Timer and is not read. unsafe is
        /// required because the driver calls fill local variables through pointers. The branches
        /// build one MetersEventArgs per channel and raise them in channel order, except the
        /// Melvibex 4.1 branch, which may raise nothing.
        /// </summary>
        private static unsafe void GetMeterVals(object arg)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    {
                        // The same seven locals are filled for channel 0, copied into args, then
                        // overwritten for channel 1. MetersEventArgs takes the floats by value
                        // before the second read, so reusing the locals does not change the first
                        // event.
                        float input, output, comp1gr, comp2gr, comp3gr, stereowidegr, virtualbassgr;
                        // The driver branches read meters even when MetersEvent has no
                        // subscribers; only the raise is guarded. The ARM and bridge branch below
                        // skips the device read entirely when nobody is listening.
                        DPSDriverManager.Tuning_GetMeters(0, &input, &output, &comp1gr,
                            &comp2gr, &comp3gr, &stereowidegr, &virtualbassgr);

                        MetersEventArgs args = new MetersEventArgs(0, input, output, comp1gr, comp2gr,
                            comp3gr, stereowidegr, virtualbassgr);
                        if (MetersEvent != null) MetersEvent(null, args);

                        DPSDriverManager.Tuning_GetMeters(1, &input, &output, &comp1gr,
                            &comp2gr, &comp3gr, &stereowidegr, &virtualbassgr);

                        MetersEventArgs args1 = new MetersEventArgs(1, input, output, comp1gr, comp2gr,
                            comp3gr, stereowidegr, virtualbassgr);
                        if (MetersEvent != null) MetersEvent(null, args1);
                    }
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    {
                        // The fixed driver reports integers with 27 fractional bits, and each one
                        // is converted with FixedToFloat. For example, 1 << 26 (67108864) arrives
                        // as 0.5 and 1 << 27 as 1.0. The channel order and the seven fields match
                        // the floating-point branch.
                        int input, output, comp1gr, comp2gr, comp3gr, stereowidegr, virtualbassgr;
                        DPSDriverManager.DPSGetMeters_Fixed(0, &input, &output, &comp1gr,
                            &comp2gr, &comp3gr, &stereowidegr, &virtualbassgr);
                        MetersEventArgs args = new MetersEventArgs(0,
                            FixedToFloat(input, 27), FixedToFloat(output, 27), FixedToFloat(comp1gr, 27),
                            FixedToFloat(comp2gr, 27), FixedToFloat(comp3gr, 27), FixedToFloat(stereowidegr, 27),
                            FixedToFloat(virtualbassgr, 27));
                        if (MetersEvent != null) MetersEvent(null, args);

                        DPSDriverManager.DPSGetMeters_Fixed(1, &input, &output, &comp1gr,
                            &comp2gr, &comp3gr, &stereowidegr, &virtualbassgr);
                        MetersEventArgs args1 = new MetersEventArgs(1,
                            FixedToFloat(input, 27), FixedToFloat(output, 27), FixedToFloat(comp1gr, 27),
                            FixedToFloat(comp2gr, 27), FixedToFloat(comp3gr, 27), FixedToFloat(stereowidegr, 27),
                            FixedToFloat(virtualbassgr, 27));
                        if (MetersEvent != null) MetersEvent(null, args1);
                    }
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    {
                        // Nothing is read from the ARM or bridge unless someone subscribes, so
                        // with no handler these targets do no serial traffic on each tick.
                        if (MetersEvent != null)
                        {
                            // A placeholder that both branches replace. The fixed indexing below
                            // reads up to meterVals[12], so the manager must return at least 13
                            // values.
                            float[] meterVals = new float[1];
                            if (CurrentDeviceType == DeviceTypes.DeviceTypeSerialArm)
                            {
                                meterVals = fArmMgr.GetAllMeterValues();
                            }
                            else if (CurrentDeviceType == DeviceTypes.DeviceTypeDaltazaBridge)
                            {
                                meterVals = DaltazaBridge.Instance.GetAllMeterValues();
                            }
                            { // Left
                                MetersEventArgs args = new MetersEventArgs();
                                args.Channel = 0;
                                // The 13 values are laid out as follows. Entries 0–5 are
                                // compressor 1–3 gain reduction interleaved left and right (0, 2
                                // and 4 left; 1, 3 and 5 right). Entries 6 and 7 are output left
                                // and right, and 8 and 9 are input left and right. Entries 10, 11
                                // and 12 go to both channels, as stereo-widen, virtual-bass and
                                // subwoofer values.
                                args.InputMeter = meterVals[8];
                                args.OutputMeter = meterVals[6];
                                args.Compressor1GR = meterVals[0];
                                args.Compressor2GR = meterVals[2];
                                args.Compressor3GR = meterVals[4];
                                args.StereoWidenGR = meterVals[10];
                                args.VirtualBassGR = meterVals[11];
                                args.SubwooferMeter = meterVals[12];
                                MetersEvent(null, args);
                            }
                            { // Right
                                MetersEventArgs args = new MetersEventArgs();
                                args.Channel = 1;
                                args.InputMeter = meterVals[9];
                                args.OutputMeter = meterVals[7];
                                args.Compressor1GR = meterVals[1];
                                args.Compressor2GR = meterVals[3];
                                args.Compressor3GR = meterVals[5];
                                args.StereoWidenGR = meterVals[10];
                                args.VirtualBassGR = meterVals[11];
                                args.SubwooferMeter = meterVals[12];
                                MetersEvent(null, args);
                            }
                        }
                    }
                    break;

                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    {
                        // No meters are polled or raised while GlobalState's SelectedPresetIdx is
                        // 4. Any other index is passed to GetMeters, and the target reads are made
                        // even when MetersEvent has no subscriber.
                        if (GlobalState.Instance.SelectedPresetIdx != 4)
                        {
                            MetersEventArgs args, args1;
                            // The manager fills both channel objects, and they are raised in the
                            // order of its out arguments: args first, then args1.
                            fMelvibexMgr.GetMeters(out args, out args1, GlobalState.Instance.SelectedPresetIdx);
                            if (MetersEvent != null)
                            {
                                MetersEvent(null, args);
                                MetersEvent(null, args1);
                            }
                        }
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    {
                        MetersEventArgs leftArgs, rightArgs;
                        // CEVA meters are fetched even without subscribers. The six level and
                        // gain-reduction fields of each channel are then floored at zero, so -2.5
                        // becomes 0 and 3.0 stays 3.0. VirtualBassGR and SubwooferMeter are passed
                        // on unclamped.
                        fMelvibexCevaMgr.GetMeters(out leftArgs, out rightArgs, GlobalState.Instance.SelectedPresetIdx);
                        if (MetersEvent != null)
                        {
                            leftArgs.InputMeter = Math.Max(0, leftArgs.InputMeter);
                            leftArgs.OutputMeter = Math.Max(0, leftArgs.OutputMeter);
                            leftArgs.Compressor1GR = Math.Max(0, leftArgs.Compressor1GR);
                            leftArgs.Compressor2GR = Math.Max(0, leftArgs.Compressor2GR);
                            leftArgs.Compressor3GR = Math.Max(0, leftArgs.Compressor3GR);
                            leftArgs.StereoWidenGR = Math.Max(0, leftArgs.StereoWidenGR);
                            MetersEvent(null, leftArgs);

                            rightArgs.InputMeter = Math.Max(0, rightArgs.InputMeter);
                            rightArgs.OutputMeter = Math.Max(0, rightArgs.OutputMeter);
                            rightArgs.Compressor1GR = Math.Max(0, rightArgs.Compressor1GR);
                            rightArgs.Compressor2GR = Math.Max(0, rightArgs.Compressor2GR);
                            rightArgs.Compressor3GR = Math.Max(0, rightArgs.Compressor3GR);
                            rightArgs.StereoWidenGR = Math.Max(0, rightArgs.StereoWidenGR);
                            MetersEvent(null, rightArgs);
                        }
                    }
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    {
                        MetersEventArgs args, args1;
                        // Jacinto 6 values are passed on as the manager returns them, with no
                        // clamping or conversion.
                        Jacinto6Manager.Instance.GetMeters(out args, out args1);
                        if (MetersEvent != null)
                        {
                            MetersEvent(null, args);
                            MetersEvent(null, args1);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Reports only whether the timer object exists. It does not show whether the target
        /// accepted its EnableMeters call, and it stays false when StartMeterHandling ran with no
        /// device.
        /// </summary>
        public static bool IsMeteringOn
        {
            get
            {
                return (fMetersTimer != null);
            }
        }

        /// <summary>
        /// The flag is cached before the device call, even when no device is open, and DpsEnabled
        /// is raised afterwards in every case. Jacinto 6 has no enable call, so its global bypass
        /// is set to the opposite value: enabled true clears the bypass.
        /// </summary>
        public static void EnableDps(bool enabled)
        {
            fDpsEnabled = enabled;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSDriverLib_DPSSetDPSEnabled(enabled ? 1 : 0);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.EnableDps(enabled);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.EnableDps(enabled);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.EnableDps(enabled);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.SetGlobalBypass(!enabled);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.EnableDps(enabled);
                    break;
            }

            if (DpsEnabled != null)
            {
                DpsEnabled(null, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns false when no device is configured. The driver, Melvibex and Jacinto targets are
        /// read back from the device, while ARM and bridge report the last value passed to
        /// EnableDps.
        /// </summary>
        public static bool IsDpsEnabled()
        {
            bool dpsEnabled = false;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    dpsEnabled = (DPSDriverManager.DPSDriverLib_DPSGetDPSEnabled() != 0);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    dpsEnabled = fDpsEnabled;
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    dpsEnabled = fMelvibexMgr.GetEnableDps();
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    dpsEnabled = fMelvibexCevaMgr.GetEnableDps();
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    dpsEnabled = !Jacinto6Manager.Instance.GetGlobalBypass();
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    dpsEnabled = fDpsEnabled;
                    break;
            }

            return dpsEnabled;
        }

        /// <summary>
        /// Only the two driver targets and Jacinto 6 respond. On Jacinto 6 this drives
        /// SetDpsEnabled, a separate control from the global bypass used by EnableDps and
        /// IsDpsEnabled. IsDpsEnabled therefore does not reflect this call on that target.
        /// </summary>
        public static void SetDpsBypassed(bool bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSDriverLib_SetDpsBypassed(bypass);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.SetDpsEnabled(!bypass);
                    break;
            }
        }

        /// <summary>
        /// The fixed driver and Melvibex targets have no signal-flow setting and ignore it.
        /// </summary>
        public static void SetSignalFlowMode(int mode)
        {
            // Jacinto 6 and the CEVA target also have no case here, so on those targets the mode
            // is dropped without a call.
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_SetSignalFlowMode(mode);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSignalFlowMode, mode);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    // The bridge is addressed with SerialArmManager.ParamIndices everywhere in
                    // this class, so any change to that numbering affects both targets.
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSignalFlowMode, mode);
                    break;

            }
        }

        /// <summary>
        /// Melvibex CEVA and Jacinto 6 ignore this setting.
        /// </summary>
        public static void SetLorsarenAgcIo(int mode)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_SetLorsarenAgcIo(mode);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetLorsarenAgcMode_Fixed(mode);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxLorsarenAgcMode, mode);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxLorsarenAgcMode, mode);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetLorsarenAgcMode(mode);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The floating-point driver has an explicit empty case. It, Melvibex CEVA, Jacinto 6 and
        /// the none state send nothing. Only the fixed driver, ARM, bridge and Melvibex 4.1 receive
        /// the high-AGC mode.
        /// </summary>
        public static void SetHighAgcIo(int mode)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetHighAgcMode_Fixed(mode);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxHighAgcMode, mode);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxHighAgcMode, mode);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    // The Melvibex high-AGC flag is inverted against the UI mode: mode 1 sends 0,
                    // and any other mode sends 1.
                    fMelvibexMgr.SetHighAgcMode((mode == 1) ? 0 : 1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps each AGC layout to multiband, highband and midband bypass flags, where 1 means
        /// bypassed. 2-band sends 0, 1, 0. 3-band sends 0, 0 and leaves midband as it was.
        /// Full-band sends only multiband 1 and leaves the other two flags untouched. Low-only
        /// sends 0, 1, 1. An agcType with no case sends nothing, but Jacinto 6 still rebuilds its
        /// block.
        /// </summary>
        public static void SetOutputAgcType(DpsParamData.OutputAgcType agcType)
        {
            switch (agcType)
            {
                case DpsParamData.OutputAgcType.AgcType2Band:
                    {
                        // On the fixed driver each of these calls reloads the whole preset from
                        // fCurDpsParams and ignores the flag, so 2-band causes three reloads. The
                        // AGC layout there must already be set in fCurDpsParams.
                        SetBypassMultiband(0);
                        SetBypassHighband(1);
                        SetBypassMidband(0);
                    }
                    break;
                case DpsParamData.OutputAgcType.AgcType3Band:
                    {
                        SetBypassMultiband(0);
                        SetBypassHighband(0);
                    }
                    break;
                case DpsParamData.OutputAgcType.AgcTypeFullBand:
                    {
                        SetBypassMultiband(1);
                    }
                    break;
                case DpsParamData.OutputAgcType.AgcTypeLowOnly:
                    {
                        SetBypassMultiband(0);
                        SetBypassHighband(1);
                        SetBypassMidband(1);
                    }
                    break;
            }

            // The private bypass helpers have no Jacinto 6 case, so this single rebuild takes
            // their place on that target, once per AGC change.
            if (fCurDevice == DeviceTypes.DeviceTypeJacinto6)
            {
                Jacinto6Manager.Instance.UpdateJ6DataBlock();
            }
        }

        /// <summary>
        /// Private helper used only by SetOutputAgcType. The Melvibex targets are also given
        /// GlobalState's selected preset index with the flag.
        /// </summary>
        private static void SetBypassMultiband(int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_SetBypassMultiband(bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    // The (int) cast has no effect, because bypass is already an int. ARM and
                    // bridge receive the caller's flag here, unlike the gain and filter setters
                    // below, which send fields of fCurDpsParams instead of their argument.
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcMultibandBypass, (int)bypass);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcMultibandBypass, (int)bypass);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetBypassMultiband(bypass, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetBypassMultiband(bypass, GlobalState.Instance.SelectedPresetIdx);
                    break;
            }
        }

        private static void SetBypassHighband(int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_SetBypassHighband(bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcHighbandBypass, (int)bypass);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcHighbandBypass, (int)bypass);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetBypassHighband(bypass, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetBypassHighband(bypass, GlobalState.Instance.SelectedPresetIdx);
                    break;
            }
        }

        private static void SetBypassMidband(int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_SetBypassMidband(bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcMidbandBypass, (int)bypass);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcMidbandBypass, (int)bypass);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetBypassMidband(bypass, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetBypassMidband(bypass, GlobalState.Instance.SelectedPresetIdx);
                    break;
            }
        }

        /// <summary>
        /// gain is used only by the floating-point driver and the two Melvibex targets. ARM and
        /// bridge send fCurDpsParams.InputGainIdx, the fixed driver reloads its preset, and Jacinto
        /// 6 rebuilds its block. On those targets the parameter objects must hold the new value
        /// before this call.
        /// </summary>
        public static void SetGlobalInputGain(float gain)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_SetGlobalInputGain(gain);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxInputGain, fCurDpsParams.InputGainIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxInputGain, fCurDpsParams.InputGainIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetInputGain(gain, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetInputGain(gain, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Routed the same way as SetGlobalInputGain. ARM and bridge send
        /// fCurDpsParams.OutputGainIdx, and gain reaches only the floating-point driver and
        /// Melvibex.
        /// </summary>
        public static void SetGlobalOutputGain(float gain)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_SetGlobalOutputGain(gain);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxOutputGain, fCurDpsParams.OutputGainIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxOutputGain, fCurDpsParams.OutputGainIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetOutputGain(gain, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetOutputGain(gain, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// freq reaches only the floating-point driver. ARM and bridge send the InputFcIdx field,
        /// cast to int. Both Melvibex targets resend LR filter 0, built from GlobalState's current
        /// parameters and the selected preset index.
        /// </summary>
        public static void SetLowCutFreq(int freq)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_LowCutFilter_SetFreq(freq);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxInputHpf, (int)fCurDpsParams.InputFcIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxInputHpf, (int)fCurDpsParams.InputFcIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetLRFilter(0, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetLRFilter(0, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// On Melvibex the same LR filter 0 resend serves both the low-cut frequency and its
        /// bypass, since the whole filter is rebuilt from the parameters. ARM and bridge send
        /// InputFcBypass as 1 or 0, so the bypass argument reaches only the floating-point driver.
        /// </summary>
        public static void SetLowCutBypass(int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_LowCutFilter_SetBypass(bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxInputHpfBypass, (fCurDpsParams.InputFcBypass ? 1 : 0));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxInputHpfBypass, (fCurDpsParams.InputFcBypass ? 1 : 0));
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetLRFilter(0, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetLRFilter(0, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// db is used only by the floating-point driver. ARM and bridge map num 0–3 to shelves 1–4
        /// and send the matching gain index from fCurDpsParams; any other num sends nothing to
        /// them. Melvibex passes num through unchanged.
        /// </summary>
        public static void SetShelfGainDb(int num, float db)
        {

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_ShelfFilter_SetGain_dB(num, db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    switch (num)
                    {
                        case 0:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxShelf1Gain, fCurDpsParams.Shelf1GainIdx);
                            break;
                        case 1:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxShelf2Gain, fCurDpsParams.Shelf2GainIdx);
                            break;
                        case 2:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxShelf3Gain, fCurDpsParams.Shelf3GainIdx);
                            break;
                        case 3:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxShelf4Gain, fCurDpsParams.Shelf4GainIdx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    switch (num)
                    {
                        case 0:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxShelf1Gain, fCurDpsParams.Shelf1GainIdx);
                            break;
                        case 1:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxShelf2Gain, fCurDpsParams.Shelf2GainIdx);
                            break;
                        case 2:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxShelf3Gain, fCurDpsParams.Shelf3GainIdx);
                            break;
                        case 3:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxShelf4Gain, fCurDpsParams.Shelf4GainIdx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetShelf(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetShelf(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge have no case, so the shelf type is never sent to them from here. isLow
        /// reaches only the floating-point driver. Melvibex resends the shelf from current
        /// parameters, which covers gain, type and bypass in one call.
        /// </summary>
        public static void SetShelfGainIsLowShelf(int num, int isLow)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_ShelfFilter_SetIsLowShelf(num, isLow);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetShelf(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetShelf(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// As with the shelf type, ARM and bridge take no shelf bypass here. The floating-point
        /// driver is the only target given the bypass value directly.
        /// </summary>
        public static void SetShelfBypass(int num, int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_ShelfFilter_SetBypass(num, bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetShelf(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetShelf(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// num 0–2 selects compressors 1–3. msecs reaches only the floating-point driver. ARM and
        /// bridge send Attack1Idx to Attack3Idx and skip any other num. Melvibex makes the same
        /// SetCompressor call for attack, release, threshold, makeup, ratio and bypass, rebuilding
        /// compressor num from GlobalState's current parameters.
        /// </summary>
        public static void SetCompressorAttack(int num, float msecs)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_Compressor_SetAttack(num, msecs);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    switch (num)
                    {
                        case 0:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Attack, fCurDpsParams.Attack1Idx);
                            break;
                        case 1:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Attack, fCurDpsParams.Attack2Idx);
                            break;
                        case 2:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Attack, fCurDpsParams.Attack3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    switch (num)
                    {
                        case 0:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Attack, fCurDpsParams.Attack1Idx);
                            break;
                        case 1:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Attack, fCurDpsParams.Attack2Idx);
                            break;
                        case 2:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Attack, fCurDpsParams.Attack3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// The compressor index works as in SetCompressorAttack. ARM and bridge send Release1Idx to
        /// Release3Idx. LoadDpsParams passes ReleaseNIdx * 5 as msecs, so index 20 reaches the
        /// floating-point driver as 100.
        /// </summary>
        public static void SetCompressorRelease(int num, float msecs)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_Compressor_SetRelease(num, msecs);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    switch (num)
                    {
                        case 0:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Release, fCurDpsParams.Release1Idx);
                            break;
                        case 1:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Release, fCurDpsParams.Release2Idx);
                            break;
                        case 2:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Release, fCurDpsParams.Release3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    switch (num)
                    {
                        case 0:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Release, fCurDpsParams.Release1Idx);
                            break;
                        case 1:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Release, fCurDpsParams.Release2Idx);
                            break;
                        case 2:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Release, fCurDpsParams.Release3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge send Thresh1Idx to Thresh3Idx, so the dB value reaches only the
        /// floating-point driver. A num outside 0–2 does nothing on ARM and bridge.
        /// </summary>
        public static void SetCompressorThresholdDb(int num, float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_Compressor_SetThreshold_dB(num, db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    switch (num)
                    {
                        case 0:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Thresh, fCurDpsParams.Thresh1Idx);
                            break;
                        case 1:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Thresh, fCurDpsParams.Thresh2Idx);
                            break;
                        case 2:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Thresh, fCurDpsParams.Thresh3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    switch (num)
                    {
                        case 0:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Thresh, fCurDpsParams.Thresh1Idx);
                            break;
                        case 1:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Thresh, fCurDpsParams.Thresh2Idx);
                            break;
                        case 2:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Thresh, fCurDpsParams.Thresh3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge send MakeupGain1Idx to MakeupGain3Idx from fCurDpsParams, and db reaches
        /// only the floating-point driver.
        /// </summary>
        public static void SetCompressorMakeupGainDb(int num, float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_Compressor_SetMakeupGain_dB(num, db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    switch (num)
                    {
                        case 0:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Makeup, fCurDpsParams.MakeupGain1Idx);
                            break;
                        case 1:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Makeup, fCurDpsParams.MakeupGain2Idx);
                            break;
                        case 2:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Makeup, fCurDpsParams.MakeupGain3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    switch (num)
                    {
                        case 0:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Makeup, fCurDpsParams.MakeupGain1Idx);
                            break;
                        case 1:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Makeup, fCurDpsParams.MakeupGain2Idx);
                            break;
                        case 2:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Makeup, fCurDpsParams.MakeupGain3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ratio is an integer for the floating-point driver. ARM and bridge send Ratio1Idx to
        /// Ratio3Idx, and LoadDpsParams truncates the stored ratio with an int cast before calling.
        /// </summary>
        public static void SetCompressorRatio(int num, int ratio)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_Compressor_SetRatio(num, ratio);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    switch (num)
                    {
                        case 0:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Ratio, fCurDpsParams.Ratio1Idx);
                            break;
                        case 1:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Ratio, fCurDpsParams.Ratio2Idx);
                            break;
                        case 2:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Ratio, fCurDpsParams.Ratio3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    switch (num)
                    {
                        case 0:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1Ratio, fCurDpsParams.Ratio1Idx);
                            break;
                        case 1:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2Ratio, fCurDpsParams.Ratio2Idx);
                            break;
                        case 2:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3Ratio, fCurDpsParams.Ratio3Idx);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// There is no ARM or bridge case, so those targets get no compressor bypass from this
        /// method. Only the floating-point driver receives the flag itself.
        /// </summary>
        public static void SetCompressorBypass(int num, int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_Compressor_SetBypass(num, bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(num, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Only ARM and bridge act, and mode is sent unchanged. num 0–2 selects compressors 1–3,
        /// and 3 selects the stereo-widen compressor (the AgcSw parameters). Any other num sends
        /// nothing.
        /// </summary>
        public static void SetCompressorReleaseMode(int num, int mode)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeSerialArm:
                    switch (num)
                    {
                        case 0:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1ReleaseMode, mode);
                            break;
                        case 1:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2ReleaseMode, mode);
                            break;
                        case 2:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3ReleaseMode, mode);
                            break;
                        case 3:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcSwReleaseMode, mode);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    switch (num)
                    {
                        case 0:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1ReleaseMode, mode);
                            break;
                        case 1:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2ReleaseMode, mode);
                            break;
                        case 2:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3ReleaseMode, mode);
                            break;
                        case 3:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcSwReleaseMode, mode);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the same num mapping as SetCompressorReleaseMode, including 3 for the stereo-widen
        /// compressor. scale is sent unchanged, and other targets ignore it.
        /// </summary>
        public static void SetCompressorLogScale(int num, int scale)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeSerialArm:
                    switch (num)
                    {
                        case 0:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1LogScale, scale);
                            break;
                        case 1:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2LogScale, scale);
                            break;
                        case 2:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3LogScale, scale);
                            break;
                        case 3:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcSwLogScale, scale);
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    switch (num)
                    {
                        case 0:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1LogScale, scale);
                            break;
                        case 1:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2LogScale, scale);
                            break;
                        case 2:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3LogScale, scale);
                            break;
                        case 3:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcSwLogScale, scale);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same num mapping again. The flag is sent as 1 for look-ahead and 0 without it, and only
        /// ARM and bridge act.
        /// </summary>
        public static void SetCompressorLookAhead(int num, bool lookAhead)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeSerialArm:
                    switch (num)
                    {
                        case 0:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1LookAhead, (lookAhead ? 1 : 0));
                            break;
                        case 1:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2LookAhead, (lookAhead ? 1 : 0));
                            break;
                        case 2:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3LookAhead, (lookAhead ? 1 : 0));
                            break;
                        case 3:
                            fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcSwLookAhead, (lookAhead ? 1 : 0));
                            break;
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    switch (num)
                    {
                        case 0:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc1LookAhead, (lookAhead ? 1 : 0));
                            break;
                        case 1:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc2LookAhead, (lookAhead ? 1 : 0));
                            break;
                        case 2:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgc3LookAhead, (lookAhead ? 1 : 0));
                            break;
                        case 3:
                            DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcSwLookAhead, (lookAhead ? 1 : 0));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// band runs from 0 to 9. On ARM and bridge the bell-band parameters sit three apart, so
        /// band 2 addresses ParamIdxBand1Fc + 6. The value sent is the Fc index for tag band from
        /// fCurDpsParams, not freq. Tags 10 and 11 belong to the user EQ.
        /// </summary>
        public static void SetBellFilterFreq(int band, int freq)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_BellFilter_SetFreq(band, freq);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue((SerialArmManager.ParamIndices)((int)SerialArmManager.ParamIndices.ParamIdxBand1Fc + (band * 3)), fCurDpsParams.GetFcIdxForTag(band));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue((SerialArmManager.ParamIndices)((int)SerialArmManager.ParamIndices.ParamIdxBand1Fc + (band * 3)), fCurDpsParams.GetFcIdxForTag(band));
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    // Melvibex filter numbering starts at 1, so bell band k is sent as k + 1. This
                    // matches the preset load loop, which runs from 1 to 10.
                    fMelvibexMgr.SetBellFilter(band + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetBellFilter(band + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Uses the same stride of 3, starting from ParamIdxBand1Q. The value is
        /// GetQIdxForTag(band), so Q itself reaches only the floating-point driver.
        /// </summary>
        public static void SetBellFilterQ(int band, float Q)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_BellFilter_SetQfactor(band, Q);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue((SerialArmManager.ParamIndices)((int)SerialArmManager.ParamIndices.ParamIdxBand1Q + (band * 3)), fCurDpsParams.GetQIdxForTag(band));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue((SerialArmManager.ParamIndices)((int)SerialArmManager.ParamIndices.ParamIdxBand1Q + (band * 3)), fCurDpsParams.GetQIdxForTag(band));
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetBellFilter(band + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetBellFilter(band + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Stride of 3 from ParamIdxBand1Gain, with the gain index for the band. db is sent only to
        /// the floating-point driver.
        /// </summary>
        public static void SetBellFilterGainDb(int band, float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_BellFilter_SetGain_dB(band, db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue((SerialArmManager.ParamIndices)((int)SerialArmManager.ParamIndices.ParamIdxBand1Gain + (band * 3)), fCurDpsParams.GetGainIdxForTag(band));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue((SerialArmManager.ParamIndices)((int)SerialArmManager.ParamIndices.ParamIdxBand1Gain + (band * 3)), fCurDpsParams.GetGainIdxForTag(band));
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetBellFilter(band + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetBellFilter(band + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Unlike the frequency, Q and gain parameters, the bypass parameters are consecutive, so
        /// band 2 addresses ParamIdxBand1Bypass + 2. The flag comes from GetBypassForTag(band) as 1
        /// or 0, so bypass itself is used only by the floating-point driver.
        /// </summary>
        public static void SetBellFilterBypass(int band, int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_BellFilter_SetBypass(band, bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue((SerialArmManager.ParamIndices)((int)SerialArmManager.ParamIndices.ParamIdxBand1Bypass + band), (fCurDpsParams.GetBypassForTag(band) ? 1 : 0));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue((SerialArmManager.ParamIndices)((int)SerialArmManager.ParamIndices.ParamIdxBand1Bypass + band), (fCurDpsParams.GetBypassForTag(band) ? 1 : 0));
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetBellFilter(band + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetBellFilter(band + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// On ARM and bridge, num 0 is the low crossover (CompLoFcIdx) and 1 the mid crossover
        /// (CompHiFcIdx); nums 2 and 3 send nothing there. LoadDpsParams sets filters 0 and 3 to
        /// the low crossover and 1 and 2 to the high one, which the floating-point driver receives
        /// as four filters.
        /// </summary>
        public static void SetLRFilterFreq(int num, int freq)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_LinkwitzRileyFilter_SetFreq(num, freq);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    if (num == 0)
                    {
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcXoverFreq, fCurDpsParams.CompLoFcIdx);
                    }
                    else if (1 == num)
                    {
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcXoverMidFreq, fCurDpsParams.CompHiFcIdx);
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    if (num == 0)
                    {
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcXoverFreq, fCurDpsParams.CompLoFcIdx);
                    }
                    else if (1 == num)
                    {
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxAgcXoverMidFreq, fCurDpsParams.CompHiFcIdx);
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    // Melvibex LR filter 0 is the input low-cut, so crossover filter num is sent as
                    // num + 1. Numbers 5 and 6 are the stereo-widen crossovers.
                    fMelvibexMgr.SetLRFilter(num + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetLRFilter(num + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge have no case. The filter type is given only to the floating-point driver,
        /// and Melvibex rebuilds filter num + 1 from current parameters.
        /// </summary>
        public static void SetLRFilterIsLowPass(int num, int isLow)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_LinkwitzRileyFilter_SetIsLowPass(num, isLow);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetLRFilter(num + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetLRFilter(num + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Routed as SetLRFilterIsLowPass: no ARM or bridge case, and bypass reaches only the
        /// floating-point driver.
        /// </summary>
        public static void SetLRFilterBypass(int num, int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_LinkwitzRileyFilter_SetBypass(num, bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetLRFilter(num + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetLRFilter(num + 1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// The drivers take an enable flag, and ARM and bridge have their own enable calls.
        /// Melvibex takes a bypass flag, so enabled is inverted there: true sends false. Jacinto 6
        /// rebuilds its block.
        /// </summary>
        public static void SetStereoWidenEnabled(bool enabled)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSDriverLib_DPSSetStereoWidenEnabled(enabled ? 1 : 0);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.EnableStereoWide(enabled);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetBypassStereoWide((enabled ? false : true), GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetBypassStereoWide((enabled ? false : true), GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.EnableStereoWide(enabled);
                    break;
            }
        }

        /// <summary>
        /// On the fixed driver the stereo-widen setters reload only the stereo-widening
        /// coefficients, not the whole preset. ARM and bridge send ShelfSwLoGainIdx, so db reaches
        /// only the floating-point driver.
        /// </summary>
        public static void SetStereoShelfLoGainDb(float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_ShelfFilterLo_SetGain_dB(db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwLowShelfFreq, fCurDpsParams.ShelfSwLoGainIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwLowShelfFreq, fCurDpsParams.ShelfSwLoGainIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    // Melvibex shelves 4 and 5 are the stereo-widen low and high shelves. Shelves
                    // 0–3 are the main EQ shelves.
                    fMelvibexMgr.SetShelf(4, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetShelf(4, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// No ARM or bridge case. Melvibex resends shelf 4 for both gain and bypass changes,
        /// reading the bypass from GlobalState's current parameters.
        /// </summary>
        public static void SetStereoShelfLoBypass(int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_ShelfFilterLo_SetBypass(bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetShelf(4, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetShelf(4, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge send ShelfSwHiGainIdx. Melvibex rebuilds shelf 5, and db is given only to
        /// the floating-point driver.
        /// </summary>
        public static void SetStereoShelfHiGainDb(float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_ShelfFilterHi_SetGain_dB(db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwHighShelfFreq, fCurDpsParams.ShelfSwHiGainIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwHighShelfFreq, fCurDpsParams.ShelfSwHiGainIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetShelf(5, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetShelf(5, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// No ARM or bridge case. Melvibex resends shelf 5 from current parameters.
        /// </summary>
        public static void SetStereoShelfHiBypass(int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_ShelfFilterHi_SetBypass(bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetShelf(5, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetShelf(5, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// num reaches only the floating-point driver. ARM and bridge send AttackSwIdx, the single
        /// stereo-widen attack parameter in fCurDpsParams.
        /// </summary>
        public static void SetStereoCompressorAttack(int num, float msecs)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_Compressor_SetAttack(num, msecs);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcAttack, fCurDpsParams.AttackSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcAttack, fCurDpsParams.AttackSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    // On Melvibex targets, compressor 3 is the stereo-widen compressor, so num is
                    // not used on these paths.
                    fMelvibexMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge send ReleaseSwIdx. LoadDpsParams passes ReleaseSwIdx * 5 as msecs, so
        /// index 10 reaches the floating-point driver as 50.
        /// </summary>
        public static void SetStereoCompressorRelease(int num, float msecs)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_Compressor_SetRelease(num, msecs);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcRelease, fCurDpsParams.ReleaseSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcRelease, fCurDpsParams.ReleaseSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge send ThreshSwIdx. Melvibex rebuilds compressor 3, as the other stereo
        /// compressor setters do.
        /// </summary>
        public static void SetStereoCompressorThresholdDb(int num, float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_Compressor_SetThreshold_dB(num, db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcThresh, fCurDpsParams.ThreshSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcThresh, fCurDpsParams.ThreshSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge send MakeupGainSwIdx, and db reaches only the floating-point driver.
        /// </summary>
        public static void SetStereoCompressorMakeupGainDb(int num, float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_Compressor_SetMakeupGain_dB(num, db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcMakeup, fCurDpsParams.MakeupGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcMakeup, fCurDpsParams.MakeupGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge send RatioSwIdx, and ratio reaches only the floating-point driver.
        /// </summary>
        public static void SetStereoCompressorRatio(int num, int ratio)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_Compressor_SetRatio(num, ratio);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcRatio, fCurDpsParams.RatioSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwAgcRatio, fCurDpsParams.RatioSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// No ARM or bridge case, so those targets get no stereo compressor bypass from here.
        /// Melvibex rebuilds compressor 3.
        /// </summary>
        public static void SetStereoCompressorBypass(int num, int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_Compressor_SetBypass(num, bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCompressor(3, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge have a single stereo-widen crossover, sent from XOverSwIdx. Melvibex
        /// rebuilds LR filter 5. freq reaches only the floating-point driver.
        /// </summary>
        public static void SetStereoXOver1LoFreq(int freq)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_XOver1Lo_SetFreq(freq);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwXoverFreq, fCurDpsParams.XOverSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwXoverFreq, fCurDpsParams.XOverSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetLRFilter(5, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetLRFilter(5, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Only the drivers and Jacinto 6 act. ARM, bridge and both Melvibex targets are left
        /// untouched.
        /// </summary>
        public static void SetStereoXOver1LoBypass(int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_XOver1Lo_SetBypass(bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// No ARM or bridge case, since their one crossover is set through SetStereoXOver1LoFreq.
        /// Melvibex rebuilds LR filter 6.
        /// </summary>
        public static void SetStereoXOver1HiFreq(int freq)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_XOver1Hi_SetFreq(freq);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetLRFilter(6, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetLRFilter(6, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// As with the low crossover bypass, only the drivers and Jacinto 6 act.
        /// </summary>
        public static void SetStereoXOver1HiBypass(int bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_XOver1Hi_SetBypass(bypass);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Melvibex takes the dB value directly, together with the selected preset index. ARM and
        /// bridge send LoGainSwIdx instead.
        /// </summary>
        public static void SetStereoLoGainDb(float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_SetLoGain_dB(db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwLowGain, fCurDpsParams.LoGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwLowGain, fCurDpsParams.LoGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetSwLoGain(db, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetSwLoGain(db, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge send SGainSwIdx. db goes to the floating-point driver and to both
        /// Melvibex targets.
        /// </summary>
        public static void SetStereoSGainDb(float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_SetSGain_dB(db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwSGain, fCurDpsParams.SGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwSGain, fCurDpsParams.SGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetSwSGain(db, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetSwSGain(db, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge receive this under ParamIdxSwHighGain, with MidGainSwIdx as the value.
        /// Melvibex and the floating-point driver receive db.
        /// </summary>
        public static void SetStereoMidGainDb(float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_SetMidGain_dB(db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwHighGain, fCurDpsParams.MidGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwHighGain, fCurDpsParams.MidGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetSwMidGain(db, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetSwMidGain(db, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge send MGainSwIdx. db reaches the floating-point driver and both Melvibex
        /// targets.
        /// </summary>
        public static void SetStereoMGainDb(float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_StereoWiden_SetMGain_dB(db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadStereoWidenFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwMGain, fCurDpsParams.MGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxSwMGain, fCurDpsParams.MGainSwIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetSwMGain(db, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetSwMGain(db, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Only the floating-point driver acts, through Tuning_SetKidSafe, and enable is passed
        /// unchanged. Every other target ignores it.
        /// </summary>
        public static void SetHearEnabled(int enable)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_SetKidSafe(enable);
                    break;
            }
        }

        /// <summary>
        /// Takes no argument: each target reads the user gain from fCurDpsParams. That includes the
        /// Melvibex targets, which elsewhere read GlobalState's current parameters, and no preset
        /// index is passed to them. The fixed driver receives UserGainIdx - 40, so index 40 sends 0
        /// and 46 sends 6.
        /// </summary>
        public static void SetUserGain()
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_SetUserGain_dB(fCurDpsParams.UserGainDbs);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetUserGain_Fixed(fCurDpsParams.UserGainIdx - 40);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserGain, fCurDpsParams.UserGainIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserGain, fCurDpsParams.UserGainIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetDpsUserGain(fCurDpsParams.UserGainFloatVal);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetDpsUserGain(fCurDpsParams.UserGainFloatVal);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// band 0 is the bass band and band 1 the treble band, stored in fCurDpsParams under tags
        /// 10 and 11, after the ten bell tags 0–9. The fixed driver, ARM and bridge send the Fc
        /// index for that tag and ignore freq, and they skip any other band. The fixed driver sends
        /// the value directly instead of reloading its preset.
        /// </summary>
        public static void SetUserEqFreq(int band, int freq)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_UserEq_SetFreq(band, freq);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    if (band == 0)
                    {
                        DPSDriverManager.DPSSetUserEqFreq_Fixed(band, fCurDpsParams.GetFcIdxForTag(10));
                    }
                    else if (1 == band)
                    {
                        DPSDriverManager.DPSSetUserEqFreq_Fixed(band, fCurDpsParams.GetFcIdxForTag(11));
                    }
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    if (band == 0)
                    {
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqBassFc, fCurDpsParams.GetFcIdxForTag(10));
                    }
                    else if (1 == band)
                    {
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqTrebleFc, fCurDpsParams.GetFcIdxForTag(11));
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    if (band == 0)
                    {
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqBassFc, fCurDpsParams.GetFcIdxForTag(10));
                    }
                    else if (1 == band)
                    {
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqTrebleFc, fCurDpsParams.GetFcIdxForTag(11));
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetUserEq(band, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetUserEq(band, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Uses the same band-to-tag mapping as SetUserEqFreq, sending the Q index for tag 10 or
        /// 11. Q reaches only the floating-point driver.
        /// </summary>
        public static void SetUserEqQ(int band, float Q)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_UserEq_SetQfactor(band, Q);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    if (band == 0)
                    {
                        DPSDriverManager.DPSSetUserEqQfactor_Fixed(band, fCurDpsParams.GetQIdxForTag(10));
                    }
                    else if (1 == band)
                    {
                        DPSDriverManager.DPSSetUserEqQfactor_Fixed(band, fCurDpsParams.GetQIdxForTag(11));
                    }
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    if (band == 0)
                    {
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqBassQ, fCurDpsParams.GetQIdxForTag(10));
                    }
                    else if (1 == band)
                    {
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqTrebleQ, fCurDpsParams.GetQIdxForTag(11));
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    if (band == 0)
                    {
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqBassQ, fCurDpsParams.GetQIdxForTag(10));
                    }
                    else if (1 == band)
                    {
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqTrebleQ, fCurDpsParams.GetQIdxForTag(11));
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetUserEq(band, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetUserEq(band, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Uses the same band-to-tag mapping, sending the gain index for tag 10 or 11. db reaches
        /// only the floating-point driver.
        /// </summary>
        public static void SetUserEqGainDb(int band, float db)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_UserEq_SetGain_dB(band, db);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    if (band == 0)
                    {
                        DPSDriverManager.DPSSetUserEqGain_Fixed(band, fCurDpsParams.GetGainIdxForTag(10));
                    }
                    else if (1 == band)
                    {
                        DPSDriverManager.DPSSetUserEqGain_Fixed(band, fCurDpsParams.GetGainIdxForTag(11));
                    }
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    if (band == 0)
                    {
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqBassGain, fCurDpsParams.GetGainIdxForTag(10));
                    }
                    else if (1 == band)
                    {
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqTrebleGain, fCurDpsParams.GetGainIdxForTag(11));
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    if (band == 0)
                    {
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqBassGain, fCurDpsParams.GetGainIdxForTag(10));
                    }
                    else if (1 == band)
                    {
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqTrebleGain, fCurDpsParams.GetGainIdxForTag(11));
                    }
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetUserEq(band, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetUserEq(band, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// The floating-point driver gets the bypass flag for both bands. The fixed driver, ARM and
        /// bridge get the opposite value, so bypass true sends 0 and false sends 1. ARM and bridge
        /// set one parameter that covers both bands.
        /// </summary>
        public static void SetUserEqBypass(Boolean bypass)
        {
            int convVal = (bypass ? 1 : 0);
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_UserEq_SetBypass(0, convVal);
                    DPSDriverManager.Tuning_UserEq_SetBypass(1, convVal);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetUserEqEnabled_Fixed(0, (bypass ? 0 : 1));
                    DPSDriverManager.DPSSetUserEqEnabled_Fixed(1, (bypass ? 0 : 1));
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqBypass, (bypass ? 0 : 1));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqBypass, (bypass ? 0 : 1));
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    // Melvibex has no separate bypass call. Both user EQ bands are resent from the
                    // current parameters, which carry the bypass state.
                    fMelvibexMgr.SetUserEq(0, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    fMelvibexMgr.SetUserEq(1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetUserEq(0, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    fMelvibexCevaMgr.SetUserEq(1, GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// position reaches the floating-point driver, ARM, bridge and Melvibex. The fixed driver
        /// reloads its preset from fCurDpsParams instead.
        /// </summary>
        public static void SetUserEqPosition(int position)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.Tuning_SetUserEqPosition(position);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    LoadDpsFixedParams();
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqPosition, position);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxUserEqPosition, position);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetUserEqPosition(position, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetUserEqPosition(position, GlobalState.Instance.SelectedPresetIdx);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Melvibex and Jacinto 6 have no headphone mode; only the drivers, ARM and bridge receive
        /// it.
        /// </summary>
        public static void SetHeadphonesMode(int mode)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPSSetHeadphonesMode(mode);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetHeadphonesMode_Fixed(mode);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxHeadphoneMode, mode);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxHeadphoneMode, mode);
                    break;
            }
        }

        /// <summary>
        /// Only the two driver targets take a headphone delay, and the sample count is passed
        /// unchanged.
        /// </summary>
        public static void SetHeadphonesDelaySamples(int samples)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_Headphones_SetDelaySamples(samples);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetHeadphonesDelaySamples_Fixed(samples);
                    break;
            }
        }

        /// <summary>
        /// Only the floating-point driver has a headphone side gain.
        /// </summary>
        public static void SetHeadphonesSideGain(float dBs)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_Headphones_SetSideGain_db(dBs);
                    break;
            }
        }

        /// <summary>
        /// The floating-point driver takes the bypass flag. The fixed driver takes an enable flag,
        /// so bypass true sends 0.
        /// </summary>
        public static void SetHeadphonesBypass(Boolean bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_Headphones_SetBypass(bypass ? 1 : 0);
                    break;
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetHeadphonesEnabled_Fixed(bypass ? 0 : 1);
                    break;
            }
        }

        /// <summary>
        /// The pitch-shifter setters act only on the floating-point driver. Every other target,
        /// including the fixed driver, ignores them.
        /// </summary>
        public static void SetPitchShifterSemitones(float semitones)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_PitchShifter_SetShift_Semitones(semitones);
                    break;
            }
        }

        public static void SetPitchShifterQuality(int quality)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_PitchShifter_SetQuality(quality);
                    break;
            }
        }

        public static void SetPitchShifterMode(int mode)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_PitchShifter_SetMode(mode);
                    break;
            }
        }

        public static void SetPitchShifterBypass(Boolean bypass)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_PitchShifter_SetBypass(bypass ? 1 : 0);
                    break;
            }
        }

        /// <summary>
        /// The drivers take an enable flag. ARM and bridge take a bypass flag, so enabled true
        /// sends 0. Melvibex and Jacinto 6 have no case.
        /// </summary>
        public static void SetNoiseGateEnabled(Boolean enabled)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.NoiseGate_SetEnabled(enabled ? 1 : 0);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoiseGateBypass, (enabled ? 0 : 1));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoiseGateBypass, (enabled ? 0 : 1));
                    break;
            }
        }

        /// <summary>
        /// Both driver types share one NoiseGate call that takes the index. ARM and bridge send it
        /// as a parameter, and Melvibex receives it with no preset index. Jacinto 6 rebuilds its
        /// block and does not read rel.
        /// </summary>
        public static void SetNoiseGateRelease(int rel)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.NoiseGate_SetReleaseIndex(rel);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateRelease, rel);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateRelease, rel);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetNoiseGateRelease(rel);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetNoiseGateRelease(rel);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Routed like SetNoiseGateRelease: the index goes to the drivers, ARM, bridge and
        /// Melvibex, and Jacinto 6 rebuilds its block.
        /// </summary>
        public static void SetNoiseGateHold(int hold)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.NoiseGate_SetHoldIndex(hold);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateHold, hold);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateHold, hold);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetNoiseGateHold(hold);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetNoiseGateHold(hold);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Same routing as the other noise-gate index setters. On Melvibex the call is
        /// SetNoiseGateThreshold.
        /// </summary>
        public static void SetNoiseGateThresh(int thresh)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.NoiseGate_SetThresholdIndex(thresh);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateThresh, thresh);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateThresh, thresh);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetNoiseGateThreshold(thresh);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetNoiseGateThreshold(thresh);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Same routing as the other noise-gate index setters, and the floor index is passed
        /// unchanged.
        /// </summary>
        public static void SetNoiseGateFloor(int floor)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.NoiseGate_SetFloorIndex(floor);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateFloor, floor);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateFloor, floor);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetNoiseGateFloor(floor);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetNoiseGateFloor(floor);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Same routing as the other noise-gate index setters, and the hysteresis index is passed
        /// unchanged.
        /// </summary>
        public static void SetNoiseGateHysteresis(int hyst)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.NoiseGate_SetHysteresisIndex(hyst);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateHysteresis, hyst);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxNoisegateHysteresis, hyst);
                    break;
                case DeviceTypes.DeviceTypeMelvibex4Pt1:
                    fMelvibexMgr.SetNoiseGateHysteresis(hyst);
                    break;
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetNoiseGateHysteresis(hyst);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.UpdateJ6DataBlock();
                    break;
            }
        }

        /// <summary>
        /// Returns eight zeros when the target has no pre-mixer. Only the Melvibex CEVA target has
        /// one.
        /// </summary>
        public static float[] GetPreMixerPercents(int index)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    return fMelvibexCevaMgr.GetCrossMatrix8to1(index);
            }

            // A new zeroed array is created on each call, so callers can change it freely; it is
            // not shared with any target.
            return new float[8];
        }

        public static void SetPreMixerPercents(int index, float[] vals)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCrossMatrix8to1(index, vals);
                    break;
            }
        }

        /// <summary>
        /// Both outputs are set to 0 first, so they hold a value on every target. Only CEVA
        /// overwrites them.
        /// </summary>
        public static void GetNumPreMixers(out int columns, out int rows)
        {
            columns = 0;
            rows = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.GetNumPreMixers(out columns, out rows);
                    break;
            }
        }

        // Post Mixer Percent functions
        public static float[] GetPostMixerPercents(int index)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    return fMelvibexCevaMgr.GetCrossMatrix6to1(index);
            }

            // Targets other than CEVA also get a new array of eight zeros here.
            return new float[8];
        }

        /// <summary>
        /// Only CEVA acts, and vals is handed on unchanged.
        /// </summary>
        public static void SetPostMixerPercents(int index, float[] vals)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetCrossMatrix6to1(index, vals);
                    break;
            }
        }

        /// <summary>
        /// As with the pre-mixers, both outputs start at 0 and only CEVA overwrites them.
        /// </summary>
        public static void GetNumPostMixers(out int columns, out int rows)
        {
            columns = 0;
            rows = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.GetNumPostMixers(out columns, out rows);
                    break;
            }
        }

        /// <summary>
        /// Returns 0 on targets without delay lines. Only Melvibex CEVA and Jacinto 6 have them.
        /// </summary>
        public static float GetDelay(int index)
        {
            float val = 0f;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    val = fMelvibexCevaMgr.GetDelay(index);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    val = Jacinto6Manager.Instance.GetDelay(index);
                    break;
            }

            return val;
        }

        /// <summary>
        /// Targets without delay lines ignore the call. The index and value go to CEVA or Jacinto 6
        /// unchanged.
        /// </summary>
        public static void SetDelay(int index, float val)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    fMelvibexCevaMgr.SetDelay(index, val);
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    Jacinto6Manager.Instance.SetDelay(index, val);
                    break;
            }
        }

        /// <summary>
        /// Returns 0 on targets without delay lines, so a loop from 0 to this count does nothing
        /// there.
        /// </summary>
        public static int GetNumDelays()
        {
            int num = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeMelvibexCeva:
                    num = fMelvibexCevaMgr.GetNumDelays();
                    break;
                case DeviceTypes.DeviceTypeJacinto6:
                    num = Jacinto6Manager.Instance.GetNumDelays();
                    break;
            }

            return num;
        }

        /// <summary>
        /// Only the fixed driver loads a profile. On other targets the method returns 0 without
        /// doing anything, so a 0 result alone does not show that a profile was loaded.
        /// </summary>
        public static int LoadKaraokeProfile(string filepath)
        {
            int status = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    status = DPSDriverManager.DPSLoadKaraokeProfile(filepath);
                    break;
            }

            return status;
        }

        /// <summary>
        /// length is passed unchanged. LoadDpsFixedParams passes the string's character count.
        /// </summary>
        public static int LoadKaraokeProfileBuf(string buf, int length)
        {
            int status = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    status = DPSDriverManager.DPSLoadKaraokeProfileBuf(buf, length);
                    break;
            }

            return status;
        }

        /// <summary>
        /// The karaoke controls exist only on the fixed driver; this setter and the others below do
        /// nothing on any other target.
        /// </summary>
        public static void SetKaraokeEnabled(bool enabled)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeEnabled(enabled ? 1 : 0);
                    break;
            }
        }

        /// <summary>
        /// Reads the state back from the driver. Only a return of exactly 1 counts as enabled, and
        /// other targets report false.
        /// </summary>
        public static bool GetKaraokeEnabled()
        {
            bool enabled = false;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    enabled = DPSDriverManager.DPSGetKaraokeEnabled() == 1;
                    break;
            }

            return enabled;
        }

        public static void SetKaraokeCombLPFEnabled(bool enabled)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeCombLPFEnabled(enabled ? 1 : 0);
                    break;
            }
        }

        /// <summary>
        /// As with GetKaraokeEnabled, only a driver return of exactly 1 reads as true.
        /// </summary>
        public static bool GetKaraokeCombLPFEnabled()
        {
            bool enabled = false;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    enabled = DPSDriverManager.DPSGetKaraokeCombLPFEnabled() == 1;
                    break;
            }

            return enabled;
        }

        public static void SetKaraokeAllPassLPFEnabled(bool enabled)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeAllPassLPFEnabled(enabled ? 1 : 0);
                    break;
            }
        }

        /// <summary>
        /// Same rule: 1 means enabled, any other return or target gives false.
        /// </summary>
        public static bool GetKaraokeAllPassLPFEnabled()
        {
            bool enabled = false;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    enabled = DPSDriverManager.DPSGetKaraokeAllPassLPFEnabled() == 1;
                    break;
            }

            return enabled;
        }

        public static void SetKaraokeCombGainIndex(int num, int gainIdx)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeCombGainIndex(num, gainIdx);
                    break;
            }
        }

        /// <summary>
        /// Returns the driver's value for comb num on the fixed driver, and 0 on other targets.
        /// </summary>
        public static int GetKaraokeCombGainValue(int num)
        {
            int gainIdx = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    gainIdx = DPSDriverManager.DPSGetKaraokeCombGainValue(num);
                    break;
            }

            return gainIdx;
        }

        public static void SetKaraokeDryGainIndex(int gainIdx)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeDryGainIndex(gainIdx);
                    break;
            }
        }

        /// <summary>
        /// Returns 0 on targets other than the fixed driver.
        /// </summary>
        public static int GetKaraokeDryGainValue()
        {
            int gainIdx = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    gainIdx = DPSDriverManager.DPSGetKaraokeDryGainValue();
                    break;
            }

            return gainIdx;
        }

        public static void SetKaraokeReverbGainIndex(int gainIdx)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeReverbGainIndex(gainIdx);
                    break;
            }
        }

        public static int GetKaraokeReverbGainValue()
        {
            int gainIdx = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    gainIdx = DPSDriverManager.DPSGetKaraokeReverbGainValue();
                    break;
            }

            return gainIdx;
        }

        public static void SetKaraokeEchoGainIndex(int gainIdx)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeEchoGainIndex(gainIdx);
                    break;
            }
        }

        public static int GetKaraokeEchoGainValue()
        {
            int gainIdx = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    gainIdx = DPSDriverManager.DPSGetKaraokeEchoGainValue();
                    break;
            }

            return gainIdx;
        }

        public static void SetKaraokeEchoDelayLength(int length)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeEchoDelayLength(length);
                    break;
            }
        }

        /// <summary>
        /// Returns the fixed driver's echo delay length, or 0 on other targets.
        /// </summary>
        public static int GetKaraokeEchoDelayLength()
        {
            int length = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    length = DPSDriverManager.DPSGetKaraokeEchoDelayLength();
                    break;
            }

            return length;
        }

        public static void SetKaraokeReverbDelayLength(int length)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeReverbDelayLength(length);
                    break;
            }
        }

        public static int GetKaraokeReverbDelayLength()
        {
            int length = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    length = DPSDriverManager.DPSGetKaraokeReverbDelayLength();
                    break;
            }

            return length;
        }

        public static void SetKaraokeFeedbackLPF(int length)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetKaraokeFeedbackLPF(length);
                    break;
            }
        }

        /// <summary>
        /// Returns the fixed driver's feedback LPF value, or 0 elsewhere.
        /// </summary>
        public static int GetKaraokeFeedbackLPF()
        {
            int length = 0;

            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    length = DPSDriverManager.DPSGetKaraokeFeedbackLPF();
                    break;
            }

            return length;
        }

        /// <summary>
        /// Both driver types receive two calls: an enable flag and the matching bypass flag, so
        /// enabled true sends 1 and then 0. ARM and bridge receive only the bypass form. Melvibex
        /// and Jacinto 6 are not touched.
        /// </summary>
        public static void SetVirtualBassEnabled(bool enabled)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetVirtualBassEnabled(enabled ? 1 : 0);
                    DPSDriverManager.DPS_VirtualBass_SetBypass(enabled ? 0 : 1);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassBypass, (enabled ? 0 : 1));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassBypass, (enabled ? 0 : 1));
                    break;
            }
        }

        /// <summary>
        /// The drivers get both the index and a dB value computed as level / 2 - 80 with integer
        /// division. Level 100 gives -30, 101 also gives -30, and 0 gives -80. ARM and bridge get
        /// the index unchanged.
        /// </summary>
        public static void SetVirtualBassRecLevel(int level)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetVirtualBassRecLevelIndex(level);
                    DPSDriverManager.DPS_VirtualBass_SetRecLevel_dB(level / 2 - 80);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassRecLevel, level);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassRecLevel, level);
                    break;
            }
        }

        /// <summary>
        /// Uses the same integer level / 2 - 80 conversion for the drivers' dB call, so level 120
        /// gives -20 dB.
        /// </summary>
        public static void SetVirtualBassThreshold(int level)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetVirtualBassThresholdIndex(level);
                    DPSDriverManager.DPS_VirtualBass_SetThresh_dB(level / 2 - 80);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassThreshold, level);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassThreshold, level);
                    break;
            }
        }

        /// <summary>
        /// Same conversion: level 160 gives 0 dB and 150 gives -5 dB for the drivers. ARM and
        /// bridge receive the raw index.
        /// </summary>
        public static void SetVirtualBassLevelTarget(int level)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetVirtualBassLevelTargetIndex(level);
                    DPSDriverManager.DPS_VirtualBass_SetLevelTarget_dB(level / 2 - 80);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassLevelTarget, level);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassLevelTarget, level);
                    break;
            }
        }

        /// <summary>
        /// Same level / 2 - 80 conversion for the driver dB call, with the raw index for ARM and
        /// bridge.
        /// </summary>
        public static void SetVirtualBassMaxBoost(int level)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetVirtualBassMaxBoostIndex(level);
                    DPSDriverManager.DPS_VirtualBass_SetMaxBoost_dB(level / 2 - 80);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassMaxBoost, level);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassMaxBoost, level);
                    break;
            }
        }

        /// <summary>
        /// The response time stays an index for both driver calls, with no dB conversion.
        /// </summary>
        public static void SetVirtualBassResponseTime(int level)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                case DeviceTypes.DeviceTypeDpsDriverFixed:
                    DPSDriverManager.DPSSetVirtualBassResponseTime(level);
                    DPSDriverManager.DPS_VirtualBass_SetRespTimeIdx(level);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassResponseTime, level);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxVirtualBassResponseTime, level);
                    break;
            }
        }

        /// <summary>
        /// For the floating-point driver, freqIdx must be a valid index into
        /// DpsCoeffTables.FcArray, and the Hz value found there is truncated to int before sending.
        /// The method returns the frequency the driver reports. ARM and bridge get the index
        /// itself, and the method returns 0 for them, as for every other target.
        /// </summary>
        public static float SetResonantLpfFreq(int freqIdx)
        {
            float freqOut = 0.0f;
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    freqOut = DPSDriverManager.DPS_ResonantLPF_SetFreq((int)DpsCoeffTables.FcArray[freqIdx]);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxResonantLpfFreq, (int)freqIdx);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxResonantLpfFreq, (int)freqIdx);
                    break;
            }

            return freqOut;
        }

        /// <summary>
        /// ARM and bridge take Q in tenths, truncated, so 0.707 sends 7 and 2.55 sends 25. Only the
        /// floating-point driver's result is returned; other targets return 0.
        /// </summary>
        public static float SetResonantLpfQ(float Q)
        {
            float qOut = 0.0f;
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    qOut = DPSDriverManager.DPS_ResonantLPF_SetQfactor(Q);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxResonantLpfQ, (int)(Q * 10.0f));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxResonantLpfQ, (int)(Q * 10.0f));
                    break;
            }

            return qOut;
        }

        /// <summary>
        /// The floating-point driver, ARM and bridge all take a bypass flag, so enabled true sends
        /// 0.
        /// </summary>
        public static void SetW1LimiterEnabled(Boolean enabled)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_W1Limiter_SetBypass(enabled ? 0 : 1);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxW1LimiterBypass, (enabled ? 0 : 1));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxW1LimiterBypass, (enabled ? 0 : 1));
                    break;
            }
        }

        /// <summary>
        /// The floating-point driver takes a linear value from DecibelToLinear. ARM and bridge take
        /// half-dB steps above -80 dB: -6 dB sends 74 * 2 = 148, 0 dB sends 160 and -80 dB sends 0.
        /// The int cast truncates toward zero.
        /// </summary>
        public static void SetW1LimiterThresh(float dBs)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_W1Limiter_SetThreshold(DpsCoeffTables.DecibelToLinear(dBs));
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    {
                        int val = (int)((dBs + 80) * 2);
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxW1LimiterThreshold, val);
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    {
                        int val = (int)((dBs + 80) * 2);
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxW1LimiterThreshold, val);
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the same half-dB encoding as the threshold, so -1 dB sends 158 to ARM and bridge.
        /// </summary>
        public static void SetW1LimiterCeil(float dBs)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_W1Limiter_SetCeiling(DpsCoeffTables.DecibelToLinear(dBs));
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    {
                        int val = (int)((dBs + 80) * 2);
                        fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxW1LimiterCeiling, val);
                    }
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    {
                        int val = (int)((dBs + 80) * 2);
                        DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxW1LimiterCeiling, val);
                    }
                    break;
            }
        }

        /// <summary>
        /// ARM and bridge take units of 2 ms, truncated: 250 ms sends 125 and 5 ms sends 2. The
        /// floating-point driver takes milliseconds unchanged.
        /// </summary>
        public static void SetW1LimiterRelease(float mSecs)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeDpsDriver:
                    DPSDriverManager.DPS_W1Limiter_SetReleaseTime(mSecs);
                    break;
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.SetParamValue(SerialArmManager.ParamIndices.ParamIdxW1LimiterRelease, (int)(mSecs / 2.0f));
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxW1LimiterRelease, (int)(mSecs / 2.0f));
                    break;
            }
        }

        /// <summary>
        /// Only ARM and bridge act, and the preset number is passed unchanged.
        /// </summary>
        public static void LoadArmPreset(int preset)
        {
            switch (fCurDevice)
            {
                case DeviceTypes.DeviceTypeSerialArm:
                    fArmMgr.LoadArmPreset(preset);
                    break;
                case DeviceTypes.DeviceTypeDaltazaBridge:
                    DaltazaBridge.Instance.LoadArmPreset(preset);
                    break;
            }
        }

        /// <summary>
        /// Builds the fixed driver's text preset from fCurDpsParams, with a fixed header line
        /// before the body, and loads it using its character count as the length. The karaoke
        /// profile from the same object is resent each time. Every fixed-driver setter that reloads
        /// instead of sending its value ends here.
        /// </summary>
        public static void LoadDpsFixedParams()
        {
            if (fCurDevice == DeviceTypes.DeviceTypeDpsDriverFixed)
            {
                string dpsString = "\nFixed-Point Preset\n\n" + fCurDpsParams.BgvaStringFixed();
                DPSDriverManager.DPSDriverLib_DPSLoadPresetBuf_Fixed(dpsString, dpsString.Length);

                string karaokeString = fCurDpsParams.BgkrString();
                DPSDriverManager.DPSLoadKaraokeProfileBuf(karaokeString, karaokeString.Length);
            }
        }

        /// <summary>
        /// Reloads only the stereo-widen coefficients, also read from fCurDpsParams. Used by the
        /// stereo-widen setters on the fixed driver and once by LoadDpsParams. It does nothing on
        /// other targets.
        /// </summary>
        public static void LoadStereoWidenFixedParams()
        {
            if (fCurDevice == DeviceTypes.DeviceTypeDpsDriverFixed)
            {
                string dpsString = "\nFixed-point Stereo Widening Coefficients:\n\n" + fCurDpsParams.BswtStringFixed();
                DPSDriverManager.DPSDriverLib_DPSLoadStereoWidenProfileBuf_Fixed(dpsString, dpsString.Length);
            }
        }

        /// <summary>
        /// Pushes a full preset to the current target. The fixed driver, ARM, bridge, Jacinto 6 and
        /// both Melvibex targets return early from their own branches, so the shared tail after the
        /// if-chain only runs for the float driver, or for no device, where every setter does
        /// nothing.
        /// </summary>
        public static void LoadDpsParams(DpsParamData dpsParams, int presetId)
        {
            // The two reloads read fCurDpsParams, not dpsParams, as do the user gain, user EQ
            // position and user EQ value setters on this path. dpsParams directly supplies only
            // the user EQ bypass and the headphone settings.
            if (fCurDevice == DeviceTypes.DeviceTypeDpsDriverFixed)
            {
                LoadDpsFixedParams();
                LoadStereoWidenFixedParams();

                SetUserGain();
                SetUserEqPosition(dpsParams.UserEqPosition);

                SetUserEqFreq(0, (int)dpsParams.GetFcHzForTag(10));
                SetUserEqGainDb(0, dpsParams.GetGainDbForTag(10));
                SetUserEqQ(0, dpsParams.GetQValForTag(10));

                SetUserEqFreq(1, (int)dpsParams.GetFcHzForTag(11));
                SetUserEqGainDb(1, dpsParams.GetGainDbForTag(11));
                SetUserEqQ(1, dpsParams.GetQValForTag(11));

                SetUserEqBypass(dpsParams.UserEqBypass);

                SetHeadphonesBypass(dpsParams.HeadphonesBypass);
                SetHeadphonesDelaySamples((int)dpsParams.HeadphonesDelaySamples);
                SetHeadphonesMode((int)dpsParams.HeadphonesMode);
                return;
            }
            else if (fCurDevice == DeviceTypes.DeviceTypeSerialArm)
            {
                // ARM receives the whole state in one SetUiState call, built from dpsParams.
                // presetId is not used on this path, nor on the bridge or Jacinto 6 paths.
                fArmMgr.SetUiState(dpsParams.GetCurrentStateArmData());
                return;
            }
            else if (fCurDevice == DeviceTypes.DeviceTypeDaltazaBridge)
            {
                DaltazaBridge.Instance.SetUiState(dpsParams.GetCurrentStateArmData());
                return;
            }
            else if (CurrentDeviceType == DeviceTypes.DeviceTypeJacinto6)
            {
                // One rebuild covers every parameter on Jacinto 6, and dpsParams is not read here.
                Jacinto6Manager.Instance.UpdateJ6DataBlock();
                return;
            }
            else if (CurrentDeviceType == DeviceTypes.DeviceTypeMelvibex4Pt1)
            {
                // This branch writes to the preset given by presetId instead of GlobalState's
                // selected preset, and reads dpsParams rather than the cached parameters. The AGC
                // layout flags follow the same table as SetOutputAgcType.
                switch (dpsParams.OutputAgcMode)
                {
                    case DpsParamData.OutputAgcType.AgcType2Band:
                        {
                            fMelvibexMgr.SetBypassMultiband(0, presetId);
                            fMelvibexMgr.SetBypassHighband(1, presetId);
                            fMelvibexMgr.SetBypassMidband(0, presetId);
                        }
                        break;
                    case DpsParamData.OutputAgcType.AgcType3Band:
                        {
                            fMelvibexMgr.SetBypassMultiband(0, presetId);
                            fMelvibexMgr.SetBypassHighband(0, presetId);
                        }
                        break;
                    case DpsParamData.OutputAgcType.AgcTypeFullBand:
                        {
                            fMelvibexMgr.SetBypassMultiband(1, presetId);
                        }
                        break;
                    case DpsParamData.OutputAgcType.AgcTypeLowOnly:
                        {
                            fMelvibexMgr.SetBypassMultiband(0, presetId);
                            fMelvibexMgr.SetBypassHighband(1, presetId);
                            fMelvibexMgr.SetBypassMidband(1, presetId);
                        }
                        break;
                }

                fMelvibexMgr.SetInputGain(dpsParams.InputGainFloatVal, presetId);
                // The LR filters are sent in the order 0, 1, 4, 2, 3. Filter 6 and shelf 4 follow
                // later, with the stereo-widen settings.
                fMelvibexMgr.SetLRFilter(0, dpsParams, presetId);
                fMelvibexMgr.SetLRFilter(1, dpsParams, presetId);
                fMelvibexMgr.SetLRFilter(4, dpsParams, presetId);
                fMelvibexMgr.SetLRFilter(2, dpsParams, presetId);
                fMelvibexMgr.SetLRFilter(3, dpsParams, presetId);
                fMelvibexMgr.SetOutputGain(dpsParams.OutputGainFloatVal, presetId);
                fMelvibexMgr.SetShelf(0, dpsParams, presetId);
                fMelvibexMgr.SetShelf(1, dpsParams, presetId);
                fMelvibexMgr.SetShelf(2, dpsParams, presetId);
                fMelvibexMgr.SetShelf(3, dpsParams, presetId);
                fMelvibexMgr.SetCompressor(0, dpsParams, presetId);
                fMelvibexMgr.SetCompressor(1, dpsParams, presetId);
                fMelvibexMgr.SetCompressor(2, dpsParams, presetId);
                for (int j = 1; j < 11; j++)
                    fMelvibexMgr.SetBellFilter(j, dpsParams, presetId);
                fMelvibexMgr.SetDpsUserGain(dpsParams.UserGainFloatVal);
                fMelvibexMgr.SetSwSGain(dpsParams.SGainSwDb, presetId);
                fMelvibexMgr.SetBypassStereoWide(dpsParams.UserStereoWideBypass, presetId);
                fMelvibexMgr.SetUserEqPosition(dpsParams.UserEqPosition, presetId);
                fMelvibexMgr.SetUserEq(0, dpsParams, presetId);
                fMelvibexMgr.SetUserEq(1, dpsParams, presetId);
                fMelvibexMgr.SetNoiseGateRelease(dpsParams.NoiseGateReleaseIdx);
                fMelvibexMgr.SetNoiseGateHysteresis(dpsParams.NoiseGateHysteresisIdx);
                fMelvibexMgr.SetNoiseGateFloor(dpsParams.NoiseGateFloorIdx);
                fMelvibexMgr.SetNoiseGateHold(dpsParams.NoiseGateHoldIdx);
                fMelvibexMgr.SetNoiseGateThreshold(dpsParams.NoiseGateThreshIdx);
                fMelvibexMgr.SetCompressor(3, dpsParams, presetId);
                fMelvibexMgr.SetLRFilter(6, dpsParams, presetId);
                fMelvibexMgr.SetSwLoGain(dpsParams.LoGainSwDb, presetId);
                fMelvibexMgr.SetSwMidGain(dpsParams.MidGainSwDb, presetId);
                fMelvibexMgr.SetSwMGain(dpsParams.MGainSwDb, presetId);
                fMelvibexMgr.SetSwSGain(dpsParams.SGainSwDb, presetId);
                fMelvibexMgr.SetShelf(4, dpsParams, presetId);
                fMelvibexMgr.SetLorsarenAgcMode((int)dpsParams.LorsarenAgcMode);
                // HighAgcOutput sends 0, and every other mode sends 1.
                fMelvibexMgr.SetHighAgcMode((dpsParams.HighAgcMode == DpsParamData.HighAgcModes.HighAgcOutput) ? 0 : 1);
                return;
            }
            else if (CurrentDeviceType == DeviceTypes.DeviceTypeMelvibexCeva)
            {
                // Same sequence as the Melvibex 4.1 branch, without the Lorsaren and high-AGC
                // modes.
                switch (dpsParams.OutputAgcMode)
                {
                    case DpsParamData.OutputAgcType.AgcType2Band:
                        {
                            fMelvibexCevaMgr.SetBypassMultiband(0, presetId);
                            fMelvibexCevaMgr.SetBypassHighband(1, presetId);
                            fMelvibexCevaMgr.SetBypassMidband(0, presetId);
                        }
                        break;
                    case DpsParamData.OutputAgcType.AgcType3Band:
                        {
                            fMelvibexCevaMgr.SetBypassMultiband(0, presetId);
                            fMelvibexCevaMgr.SetBypassHighband(0, presetId);
                        }
                        break;
                    case DpsParamData.OutputAgcType.AgcTypeFullBand:
                        {
                            fMelvibexCevaMgr.SetBypassMultiband(1, presetId);
                        }
                        break;
                    case DpsParamData.OutputAgcType.AgcTypeLowOnly:
                        {
                            fMelvibexCevaMgr.SetBypassMultiband(0, presetId);
                            fMelvibexCevaMgr.SetBypassHighband(1, presetId);
                            fMelvibexCevaMgr.SetBypassMidband(1, presetId);
                        }
                        break;
                }

                fMelvibexCevaMgr.SetInputGain(dpsParams.InputGainFloatVal, presetId);
                fMelvibexCevaMgr.SetLRFilter(0, dpsParams, presetId);
                fMelvibexCevaMgr.SetLRFilter(1, dpsParams, presetId);
                fMelvibexCevaMgr.SetLRFilter(4, dpsParams, presetId);
                fMelvibexCevaMgr.SetLRFilter(2, dpsParams, presetId);
                fMelvibexCevaMgr.SetLRFilter(3, dpsParams, presetId);
                fMelvibexCevaMgr.SetOutputGain(dpsParams.OutputGainFloatVal, presetId);
                fMelvibexCevaMgr.SetShelf(0, dpsParams, presetId);
                fMelvibexCevaMgr.SetShelf(1, dpsParams, presetId);
                fMelvibexCevaMgr.SetShelf(2, dpsParams, presetId);
                fMelvibexCevaMgr.SetShelf(3, dpsParams, presetId);
                fMelvibexCevaMgr.SetCompressor(0, dpsParams, presetId);
                fMelvibexCevaMgr.SetCompressor(1, dpsParams, presetId);
                fMelvibexCevaMgr.SetCompressor(2, dpsParams, presetId);
                for (int j = 1; j < 11; j++)
                    fMelvibexCevaMgr.SetBellFilter(j, dpsParams, presetId);
                fMelvibexCevaMgr.SetDpsUserGain(dpsParams.UserGainFloatVal);
                fMelvibexCevaMgr.SetSwSGain(dpsParams.SGainSwDb, presetId);
                fMelvibexCevaMgr.SetBypassStereoWide(dpsParams.UserStereoWideBypass, presetId);
                fMelvibexCevaMgr.SetUserEqPosition(dpsParams.UserEqPosition, presetId);
                fMelvibexCevaMgr.SetUserEq(0, dpsParams, presetId);
                fMelvibexCevaMgr.SetUserEq(1, dpsParams, presetId);
                fMelvibexCevaMgr.SetNoiseGateRelease(dpsParams.NoiseGateReleaseIdx);
                fMelvibexCevaMgr.SetNoiseGateHysteresis(dpsParams.NoiseGateHysteresisIdx);
                fMelvibexCevaMgr.SetNoiseGateFloor(dpsParams.NoiseGateFloorIdx);
                fMelvibexCevaMgr.SetNoiseGateHold(dpsParams.NoiseGateHoldIdx);
                fMelvibexCevaMgr.SetNoiseGateThreshold(dpsParams.NoiseGateThreshIdx);
                fMelvibexCevaMgr.SetCompressor(3, dpsParams, presetId);
                fMelvibexCevaMgr.SetLRFilter(6, dpsParams, presetId);
                fMelvibexCevaMgr.SetSwLoGain(dpsParams.LoGainSwDb, presetId);
                fMelvibexCevaMgr.SetSwMidGain(dpsParams.MidGainSwDb, presetId);
                fMelvibexCevaMgr.SetSwMGain(dpsParams.MGainSwDb, presetId);
                fMelvibexCevaMgr.SetSwSGain(dpsParams.SGainSwDb, presetId);
                fMelvibexCevaMgr.SetShelf(4, dpsParams, presetId);
                return;
            }
            else
            {
                // The order below is AGC layout first, then gains, input filter, shelves,
                // compressors, crossovers and bell bands, followed by user gain, stereo widen and
                // user EQ.
                SetOutputAgcType(dpsParams.OutputAgcMode);
                SetGlobalInputGain(dpsParams.InputGainFloatVal);
                SetLowCutFreq((int)dpsParams.InputFcHz);
                SetLowCutBypass(dpsParams.InputFcBypass ? 1 : 0);
                SetGlobalOutputGain(dpsParams.OutputGainFloatVal);
                // Converts a shelf gain index to dB in half-dB steps, with index 24 at 0 dB: 48
                // gives 12, 0 gives -12 and 60 gives 18.
                SetShelfGainDb(0, (dpsParams.Shelf1GainIdx - 48) / 2.0f + 12.0f);
                SetShelfGainDb(1, (dpsParams.Shelf2GainIdx - 48) / 2.0f + 12.0f);
                SetShelfGainDb(2, (dpsParams.Shelf3GainIdx - 48) / 2.0f + 12.0f);
                SetShelfGainDb(3, (dpsParams.Shelf4GainIdx - 48) / 2.0f + 12.0f);

                SetCompressorThresholdDb(0, dpsParams.Thresh1Db);
                SetCompressorThresholdDb(1, dpsParams.Thresh2Db);
                SetCompressorThresholdDb(2, dpsParams.Thresh3Db);

                SetCompressorRatio(0, (int)dpsParams.Ratio1Val);
                SetCompressorRatio(1, (int)dpsParams.Ratio2Val);
                SetCompressorRatio(2, (int)dpsParams.Ratio3Val);

                // Attack indexes are passed as the msecs float unchanged, while releases are
                // multiplied by 5, so Release1Idx 20 sends 100.
                SetCompressorAttack(0, dpsParams.Attack1Idx);
                SetCompressorAttack(1, dpsParams.Attack2Idx);
                SetCompressorAttack(2, dpsParams.Attack3Idx);

                SetCompressorRelease(0, dpsParams.Release1Idx * 5);
                SetCompressorRelease(1, dpsParams.Release2Idx * 5);
                SetCompressorRelease(2, dpsParams.Release3Idx * 5);

                SetCompressorMakeupGainDb(0, dpsParams.MakeupGain1Db);
                SetCompressorMakeupGainDb(1, dpsParams.MakeupGain2Db);
                SetCompressorMakeupGainDb(2, dpsParams.MakeupGain3Db);

                // Filters 0 and 3 take the low crossover frequency, and filters 1 and 2 the high
                // one, each truncated to int Hz.
                SetLRFilterFreq(0, (int)dpsParams.CompLoFcHz);
                SetLRFilterFreq(3, (int)dpsParams.CompLoFcHz);
                SetLRFilterFreq(1, (int)dpsParams.CompHiFcHz);
                SetLRFilterFreq(2, (int)dpsParams.CompHiFcHz);

                // Ten bell bands, tags 0–9. For each band the frequency, gain and Q are sent
                // before the bypass flag.
                for (int k = 0; k < 10; k++)
                {
                    SetBellFilterFreq(k, (int)dpsParams.GetFcHzForTag(k));
                    SetBellFilterGainDb(k, dpsParams.GetGainDbForTag(k));
                    SetBellFilterQ(k, dpsParams.GetQValForTag(k));
                    bool isBypass = dpsParams.GetBypassForTag(k);
                    SetBellFilterBypass(k, isBypass ? 1 : 0);
                }

                // Stereo Widen
                SetUserGain();
                // SGain is sent here and again in the shared tail, so the tail's call is the last
                // write.
                SetStereoSGainDb(dpsParams.SGainSwDb);
                SetStereoWidenEnabled(!dpsParams.UserStereoWideBypass);

                // User EQ
                SetUserEqPosition(dpsParams.UserEqPosition);
                // The user EQ bands use tags 10 and 11 in dpsParams, sent as bass (band 0) and
                // then treble (band 1).
                SetUserEqFreq(0, (int)dpsParams.GetFcHzForTag(10));
                SetUserEqGainDb(0, dpsParams.GetGainDbForTag(10));
                SetUserEqQ(0, dpsParams.GetQValForTag(10));

                SetUserEqFreq(1, (int)dpsParams.GetFcHzForTag(11));
                SetUserEqGainDb(1, dpsParams.GetGainDbForTag(11));
                SetUserEqQ(1, dpsParams.GetQValForTag(11));

                SetUserEqBypass(dpsParams.UserEqBypass);

                // Hear
                SetHearEnabled(dpsParams.DpsHearEnabled);

                // Headphones
                SetHeadphonesBypass(dpsParams.HeadphonesBypass);
                // The headphone and pitch-shifter values are sent here and again in the tail in
                // the opposite order, so the tail's calls are the last writes.
                SetHeadphonesDelaySamples(dpsParams.HeadphonesDelaySamples);
                SetHeadphonesMode(dpsParams.HeadphonesMode);

                // Pitch Shifter
                SetPitchShifterBypass(dpsParams.PitchShiftBypass);
                SetPitchShifterMode(dpsParams.PitchShiftMode);
                SetPitchShifterQuality(dpsParams.PitchShiftQuality);
                SetPitchShifterSemitones(dpsParams.PitchShiftSemitones);
            }

            // The noise-gate values are sent before the gate is enabled, and enabled is the
            // inverse of NoiseGateBypass.
            SetNoiseGateRelease(dpsParams.NoiseGateReleaseIdx);
            SetNoiseGateHysteresis(dpsParams.NoiseGateHysteresisIdx);
            SetNoiseGateFloor(dpsParams.NoiseGateFloorIdx);
            SetNoiseGateHold(dpsParams.NoiseGateHoldIdx);
            SetNoiseGateThresh(dpsParams.NoiseGateThreshIdx);
            SetNoiseGateEnabled(!dpsParams.NoiseGateBypass);

            // Stereo compressor index 0 is used, and the release index is multiplied by 5, as for
            // the main compressors.
            SetStereoCompressorThresholdDb(0, dpsParams.ThreshSwDbVal);
            SetStereoCompressorRatio(0, (int)dpsParams.RatioSwVal);
            SetStereoCompressorAttack(0, dpsParams.AttackSwIdx);
            SetStereoCompressorRelease(0, dpsParams.ReleaseSwIdx * 5);

            // Both stereo crossovers are given the one XOverSwHz value, truncated to int.
            SetStereoXOver1HiFreq((int)dpsParams.XOverSwHz);
            SetStereoXOver1LoFreq((int)dpsParams.XOverSwHz);

            SetStereoLoGainDb(dpsParams.LoGainSwDb);
            SetStereoMidGainDb(dpsParams.MidGainSwDb);
            SetStereoMGainDb(dpsParams.MGainSwDb);
            SetStereoSGainDb(dpsParams.SGainSwDb);
            // Uses the same index-to-dB mapping as the main shelves, so index 52 gives 14 dB.
            SetStereoShelfLoGainDb((dpsParams.ShelfSwLoGainIdx - 48) / 2.0f + 12.0f);
            SetStereoShelfHiGainDb((dpsParams.ShelfSwHiGainIdx - 48) / 2.0f + 12.0f);

            // The virtual-bass values are cast to int indexes before the drivers' level / 2 - 80
            // conversion.
            SetVirtualBassEnabled(dpsParams.VirtualBassEnabled);
            SetVirtualBassLevelTarget((int)dpsParams.VirtualBassLevelTarget);
            SetVirtualBassMaxBoost((int)dpsParams.VirtualBassMaxBoost);
            SetVirtualBassRecLevel((int)dpsParams.VirtualBassRecLevel);
            SetVirtualBassResponseTime((int)dpsParams.VirtualBassResponseTime);
            SetVirtualBassThreshold((int)dpsParams.VirtualBassThresh);

            // ResonantLpfFreqIdx must be a valid index into FcArray. The return values of both
            // resonant LPF calls are discarded.
            SetResonantLpfFreq((int)dpsParams.ResonantLpfFreqIdx);
            SetResonantLpfQ(dpsParams.ResonantLpfQVal);


            // The Y and W1 limiter settings go straight to the floating-point driver library. The
            // W1 threshold and ceiling are passed as linear floats already stored in dpsParams,
            // not through DecibelToLinear as in SetW1LimiterThresh.
            if (CurrentDeviceType == DeviceTypes.DeviceTypeDpsDriver)
            {
                DPSDriverManager.DPSDriverLib_YLimSetEnabled(dpsParams.YLimiterEnabled);
                DPSDriverManager.DPSDriverLib_YLimSetThreshold(dpsParams.YLimiterThreshFloat);
                DPSDriverManager.DPSDriverLib_YLimSetOutGain(dpsParams.YLimiterCeilFloat);
                DPSDriverManager.DPSDriverLib_YLimSetReleaseTime(dpsParams.YLimiterRelease);
                DPSDriverManager.DPSDriverLib_YLimSetInputGain(dpsParams.YLimiterGainFloat);
                DPSDriverManager.DPSDriverLib_YLimEnableSoftClip(dpsParams.YLimiterSoftClipEnabled);

                DPSDriverManager.DPS_W1Limiter_SetBypass(dpsParams.WLimiterEnabled ? 0 : 1);
                DPSDriverManager.DPS_W1Limiter_SetThreshold(dpsParams.WLimiterThreshFloat);
                DPSDriverManager.DPS_W1Limiter_SetCeiling(dpsParams.WLimiterCeilFloat);
                DPSDriverManager.DPS_W1Limiter_SetReleaseTime(dpsParams.WLimiterRelease);
            }

            // Headphones
            SetHeadphonesMode(dpsParams.HeadphonesMode);
            SetHeadphonesDelaySamples(dpsParams.HeadphonesDelaySamples);
            SetHeadphonesBypass(dpsParams.HeadphonesBypass);

            SetPitchShifterSemitones(dpsParams.PitchShiftSemitones);
            SetPitchShifterQuality(dpsParams.PitchShiftQuality);
            SetPitchShifterMode(dpsParams.PitchShiftMode);
            SetPitchShifterBypass(dpsParams.PitchShiftBypass);

            // The signal-flow, Lorsaren AGC and high-AGC modes are sent last, as ints cast from
            // the parameter enums. SetHighAgcIo does nothing on the floating-point driver.
            SetSignalFlowMode((int)dpsParams.SignalFlowMode);
            SetLorsarenAgcIo((int)dpsParams.LorsarenAgcMode);
            SetHighAgcIo((int)dpsParams.HighAgcMode);
        }
    }
}
