// Replacement for GemBox.Spreadsheet (not available here), written for this project on ClosedXML.
// Licence and CSV options: only the members that ExcelExport calls.
namespace GemBox.Spreadsheet
{
  /// <summary>Licensing entry point. A replacement has no licence to check: the key is only kept.</summary>
  public static class SpreadsheetInfo
  {
    /// <summary>The key given to the last <see cref="SetLicense"/> call, or null.</summary>
    internal static string LicenseKey { get; private set; }

    public static void SetLicense(string serialKey)
    {
      LicenseKey = serialKey;
    }
  }

  /// <summary>Field separator of a CSV file.</summary>
  public enum CsvType
  {
    CommaDelimited,
    SemicolonDelimited,
    TabDelimited
  }

  /// <summary>Options for <see cref="ExcelFile.Save(string, CsvSaveOptions)"/>.</summary>
  public sealed class CsvSaveOptions
  {
    public CsvSaveOptions(CsvType csvType)
    {
      CsvType = csvType;
    }

    internal CsvType CsvType { get; }

    internal char Separator
    {
      get { return CsvType == CsvType.SemicolonDelimited ? ';' : CsvType == CsvType.TabDelimited ? '\t' : ','; }
    }
  }
}
