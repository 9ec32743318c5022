namespace OblaVo.ViewModels
{
    public enum BilPaymentType
    {
        Direct
    }
}
