/*
 * One biller category: a numeric id held as a double, a code and a name.
 */
namespace ElveTro.Models
{
    public class Category
    {
        public double id { get; set; }
        public string code { get; set; }
        public string Name { get; set; }
    }
}
