/*
 * Maps single client objects to server XML records: a Recorder becomes an MsDevice and a Camera an
 * MsCamera, each a new object with only the id and name copied across.
 */
using CommonLib.Channels;
using XmlLib;

namespace ConvertLib
{
    public partial class MediaServerConverter
    {
        public static MsDevice ConvertDeviceMS(Recorder recorder)
        {
            MsDevice msDevice = new MsDevice();
            msDevice.Uuid = recorder.Uuid;
            msDevice.Name = recorder.Name;
            return msDevice;
        }

        public static MsCamera ConvertCameraMS(Camera camera)
        {
            MsCamera msCamera = new MsCamera();
            msCamera.Uuid = camera.Uuid;
            msCamera.Name = camera.Name;
            return msCamera;
        }
    }
}
