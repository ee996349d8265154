/*
 * Translates between media-server XML types and CommonLib types. Every method is a static,
 * stateless mapping, so the partial class shares no fields and needs no call order. Scan results
 * and IP-install records are copied field by field in both directions, with the install password
 * passed through StrongPW on the way in and on the way out. Packed xns status and capability words
 * are spread into 64-bit flag values, and protocol and address codes are mapped both ways. A
 * holiday schedule becomes a list of Holiday entries, and server monitoring data is copied into a
 * MonitoringInfo with disk sizes scaled down.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using XmlLib;
using CommonLib.Channels;
using CommonLib.Control;

namespace ConvertLib
{
    //MediaServer 컨버터.
    public partial class MediaServerConverter
    {
        #region 모델명 AutoScan <-> DeviceIpScan 컨버트

        //MediaServer Xml AutoScan <-> SunapiAgent DeviceIpScan으로 컨버트.
        public static DeviceIpScan ConvDeviceIpScanMS(AutoScan autoScan)
        {
            // Copies each AutoScan field into a new DeviceIpScan; the input must not be null,
            // because the first field read would throw.
            DeviceIpScan deviceIpScan = new DeviceIpScan();

            deviceIpScan.m_nScanWaitTime = (int)autoScan.ScanWaitTime;
            deviceIpScan.m_strMACAddress = autoScan.Mac;
            deviceIpScan.m_strIPAddress = autoScan.Ip;
            deviceIpScan.m_strSubnetMask = autoScan.Subnet;
            deviceIpScan.m_strGateway = autoScan.Gateway;
            deviceIpScan.m_strModelName = autoScan.ModelName;
            deviceIpScan.m_strVendorName = autoScan.VendorName;
            deviceIpScan.m_strDeviceName = autoScan.Devicename;
            deviceIpScan.m_strModelType = autoScan.ModelType;
            // In the default unchecked context the UInt16 casts keep only the low 16 bits, so a
            // port value of 65616 would arrive as 80.
            deviceIpScan.m_nPort = (System.UInt16)autoScan.Port;
            deviceIpScan.m_nHttpPort = (System.UInt16)autoScan.HttpPort;
            // Any nonzero IpInstall counts as true, so a source value of 2 becomes true and comes
            // back as 1 from the reverse overload.
            deviceIpScan.m_bIpInstall = autoScan.IpInstall == 0 ? false : true;
            deviceIpScan.m_nDeviceID = autoScan.DeviceID;
            // The enum cast does not check the number, so a code with no named member is kept as
            // that raw value.
            deviceIpScan.m_nDeviceProtocolType = (DEVICE_PROTOCOL_TYPE)autoScan.DeviceProtocolType;
            return deviceIpScan;
        }

        /// <summary>
        /// Reverse of the overload above, building a new AutoScan from a DeviceIpScan; the two
        /// overloads share a name and are chosen by argument type.
        /// </summary>
        public static AutoScan ConvDeviceIpScanMS(DeviceIpScan deviceIpScan)
        {
            AutoScan autoscan = new AutoScan();
            // In an unchecked context a negative wait time becomes a large unsigned number through
            // this cast, e.g. -1 becomes 4294967295.
            autoscan.ScanWaitTime = (uint)deviceIpScan.m_nScanWaitTime;
            autoscan.Mac = deviceIpScan.m_strMACAddress;
            autoscan.Ip = deviceIpScan.m_strIPAddress;
            autoscan.Subnet = deviceIpScan.m_strSubnetMask;
            autoscan.Gateway = deviceIpScan.m_strGateway;
            autoscan.ModelName = deviceIpScan.m_strModelName;
            autoscan.VendorName = deviceIpScan.m_strVendorName;
            autoscan.Devicename = deviceIpScan.m_strDeviceName;
            autoscan.ModelType = deviceIpScan.m_strModelType;
            autoscan.Port = deviceIpScan.m_nPort;
            autoscan.HttpPort = deviceIpScan.m_nHttpPort;
            // Writes exactly 0 or 1, so the round trip through ConvDeviceIpScanMS normalises any
            // nonzero flag to 1.
            autoscan.IpInstall = deviceIpScan.m_bIpInstall == false ? (uint)0 : (uint)1;
            autoscan.DeviceID = deviceIpScan.m_nDeviceID;
            autoscan.DeviceProtocolType = (uint)deviceIpScan.m_nDeviceProtocolType;

            return autoscan;
        }

        #endregion


        #region 컨버트 : CommonLib 
        public static MsAlarmIn ConvertAlarmInMS(Sensor sensor)
        {
            return new MsAlarmIn();
        }

        public static MsAlarmOut ConvertAlamOutMS(Relay relay)
        {
            return new MsAlarmOut();
        }

        /// <summary>
        /// Sorts a mixed list into per-kind arrays of an ObjectList: recorders go to MsDevice,
        /// cameras to MsCamera, sensors to MsAlarmIn and relays to MsAlarmOut, each through its own
        /// converter and in list order. Items that match none of the four tests are dropped.
        /// </summary>
        public static ObjectList ConvertObjectListMS(List<BaseObj> lstObj)
        {

            ObjectList objectList = new ObjectList();
            List<MsDevice> lstMsDevice = new List<MsDevice>();
            List<MsCamera> lstMsCamera = new List<MsCamera>();
            List<MsAlarmIn> lstMsAlarmIn = new List<MsAlarmIn>();
            List<MsAlarmOut> lstMsAlarmOut = new List<MsAlarmOut>();

            for (int i = 0; i < lstObj.Count; i++)
            {
                // Because && short-circuits, the as-cast and the ChannelType read happen only for
                // items of the tested DataType; those items must be BaseUnit instances, or the
                // null from the cast throws here.
                if (lstObj[i].DataType == DATA_TYPE.BASE_UNIT &&
                    (lstObj[i] as BaseUnit).ChannelType == CHANNEL_TYPE.DEVICE_CHANNEL_RECORDER)
                {
                    lstMsDevice.Add(ConvertDeviceMS(lstObj[i] as Recorder));
                }

                if (lstObj[i].DataType == DATA_TYPE.BASE_CHANNEL &&
                    (lstObj[i] as BaseUnit).ChannelType == CHANNEL_TYPE.BASE_CHANNEL_CAMERA)
                {
                    lstMsCamera.Add(ConvertCameraMS(lstObj[i] as Camera));
                }

                if (lstObj[i].DataType == DATA_TYPE.BASE_CHANNEL &&
                    (lstObj[i] as BaseUnit).ChannelType == CHANNEL_TYPE.BASE_CHANNEL_SENSOR)
                {
                    lstMsAlarmIn.Add(ConvertAlarmInMS(lstObj[i] as Sensor));
                }

                if (lstObj[i].DataType == DATA_TYPE.BASE_CHANNEL &&
                    (lstObj[i] as BaseUnit).ChannelType == CHANNEL_TYPE.BASE_CHANNEL_RELAY)
                {
                    lstMsAlarmOut.Add(ConvertAlamOutMS(lstObj[i] as Relay));
                }
            }

            // Arrays are assigned even when a list is empty, so readers of the ObjectList get
            // zero-length arrays rather than null.
            objectList.MsDevice = lstMsDevice.ToArray();
            objectList.MsCamera = lstMsCamera.ToArray();
            objectList.MsAlarmIn = lstMsAlarmIn.ToArray();
            objectList.MsAlarmOut = lstMsAlarmOut.ToArray();

            return objectList;
        }
        #endregion


        #region Convert Xns
        #region Xns Bit
        /// <summary>
        /// Unit Status Value Convert
        /// </summary>
        public static ulong ConvertUnitStatus(uint xnsStatus)
        {
            // Passes only bits 0 and 1 of the xns word through to the same positions and drops the
            // rest, e.g. 0x83 gives 3; bit 7, read by ConvertDisableFromUnitStatus, is not
            // carried. Each line tests one source mask and contributes one target bit, and the
            // trailing 0 ends the | chain, so lines can be added or reordered.
            return
                (((xnsStatus & 0x00000001) != 0) ? (ulong)1 : 0) |
                (((xnsStatus & 0x00000002) != 0) ? (ulong)2 : 0) |
                0;
        }

        public static ulong ConvertCapFromUnitStatus(uint xnsStatus)
        {
            // Reads other bits of the same status word and places them as capability flags: 0x04
            // to bit 23, 0x10 to bit 24, 0x20 to bit 0 and 0x40 to bit 1. For example, 0x24 gives
            // (1<<23)|1 = 0x800001. These targets overlap none of the positions used by the four
            // ConvertDeviceUnitCap methods or the four ConvertCameraUnitCap methods, so the
            // results can be joined with | without losing bits.
            return
                (((xnsStatus & 0x00000004) != 0) ? (ulong)1 << 23 : 0) |
                (((xnsStatus & 0x00000010) != 0) ? (ulong)1 << 24 : 0) |
                (((xnsStatus & 0x00000020) != 0) ? (ulong)1 << 0 : 0) |
                (((xnsStatus & 0x00000040) != 0) ? (ulong)1 << 1 : 0) |
                0;
        }

        public static bool ConvertDisableFromUnitStatus(uint xnsStatus)
        {
            // Shift binds tighter than &, so this reads bit 7 alone: 0x80 gives true and 0x7F
            // gives false.
            return ((xnsStatus) >> 7 & 0x00000001) != 0;
        }

        /// <summary>
        /// Device Unit Capability Value Convert
        /// </summary>
        public static ulong ConvertDeviceUnitCap(uint xnsCap)
        {
            // Each source bit of the first capability word moves to a fixed position in the 64-bit
            // result, and the targets are not in source order: 0x80 goes to bit 48, 0x200 to 49
            // and 0x100 to 50. For example, 0x3 gives bits 2 and 3, i.e. 0xC. The (ulong) cast
            // must come before the shift, because an int 1 << 55 would shift by only 55 mod 32 =
            // 23 and land on the wrong bit.
            return
                (((xnsCap & 0x00000001) != 0) ? (ulong)1 << 2 : 0) |
                (((xnsCap & 0x00000002) != 0) ? (ulong)1 << 3 : 0) |
                (((xnsCap & 0x00004000) != 0) ? (ulong)1 << 55 : 0) |
                (((xnsCap & 0x40000000) != 0) ? (ulong)1 << 12 : 0) |
                (((xnsCap & 0x00200000) != 0) ? (ulong)1 << 10 : 0) |
                (((xnsCap & 0x00001000) != 0) ? (ulong)1 << 4 : 0) |
                (((xnsCap & 0x00000008) != 0) ? (ulong)1 << 5 : 0) |
                (((xnsCap & 0x00000010) != 0) ? (ulong)1 << 6 : 0) |
                (((xnsCap & 0x00000020) != 0) ? (ulong)1 << 7 : 0) |
                (((xnsCap & 0x00000080) != 0) ? (ulong)1 << 48 : 0) |
                (((xnsCap & 0x00000100) != 0) ? (ulong)1 << 50 : 0) |
                (((xnsCap & 0x00000200) != 0) ? (ulong)1 << 49 : 0) |
                (((xnsCap & 0x00000400) != 0) ? (ulong)1 << 38 : 0) |
                (((xnsCap & 0x00008000) != 0) ? (ulong)1 << 20 : 0) |
                (((xnsCap & 0x00010000) != 0) ? (ulong)1 << 28 : 0) |
                (((xnsCap & 0x00020000) != 0) ? (ulong)1 << 37 : 0) |
                (((xnsCap & 0x00040000) != 0) ? (ulong)1 << 19 : 0) |
                (((xnsCap & 0x08000000) != 0) ? (ulong)1 << 39 : 0) |
                (((xnsCap & 0x80000000) != 0) ? (ulong)1 << 15 : 0) |
                0;
        }

        public static ulong ConvertDeviceUnitCap2(uint xnsCap)
        {
            // Either 0x200 or 0x400 sets bit 21, so the result alone cannot tell which of the two
            // was set; ConvertCameraUnitCap2 and ConvertVideoUnitCap2 pair the same two bits.
            return
                (((xnsCap & 0x00000040) != 0) ? (ulong)1 << 53 : 0) |
                (((xnsCap & 0x00001000) != 0) ? (ulong)1 << 34 : 0) |
                (((xnsCap & 0x00002000) != 0) ? (ulong)1 << 29 : 0) |
                (((xnsCap & 0x00000200) != 0) ? (ulong)1 << 21 : 0) |
                (((xnsCap & 0x00000400) != 0) ? (ulong)1 << 21 : 0) |
                (((xnsCap & 0x08000000) != 0) ? (ulong)1 << 27 : 0) |
                (((xnsCap & 0x00800000) != 0) ? (ulong)1 << 35 : 0) |
                (((xnsCap & 0x00100000) != 0) ? (ulong)1 << 9 : 0) |
                (((xnsCap & 0x10000000) != 0) ? (ulong)1 << 52 : 0) |
                (((xnsCap & 0x04000000) != 0) ? (ulong)1 << 31 : 0) |
                0;
        }

        public static ulong ConvertDeviceUnitCap3(uint xnsCap)
        {
            // Only five source bits are read and the rest of the third word is ignored; e.g. 0x1
            // gives 0 here, while ConvertCameraUnitCap3 maps it to bit 51.
            return
                (((xnsCap & 0x00000100) != 0) ? (ulong)1 << 33 : 0) |
                (((xnsCap & 0x00000400) != 0) ? (ulong)1 << 13 : 0) |
                (((xnsCap & 0x00008000) != 0) ? (ulong)1 << 14 : 0) |
                (((xnsCap & 0x00800000) != 0) ? (ulong)1 << 32 : 0) |
                (((xnsCap & 0x10000000) != 0) ? (ulong)1 << 54 : 0) |
                0;
        }

        public static ulong ConvertDeviceUnitCap4(uint xnsCap)
        {
            // Moves the low four bits of the fourth word to bits 36, 45, 46 and 47.
            // ConvertCameraUnitCap4 and ConvertVideoUnitCap4 use the same table, so 0x5 gives
            // (1<<36)|(1<<46) from any of the three.
            return
                (((xnsCap & 0x00000001) != 0) ? (ulong)1 << 36 : 0) |
                (((xnsCap & 0x00000002) != 0) ? (ulong)1 << 45 : 0) |
                (((xnsCap & 0x00000004) != 0) ? (ulong)1 << 46 : 0) |
                (((xnsCap & 0x00000008) != 0) ? (ulong)1 << 47 : 0) |
                0;
        }

        public static ulong ConvertCameraUnitCap(uint xnsCap)
        {
            // Uses the same source-to-target table as ConvertDeviceUnitCap, except that 0x20000 is
            // not read and 0x04000000 is added, mapped to bit 30.
            return
                (((xnsCap & 0x00000001) != 0) ? (ulong)1 << 2 : 0) |
                (((xnsCap & 0x00000002) != 0) ? (ulong)1 << 3 : 0) |
                (((xnsCap & 0x00004000) != 0) ? (ulong)1 << 55 : 0) |
                (((xnsCap & 0x40000000) != 0) ? (ulong)1 << 12 : 0) |
                (((xnsCap & 0x00200000) != 0) ? (ulong)1 << 10 : 0) |
                (((xnsCap & 0x00001000) != 0) ? (ulong)1 << 4 : 0) |
                (((xnsCap & 0x00000008) != 0) ? (ulong)1 << 5 : 0) |
                (((xnsCap & 0x00000010) != 0) ? (ulong)1 << 6 : 0) |
                (((xnsCap & 0x00000020) != 0) ? (ulong)1 << 7 : 0) |
                (((xnsCap & 0x00000080) != 0) ? (ulong)1 << 48 : 0) |
                (((xnsCap & 0x00000100) != 0) ? (ulong)1 << 50 : 0) |
                (((xnsCap & 0x00000200) != 0) ? (ulong)1 << 49 : 0) |
                (((xnsCap & 0x00000400) != 0) ? (ulong)1 << 38 : 0) |
                (((xnsCap & 0x00008000) != 0) ? (ulong)1 << 20 : 0) |
                (((xnsCap & 0x00010000) != 0) ? (ulong)1 << 28 : 0) |
                (((xnsCap & 0x08000000) != 0) ? (ulong)1 << 39 : 0) |
                (((xnsCap & 0x00040000) != 0) ? (ulong)1 << 19 : 0) |
                (((xnsCap & 0x80000000) != 0) ? (ulong)1 << 15 : 0) |
                (((xnsCap & 0x04000000) != 0) ? (ulong)1 << 30 : 0) |
                0;
        }

        public static ulong ConvertCameraUnitCap2(uint xnsCap)
        {
            // Shares the 0x40, 0x1000, 0x2000, 0x100000, 0x08000000, 0x200/0x400 and 0x800000
            // entries with ConvertDeviceUnitCap2. It has no entries for 0x10000000 and 0x04000000,
            // and instead maps 0x02000000 to bit 22 and 0x20000 to bit 25.
            return
                (((xnsCap & 0x00000040) != 0) ? (ulong)1 << 53 : 0) |
                (((xnsCap & 0x00001000) != 0) ? (ulong)1 << 34 : 0) |
                (((xnsCap & 0x00002000) != 0) ? (ulong)1 << 29 : 0) |
                (((xnsCap & 0x00100000) != 0) ? (ulong)1 << 9 : 0) |
                (((xnsCap & 0x08000000) != 0) ? (ulong)1 << 27 : 0) |
                (((xnsCap & 0x00000200) != 0) ? (ulong)1 << 21 : 0) |
                (((xnsCap & 0x00000400) != 0) ? (ulong)1 << 21 : 0) |
                (((xnsCap & 0x00800000) != 0) ? (ulong)1 << 35 : 0) |
                (((xnsCap & 0x02000000) != 0) ? (ulong)1 << 22 : 0) |
                (((xnsCap & 0x00020000) != 0) ? (ulong)1 << 25 : 0) |
                0;
        }

        public static ulong ConvertCameraUnitCap3(uint xnsCap)
        {
            // Besides the entries shared with ConvertDeviceUnitCap3, maps the consecutive source
            // bits 0x40000 through 0x200000 to the consecutive targets 41 through 44, and 0x1 to
            // bit 51.
            return
                (((xnsCap & 0x00000100) != 0) ? (ulong)1 << 33 : 0) |
                (((xnsCap & 0x00000400) != 0) ? (ulong)1 << 13 : 0) |
                (((xnsCap & 0x00008000) != 0) ? (ulong)1 << 14 : 0) |
                (((xnsCap & 0x00040000) != 0) ? (ulong)1 << 41 : 0) |
                (((xnsCap & 0x00080000) != 0) ? (ulong)1 << 42 : 0) |
                (((xnsCap & 0x00100000) != 0) ? (ulong)1 << 43 : 0) |
                (((xnsCap & 0x00200000) != 0) ? (ulong)1 << 44 : 0) |
                (((xnsCap & 0x00800000) != 0) ? (ulong)1 << 32 : 0) |
                (((xnsCap & 0x00000001) != 0) ? (ulong)1 << 51 : 0) |
                0;
        }

        public static ulong ConvertCameraUnitCap4(uint xnsCap)
        {
            return
                (((xnsCap & 0x00000001) != 0) ? (ulong)1 << 36 : 0) |
                (((xnsCap & 0x00000002) != 0) ? (ulong)1 << 45 : 0) |
                (((xnsCap & 0x00000004) != 0) ? (ulong)1 << 46 : 0) |
                (((xnsCap & 0x00000008) != 0) ? (ulong)1 << 47 : 0) |
                0;
        }

        public static ulong ConvertVideoUnitCap2(uint xnsCap)
        {
            // Reads only three source bits, two of which land on bit 21 as in the device and
            // camera second-word methods; e.g. 0x02000400 gives (1<<22)|(1<<21).
            return
                (((xnsCap & 0x00000200) != 0) ? (ulong)1 << 21 : 0) |
                (((xnsCap & 0x00000400) != 0) ? (ulong)1 << 21 : 0) |
                (((xnsCap & 0x02000000) != 0) ? (ulong)1 << 22 : 0) |
                0;
        }

        public static ulong ConvertVideoUnitCap3(uint xnsCap)
        {
            return
                0;
        }

        public static ulong ConvertVideoUnitCap4(uint xnsCap)
        {
            return
                (((xnsCap & 0x00000001) != 0) ? (ulong)1 << 36 : 0) |
                (((xnsCap & 0x00000002) != 0) ? (ulong)1 << 45 : 0) |
                (((xnsCap & 0x00000004) != 0) ? (ulong)1 << 46 : 0) |
                (((xnsCap & 0x00000008) != 0) ? (ulong)1 << 47 : 0) |
                0;
        }
        #endregion


        /// <summary>
        /// MsDeviceIpInstall을 CommonLib DeviceIpInstall로 변환
        /// </summary>
        public static DeviceIpInstall ConvertMsDeviceIpInstall(MsDeviceIpInstall msDeviceIpInstall)
        {
            // Copies the install record field by field; the input must not be null.
            DeviceIpInstall deviceIpInstall = new DeviceIpInstall();

            deviceIpInstall.m_strVendorName = msDeviceIpInstall.VendorName;
            deviceIpInstall.m_strModelName = msDeviceIpInstall.ModelName;
            deviceIpInstall.m_strDeviceName = msDeviceIpInstall.DeviceName;
            deviceIpInstall.m_strMACAddress = msDeviceIpInstall.MacAddr;
            deviceIpInstall.m_strIPAddress = msDeviceIpInstall.IpAddr;
            deviceIpInstall.m_strSubnetMask = msDeviceIpInstall.SubnetAddr;
            deviceIpInstall.m_strGateway = msDeviceIpInstall.GatewayAddr;
            // The same 16-bit truncation as in the scan conversion applies to both ports.
            deviceIpInstall.m_nPort = (ushort)msDeviceIpInstall.Port;
            deviceIpInstall.m_nHttpPort = (ushort)msDeviceIpInstall.HttpPort;

            // The plain password is encrypted and stored as BitConverter hex text: two uppercase
            // hex digits per byte, joined by dashes, so bytes 0x0A and 0xFF become "0A-FF". The
            // reverse overload passes this text to GetByte and then to DecryptPW.
            StrongPW sPw = new StrongPW();
            byte[] cipherText = sPw.EncryptPW(msDeviceIpInstall.Password);
            deviceIpInstall.m_strPassword = BitConverter.ToString(cipherText);

            // Res is cast straight into RES_CODE with no range check.
            deviceIpInstall.m_nResCode = (RES_CODE)msDeviceIpInstall.Res;

            return deviceIpInstall;
        }

        /// <summary>
        /// CommonLib DeviceIpInstall을 MsDeviceIpInstall로 변환
        /// </summary>
        public static MsDeviceIpInstall ConvertMsDeviceIpInstall(DeviceIpInstall deviceIpInstall)
        {
            // Reverse of the overload above, copying the same fields back and turning the stored
            // password text into plain text.
            MsDeviceIpInstall msDeviceIpInstall = new MsDeviceIpInstall();

            msDeviceIpInstall.VendorName = deviceIpInstall.m_strVendorName;
            msDeviceIpInstall.ModelName = deviceIpInstall.m_strModelName;
            msDeviceIpInstall.DeviceName = deviceIpInstall.m_strDeviceName;
            msDeviceIpInstall.MacAddr = deviceIpInstall.m_strMACAddress;
            msDeviceIpInstall.IpAddr = deviceIpInstall.m_strIPAddress;
            msDeviceIpInstall.SubnetAddr = deviceIpInstall.m_strSubnetMask;
            msDeviceIpInstall.GatewayAddr = deviceIpInstall.m_strGateway;
            msDeviceIpInstall.Port = deviceIpInstall.m_nPort;
            msDeviceIpInstall.HttpPort = deviceIpInstall.m_nHttpPort;

            StrongPW sPw = new StrongPW();
            // Starting from an empty password means a null or empty stored value yields "" and
            // DecryptPW is not called.
            msDeviceIpInstall.Password = "";
            if (deviceIpInstall.m_strPassword != null && deviceIpInstall.m_strPassword != "")
            {
                msDeviceIpInstall.Password = sPw.DecryptPW(sPw.GetByte(deviceIpInstall.m_strPassword));
            }

            msDeviceIpInstall.Res = (uint)deviceIpInstall.m_nResCode;

            return msDeviceIpInstall;
        }
        #endregion
        

        #region Holiday 컨버트

        //Schedule Holiday 박스하고, List<CommonLib.Channels.BaseConfig> 가 필요하다.
        public static List<Holiday> ConvertHoliday(List<BaseConfig> lstSchedule)
        {
            // Returns an empty list, never null, when lstSchedule is empty or no schedule has the
            // holiday cycle.
            List<Holiday> lstHoliday = new List<Holiday>();

            ScheduleInfo scheduleInfo = null;
            // Each item visited is cast to ScheduleInfo, so a BaseConfig of another kind ahead of
            // the holiday entry throws InvalidCastException. The break means only the first
            // holiday-cycle schedule is used.
            foreach (BaseConfig item in lstSchedule)
            {
                if (((ScheduleInfo)item).m_nTimeCycle == ScheduleInfo.TIME_CYCLE.CYCLE_HOLIDAY)
                {
                    scheduleInfo = (ScheduleInfo)item;
                    break;
                }
            }

            if (null != scheduleInfo)
            {
                for (int i = 0; i < scheduleInfo.m_lstScheduleDay.Count; i++)
                {
                    Holiday holiday = new Holiday();

                    ScheduleInfo.ScheduleDateInfo scheduleDateInfo = scheduleInfo.m_lstScheduleDay[i];
                    uint type = scheduleDateInfo.m_nType;

                    // Type 0 is a single fixed date: Date and RangeStart both hold the value
                    // CommUtil.ConvertDateTimeToTimeT returns for m_nHolidayDate, with CycleType 0
                    // and one cycle.
                    if (type == 0)
                    {
                        holiday.Date = (ulong)CommUtil.ConvertDateTimeToTimeT(scheduleDateInfo.m_nHolidayDate);
                        holiday.CycleType = 0;
                        holiday.CycleCount = 1;
                        holiday.RangeType = 1;
                        holiday.RangeStart = holiday.Date;
                        holiday.RangeCount = 0;
                        holiday.RangeEnd = 0;
                        holiday.Rule = "";
                    }
                    else if (type == 1)
                    {
                        // Type 1 is a recurring rule, so Date and RangeStart stay 0 and CycleType
                        // is 5.
                        holiday.Date = 0;
                        holiday.CycleType = 5;
                        holiday.CycleCount = 1;
                        holiday.RangeType = 1;
                        holiday.RangeStart = 0;
                        holiday.RangeCount = 0;
                        holiday.RangeEnd = 0;

                        // Packs month, week and weekday into one string: the month is padded to
                        // two digits and the others take at least one digit each, so month 3, week
                        // 2, weekday 5 gives "0325". A week or weekday of 10 or more prints two
                        // digits and shifts the layout.
                        holiday.Rule = scheduleDateInfo.m_nMonth.ToString("D2")
                        + scheduleDateInfo.m_nWeek.ToString("D1")
                        + scheduleDateInfo.m_nDayofWeek.ToString("D1");
                    }

                    // Entries of any other type are still added, with every field left as new
                    // Holiday() set it.
                    lstHoliday.Add(holiday);
                }

              
            }

            return lstHoliday;
        }

        #endregion


        #region 컨버터가 이쪽으로 이관


        #region MediaProtocolType, ConnectionType convert function

        /// <summary>
        /// remote에서 사용되는 PROTOCOL_TYPE을 xns로 변환한다
        /// </summary>
        public static uint ConvertMediaProtocolType(MEDIA_PROTOCOL_TYPE sunapiProtocolType)
        {
            // Maps MEDIA_SUNAPI to 0, RTSP_UDP to 1, RTSP_TCP to 2 and RTSP_OVERHTTP to 3. Any
            // other value, MEDIA_UNKNOWN included, also yields 0, so it comes back from the
            // reverse overload as MEDIA_SUNAPI.
            return sunapiProtocolType == MEDIA_PROTOCOL_TYPE.MEDIA_SUNAPI ? 0u :
                sunapiProtocolType == MEDIA_PROTOCOL_TYPE.MEDIA_RTSP_UDP ? 1u :
                sunapiProtocolType == MEDIA_PROTOCOL_TYPE.MEDIA_RTSP_OVERHTTP ? 3u :
                sunapiProtocolType == MEDIA_PROTOCOL_TYPE.MEDIA_RTSP_TCP ? 2u :
                0u;
        }

        /// <summary>
        /// xns 프로토콜 타입을 remote에서 사용되는 PROTOCOL_TYPE으로 변한한다
        /// </summary>
        public static MEDIA_PROTOCOL_TYPE ConvertMediaProtocolType(uint protocolType)
        {
            // Inverse of the overload above for 0 to 3; any other number, e.g. 4, yields
            // MEDIA_UNKNOWN.
            return
                (protocolType == 0) ? MEDIA_PROTOCOL_TYPE.MEDIA_SUNAPI :
                (protocolType == 1) ? MEDIA_PROTOCOL_TYPE.MEDIA_RTSP_UDP :
                (protocolType == 3) ? MEDIA_PROTOCOL_TYPE.MEDIA_RTSP_OVERHTTP :
                (protocolType == 2) ? MEDIA_PROTOCOL_TYPE.MEDIA_RTSP_TCP :
                MEDIA_PROTOCOL_TYPE.MEDIA_UNKNOWN;
        }

        /// <summary>
        /// xns 주소타입을 remote에서 사용되는 CONNECT_TYPE으로 변환한다
        /// </summary>
        public static CONNECT_TYPE ConvertAddressType(uint addressType)
        {
            // Codes 1 to 5 map to unicast, multicast, broadcast, HTTP push (4) and anycast (5); 0
            // and values above 5 give LIVEMODE_TYPE_UNKNOWN.
            return
                (addressType == 1) ? CONNECT_TYPE.LIVEMODE_TYPE_UNICAST :
                (addressType == 2) ? CONNECT_TYPE.LIVEMODE_TYPE_MULTICAST :
                (addressType == 3) ? CONNECT_TYPE.LIVEMODE_TYPE_BROADCAST :
                (addressType == 5) ? CONNECT_TYPE.LIVEMODE_TYPE_ANYCAST :
                (addressType == 4) ? CONNECT_TYPE.LIVEMODE_TYPE_HTTP_PUSH :
                CONNECT_TYPE.LIVEMODE_TYPE_UNKNOWN;
        }

        /// <summary>
        /// remote에서 사용되는 CONNECT_TYPE을 xns로 변환한다
        /// </summary>
        public static uint ConvertAddressType(CONNECT_TYPE addressType)
        {
            // Inverse of the overload above. Unlisted types give 0, which the other overload maps
            // back to LIVEMODE_TYPE_UNKNOWN, so each listed type survives a round trip.
            return
                addressType == CONNECT_TYPE.LIVEMODE_TYPE_UNICAST ? 1u :
                addressType == CONNECT_TYPE.LIVEMODE_TYPE_MULTICAST ? 2u :
                addressType == CONNECT_TYPE.LIVEMODE_TYPE_BROADCAST ? 3u :
                addressType == CONNECT_TYPE.LIVEMODE_TYPE_ANYCAST ? 5u :
                addressType == CONNECT_TYPE.LIVEMODE_TYPE_HTTP_PUSH ? 4u :
                0u;
        }

        public static MonitoringInfo ConvertMonitoringInfo(MONITORING_SERVER_INFO msMonitoringInfo)
        {
            // Returns null for null input. Otherwise it builds a MonitoringInfo from the
            // server-wide counters, then appends one entry per app, disk and camera record,
            // skipping any of those arrays that is null. Entries are added to lists already held
            // by MonitoringInfo, so those lists must exist once it is constructed.
            MonitoringInfo monitoringInfo = null;
            if (msMonitoringInfo != null)
            {
                monitoringInfo = new MonitoringInfo();
                monitoringInfo.m_nCpu = msMonitoringInfo.cpu;
                monitoringInfo.m_nOccurenceTime = (ulong)msMonitoringInfo.occurenceTime;
                monitoringInfo.m_nTotalMenory = msMonitoringInfo.total_memory;
                monitoringInfo.m_nMenory = msMonitoringInfo.memory;
                monitoringInfo.m_nNetworkBytesSent = msMonitoringInfo.network_bytes_sent;
                monitoringInfo.m_nNetworkBytesReceived = msMonitoringInfo.network_bytes_received;
                monitoringInfo.m_nNetworkUsage = msMonitoringInfo.network_usage;

                if (msMonitoringInfo.MONITORING_APP_INFO != null)
                {

                    for (Int32 j = 0; j < msMonitoringInfo.MONITORING_APP_INFO.Length; j++)
                    {
                        MONITORING_APP_INFO app_info = msMonitoringInfo.MONITORING_APP_INFO[j];
                        MonitoringAppInfo monitoringAppInfo = new MonitoringAppInfo();
                        monitoringAppInfo.m_strName = app_info.name;
                        monitoringAppInfo.m_nCpu = app_info.cpu;
                        monitoringAppInfo.m_nVirtualBytes = app_info.virtual_bytes;
                        monitoringAppInfo.m_nWorkingSetPrivate = app_info.working_set_private;
                        monitoringInfo.m_lstMonitoringAppInfo.Add(monitoringAppInfo);
                    }
                }

                if (msMonitoringInfo.MONITORING_DISK_INFO != null)
                {
                    for (Int32 j = 0; j < msMonitoringInfo.MONITORING_DISK_INFO.Length; j++)
                    {

                        MONITORING_DISK_INFO partitionData = msMonitoringInfo.MONITORING_DISK_INFO[j];

                        MonitoringDiskInfo diskInfo = new MonitoringDiskInfo();
                        diskInfo.m_strName = partitionData.name;
                        // The >> 10 divides each space figure by 1024 and drops the remainder,
                        // e.g. 5000 becomes 4; the read and write averages below are copied
                        // unscaled.
                        diskInfo.m_nTotalSpace = partitionData.total_space >> 10;
                        diskInfo.m_nFreeSpace = partitionData.free_space >> 10;
                        diskInfo.m_nRsUseSpace = partitionData.rs_used_space >> 10;
                        diskInfo.m_nOtherUseSpace = partitionData.other_used_space >> 10;


                        diskInfo.m_nAvgDiskBytesRead = partitionData.avg_disk_bytes_read;
                        diskInfo.m_nAvgDiskBytesWrite = partitionData.avg_disk_bytes_write;

                        diskInfo.m_nAvgDiskReadQueueLength = partitionData.avg_disk_read_queue_length;
                        diskInfo.m_nAvgDiskWriteQueueLength = partitionData.avg_disk_write_queue_length;

                        diskInfo.m_nAvgDiskSecRead = partitionData.avg_disk_sec_read;
                        diskInfo.m_nAvgDiskSecWrite = partitionData.avg_disk_sec_write;

                        monitoringInfo.m_lstMonitoringDiskInfo.Add(diskInfo);
                    }
                }

                if (msMonitoringInfo.MONITORING_CAMERA_INFO != null)
                {
                    for (Int32 i = 0; i < msMonitoringInfo.MONITORING_CAMERA_INFO.Length; i++)
                    {
                        MONITORING_CAMERA_INFO monitoring_camera_info = msMonitoringInfo.MONITORING_CAMERA_INFO[i];
                        MonitoringCameraInfo cameraMonitoringInfo = new MonitoringCameraInfo();
                        // Uuid is set to Guid.Empty because nothing in MONITORING_CAMERA_INFO is
                        // copied into it; entries keep the order of the source array.
                        cameraMonitoringInfo.Uuid = Guid.Empty;
                        // Status codes 0 to 4 map in order; any other code falls back to
                        // DISK_USE_OFF, the same result as 0.
                        cameraMonitoringInfo.m_nDiskStatus =
                            (monitoring_camera_info.disk_status == 0) ? MONITORING_DISK_STATUS.DISK_USE_OFF :
                            (monitoring_camera_info.disk_status == 1) ? MONITORING_DISK_STATUS.DISK_USE_READY :
                            (monitoring_camera_info.disk_status == 2) ? MONITORING_DISK_STATUS.DISK_USE_RECORD :
                            (monitoring_camera_info.disk_status == 3) ? MONITORING_DISK_STATUS.DISK_USE_FAIL :
                            (monitoring_camera_info.disk_status == 4) ? MONITORING_DISK_STATUS.DISK_USE_BACKUP :
                            MONITORING_DISK_STATUS.DISK_USE_OFF;
                        cameraMonitoringInfo.m_nRecordHeight = monitoring_camera_info.record_height;
                        cameraMonitoringInfo.m_nRecordWidth = monitoring_camera_info.record_width;
                        cameraMonitoringInfo.m_nRecordFramerate = monitoring_camera_info.record_framerate;
                        cameraMonitoringInfo.m_nRecordBitrate = monitoring_camera_info.record_bitrate;
                        cameraMonitoringInfo.m_nRecAutodelDuration = monitoring_camera_info.rec_autodel_duration;
                        monitoringInfo.m_lstMonitoringCameraInfo.Add(cameraMonitoringInfo);
                    }
                }
            }
            return monitoringInfo;
        }
        #endregion


        #endregion
    }
}
