namespace OblaVo.IHelpers
{
    public interface IPlatFormHelper
    {
        string Get_DeviceID();
        string imei_get();
        void CloseApp();
    }
}
