namespace OblaVo.Models
{
    public class SIlist
    {
        public string SINO { get; set; }
        public string SIAmount { get; set; }
        public string Remarks { get; set; }
        public bool DeleteBtnVisible { get; set; }
    }
}
