/*
 * Declares the server-side message records that the converter reads and writes. Most fields are
 * uint or ulong where the client uses ushort, bool, int, enums or lists, so converting to the
 * client side can narrow values, and arrays here become lists there. ObjectList groups converted
 * objects into one array per kind.
 */
using System;

// The media server's XML messages, written from what MediaServerConverter uses.
namespace XmlLib
{
    public class AutoScan
    {
        public uint ScanWaitTime { get; set; }
        public string Mac { get; set; }
        public string Ip { get; set; }
        public string Subnet { get; set; }
        public string Gateway { get; set; }
        public string ModelName { get; set; }
        public string VendorName { get; set; }
        public string Devicename { get; set; }
        public string ModelType { get; set; }
        /// <summary>
        /// The client keeps ports as ushort, so 65536 arrives as 0 and 65537 as 1, and the original
        /// value does not come back.
        /// </summary>
        public uint Port { get; set; }
        public uint HttpPort { get; set; }
        /// <summary>
        /// The client stores this as a bool: any nonzero value counts as set, so 2 comes back as 1,
        /// while 0 stays 0.
        /// </summary>
        public uint IpInstall { get; set; }
        public uint DeviceID { get; set; }
        public uint DeviceProtocolType { get; set; }
    }

    /// <summary>
    /// The tests show that an empty input list gives four empty arrays, not null ones.
    /// </summary>
    public class ObjectList
    {
        public MsDevice[] MsDevice { get; set; }
        public MsCamera[] MsCamera { get; set; }
        public MsAlarmIn[] MsAlarmIn { get; set; }
        public MsAlarmOut[] MsAlarmOut { get; set; }
    }

    public class MsDevice
    {
        public Guid Uuid { get; set; }
        public string Name { get; set; }
    }

    public class MsCamera
    {
        public Guid Uuid { get; set; }
        public string Name { get; set; }
    }

    public class MsAlarmIn
    {
    }

    public class MsAlarmOut
    {
    }

    public class MsDeviceIpInstall
    {
        public string VendorName { get; set; }
        public string ModelName { get; set; }
        public string DeviceName { get; set; }
        public string MacAddr { get; set; }
        public string IpAddr { get; set; }
        public string SubnetAddr { get; set; }
        public string GatewayAddr { get; set; }
        public uint Port { get; set; }
        public uint HttpPort { get; set; }
        /// <summary>
        /// Plain text on this side; the client side holds it encrypted, and a null or empty stored
        /// value comes back as an empty string.
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Crosses to the client as a RES_CODE by cast, so 3 stays 3.
        /// </summary>
        public uint Res { get; set; }
    }

    public class Holiday
    {
        /// <summary>
        /// Unix seconds in the tests, such as 1798156800 for a date entry; 0 for rule-based
        /// entries.
        /// </summary>
        public ulong Date { get; set; }
        public uint CycleType { get; set; }
        public uint CycleCount { get; set; }
        public uint RangeType { get; set; }
        public ulong RangeStart { get; set; }
        public uint RangeCount { get; set; }
        public uint RangeEnd { get; set; }
        /// <summary>
        /// For rule-based entries this is the month in two digits, then the week, then the weekday,
        /// so month 5, week 2, weekday 1 give "0521"; date entries get "".
        /// </summary>
        public string Rule { get; set; }
    }

    public class MONITORING_SERVER_INFO
    {
        public uint cpu { get; set; }
        /// <summary>
        /// Signed here, while the client's m_nOccurenceTime is ulong.
        /// </summary>
        public long occurenceTime { get; set; }
        public ulong total_memory { get; set; }
        public ulong memory { get; set; }
        public ulong network_bytes_sent { get; set; }
        public ulong network_bytes_received { get; set; }
        public uint network_usage { get; set; }
        public MONITORING_APP_INFO[] MONITORING_APP_INFO { get; set; }
        public MONITORING_DISK_INFO[] MONITORING_DISK_INFO { get; set; }
        public MONITORING_CAMERA_INFO[] MONITORING_CAMERA_INFO { get; set; }
    }

    public class MONITORING_APP_INFO
    {
        public string name { get; set; }
        public uint cpu { get; set; }
        public ulong virtual_bytes { get; set; }
        public ulong working_set_private { get; set; }
    }

    public class MONITORING_DISK_INFO
    {
        public string name { get; set; }
        public ulong total_space { get; set; }
        public ulong free_space { get; set; }
        public ulong rs_used_space { get; set; }
        public ulong other_used_space { get; set; }
        public ulong avg_disk_bytes_read { get; set; }
        public ulong avg_disk_bytes_write { get; set; }
        public uint avg_disk_read_queue_length { get; set; }
        public uint avg_disk_write_queue_length { get; set; }
        public uint avg_disk_sec_read { get; set; }
        public uint avg_disk_sec_write { get; set; }
    }

    public class MONITORING_CAMERA_INFO
    {
        /// <summary>
        /// The tests show 2 giving DISK_USE_RECORD, 4 giving DISK_USE_BACKUP and 5, past the last
        /// status, giving DISK_USE_OFF.
        /// </summary>
        public uint disk_status { get; set; }
        public uint record_height { get; set; }
        public uint record_width { get; set; }
        public uint record_framerate { get; set; }
        public uint record_bitrate { get; set; }
        public uint rec_autodel_duration { get; set; }
    }
}
