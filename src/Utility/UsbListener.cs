/*
 * Defines device kinds, plug states, and event data that carries a vendor/product ID pair with a
 * connected flag. VidPid values are equal when both ID strings match.
 */
using System;
using System.Windows;

namespace EvmeTec.Utility
{
    public enum DeviceSolution
    {
        WiredMouse, WirelessMouse, WiredKeyboard, WirelessKeyboard, WirelessChair, WiredAiroha
    }

    public enum RebootDeviceState
    {
        Unplugged = 0x01,
        Plugged = 0x02
    }

    public class DeviceListenerEvent : EventArgs
    {
        private VidPid vidPid;
        private bool fConnected;
        public DeviceListenerEvent(VidPid vidPid, bool fConnected)
        {
            this.vidPid = vidPid;
            this.fConnected = fConnected;
        }

        public VidPid GetVidPid()
        {
            return vidPid;
        }
        public bool IsConnected()
        {
            return fConnected;
        }
    }

    public class VidPid
    {
        public string strVID { get; set; }
        public string strPID { get; set; }
        public VidPid(string vid, string pid)
        {
            this.strVID = vid;
            this.strPID = pid;
        }

        public static bool operator ==(VidPid vidPid1, VidPid vidPid2)
        {
            // String == compares ordinally and case-sensitively. Through ?., a null VidPid reads
            // as two null strings, so it equals a VidPid whose IDs are both null.
            return (vidPid1?.strVID == vidPid2?.strVID) && (vidPid1?.strPID == vidPid2?.strPID);
        }
        public static bool operator !=(VidPid vidPid1, VidPid vidPid2)
        {
            return !(vidPid1 == vidPid2);
        }

        public override bool Equals(object obj)
        {
            return obj is VidPid && this == (VidPid)obj;
        }

        public override int GetHashCode()
        {
            // Every instance hashes alike, so equal pairs always share a hash code and hashed
            // collections rely on Equals to tell keys apart.
            return 0;
        }
    }
}
