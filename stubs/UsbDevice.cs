// Stand-in for the maker's device library (the USB HID link to the dongle and the mouse),
// which can't be had here. It models one plugged dongle and one cabled mouse, keeps the
// UNIAAs written to them, and stops Windows services through ServiceController.
using System;
using System.Collections.Generic;
using System.ServiceProcess;

namespace IxtelinDevice
{
    public class UsbDevice
    {
        private const int PAYLOAD_LEN = 44;
        private const int UNIAA_LEN = 4;

        private List<string> _uniaaList = new List<string>();

        public void StopSvc(string serviceName)
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                try
                {
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped);
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        public bool FindDongle()
        {
            return true;
        }

        public bool FindMouse()
        {
            return true;
        }

        public List<string> GetUniaaList()
        {
            return new List<string>(_uniaaList);
        }

        public bool WritePairingData(byte[] payload)
        {
            if (payload.Length != PAYLOAD_LEN)
            {
                return false;
            }

            _uniaaList.Add(BitConverter.ToString(payload, 0, UNIAA_LEN).Replace("-", string.Empty).ToLowerInvariant());
            return true;
        }
    }
}
