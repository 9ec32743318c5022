namespace PrineRo.Interfaces
{
    public interface IHelper
    {
        void CloseApp();
        void DeviceLocationOn();
        void NavigateToPlayStore();
    }
}
