/*
 * Describes one recharge parameter: its name, data type, optionality and length limits, all kept
 * as text.
 */
namespace ElveTro.Models.BillDesk
{
 

  public class RechargePlanInfo
  {
    public string ParamName { get; set; }
    public string DataType { get; set; }
    public string IsOptional { get; set; }
    public string MinLength { get; set; }
    public string MaxLength { get; set; }
  }
}
