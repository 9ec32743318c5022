/*
 * Error carrying an int Code, which the constructor sets to 0, plus Message and Details strings
 * that start null.
 */
namespace ElveTro.Models
{
    public class FError
    {
        public FError()
        {
            Code = 0;
        }

        public int Code { get; set; }

        public string Message { get; set; }

        public string Details { get; set; }
    }
}
