namespace PrineRo.Popup
{
    public enum ChequeTypeMode
    {
        ChequeRequest,
        StopRequest,
        FateofCheque,
        Request
    }
}
