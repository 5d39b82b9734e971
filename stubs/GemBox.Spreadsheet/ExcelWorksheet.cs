// Replacement for GemBox.Spreadsheet (not available here), written for this project on ClosedXML.
// Worksheets, cell ranges, columns and rows, in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
  /// <summary>The workbook's sheets, in order.</summary>
  public sealed class ExcelWorksheetCollection
  {
    internal readonly List<ExcelWorksheet> List = new List<ExcelWorksheet>();

    internal ExcelWorksheetCollection() { }

    public ExcelWorksheet this[int index]
    {
      get { return List[index]; }
    }

    public ExcelWorksheet Add(string name)
    {
      var sheet = new ExcelWorksheet(name);
      List.Add(sheet);
      return sheet;
    }
  }

  /// <summary>
  /// One sheet. Rows and columns are 0-based. Cells are made on first access; only a cell that is
  /// written (value, formula, style or comment) extends the used extent.
  /// </summary>
  public sealed class ExcelWorksheet
  {
    internal const int MaxRows = 1048576, MaxColumns = 16384;

    private readonly Dictionary<long, ExcelCell> cells = new Dictionary<long, ExcelCell>();
    internal readonly Dictionary<int, ExcelColumn> ColumnList = new Dictionary<int, ExcelColumn>();
    internal readonly HashSet<string> MergedRanges = new HashSet<string>();
    internal int UsedRows, UsedColumns;

    internal ExcelWorksheet(string name)
    {
      Name = name;
      Cells = new CellRange(this, 0, 0, MaxRows - 1, MaxColumns - 1);
      Columns = new ColumnCollection(this);
      Rows = new RowCollection(this);
    }

    internal string Name { get; }

    public CellRange Cells { get; }

    public ColumnCollection Columns { get; }

    public RowCollection Rows { get; }

    internal ExcelCell GetCell(int row, int column)
    {
      if (row < 0 || row >= MaxRows) throw new ArgumentOutOfRangeException("row");
      if (column < 0 || column >= MaxColumns) throw new ArgumentOutOfRangeException("column");
      ExcelCell cell;
      long key = (long)row * MaxColumns + column;
      if (!cells.TryGetValue(key, out cell))
        cells.Add(key, cell = new ExcelCell(this, row, column));
      return cell;
    }

    /// <summary>The cell if it was ever accessed, without making one.</summary>
    internal ExcelCell PeekCell(int row, int column)
    {
      ExcelCell cell;
      return cells.TryGetValue((long)row * MaxColumns + column, out cell) ? cell : null;
    }

    /// <summary>Cells that hold something, with their 0-based row and column.</summary>
    internal IEnumerable<Tuple<int, int, ExcelCell>> UsedCells()
    {
      return cells.Where(kv => kv.Value.IsUsed)
        .Select(kv => Tuple.Create((int)(kv.Key / MaxColumns), (int)(kv.Key % MaxColumns), kv.Value));
    }

    internal void Extend(int row, int column)
    {
      UsedRows = Math.Max(UsedRows, row + 1);
      UsedColumns = Math.Max(UsedColumns, column + 1);
    }

    /// <summary>"A1"-style name of a 0-based cell position.</summary>
    internal static string CellName(int row, int column)
    {
      return XLHelper.GetColumnLetterFromNumber(column + 1) + (row + 1).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>0-based { row, column } of a cell name such as "C4".</summary>
    internal static int[] ParseCellName(string name)
    {
      name = (name ?? "").Replace("$", "").ToUpperInvariant();
      if (!XLHelper.IsValidA1Address(name)) throw new ArgumentException("Not a cell name: " + name, "name");
      int digits = name.IndexOfAny("0123456789".ToCharArray());
      return new[] { int.Parse(name.Substring(digits), CultureInfo.InvariantCulture) - 1,
        XLHelper.GetColumnNumberFromLetter(name.Substring(0, digits)) - 1 };
    }
  }

  /// <summary>A rectangle of cells; the worksheet's Cells is the whole sheet.</summary>
  public sealed class CellRange
  {
    private readonly ExcelWorksheet sheet;
    private readonly int firstRow, firstColumn, lastRow, lastColumn;

    internal CellRange(ExcelWorksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
    {
      this.sheet = sheet;
      this.firstRow = firstRow;
      this.firstColumn = firstColumn;
      this.lastRow = lastRow;
      this.lastColumn = lastColumn;
      Style = new CellStyle(this, null);
    }

    /// <summary>The cell at a position relative to the range's first cell (0-based).</summary>
    public ExcelCell this[int row, int column]
    {
      get { return sheet.GetCell(firstRow + row, firstColumn + column); }
    }

    /// <summary>The range between two cells given by name, as "A1" and "C4".</summary>
    public CellRange GetSubrange(string firstCell, string lastCell)
    {
      int[] first = ExcelWorksheet.ParseCellName(firstCell), last = ExcelWorksheet.ParseCellName(lastCell);
      return new CellRange(sheet, first[0], first[1], last[0], last[1]);
    }

    /// <summary>Merge state; Save merges a range of more than one cell.</summary>
    public bool Merged
    {
      get { return sheet.MergedRanges.Contains(Name); }
      set
      {
        if (value) sheet.MergedRanges.Add(Name);
        else sheet.MergedRanges.Remove(Name);
      }
    }

    /// <summary>A change to this style is applied to every cell of the range.</summary>
    public CellStyle Style { get; }

    internal string Name
    {
      get { return ExcelWorksheet.CellName(firstRow, firstColumn) + ":" + ExcelWorksheet.CellName(lastRow, lastColumn); }
    }

    internal IEnumerable<ExcelCell> AllCells()
    {
      for (int r = firstRow; r <= lastRow; r++)
        for (int c = firstColumn; c <= lastColumn; c++)
          yield return sheet.GetCell(r, c);
    }
  }

  /// <summary>The sheet's columns; Count is the used extent.</summary>
  public sealed class ColumnCollection
  {
    private readonly ExcelWorksheet sheet;

    internal ColumnCollection(ExcelWorksheet sheet)
    {
      this.sheet = sheet;
    }

    public ExcelColumn this[int index]
    {
      get
      {
        if (index < 0 || index >= ExcelWorksheet.MaxColumns) throw new ArgumentOutOfRangeException("index");
        ExcelColumn column;
        if (!sheet.ColumnList.TryGetValue(index, out column))
          sheet.ColumnList.Add(index, column = new ExcelColumn(sheet, index));
        return column;
      }
    }

    public int Count
    {
      get { return sheet.UsedColumns; }
    }
  }

  /// <summary>The sheet's rows; Count is the used extent.</summary>
  public sealed class RowCollection
  {
    private readonly ExcelWorksheet sheet;

    internal RowCollection(ExcelWorksheet sheet)
    {
      this.sheet = sheet;
    }

    public int Count
    {
      get { return sheet.UsedRows; }
    }
  }

  /// <summary>One column. Width is in 1/256 of a character, as in GemBox.</summary>
  public sealed class ExcelColumn
  {
    /// <summary>ClosedXML's default width of 8.43 characters, in 1/256 of a character.</summary>
    internal const int DefaultWidth = 2158;

    private readonly ExcelWorksheet sheet;
    private readonly int index;

    internal ExcelColumn(ExcelWorksheet sheet, int index)
    {
      this.sheet = sheet;
      this.index = index;
    }

    /// <summary>Set by the caller or by AutoFit; null while the column has the default width.</summary>
    internal int? CustomWidth { get; private set; }

    public int Width
    {
      get { return CustomWidth ?? DefaultWidth; }
      set { CustomWidth = value; }
    }

    /// <summary>Sets the width to the longest text line of the column's values, plus two characters.</summary>
    public void AutoFit()
    {
      int chars = sheet.UsedCells().Where(t => t.Item2 == index && t.Item3.Value != null)
        .SelectMany(t => Convert.ToString(t.Item3.Value, CultureInfo.InvariantCulture).Split('\n'))
        .Select(line => line.Length).DefaultIfEmpty(0).Max();
      Width = chars == 0 ? DefaultWidth : (chars + 2) * 256;
    }
  }
}
