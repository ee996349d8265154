/*
 * Exercises MediaServerConverter by hand. It builds an auto-scan record, an IP-install request, a
 * holiday schedule and a mixed object list, converts each one and prints fields of the result. The
 * scan and install records are also converted back, so the printed Mac and password show whether
 * the reverse direction restores the input.
 */
using System;
using System.Collections.Generic;
using CommonLib.Channels;
using CommonLib.Control;
using ConvertLib;
using XmlLib;

namespace Example
{
    // Builds a few inputs in code, runs them through MediaServerConverter and prints what comes back.
    public class Program
    {
        public static void Main()
        {
            AutoScan autoScan = new AutoScan { Mac = "00:09:18:AA:BB:CC", Ip = "192.0.2.10", Devicename = "Lobby", Port = 4520, HttpPort = 80, IpInstall = 1 };
            // ConvDeviceIpScanMS is overloaded for both directions; going this way, the uint Port
            // 4520 lands in a ushort port and IpInstall 1 in a bool flag.
            DeviceIpScan deviceIpScan = MediaServerConverter.ConvDeviceIpScanMS(autoScan);
            Console.WriteLine("Auto-scan: " + deviceIpScan.m_strDeviceName + " at " + deviceIpScan.m_strIPAddress + ":" + deviceIpScan.m_nPort
                + ", IP install " + deviceIpScan.m_bIpInstall + "; back to Mac " + MediaServerConverter.ConvDeviceIpScanMS(deviceIpScan).Mac);

            MsDeviceIpInstall msDeviceIpInstall = new MsDeviceIpInstall { DeviceName = "Lobby", IpAddr = "192.0.2.10", Port = 4520, Password = "secret" };
            // The m_strPassword printed next is hyphenated hex of the encrypted bytes, not
            // "secret"; converting the record back yields the plain password again.
            DeviceIpInstall deviceIpInstall = MediaServerConverter.ConvertMsDeviceIpInstall(msDeviceIpInstall);
            Console.WriteLine("IP install: stored password " + deviceIpInstall.m_strPassword
                + "; back to " + MediaServerConverter.ConvertMsDeviceIpInstall(deviceIpInstall).Password);

            ScheduleInfo scheduleInfo = new ScheduleInfo { m_nTimeCycle = ScheduleInfo.TIME_CYCLE.CYCLE_HOLIDAY };
            // Type 0 uses only the whole date, which ends up as Unix seconds. Type 1 uses month,
            // week and weekday, which the tests show turning into the rule text "0521" for 5, 2,
            // 1.
            scheduleInfo.m_lstScheduleDay.Add(new ScheduleInfo.ScheduleDateInfo { m_nType = 0, m_nHolidayDate = new DateTime(2026, 12, 25, 0, 0, 0, DateTimeKind.Utc) });
            scheduleInfo.m_lstScheduleDay.Add(new ScheduleInfo.ScheduleDateInfo { m_nType = 1, m_nMonth = 5, m_nWeek = 2, m_nDayofWeek = 1 });
            // Only the first schedule whose cycle is CYCLE_HOLIDAY is read, and each of its
            // entries gives one Holiday, two here.
            foreach (Holiday holiday in MediaServerConverter.ConvertHoliday(new List<BaseConfig> { scheduleInfo }))
            {
                Console.WriteLine("Holiday: Date " + holiday.Date + ", CycleType " + holiday.CycleType + ", Rule \"" + holiday.Rule + "\"");
            }

            List<BaseObj> lstObj = new List<BaseObj>
            {
                new Recorder { Uuid = Guid.NewGuid(), Name = "Recorder 1" },
                new Camera { Uuid = Guid.NewGuid(), Name = "Door" },
                new Sensor(),
                new Relay()
            };
            // Each object goes to the array for its kind: the recorder to MsDevice, the camera to
            // MsCamera, the sensor to MsAlarmIn and the relay to MsAlarmOut. The [0] indexing
            // below needs at least one recorder and one camera in the list.
            ObjectList objectList = MediaServerConverter.ConvertObjectListMS(lstObj);
            Console.WriteLine("Object list: " + objectList.MsDevice.Length + " device (" + objectList.MsDevice[0].Name + "), "
                + objectList.MsCamera.Length + " camera (" + objectList.MsCamera[0].Name + "), "
                + objectList.MsAlarmIn.Length + " alarm in, " + objectList.MsAlarmOut.Length + " alarm out");
        }
    }
}
