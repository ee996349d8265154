/*
 * Holds the client-side enums and records that the converter fills from server messages: media
 * protocol and connection kinds, disk states, and server, app, disk and camera monitoring figures.
 * StrongPW turns a password into AES cipher bytes and back, and reads hyphenated hex text into
 * bytes, the form in which the IP-install conversion stores passwords.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

// The client's common model, written from what MediaServerConverter uses.
namespace CommonLib
{
    public enum DEVICE_PROTOCOL_TYPE
    {
    }

    public enum RES_CODE
    {
    }

    /// <summary>
    /// The tests map server codes 0 to 3 onto the first four members in order. Any other code gives
    /// MEDIA_UNKNOWN, which converts back to 0, the same code as MEDIA_SUNAPI.
    /// </summary>
    public enum MEDIA_PROTOCOL_TYPE
    {
        MEDIA_SUNAPI,
        MEDIA_RTSP_UDP,
        MEDIA_RTSP_TCP,
        MEDIA_RTSP_OVERHTTP,
        MEDIA_UNKNOWN
    }

    /// <summary>
    /// Server codes do not follow declaration order: unicast is 1, multicast 2, broadcast 3, HTTP
    /// push 4 and anycast 5. A code of 0 or above 5 gives LIVEMODE_TYPE_UNKNOWN, which converts
    /// back to 0.
    /// </summary>
    public enum CONNECT_TYPE
    {
        LIVEMODE_TYPE_UNICAST,
        LIVEMODE_TYPE_MULTICAST,
        LIVEMODE_TYPE_BROADCAST,
        LIVEMODE_TYPE_ANYCAST,
        LIVEMODE_TYPE_HTTP_PUSH,
        LIVEMODE_TYPE_UNKNOWN
    }

    /// <summary>
    /// Server disk_status 2 gives DISK_USE_RECORD and 4 gives DISK_USE_BACKUP, matching declaration
    /// positions; 5 gives DISK_USE_OFF in the tests.
    /// </summary>
    public enum MONITORING_DISK_STATUS
    {
        DISK_USE_OFF,
        DISK_USE_READY,
        DISK_USE_RECORD,
        DISK_USE_FAIL,
        DISK_USE_BACKUP
    }

    /// <summary>
    /// Filled from MONITORING_SERVER_INFO; the three lists start empty and stay empty when the
    /// server arrays are null.
    /// </summary>
    public class MonitoringInfo
    {
        public uint m_nCpu;
        public ulong m_nOccurenceTime;
        public ulong m_nTotalMenory;
        public ulong m_nMenory;
        public ulong m_nNetworkBytesSent;
        public ulong m_nNetworkBytesReceived;
        public uint m_nNetworkUsage;
        public List<MonitoringAppInfo> m_lstMonitoringAppInfo = new List<MonitoringAppInfo>();
        public List<MonitoringDiskInfo> m_lstMonitoringDiskInfo = new List<MonitoringDiskInfo>();
        public List<MonitoringCameraInfo> m_lstMonitoringCameraInfo = new List<MonitoringCameraInfo>();
    }

    public class MonitoringAppInfo
    {
        public string m_strName;
        public uint m_nCpu;
        public ulong m_nVirtualBytes;
        public ulong m_nWorkingSetPrivate;
    }

    public class MonitoringDiskInfo
    {
        public string m_strName;
        /// <summary>
        /// Stored in units 1024 times larger than the server's, rounded down, so a server value of
        /// 3071 becomes 2 and 1023 becomes 0.
        /// </summary>
        public ulong m_nTotalSpace;
        public ulong m_nFreeSpace;
        public ulong m_nRsUseSpace;
        public ulong m_nOtherUseSpace;
        public ulong m_nAvgDiskBytesRead;
        public ulong m_nAvgDiskBytesWrite;
        public uint m_nAvgDiskReadQueueLength;
        public uint m_nAvgDiskWriteQueueLength;
        public uint m_nAvgDiskSecRead;
        public uint m_nAvgDiskSecWrite;
    }

    public class MonitoringCameraInfo
    {
        public Guid Uuid;
        public MONITORING_DISK_STATUS m_nDiskStatus;
        public uint m_nRecordHeight;
        public uint m_nRecordWidth;
        public uint m_nRecordFramerate;
        public uint m_nRecordBitrate;
        public uint m_nRecAutodelDuration;
    }

    // Encrypts a device password with AES (CBC, PKCS7) under the key and IV held here.
    public class StrongPW
    {
        /// <summary>
        /// 32 bytes, so Aes runs with a 256-bit key; the 16-byte IV matches the AES block size, and
        /// both arrays are reused by every call.
        /// </summary>
        private static readonly byte[] m_key =
        {
            0x05, 0xff, 0xdd, 0x51, 0xd9, 0x5b, 0x75, 0xac, 0xa5, 0x21, 0x56, 0x1C, 0x2a, 0x8f, 0x59, 0x7e,
            0xe4, 0xee, 0x39, 0xf2, 0xed, 0x4B, 0x81, 0x9C, 0x73, 0x57, 0xff, 0xB9, 0x0C, 0x64, 0x66, 0x5e
        };

        private static readonly byte[] m_iv =
        {
            0x92, 0xe4, 0xd6, 0x75, 0x82, 0x21, 0xe5, 0x62, 0x4a, 0x04, 0x90, 0xba, 0x60, 0xdf, 0x90, 0xce
        };

        /// <summary>
        /// EncryptCbc pads with PKCS7 by default, so n UTF-8 bytes grow to the next multiple of 16
        /// above n: 10 bytes give 16 and 16 bytes give 32. A null password makes Encoding.GetBytes
        /// throw.
        /// </summary>
        public byte[] EncryptPW(string password)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = m_key;
                return aes.EncryptCbc(Encoding.UTF8.GetBytes(password), m_iv);
            }
        }

        /// <summary>
        /// Undoes EncryptPW with the same key and IV. Input that is not whole 16-byte blocks, or
        /// whose padding does not check out, throws CryptographicException.
        /// </summary>
        public string DecryptPW(byte[] cipherText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = m_key;
                return Encoding.UTF8.GetString(aes.DecryptCbc(cipherText, m_iv));
            }
        }

        // Reads the text that BitConverter.ToString writes ("1A-2B-...") back into its bytes.
        public byte[] GetByte(string text)
        {
            // Removing the hyphens leaves plain hex pairs, so "1A-2B" becomes "1A2B" and then the
            // bytes 0x1A and 0x2B. An odd length or a non-hex character makes FromHexString throw
            // FormatException.
            return Convert.FromHexString(text.Replace("-", ""));
        }
    }

    public class CommUtil
    {
        // Seconds since 1970-01-01 00:00 UTC; a DateTime of kind Utc counts as is, any other kind
        // as local time.
        public static long ConvertDateTimeToTimeT(DateTime dateTime)
        {
            // Times before 1970 give a negative result.
            return new DateTimeOffset(dateTime).ToUnixTimeSeconds();
        }
    }
}
