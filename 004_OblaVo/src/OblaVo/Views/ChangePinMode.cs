namespace PrineRo.Views
{
    public enum ChangePinMode
    {
        MPin,
        TPin
    }
}
