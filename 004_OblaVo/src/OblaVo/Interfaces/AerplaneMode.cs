namespace OblaVo.Interfaces
{
    public interface AerplaneMode
    {
        bool IsAirplaneModeOn();
    }
}
