namespace OblaVo.Interfaces
{
    public interface IIPAddressManager
    {
        string GetIPAddress();
    }
}
