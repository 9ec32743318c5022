namespace OblaVo.Interfaces
{
    public interface ISmsVerificationCheck
    {
        bool SentItemVerification1(string number, string content);
    }
}
