/*
 * Checks MediaServerConverter with xUnit in both directions. Scan and IP-install records must
 * round-trip, with narrowing and password encryption along the way. Mixed object lists split into
 * one array per kind, status and capability words move single bits to new positions, and holiday
 * schedules become Holiday entries. Protocol and address enums map to server codes, and monitoring
 * figures are copied, scaled or defaulted. Each test builds its own input inline and compares it
 * with fixed expected values, so no test depends on another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using XmlLib;
using Xunit;

namespace ConvertLib.Tests
{
    public class MediaServerConverterTests
    {
        [Fact]
        public void AutoScanRoundTripsThroughDeviceIpScan()
        {
            AutoScan autoScan = new AutoScan
            {
                ScanWaitTime = 30, Mac = "00:09:18:AA:BB:CC", Ip = "192.0.2.10", Subnet = "255.255.255.0",
                Gateway = "192.0.2.1", ModelName = "NVR-16", VendorName = "Vendor", Devicename = "Lobby",
                ModelType = "NVR", Port = 4520, HttpPort = 80, IpInstall = 1, DeviceID = 7, DeviceProtocolType = 2
            };

            DeviceIpScan deviceIpScan = MediaServerConverter.ConvDeviceIpScanMS(autoScan);

            Assert.Equal("Lobby", deviceIpScan.m_strDeviceName);
            Assert.Equal((ushort)4520, deviceIpScan.m_nPort);
            Assert.True(deviceIpScan.m_bIpInstall);
            Assert.Equal((DEVICE_PROTOCOL_TYPE)2, deviceIpScan.m_nDeviceProtocolType);
            // Strict Assert.Equivalent compares the two objects member by member, so every
            // AutoScan value set above must survive the trip through DeviceIpScan.
            Assert.Equivalent(autoScan, MediaServerConverter.ConvDeviceIpScanMS(deviceIpScan), true);
        }

        [Fact]
        public void AutoScanNarrowsPortsAndFlags()
        {
            // These values overflow the client types. uint.MaxValue has all 32 bits set, which
            // read as an int is -1, and 65536 and 65537 keep only their low 16 bits, giving 0 and
            // 1.
            AutoScan autoScan = new AutoScan { ScanWaitTime = uint.MaxValue, Port = 65536, HttpPort = 65537, IpInstall = 2 };

            DeviceIpScan deviceIpScan = MediaServerConverter.ConvDeviceIpScanMS(autoScan);
            AutoScan back = MediaServerConverter.ConvDeviceIpScanMS(deviceIpScan);

            Assert.Equal(-1, deviceIpScan.m_nScanWaitTime);
            Assert.Equal((ushort)0, deviceIpScan.m_nPort);
            Assert.Equal((ushort)1, deviceIpScan.m_nHttpPort);
            // IpInstall 2 becomes true, so the conversion back can only yield 1.
            Assert.True(deviceIpScan.m_bIpInstall);
            Assert.Equal(uint.MaxValue, back.ScanWaitTime);
            Assert.Equal(1u, back.IpInstall);
            // A fresh DeviceIpScan has m_bIpInstall false, which converts to 0.
            Assert.Equal(0u, MediaServerConverter.ConvDeviceIpScanMS(new DeviceIpScan()).IpInstall);
        }

        [Fact]
        public void ObjectListSortsRecordersCamerasSensorsAndRelays()
        {
            Recorder first = new Recorder { Uuid = Guid.NewGuid(), Name = "Recorder 1" };
            Recorder second = new Recorder { Uuid = Guid.NewGuid(), Name = "Recorder 2" };
            Camera camera = new Camera { Uuid = Guid.NewGuid(), Name = "Door" };
            // A unit that is not a recorder matches no branch and is dropped.
            BaseUnit other = new BaseUnit { DataType = DATA_TYPE.BASE_UNIT, ChannelType = CHANNEL_TYPE.BASE_CHANNEL_CAMERA };
            // The order is mixed so the test shows that each output array keeps the input order of
            // its own kind.
            List<BaseObj> lstObj = new List<BaseObj> { first, camera, new Relay(), other, new Sensor(), second, new Relay() };

            ObjectList objectList = MediaServerConverter.ConvertObjectListMS(lstObj);

            Assert.Equal(new[] { "Recorder 1", "Recorder 2" }, objectList.MsDevice.Select(d => d.Name));
            Assert.Equal(new[] { first.Uuid, second.Uuid }, objectList.MsDevice.Select(d => d.Uuid));
            MsCamera msCamera = Assert.Single(objectList.MsCamera);
            Assert.Equal(camera.Uuid, msCamera.Uuid);
            Assert.Equal("Door", msCamera.Name);
            // The Sensor becomes the single MsAlarmIn, and each Relay becomes an MsAlarmOut, two
            // here.
            Assert.Single(objectList.MsAlarmIn);
            Assert.Equal(2, objectList.MsAlarmOut.Length);
        }

        [Fact]
        public void EmptyObjectListGivesEmptyArrays()
        {
            // Assert.Empty throws on a null collection, so these checks also prove the arrays are
            // empty rather than null.
            ObjectList objectList = MediaServerConverter.ConvertObjectListMS(new List<BaseObj>());

            Assert.Empty(objectList.MsDevice);
            Assert.Empty(objectList.MsCamera);
            Assert.Empty(objectList.MsAlarmIn);
            Assert.Empty(objectList.MsAlarmOut);
        }

        [Fact]
        public void UnitStatusBitsMoveToTheirClientPlaces()
        {
            // 0x7 gives 3.
            Assert.Equal(3ul, MediaServerConverter.ConvertUnitStatus(0x7));
            // 0x24, source bits 2 and 5, gives bits 0 and 23 (0x800001). 0x50, bits 4 and 6, gives
            // bits 1 and 24, and 0x8B, bits 0, 1, 3 and 7, gives nothing.
            Assert.Equal(0x800001ul, MediaServerConverter.ConvertCapFromUnitStatus(0x24));
            Assert.Equal((1ul << 24) | (1ul << 1), MediaServerConverter.ConvertCapFromUnitStatus(0x50));
            Assert.Equal(0ul, MediaServerConverter.ConvertCapFromUnitStatus(0x8B));
            // Bit 7 alone decides the disable flag: 0x80 sets it, and 0x7F, every lower bit, does
            // not.
            Assert.True(MediaServerConverter.ConvertDisableFromUnitStatus(0x80));
            Assert.False(MediaServerConverter.ConvertDisableFromUnitStatus(0x7F));
        }

        [Fact]
        public void CapabilityBitsMoveToTheirClientPlaces()
        {
            // 0x00004001 is source bits 0 and 14, which land on bits 2 and 55. Each word has its
            // own table, so the same source bit can land in different places in different
            // functions.
            Assert.Equal((1ul << 55) | (1ul << 2), MediaServerConverter.ConvertDeviceUnitCap(0x00004001));
            Assert.Equal(1ul << 54, MediaServerConverter.ConvertDeviceUnitCap3(0x10000000));
            // 0xF sets source bits 0 to 3, which spread to bits 36, 45, 46 and 47.
            Assert.Equal((1ul << 36) | (1ul << 45) | (1ul << 46) | (1ul << 47), MediaServerConverter.ConvertDeviceUnitCap4(0xF));
            Assert.Equal(1ul << 51, MediaServerConverter.ConvertCameraUnitCap3(0x1));
            Assert.Equal(1ul << 47, MediaServerConverter.ConvertCameraUnitCap4(0x8));
            Assert.Equal(1ul << 36, MediaServerConverter.ConvertVideoUnitCap4(0x1));
            // Unmapped source bits are dropped; the third video word maps nothing.
            Assert.Equal(0ul, MediaServerConverter.ConvertDeviceUnitCap(0x00000044));
            Assert.Equal(0ul, MediaServerConverter.ConvertVideoUnitCap3(uint.MaxValue));
        }

        [Fact]
        public void CapabilityTablesShareBit21AndDifferBetweenDeviceAndCamera()
        {
            // Source bits 9 (0x200) and 10 (0x400) both land on bit 21 in all three second-word
            // tables, so bit 21 alone cannot tell which of them was set.
            foreach (Func<uint, ulong> convert in new Func<uint, ulong>[]
                { MediaServerConverter.ConvertDeviceUnitCap2, MediaServerConverter.ConvertCameraUnitCap2, MediaServerConverter.ConvertVideoUnitCap2 })
            {
                Assert.Equal(1ul << 21, convert(0x200));
                Assert.Equal(1ul << 21, convert(0x400));
            }

            // In the first word, source bit 26 maps to bit 30 for a camera but to nothing for a
            // device, while bit 17 maps to 37 for a device only.
            Assert.Equal(1ul << 30, MediaServerConverter.ConvertCameraUnitCap(0x04000000));
            Assert.Equal(0ul, MediaServerConverter.ConvertDeviceUnitCap(0x04000000));
            Assert.Equal(1ul << 37, MediaServerConverter.ConvertDeviceUnitCap(0x00020000));
            Assert.Equal(0ul, MediaServerConverter.ConvertCameraUnitCap(0x00020000));
            // In the second word, bit 26 goes to 31 for a device, and bit 25 goes to 22 for a
            // camera only.
            Assert.Equal(1ul << 31, MediaServerConverter.ConvertDeviceUnitCap2(0x04000000));
            Assert.Equal(1ul << 22, MediaServerConverter.ConvertCameraUnitCap2(0x02000000));
            Assert.Equal(0ul, MediaServerConverter.ConvertDeviceUnitCap2(0x02000000));
        }

        [Fact]
        public void IpInstallRoundTripsWithEncryptedPassword()
        {
            MsDeviceIpInstall msDeviceIpInstall = new MsDeviceIpInstall
            {
                VendorName = "Vendor", ModelName = "NVR-16", DeviceName = "Lobby", MacAddr = "00:09:18:AA:BB:CC",
                IpAddr = "192.0.2.10", SubnetAddr = "255.255.255.0", GatewayAddr = "192.0.2.1",
                Port = 4520, HttpPort = 80, Password = "p@ss wörd", Res = 3
            };

            DeviceIpInstall deviceIpInstall = MediaServerConverter.ConvertMsDeviceIpInstall(msDeviceIpInstall);

            // The stored text must be upper-case hex pairs joined by hyphens, the
            // BitConverter.ToString form that StrongPW.GetByte reads.
            Assert.Matches("^[0-9A-F]{2}(-[0-9A-F]{2})+$", deviceIpInstall.m_strPassword);
            // It must differ from the plain UTF-8 bytes written the same way, which shows the
            // password was transformed and not just hex-encoded.
            Assert.NotEqual(BitConverter.ToString(Encoding.UTF8.GetBytes(msDeviceIpInstall.Password)), deviceIpInstall.m_strPassword);
            Assert.Equal((RES_CODE)3, deviceIpInstall.m_nResCode);
            // The round trip restores the password with its space and non-ASCII character, and Res
            // 3 comes back too.
            Assert.Equivalent(msDeviceIpInstall, MediaServerConverter.ConvertMsDeviceIpInstall(deviceIpInstall), true);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void MissingStoredPasswordComesBackEmpty(string storedPassword)
        {
            DeviceIpInstall deviceIpInstall = new DeviceIpInstall { m_strPassword = storedPassword };

            // A null and an empty stored password both come back as "", not null and not an
            // exception.
            Assert.Equal("", MediaServerConverter.ConvertMsDeviceIpInstall(deviceIpInstall).Password);
        }

        [Fact]
        public void HolidaysComeFromTheFirstHolidaySchedule()
        {
            ScheduleInfo holidays = new ScheduleInfo { m_nTimeCycle = ScheduleInfo.TIME_CYCLE.CYCLE_HOLIDAY };
            holidays.m_lstScheduleDay.Add(new ScheduleInfo.ScheduleDateInfo { m_nType = 0, m_nHolidayDate = new DateTime(2026, 12, 25, 0, 0, 0, DateTimeKind.Utc) });
            holidays.m_lstScheduleDay.Add(new ScheduleInfo.ScheduleDateInfo { m_nType = 1, m_nMonth = 5, m_nWeek = 2, m_nDayofWeek = 1 });
            // Type 7 is neither a date nor a rule entry, yet it still yields an entry, one with
            // all defaults.
            holidays.m_lstScheduleDay.Add(new ScheduleInfo.ScheduleDateInfo { m_nType = 7, m_nMonth = 1 });
            // This second holiday schedule is ignored; its entry would have made a fourth Holiday.
            ScheduleInfo later = new ScheduleInfo { m_nTimeCycle = ScheduleInfo.TIME_CYCLE.CYCLE_HOLIDAY };
            later.m_lstScheduleDay.Add(new ScheduleInfo.ScheduleDateInfo());

            List<Holiday> lstHoliday = MediaServerConverter.ConvertHoliday(new List<BaseConfig> { holidays, later });

            Assert.Equal(3, lstHoliday.Count);
            // 1798156800 is the Unix seconds of the test date at UTC midnight, used for both Date
            // and RangeStart; CycleCount 1 and RangeType 1 are set for both known types.
            Assert.Equivalent(new Holiday { Date = 1798156800, CycleType = 0, CycleCount = 1, RangeType = 1, RangeStart = 1798156800, Rule = "" }, lstHoliday[0], true);
            // Month 5, week 2 and weekday 1 become "0521": the month is padded to two digits, then
            // the week and weekday follow.
            Assert.Equivalent(new Holiday { CycleType = 5, CycleCount = 1, RangeType = 1, Rule = "0521" }, lstHoliday[1], true);
            Assert.Equivalent(new Holiday(), lstHoliday[2], true);
        }

        [Fact]
        public void NoHolidayScheduleGivesEmptyList()
        {
            // A cycle value of 1 is not CYCLE_HOLIDAY, so the schedule is skipped and the result
            // is an empty list, not null.
            ScheduleInfo weekly = new ScheduleInfo { m_nTimeCycle = (ScheduleInfo.TIME_CYCLE)1 };
            weekly.m_lstScheduleDay.Add(new ScheduleInfo.ScheduleDateInfo());

            Assert.Empty(MediaServerConverter.ConvertHoliday(new List<BaseConfig> { weekly }));
        }

        [Fact]
        public void MediaProtocolTypeConvertsBothWays()
        {
            MEDIA_PROTOCOL_TYPE[] known = { MEDIA_PROTOCOL_TYPE.MEDIA_SUNAPI, MEDIA_PROTOCOL_TYPE.MEDIA_RTSP_UDP, MEDIA_PROTOCOL_TYPE.MEDIA_RTSP_TCP, MEDIA_PROTOCOL_TYPE.MEDIA_RTSP_OVERHTTP };

            // The known members map to 0 to 3 in declaration order, and back again.
            Assert.Equal(new uint[] { 0, 1, 2, 3 }, known.Select(MediaServerConverter.ConvertMediaProtocolType));
            Assert.Equal(known, new uint[] { 0, 1, 2, 3 }.Select(MediaServerConverter.ConvertMediaProtocolType));
            // Any code past 3 gives MEDIA_UNKNOWN, but MEDIA_UNKNOWN gives 0, so it comes back as
            // MEDIA_SUNAPI.
            Assert.Equal(MEDIA_PROTOCOL_TYPE.MEDIA_UNKNOWN, MediaServerConverter.ConvertMediaProtocolType(4u));
            Assert.Equal(0u, MediaServerConverter.ConvertMediaProtocolType(MEDIA_PROTOCOL_TYPE.MEDIA_UNKNOWN));
        }

        [Fact]
        public void AddressTypeConvertsBothWays()
        {
            // Listed in server code order, which swaps HTTP push and anycast compared with the
            // enum declaration.
            CONNECT_TYPE[] known = { CONNECT_TYPE.LIVEMODE_TYPE_UNICAST, CONNECT_TYPE.LIVEMODE_TYPE_MULTICAST, CONNECT_TYPE.LIVEMODE_TYPE_BROADCAST, CONNECT_TYPE.LIVEMODE_TYPE_HTTP_PUSH, CONNECT_TYPE.LIVEMODE_TYPE_ANYCAST };

            Assert.Equal(new uint[] { 1, 2, 3, 4, 5 }, known.Select(MediaServerConverter.ConvertAddressType));
            Assert.Equal(known, new uint[] { 1, 2, 3, 4, 5 }.Select(MediaServerConverter.ConvertAddressType));
            // 0 and 6 lie on either side of the known range 1 to 5.
            Assert.Equal(CONNECT_TYPE.LIVEMODE_TYPE_UNKNOWN, MediaServerConverter.ConvertAddressType(0u));
            Assert.Equal(CONNECT_TYPE.LIVEMODE_TYPE_UNKNOWN, MediaServerConverter.ConvertAddressType(6u));
            // Unknown converts to 0, and 0 converts back to unknown, so this pair round-trips.
            Assert.Equal(0u, MediaServerConverter.ConvertAddressType(CONNECT_TYPE.LIVEMODE_TYPE_UNKNOWN));
        }

        [Fact]
        public void MonitoringInfoCarriesServerAppDiskAndCameraFigures()
        {
            MONITORING_SERVER_INFO serverInfo = new MONITORING_SERVER_INFO
            {
                cpu = 42, occurenceTime = 1798156800, total_memory = 16384, memory = 8192,
                network_bytes_sent = 100, network_bytes_received = 200, network_usage = 3,
                MONITORING_APP_INFO = new[] { new MONITORING_APP_INFO { name = "recorder", cpu = 7, virtual_bytes = 1000, working_set_private = 500 } },
                MONITORING_DISK_INFO = new[] { new MONITORING_DISK_INFO { name = "D:", total_space = 5120, free_space = 1023, rs_used_space = 2048, other_used_space = 3071, avg_disk_bytes_read = 4096, avg_disk_sec_write = 9 } },
                MONITORING_CAMERA_INFO = new[] { new MONITORING_CAMERA_INFO { disk_status = 2, record_height = 1080, record_width = 1920, record_framerate = 30, record_bitrate = 4000, rec_autodel_duration = 14 } }
            };

            MonitoringInfo monitoringInfo = MediaServerConverter.ConvertMonitoringInfo(serverInfo);

            Assert.Equal(42u, monitoringInfo.m_nCpu);
            Assert.Equal(1798156800ul, monitoringInfo.m_nOccurenceTime);
            Assert.Equal(8192ul, monitoringInfo.m_nMenory);
            Assert.Equal(200ul, monitoringInfo.m_nNetworkBytesReceived);
            MonitoringAppInfo app = Assert.Single(monitoringInfo.m_lstMonitoringAppInfo);
            Assert.Equal(("recorder", 7u, 1000ul, 500ul), (app.m_strName, app.m_nCpu, app.m_nVirtualBytes, app.m_nWorkingSetPrivate));
            MonitoringDiskInfo disk = Assert.Single(monitoringInfo.m_lstMonitoringDiskInfo);
            // Space figures are divided by 1024, dropping the remainder; the rest are copied.
            Assert.Equal((5ul, 0ul, 2ul, 2ul), (disk.m_nTotalSpace, disk.m_nFreeSpace, disk.m_nRsUseSpace, disk.m_nOtherUseSpace));
            // Disk figures other than space are copied unchanged.
            Assert.Equal((4096ul, 9u), (disk.m_nAvgDiskBytesRead, disk.m_nAvgDiskSecWrite));
            MonitoringCameraInfo camera = Assert.Single(monitoringInfo.m_lstMonitoringCameraInfo);
            // disk_status 2 maps to the third declared status.
            Assert.Equal(MONITORING_DISK_STATUS.DISK_USE_RECORD, camera.m_nDiskStatus);
            Assert.Equal((1080u, 1920u, 30u, 4000u, 14u), (camera.m_nRecordHeight, camera.m_nRecordWidth, camera.m_nRecordFramerate, camera.m_nRecordBitrate, camera.m_nRecAutodelDuration));
        }

        [Fact]
        public void MonitoringHandlesNullInputMissingArraysAndUnknownDiskStatus()
        {
            // A null server record gives null rather than an exception.
            Assert.Null(MediaServerConverter.ConvertMonitoringInfo(null));

            // Null arrays become empty lists, so callers can enumerate the result without null
            // checks.
            MonitoringInfo bare = MediaServerConverter.ConvertMonitoringInfo(new MONITORING_SERVER_INFO());
            Assert.Empty(bare.m_lstMonitoringAppInfo);
            Assert.Empty(bare.m_lstMonitoringDiskInfo);
            Assert.Empty(bare.m_lstMonitoringCameraInfo);

            MONITORING_SERVER_INFO serverInfo = new MONITORING_SERVER_INFO
            {
                MONITORING_CAMERA_INFO = new[] { new MONITORING_CAMERA_INFO { disk_status = 4 }, new MONITORING_CAMERA_INFO { disk_status = 5 } }
            };
            // 4 is the last declared status, and 5 lies past it and falls back to DISK_USE_OFF.
            Assert.Equal(new[] { MONITORING_DISK_STATUS.DISK_USE_BACKUP, MONITORING_DISK_STATUS.DISK_USE_OFF },
                MediaServerConverter.ConvertMonitoringInfo(serverInfo).m_lstMonitoringCameraInfo.Select(c => c.m_nDiskStatus));
        }
    }
}
