/*
 * Pairs a beneficiary name with a JSON string.
 */
namespace OblaVo.ViewModels
{
    public class AddPayeeListlist
    {
        public string BeneficiaryName { get; set; }

        public string Json { get; set; }
    }
}
