namespace ElveTro.Models.BBPS
{
    public class BillPaymentBillerRes
    {
    }
}
