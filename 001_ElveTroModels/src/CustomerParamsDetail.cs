/*
 * One customer parameter as a name and value string pair.
 */
namespace ElveTro.Models
{
    public class CustomerParamsDetail
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
