// The client's device control records, written from what MediaServerConverter uses.
namespace CommonLib.Control
{
    /// <summary>
    /// Narrower than the server's AutoScan: ports are ushort, the install flag is bool and the wait
    /// time is int. Converting keeps only the low bits, so port 65536 becomes 0 and a wait time of
    /// uint.MaxValue becomes -1.
    /// </summary>
    public class DeviceIpScan
    {
        public int m_nScanWaitTime;
        public string m_strMACAddress;
        public string m_strIPAddress;
        public string m_strSubnetMask;
        public string m_strGateway;
        public string m_strModelName;
        public string m_strVendorName;
        public string m_strDeviceName;
        public string m_strModelType;
        public ushort m_nPort;
        public ushort m_nHttpPort;
        public bool m_bIpInstall;
        public uint m_nDeviceID;
        public DEVICE_PROTOCOL_TYPE m_nDeviceProtocolType;
    }

    public class DeviceIpInstall
    {
        public string m_strVendorName;
        public string m_strModelName;
        public string m_strDeviceName;
        public string m_strMACAddress;
        public string m_strIPAddress;
        public string m_strSubnetMask;
        public string m_strGateway;
        /// <summary>
        /// The converter fills this with AES cipher bytes written as hyphenated hex, not with the
        /// plain password.
        /// </summary>
        public string m_strPassword;
        public ushort m_nPort;
        public ushort m_nHttpPort;
        public RES_CODE m_nResCode;
    }
}
