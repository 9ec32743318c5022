namespace ElveTro.Models
{
    public class CustomerParams
    {
        public string name { get; set; }
        public string FieldType { get; set; }
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        public bool IsMandatory { get; set; }
    }
}
