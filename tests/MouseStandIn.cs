using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Joins HIDCommonClass to the stand-in device the way the main window does, and gives each
    /// test its own stand-in log.
    /// </summary>
    public static class MouseStandIn
    {
        public static string Plug(string device)
        {
            string log = Path.Combine(Path.GetTempPath(), "win32stub-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("WIN32STUB_DEVICE", device);
            Environment.SetEnvironmentVariable("WIN32STUB_LOG", log);
            return log;
        }

        /// <summary>Subscribes the events that HIDCommonClass raises without a null check.</summary>
        public static HIDCommonClass Join(HIDCommonClass hid, List<HIDCommonClass.DeviceState> states)
        {
            hid.Init_event += (state, isAppUp) => states.Add(state);
            hid.GetSynchronization_Event += buff => { };
            hid.GetSynchronization_Key_Event += buff => { };
            hid.DPIStateSyn_Event += buff => { };
            hid.GetLED_event += (logo, nine) => { };
            return hid;
        }

        /// <summary>Empties the mouse's macros (08 02) and stops the reader, so the next test starts afresh.</summary>
        public static void Stop(HIDCommonClass hid)
        {
            hid.SendToDevice64(Report(0, 8, 2));
            hid.endthreadMouse = true;
            if (hid.myMouseThread != null) hid.myMouseThread.Join();
        }

        /// <summary>A 65-byte report that starts with the given bytes.</summary>
        public static byte[] Report(params byte[] head)
        {
            byte[] report = new byte[65];
            head.CopyTo(report, 0);
            return report;
        }

        public static string[] Log(string log)
        {
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }
    }
}
