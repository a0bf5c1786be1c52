/*
 * Event arguments carrying a DevicesMgr.ConnStatus value, given to the constructor and settable
 * later.
 */
using System;

namespace WelraTia
{
    public class ConnStatusArgs : EventArgs
    {
        public DevicesMgr.ConnStatus Status { get; set; }

        public ConnStatusArgs(DevicesMgr.ConnStatus status)
        {
            this.Status = status;
        }
    }
}
