namespace ElveTro.Models.BillDesk
{
  public class ErrorInfo
  {
  }
}
