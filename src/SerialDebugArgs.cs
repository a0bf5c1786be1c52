using System;

namespace WelraTia
{
    public class SerialDebugArgs : EventArgs
    {
        public string OutputStr { get; set; }

        /// <summary>
        /// True for bytes sent to the device, false for bytes received from it.
        /// </summary>
        public bool IsTransmit { get; set; }

        public SerialDebugArgs(string outStr, bool isTransmit)
        {
            this.OutputStr = outStr;
            this.IsTransmit = isTransmit;
        }
    }
}
