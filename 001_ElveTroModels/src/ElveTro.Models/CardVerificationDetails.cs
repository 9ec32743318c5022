namespace ElveTro.Models
{
    public class CardVerificationDetails
    {
    }
}
