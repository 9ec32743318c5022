/// <summary>
/// Plain data holders for question-and-answer pairs and for complaint records, each with a status
/// color for display.
/// </summary>
public class FaqDatas
{
    public string Question { get; set; }
    public string Answer { get; set; }
}

public class ComplaintsData
{
    public string Date { get; set; }
    public string ComplaintTitle { get; set; }
    public string Status { get; set; }
    public Xamarin.Forms.Color StatusColor { get; set; }
    public string RefNo { get; set; }
}
