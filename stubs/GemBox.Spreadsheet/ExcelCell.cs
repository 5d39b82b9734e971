// Replacement for GemBox.Spreadsheet (not available here), written for this project on ClosedXML.
// A cell and its style, in memory; ExcelFile turns them into ClosedXML cells on Save and back on Load.
using System;
using System.Drawing;

namespace GemBox.Spreadsheet
{
  /// <summary>
  /// One cell. Value and Formula exclude each other: setting a Value removes the formula, and
  /// setting a non-empty Formula sets Value to null, since this replacement calculates nothing (a
  /// formula cell's Value is its cached result, which only Load can supply). Setting Formula to
  /// null or "" only removes a formula and keeps the Value. The formula is kept exactly as given
  /// (it is neither checked nor mended); see ExcelFile for how it is written and read.
  /// </summary>
  public sealed class ExcelCell
  {
    private readonly ExcelWorksheet sheet;
    private readonly int row, column;
    private object value;
    private string formula;
    private ExcelComment comment;

    internal ExcelCell(ExcelWorksheet sheet, int row, int column)
    {
      this.sheet = sheet;
      this.row = row;
      this.column = column;
      Style = new CellStyle(null, this);
    }

    public object Value
    {
      get { return value; }
      set { this.value = value; formula = null; Touch(); }
    }

    public string Formula
    {
      get { return formula; }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          formula = null;
          return;
        }
        formula = value;
        this.value = null;
        Touch();
      }
    }

    public CellStyle Style { get; }

    public ExcelComment Comment
    {
      get { return comment ?? (comment = new ExcelComment(this)); }
    }

    internal string CommentText
    {
      get { return comment == null ? null : comment.Text; }
    }

    /// <summary>True when the cell holds anything: a value, a formula, a comment or a style.</summary>
    internal bool IsUsed
    {
      get { return value != null || formula != null || CommentText != null || Style.IsSet; }
    }

    /// <summary>Sets a formula together with its cached result, as read from a file.</summary>
    internal void SetLoaded(object loadedValue, string loadedFormula)
    {
      value = loadedValue;
      formula = loadedFormula;
      Touch();
    }

    /// <summary>A written cell counts towards the sheet's used extent (Rows.Count, Columns.Count).</summary>
    internal void Touch()
    {
      sheet.Extend(row, column);
    }
  }

  /// <summary>A cell's comment (note).</summary>
  public sealed class ExcelComment
  {
    private readonly ExcelCell cell;
    private string text;

    internal ExcelComment(ExcelCell cell)
    {
      this.cell = cell;
    }

    public string Text
    {
      get { return text; }
      set { text = value; if (value != null) cell.Touch(); }
    }
  }

  /// <summary>
  /// Number format, font weight and solid fill of a cell, or of a range: a range's style passes
  /// every change on to each cell of the range.
  /// </summary>
  public sealed class CellStyle
  {
    private readonly CellRange range;
    private readonly ExcelCell cell;
    private string numberFormat;

    internal CellStyle(CellRange range, ExcelCell cell)
    {
      this.range = range;
      this.cell = cell;
      Font = new ExcelFont(this);
      FillPattern = new FillPattern(this);
    }

    public string NumberFormat
    {
      get { return numberFormat; }
      set { Apply(s => s.numberFormat = value); }
    }

    public ExcelFont Font { get; }

    public FillPattern FillPattern { get; }

    internal bool IsSet
    {
      get { return numberFormat != null || Font.Weight != ExcelFont.NormalWeight || FillPattern.SolidColor.HasValue; }
    }

    internal void Apply(Action<CellStyle> change)
    {
      change(this);
      if (cell != null)
        cell.Touch();
      if (range != null)
        foreach (ExcelCell rangeCell in range.AllCells())
          rangeCell.Style.Apply(change);
    }
  }

  /// <summary>Font of a cell style; only the weight (400 normal, 700 bold) is kept.</summary>
  public sealed class ExcelFont
  {
    public const int BoldWeight = 700;
    internal const int NormalWeight = 400;

    private readonly CellStyle style;
    private int weight = NormalWeight;

    internal ExcelFont(CellStyle style)
    {
      this.style = style;
    }

    public int Weight
    {
      get { return weight; }
      set { style.Apply(s => s.Font.weight = value); }
    }
  }

  /// <summary>Fill of a cell style; only a solid fill colour is kept.</summary>
  public sealed class FillPattern
  {
    private readonly CellStyle style;

    internal FillPattern(CellStyle style)
    {
      this.style = style;
    }

    internal Color? SolidColor { get; private set; }

    public void SetSolid(Color fillColor)
    {
      style.Apply(s => s.FillPattern.SolidColor = fillColor);
    }
  }
}
