/*
 * Models the client's objects and settings. Every object carries a DATA_TYPE, an id and a name,
 * and each concrete unit fixes its DATA_TYPE and CHANNEL_TYPE in its constructor, so the converter
 * can sort a mixed list by those two values. ScheduleInfo holds a cycle kind and a list of dated
 * entries that the holiday conversion reads.
 */
using System;
using System.Collections.Generic;

// The client's channel and configuration classes, written from what MediaServerConverter uses.
namespace CommonLib.Channels
{
    public enum DATA_TYPE
    {
        BASE_UNIT,
        BASE_CHANNEL
    }

    public enum CHANNEL_TYPE
    {
        DEVICE_CHANNEL_RECORDER,
        BASE_CHANNEL_CAMERA,
        BASE_CHANNEL_SENSOR,
        BASE_CHANNEL_RELAY
    }

    public class BaseObj
    {
        public DATA_TYPE DataType { get; set; }
        public Guid Uuid { get; set; }
        public string Name { get; set; }
    }

    public class BaseUnit : BaseObj
    {
        public CHANNEL_TYPE ChannelType { get; set; }
    }

    public class Recorder : BaseUnit
    {
        /// <summary>
        /// Recorder is the only unit here that is a BASE_UNIT. The tests show that a BaseUnit with
        /// BASE_UNIT and a camera channel type is dropped by the object-list conversion, so both
        /// values decide the sorting.
        /// </summary>
        public Recorder()
        {
            DataType = DATA_TYPE.BASE_UNIT;
            ChannelType = CHANNEL_TYPE.DEVICE_CHANNEL_RECORDER;
        }
    }

    public class Camera : BaseUnit
    {
        public Camera()
        {
            DataType = DATA_TYPE.BASE_CHANNEL;
            ChannelType = CHANNEL_TYPE.BASE_CHANNEL_CAMERA;
        }
    }

    public class Sensor : BaseUnit
    {
        public Sensor()
        {
            DataType = DATA_TYPE.BASE_CHANNEL;
            ChannelType = CHANNEL_TYPE.BASE_CHANNEL_SENSOR;
        }
    }

    public class Relay : BaseUnit
    {
        public Relay()
        {
            DataType = DATA_TYPE.BASE_CHANNEL;
            ChannelType = CHANNEL_TYPE.BASE_CHANNEL_RELAY;
        }
    }

    public class BaseConfig
    {
    }

    public class ScheduleInfo : BaseConfig
    {
        public enum TIME_CYCLE
        {
            CYCLE_HOLIDAY
        }

        public class ScheduleDateInfo
        {
            /// <summary>
            /// Picks which fields count: 0 uses m_nHolidayDate and 1 uses m_nMonth, m_nWeek and
            /// m_nDayofWeek; the tests show type 7 giving an all-default Holiday.
            /// </summary>
            public uint m_nType;
            public DateTime m_nHolidayDate;
            public int m_nMonth;
            public int m_nWeek;
            public int m_nDayofWeek;
        }

        public TIME_CYCLE m_nTimeCycle;
        public List<ScheduleDateInfo> m_lstScheduleDay = new List<ScheduleDateInfo>();
    }
}
