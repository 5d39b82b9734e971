// Replacement for GemBox.Spreadsheet (not available here), written for this project on ClosedXML.
// The workbook: xlsx is written and read through ClosedXML 0.95.4, CSV by this file itself.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;

namespace GemBox.Spreadsheet
{
  /// <summary>
  /// An in-memory workbook.
  /// Formulas: in memory a cell's Formula is exactly the string the caller set, with or without a
  /// leading '=' ("SUMME(H5;H12" and "=LV!G5" alike), never checked or mended. Save hands it to
  /// ClosedXML's FormulaA1, which drops one leading '=', so the file holds it without '='
  /// (&lt;f&gt;SUMME(H5;H12&lt;/f&gt;, &lt;f&gt;LV!G5&lt;/f&gt;) and no cached value. Load reads every formula
  /// as '=' + the file's formula text ("=SUMME(H5;H12", "=LV!G5"), so a loaded Formula always
  /// starts with '=', and its Value is the cached result stored in the file, or null.
  /// </summary>
  public sealed class ExcelFile
  {
    public ExcelFile()
    {
      Worksheets = new ExcelWorksheetCollection();
    }

    public ExcelWorksheetCollection Worksheets { get; }

    /// <summary>Kept only: formulas are never parsed here, whatever its value.</summary>
    public bool DelayFormulaParse { get; set; }

    /// <summary>Reads an xlsx file, or comma-separated text when the extension is ".csv".</summary>
    public static ExcelFile Load(string fileName)
    {
      if (IsCsv(fileName))
        return LoadCsv(fileName);
      var file = new ExcelFile();
      using (XLWorkbook workbook = OpenWorkbook(fileName))
      {
        foreach (IXLWorksheet source in workbook.Worksheets)
        {
          ExcelWorksheet sheet = file.Worksheets.Add(source.Name);
          foreach (IXLCell cell in source.CellsUsed(XLCellsUsedOptions.All))
            ReadCell(cell, sheet.Cells[cell.Address.RowNumber - 1, cell.Address.ColumnNumber - 1]);
          foreach (IXLColumn column in source.Columns())
            if (!XLHelper.AreEqual(column.Width, source.ColumnWidth))
              sheet.Columns[column.ColumnNumber() - 1].Width = (int)Math.Round(column.Width * 256);
        }
      }
      return file;
    }

    /// <summary>
    /// ClosedXML 0.95.4 fails on a comment whose VML shape has no v:textbox ("Sequence contains no
    /// matching element"; LibreOffice writes comments that way, ClosedXML issue #1466). Such a file
    /// is read again from memory with an empty v:textbox added to each of those shapes.
    /// </summary>
    private static XLWorkbook OpenWorkbook(string fileName)
    {
      try
      {
        return new XLWorkbook(fileName);
      }
      catch (InvalidOperationException)
      {
        var data = new MemoryStream();
        using (FileStream stream = File.OpenRead(fileName))
          stream.CopyTo(data);
        using (SpreadsheetDocument document = SpreadsheetDocument.Open(data, true))
          foreach (WorksheetPart sheetPart in document.WorkbookPart.WorksheetParts)
            foreach (VmlDrawingPart vmlPart in sheetPart.VmlDrawingParts)
            {
              XDocument vml;
              using (Stream stream = vmlPart.GetStream())
                vml = XDocument.Load(stream);
              XNamespace v = "urn:schemas-microsoft-com:vml";
              foreach (XElement shape in vml.Descendants(v + "shape").Where(e => e.Element(v + "textbox") == null).ToList())
                shape.Add(new XElement(v + "textbox"));
              using (Stream stream = vmlPart.GetStream(FileMode.Create))
                vml.Save(stream);
            }
        data.Position = 0;
        return new XLWorkbook(data);
      }
    }

    /// <summary>Writes xlsx, or CSV with commas when the extension is ".csv".</summary>
    public void Save(string fileName)
    {
      if (IsCsv(fileName))
      {
        Save(fileName, new CsvSaveOptions(CsvType.CommaDelimited));
        return;
      }
      using (var workbook = new XLWorkbook())
      {
        foreach (ExcelWorksheet sheet in Worksheets.List)
        {
          IXLWorksheet target = workbook.Worksheets.Add(sheet.Name);
          foreach (var t in sheet.UsedCells())
            WriteCell(target.Cell(t.Item1 + 1, t.Item2 + 1), t.Item3);
          foreach (var column in sheet.ColumnList.Where(kv => kv.Value.CustomWidth.HasValue))
            target.Column(column.Key + 1).Width = column.Value.Width / 256.0;
          foreach (string range in sheet.MergedRanges)
            if (range.Split(':')[0] != range.Split(':')[1])
              target.Range(range).Merge();
        }
        // Through a stream, so that any file name other than *.csv gets xlsx (ClosedXML's SaveAs(path)
        // accepts only the xlsx family of extensions).
        using (FileStream stream = File.Create(fileName))
          workbook.SaveAs(stream);
      }
    }

    /// <summary>
    /// Writes the first sheet's values from A1 to the end of its used extent, UTF-8 with a byte
    /// order mark, one line per row. A formula cell gives its Value (null unless loaded).
    /// </summary>
    public void Save(string fileName, CsvSaveOptions options)
    {
      ExcelWorksheet sheet = Worksheets[0];
      string separator = options.Separator.ToString();
      var text = new StringBuilder();
      for (int r = 0; r < sheet.Rows.Count; r++)
      {
        text.Append(string.Join(separator, Enumerable.Range(0, sheet.Columns.Count)
          .Select(c => CsvField(sheet.PeekCell(r, c), options.Separator))));
        text.Append("\r\n");
      }
      File.WriteAllText(fileName, text.ToString(), new UTF8Encoding(true));
    }

    private static bool IsCsv(string fileName)
    {
      return string.Equals(Path.GetExtension(fileName), ".csv", StringComparison.OrdinalIgnoreCase);
    }

    private static void WriteCell(IXLCell target, ExcelCell cell)
    {
      object value = cell.Value;
      if (cell.Formula != null)
        target.FormulaA1 = cell.Formula;
      else if (value is string)
        target.SetValue((string)value);
      else if (value is bool)
        target.SetValue((bool)value);
      else if (IsNumber(value))
        target.SetValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
      else if (value != null)
        target.SetValue(Convert.ToString(value, CultureInfo.InvariantCulture));

      CellStyle style = cell.Style;
      if (style.NumberFormat != null)
        target.Style.NumberFormat.Format = style.NumberFormat;
      if (style.Font.Weight >= ExcelFont.BoldWeight)
        target.Style.Font.Bold = true;
      if (style.FillPattern.SolidColor.HasValue)
      {
        Color color = style.FillPattern.SolidColor.Value;
        target.Style.Fill.PatternType = XLFillPatternValues.Solid;
        target.Style.Fill.BackgroundColor = XLColor.FromArgb(color.A, color.R, color.G, color.B);
      }
      if (cell.CommentText != null)
        target.Comment.AddText(cell.CommentText);
    }

    private static void ReadCell(IXLCell source, ExcelCell cell)
    {
      // Reading ClosedXML's Value of a formula cell would evaluate the formula; CachedValue does not.
      if (source.HasFormula)
        cell.SetLoaded(Normalize(source.CachedValue), "=" + source.FormulaA1);
      else if (!source.IsEmpty())
        cell.Value = Normalize(source.Value);

      string format = source.Style.NumberFormat.Format;
      if (!string.IsNullOrEmpty(format))
        cell.Style.NumberFormat = format;
      if (source.Style.Font.Bold)
        cell.Style.Font.Weight = ExcelFont.BoldWeight;
      IXLFill fill = source.Style.Fill;
      if (fill.PatternType == XLFillPatternValues.Solid && fill.BackgroundColor.ColorType == XLColorType.Color)
        cell.Style.FillPattern.SetSolid(fill.BackgroundColor.Color);
      if (source.HasComment)
        cell.Comment.Text = source.Comment.Text;
    }

    /// <summary>Numbers as double, text as string (null when empty), booleans and dates as they are.</summary>
    private static object Normalize(object value)
    {
      if (value is string)
        return ((string)value).Length == 0 ? null : value;
      return IsNumber(value) ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : value;
    }

    private static bool IsNumber(object value)
    {
      return value is double || value is decimal || value is int || value is long || value is float
        || value is short || value is byte || value is sbyte || value is ushort || value is uint || value is ulong;
    }

    private static string CsvField(ExcelCell cell, char separator)
    {
      object value = cell == null ? null : cell.Value;
      string text = value is bool ? ((bool)value ? "TRUE" : "FALSE") : Convert.ToString(value, CultureInfo.InvariantCulture);
      if (text.IndexOfAny(new[] { separator, '"', '\r', '\n' }) < 0)
        return text;
      return "\"" + text.Replace("\"", "\"\"") + "\"";
    }

    /// <summary>
    /// Comma-separated text into the first sheet ("Sheet1"). Quoted fields may hold commas, doubled
    /// quotes and line breaks. CSV holds no types, so every field is read as text ("01.0010" stays
    /// a number of the bill, not 1.001); an empty field leaves the cell empty.
    /// </summary>
    private static ExcelFile LoadCsv(string fileName)
    {
      var file = new ExcelFile();
      ExcelWorksheet sheet = file.Worksheets.Add("Sheet1");
      string text = File.ReadAllText(fileName, Encoding.UTF8);
      var field = new StringBuilder();
      int row = 0, column = 0;
      bool quoted = false;
      // One step past the end stands for a closing line break.
      for (int i = 0; i <= text.Length; i++)
      {
        char ch = i < text.Length ? text[i] : '\n';
        if (quoted && i < text.Length)
        {
          if (ch != '"') field.Append(ch);
          else if (i + 1 < text.Length && text[i + 1] == '"') field.Append(text[++i]);
          else quoted = false;
        }
        else if (ch == '"') quoted = true;
        else if (ch != ',' && ch != '\n' && ch != '\r') field.Append(ch);
        else
        {
          if (field.Length > 0)
            sheet.Cells[row, column].Value = field.ToString();
          field.Clear();
          if (ch == ',') { column++; continue; }
          if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
          row++;
          column = 0;
        }
      }
      return file;
    }
  }
}
