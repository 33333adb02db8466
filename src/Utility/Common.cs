/*
 * Holds a single static UsbDevice shared across the app, and kills each running process with one
 * fixed name.
 */
using System.Diagnostics;
using IxtelinDevice;

namespace EvmeTec.Utility
{
    public static class Common
    {
        public static UsbDevice _device = new UsbDevice();

        public static void CloseAnne()
        {
            foreach (Process process in Process.GetProcessesByName("Anne"))
            {
                process.Kill();
            }
        }
    }
}
