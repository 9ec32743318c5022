namespace PrineRo.Popup
{
    public enum ChequeTypeMode
    {
        ChequeRequest,
        StopRequest,
        FateofCheque,
        // The cheque-book pages create the view model with ChequeRequest; its command handles Request: one mode.
        Request = ChequeRequest
    }
}
