/*
 * Exports a BoqDocument to a GemBox workbook and reads edited values back from one. DisplayInExcel
 * walks ds.Positions.Rows three times: it first plans subtotal formulas and stores them in each
 * section row's Formel, then writes one sheet row per kept position plus, when licensed, extra
 * rows for bidder texts, and finally writes the stored formulas and a distribution sheet that
 * points at them. ReadFromExcel finds columns by their header texts, matches rows to positions by
 * OZ and stores prices, time values, quantities and bidder texts in ds and in the rows' GaebObject
 * values. BietertexteZaehlen, BietertexteAusgeben and BietertextEintragen walk a position's text
 * complements with the same tests, so counted rows, written rows and rows read back line up. The
 * Set* helpers wrap cell styling, and isEUR picks the number formats.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GaebToolBoxV320;
using GemBox.Spreadsheet;

namespace ExcelExport
{
  /// <summary>
  /// Holds no state: all members are static and act on the workbooks, worksheets, rows and dialogs
  /// they are given or create, reading LicenceSettings.LicenceSettings.Current and the thread
  /// culture where needed.
  /// </summary>
  internal class ExcelExporter
  {
    /// <summary>
    /// Takes a 1-based column number and turns it into the 0-based index that ws.Columns uses, so
    /// SetColumnWidth(ws, 3, 50) sets the Width of index 2 (column C) to 50 * 300 = 15000. A col of
    /// 0 is left at 0, so 0 and 1 both address the first column.
    /// </summary>
    static public void SetColumnWidth(ExcelWorksheet ws, int col, int width)
    {
      if (col>0) col=col-1;
      ws.Columns[col].Width = width*300;
    }
    /// <summary>
    /// Unlike SetColumnWidth, col is taken as the 0-based index as it is.
    /// </summary>
    static public void AutoFitColumnWidth(ExcelWorksheet ws, int col)
    {
      ws.Columns[col].AutoFit();
    }
    static public void SetNumberFormat(ExcelWorksheet ws, int col, string format)
    {
      CellRange letterRange = ws.Cells.GetSubrange("A1", "A1");
      letterRange.Merged = true;
      letterRange.Style.NumberFormat = format;
      letterRange.Merged = false;
    }
    /// <summary>
    /// Row and column are 0-based here, so (2, 3) addresses cell D3.
    /// </summary>
    static public void SetNumberCellFormat(ExcelWorksheet ws,int row, int col, string format)
    {
      ws.Cells[row, col].Style.NumberFormat = format;
    }
    /// <summary>
    /// Bolds columns 0 to anzCol - 1 of one row; an anzCol of 0 or less leaves the row unchanged.
    /// </summary>
    static public void SetRowBold(ExcelWorksheet ws,int row, int anzCol)
    {
      for (int i=0; i<anzCol;i=i+1)
      ws.Cells[row, i].Style.Font.Weight = ExcelFont.BoldWeight;
    }
    /// <summary>
    /// Application.Run starts a message loop for the new splash screen on the calling thread and
    /// returns only after that form closes.
    /// </summary>
    static public void ExcelInputSplashScreenX()
    {
      System.Windows.Forms.Application.Run(new SplashScreen("Excel", "Excel-Reader"));
    }
    /// <summary>
    /// Fills the same column span as SetRowBold, one cell at a time through SetCellYellow.
    /// </summary>
    static public void SetRowYellow(ExcelWorksheet ws, int row, int anzCol)
    {
      for (int i = 0; i < anzCol; i = i + 1)
        SetCellYellow(ws,row, i);

    }
    static public void SetCellYellow(ExcelWorksheet ws, int row, int col)
    {
      ws.Cells[row, col].Style.FillPattern.SetSolid(Color.Yellow);
    }

    /// <summary>
    /// DisplayInExcel uses this fill for quantity cells of QtyTBD "1" or bedarfsposition rows and
    /// for EP cells that were not filled from markup links.
    /// </summary>
    static public void SetCellGreen(ExcelWorksheet ws, int row, int col)
    {
      ws.Cells[row, col].Style.FillPattern.SetSolid(Color.FromArgb(204,255,204));
    }
    
    /// <summary>
    /// Used for component price cells, time cells, the calculation cell and bidder-text cells.
    /// </summary>
    static public void SetCellTurk(ExcelWorksheet ws, int row, int col)
    {
      ws.Cells[row, col].Style.FillPattern.SetSolid(Color.FromArgb(204, 255, 255));
    }
    /// <summary>
    /// An empty string is stored as the cell Value, so no formula is set; any other string, null
    /// included, is assigned to Formula as given, without adding a leading equals sign.
    /// </summary>
    static public void SetCellFormular(ExcelWorksheet ws, int row, int col, string formel)
    {
      if (formel == "") //empty 
        ws.Cells[row, col].Value = formel;
      else
        ws.Cells[row, col].Formula = formel;
    }
    static public void SetHFormat(ExcelWorksheet ws,int col)
    {
    }
    static public void SetVFormat(ExcelWorksheet ws, int col)
    {
    }

    /// <summary>
    /// Compares the uppercased culture name with DE-DE, so only de-DE returns true; de-AT or en-US
    /// return false and get the number formats without a visible euro sign.
    /// </summary>
    static public bool isEUR()
    {
      if (Thread.CurrentThread.CurrentCulture.Name.ToUpper() == "DE-DE")
        return true;
      return false;
    }

    /// <summary>
    /// Loads the template StartLeistungsverzeichnis.xlsx, bolds the first seven cells of row 0,
    /// writes LVI.BoqLabel into row index 3, column index 2 (cell C4) and lets the user save a
    /// copy. It returns false only when Save throws; a cancelled dialog still returns true.
    /// </summary>
    static public bool AufmassInExcel(BoqDocument ds, AwardSummary _LVInformationen, bool kalk, bool rtf, int _epa, ProgressBar pb)
        {

      int anzCol = 7;
      AwardSummary LVI = new AwardSummary();
      LVI.CopyFrom(_LVInformationen);
            SpreadsheetInfo.SetLicense("YOUR-LICENSE-KEY");

            // A relative name is resolved against the process's current directory, so the template
            // has to be there when this runs.
            ExcelFile workbook = ExcelFile.Load("StartLeistungsverzeichnis.xlsx");
            ExcelWorksheet ws = workbook.Worksheets[0];
            SetRowBold(ws, 0, anzCol);
      SetNumberFormat(ws, 1, "#,##0");
      SetHFormat(ws, 1);

      int row = 3;
      int col = 2;
      ws.Cells[row, col].Value = LVI.BoqLabel;
      string fileName = LVI.BoqLabel + ".xlsx";

      using (SaveFileDialog sfd = new SaveFileDialog())
      {
        sfd.Filter = "Excel (*.xlsx)|*.xlsx";
        // Nothing is saved or opened unless the user confirms the dialog.
        if (sfd.ShowDialog() == DialogResult.OK)
        {
          try
          {
                        fileName = sfd.FileName;
            workbook.Save(fileName);
            
          }
           catch (Exception ex)
          {
            MessageBox.Show(ex.Message);
            // A failed Save is shown in a message box and ends the method before the file is
            // opened.
            return false;
          }
          // The saved file is opened. If the dialog was cancelled or saving failed, this line is
          // not reached.
          System.Diagnostics.Process.Start(fileName);      
        }

      }
      return true;
    }
    /// <summary>
    /// Builds the "LV" sheet and the "Verteilung" distribution sheet in three passes over
    /// ds.Positions.Rows: formula planning, cell output, then subtotal formulas. All three passes must
    /// skip the same rows and count bidder-text rows identically.
    /// </summary>
    static public bool DisplayInExcel(BoqDocument ds, AwardSummary _LVInformationen, bool kalk, bool rtf, int _epa, ProgressBar pb)
    {
      // anzCol is the number of columns that get header and row styling: 7 base columns, 2 more in
      // calculation mode (kalk), one per component from _epa, 2 for time columns and 1 for long
      // text. Example: kalk, _epa = 2, a time set and long text licensed give 7 + 2 + 2 + 2 + 1 =
      // 14.
      int anzCol = 7;
      // emeCount is 0 or 2, the number of time columns placed between the component columns and
      // the EP column.
      int emeCount = 0;
      AwardSummary LVI = new AwardSummary();
      // UpCompCount and the default component labels set below are written to LVI, so the caller's
      // _LVInformationen object keeps its own values.
      LVI.CopyFrom(_LVInformationen);
            SpreadsheetInfo.SetLicense("YOUR-LICENSE-KEY");

            // The distribution sheet refers to this sheet by the name LV in its =LV! formulas, so
            // renaming it breaks those references.
            ExcelFile workbook = new ExcelFile();
            ExcelWorksheet ws = workbook.Worksheets.Add("LV");
            // Used only by the rtf branch of the output pass.
            System.Random rnd = new Random();

            ExcelWorksheet wsv = workbook.Worksheets.Add("Verteilung");

      // In calculation mode the number of components shown comes from _epa, replacing the count
      // copied from the summary.
      if (kalk)
      {
        LVI.UpCompCount = _epa;
        anzCol = anzCol + 2;
      }
      anzCol = anzCol + _epa;
      if (LVI.Time != Strings.Null) emeCount = 2;
      anzCol = anzCol + emeCount;
      if (LicenceSettings.LicenceSettings.Current.EXCEL_LT) anzCol++;
      // offRow becomes 2 after the header, so data starts at row index 2 with one empty row below
      // the header; formulas address a row as row + 1 + offRow to turn the 0-based index into a
      // 1-based row number.
      int offRow = 0;
      int i = 0;
      SetRowBold(ws, 0, anzCol);
      SetNumberFormat(ws, 1, "#,##0");
      SetHFormat(ws, 1);
      for (int k = 1; k < 10 + LVI.UpCompCount; k++)
        SetVFormat(ws, k);

      int row = 0;
      int col = 0;
      // Columns 0 to 4 are fixed; component, time, EP, total and long-text columns follow from 5 +
      // colAdd, so every later address depends on the final colAdd.
      ws.Cells[row + offRow, col].Value = Strings.LBLOZ;
      ws.Cells[row + offRow, col + 1].Value = Strings.LBLPosArt;
      ws.Cells[row + offRow, col + 2].Value = Strings.LBLBezeichnung;
      ws.Cells[row + offRow, col + 3].Value = Strings.LBLMenge;
      ws.Cells[row + offRow, col + 4].Value = Strings.LBLEinheit;
      int colAdd = 0;

      // Header of the distribution sheet in columns 0 to 2, with widths given through the 1-based
      // SetColumnWidth.
      if (wsv != null)
      {
        SetRowBold(wsv,0,anzCol);
        SetNumberFormat(wsv, 1, "#,##0");
        SetHFormat(wsv, 1);
        for (int k = 1; k < 12; k++)
          SetVFormat(wsv, k);
        wsv.Cells[row + offRow, col].Value = Strings.LBLOZ;
        wsv.Cells[row + offRow, col + 1].Value = Strings.LBLAnzahl;
        wsv.Cells[row + offRow, col + 2].Value = Strings.LBLBemerkung;
        SetColumnWidth(wsv,1,15);
        SetColumnWidth(wsv,2,50);
        SetColumnWidth(wsv, 3, 20);
        // i becomes 1, and each entry increments it before writing, so the first entry lands on
        // row index 2 with one empty row under the header.
        i++;
      }

      // Each component present gets its header at 5 + colAdd, falling back to LBLEP1 to LBLEP6
      // when its name equals Strings.Null. Only six are handled, so an UpCompCount above 6 still
      // yields colAdd = 6.
      if (LVI.UpCompCount > 0)
      {
        if (LVI.UpComp1 == Strings.Null) LVI.UpComp1 = Strings.LBLEP1;
        ws.Cells[row + offRow, col+5+colAdd].Value = LVI.UpComp1;
        colAdd++;
      }
      if (LVI.UpCompCount > 1)
      {
        if (LVI.UpComp2 == Strings.Null) LVI.UpComp2 = Strings.LBLEP2;
        ws.Cells[row + offRow, col+5 + colAdd].Value = LVI.UpComp2;
        colAdd++;
      }
      if (LVI.UpCompCount > 2)
      {
        if (LVI.UpComp3 == Strings.Null) LVI.UpComp3 = Strings.LBLEP3;
        ws.Cells[row + offRow, col+5 + colAdd].Value = LVI.UpComp3;
        colAdd++;
      }
      if (LVI.UpCompCount > 3)
      {
        if (LVI.UpComp4 == Strings.Null) LVI.UpComp4 = Strings.LBLEP4;
        ws.Cells[row + offRow, col+5 + colAdd].Value = LVI.UpComp4;
        colAdd++;
      }
      if (LVI.UpCompCount > 4)
      {
        if (LVI.UpComp5 == Strings.Null) LVI.UpComp5 = Strings.LBLEP5;
        ws.Cells[row + offRow, col+5 + colAdd].Value = LVI.UpComp5;
        colAdd++;
      }
      if (LVI.UpCompCount > 5)
      {
        if (LVI.UpComp6 == Strings.Null) LVI.UpComp6 = Strings.LBLEP6;
        ws.Cells[row + offRow, col+5 + colAdd].Value = LVI.UpComp6;
        colAdd++;
      }
      // Two time headers; the first, with the "  (fix)" suffix, is the one ReadFromExcel looks for
      // to read ZEME back.
      if (LVI.Time != Strings.Null)
      {
        ws.Cells[row + offRow, col + 5 + colAdd].Value = LVI.Time + "  (fix)";
        ws.Cells[row + offRow, col + 5 + colAdd + 1].Value = LVI.Time;
      }
      // Widths for columns A to C (OZ, PosArt, name), given 1-based.
      SetColumnWidth(ws,  1,15);
      SetColumnWidth(ws, 2,10);
      SetColumnWidth(ws, 3,50);

      // Layout without calculation: EP at 5 + colAdd + emeCount, the LBLEP total at 6 + ...,
      // optional long text at 7 + .... Because SetColumnWidth is 1-based, 7 + ... and 8 + ... size
      // the total and long-text columns.
      if (!kalk)
      {
        ws.Cells[row + offRow, col + 5 + colAdd + emeCount].Value = "EP";
        ws.Cells[row + offRow, col + 6 + colAdd + emeCount].Value = Strings.LBLEP;
        if (LicenceSettings.LicenceSettings.Current.EXCEL_LT) ws.Cells[row + offRow, col + 7 + colAdd + emeCount].Value = "Langtext";
        SetColumnWidth(ws, 7 + colAdd + emeCount,15);
        SetColumnWidth(ws, 8 + colAdd + emeCount,100);
      }
      else
      {

        // Calculation layout at offsets 5 to 9 after components and time columns: the cell holding
        // pos.EP (headed LBLMenge), the LBLKalkEp cell, an "EP" cell adding those two, the LBLEP
        // total and the optional long text.
        ws.Cells[row + offRow, col + 5 + colAdd + emeCount].Value = Strings.LBLMenge;
        ws.Cells[row + offRow, col + 6 + colAdd + emeCount].Value = Strings.LBLKalkEp;
        ws.Cells[row + offRow, col + 7 + colAdd + emeCount].Value = "EP";
        ws.Cells[row + offRow, col + 8 + colAdd + emeCount].Value = Strings.LBLEP;
        
        if (LicenceSettings.LicenceSettings.Current.EXCEL_LT)
             ws.Cells[row + offRow, col + 9 + colAdd + emeCount].Value = "Langtext";
        // 1-based widths for the five columns of the calculation layout.
        SetColumnWidth(ws, 6 + colAdd + emeCount ,10);
        SetColumnWidth(ws,7 + colAdd + emeCount ,10);
        SetColumnWidth(ws,8 + colAdd + emeCount ,10);
        SetColumnWidth(ws,9 + colAdd + emeCount ,15);
        SetColumnWidth(ws,10 + colAdd + emeCount,100);
      }
      offRow = offRow + 2;
      // epSummeSpalte gathers the grand-total formula, one total-cell reference per top-level
      // section, built during the planning pass.
      string epSummeSpalte = Strings.Null;
      // first is the 1-based sheet row of the current row in the planning pass; starting at 2 and
      // incremented before use, it gives 3 for the first kept row, the same row that offRow = 2
      // yields in the output pass.
      int first = 2;
      // Formula column letters come from code points: 70 + n is the letter n places after F.
      // Without calculation mode epSpalte is the EP column and mengeSpalte the total column; with
      // colAdd = 2 and no time columns they are H and I, the 0-based columns 7 and 8.
      string epSpalte = char.ConvertFromUtf32(70+colAdd+emeCount);
      string mengeSpalte = char.ConvertFromUtf32(71 + colAdd + emeCount);
      // The Pos letters keep the positions of the plain layout; in calculation mode they name the
      // pos.EP cell and the LBLKalkEp cell, which the computed EP cell adds up.
      string epSpaltePos = char.ConvertFromUtf32(70 + colAdd + emeCount);
      string mengeSpaltePos = char.ConvertFromUtf32(71 + colAdd + emeCount);
      // In calculation mode EP and total sit two columns further right, so both letters move by
      // two.
      if (kalk)
      {
        epSpalte = char.ConvertFromUtf32(72 + colAdd + emeCount);
        mengeSpalte = char.ConvertFromUtf32(73 + colAdd + emeCount);
      }
      // Pass 1: for each section row (normalePosition), find its direct children by OZ prefix and
      // dot count and store a sum over their total cells in posRow.Formel.
      foreach (BoqDocument.BoqRow posRow in ds.Positions.Rows)
      {
        if (!posRow.IsexcludeByFilteringNull())
          if (posRow.excludeByFiltering == true)
              continue;

        if (!posRow.IsPosArtNull())
          if (posRow.PosArt == ItemType.neutralePosition)
            continue;

        // first is counted for every kept row, not only for sections, so it is the 1-based sheet
        // row of posRow.
        first++;
        if (!posRow.IsOZNull())
        if (posRow.OZ != Strings.Null)
        if (!posRow.IsPosArtNull())
        if (posRow.PosArt == ItemType.normalePosition)
        {
          // ozCheck collects references to subsection totals; epCheckEnde and epCheckAnfang hold
          // the first and last sheet rows of direct items, with 0 meaning none found.
          string ozCheck = Strings.Null;
          int ozCheckAnfang = 2;
          int epCheckAnfang = 0;
          int epCheckEnde = 0;
          // The section OZ loses backslashes and slashes, then runs of a dot, zero to nine '#' and
          // a dot collapse to one dot: "01.##." and "01.." both become "01.". A match at position
          // 0 is kept, because IndexOf must be greater than 0.
          string ozT = posRow.OZ;
          ozT = ozT.Replace("\\", Strings.Null);
          ozT = ozT.Replace("/", Strings.Null);
          for (int i2 = 0; i2 < 10; i2++)
          {
            string t = ".";
            for (int i1 = 0; i1 < i2; i1++)
            {
              t = t + "#";
            }
            t = t + ".";
            while (ozT.IndexOf(t) > 0)
              ozT = ozT.Replace(t, ".");
          }
          // ozLength is the prefix length a child must share and pozCheckSplit the section's dot
          // count; a direct child has exactly one dot more. Example: "01." has one dot, "01.0010."
          // two and is a direct child, "01.02.0010." three and is not.
          int ozLength = ozT.Length;
          int pozCheckSplit = ozT.Split('.').Length - 1;

          // Scans all rows in sheet order for each section, so this pass grows with sections times
          // rows.
          foreach (BoqDocument.BoqRow childRow in ds.Positions.Rows)
          {
            if (!childRow.IsexcludeByFilteringNull())
            if (childRow.excludeByFiltering == true) continue;
            if (!childRow.IsPosArtNull())
            if (childRow.PosArt == ItemType.neutralePosition) continue;
            // Starts at 2 and is incremented before use, giving sheet row 3 for the first
            // written row. Like the outer loop, it skips filtered and neutral rows.
            ozCheckAnfang++;
            if (!childRow.IsOZNull())
            {
              // Child numbers are normalized more strictly than the section number: spaces, plus,
              // underscore, minus and asterisk are removed as well, so "01.00 10." compares as
              // "01.0010.".
              string ozCheckNo = childRow.OZ;
              ozCheckNo = ozCheckNo.Replace("\\", Strings.Null);
              ozCheckNo = ozCheckNo.Replace(" ", Strings.Null);
              ozCheckNo = ozCheckNo.Replace("+", Strings.Null);
              ozCheckNo = ozCheckNo.Replace("/", Strings.Null);
              ozCheckNo = ozCheckNo.Replace("_", Strings.Null);
              ozCheckNo = ozCheckNo.Replace("-", Strings.Null);
              ozCheckNo = ozCheckNo.Replace("*", Strings.Null);
              for (int i2 = 0; i2 < 10; i2++)
              {
                string t = ".";
                for (int i1 = 0; i1 < i2; i1++)
                {
                  t = t + "#";
                }
                t = t + ".";
                while (ozCheckNo.IndexOf(t) > 0)
                  ozCheckNo = ozCheckNo.Replace(t, ".");
              }
              // A child must be longer than the section number and start with it; the section
              // itself and its siblings fail here.
              if (childRow.OZ != Strings.Null && ozLength > 0)
                if (ozCheckNo.Length > ozLength)
                if (ozCheckNo.Substring(0, ozLength) == ozT)
                {
                  int epSpltCheck = ozCheckNo.Split('.').Length - 1;
                  // Rows with a null PosArt are never taken as children.
                  if ((epSpltCheck - 1 == pozCheckSplit) && (!childRow.IsPosArtNull()))
                  {
                    // Direct subsections are listed one by one, separated by ';', e.g. "G12;G30"
                    // with total column G.
                    if (childRow.PosArt == ItemType.normalePosition)
                    {
                      if (ozCheck != Strings.Null)
                      {
                        ozCheck = ozCheck + ";";
                      }
                      ozCheck = ozCheck + mengeSpalte + ozCheckAnfang;
                    }
                    else
                    {
                      // For direct items only the first and last matching rows are kept as a
                      // range, epCheckEnde being the first and epCheckAnfang the last; any rows
                      // between them fall inside that range too.
                      if (epCheckEnde == 0)
                        epCheckEnde = ozCheckAnfang;
                      epCheckAnfang = ozCheckAnfang;
                    }
                  }

                }



            }
            // Bidder-text rows are written under their position in the output pass, so they are
            // counted here as well.
            if (LicenceSettings.LicenceSettings.Current.ExcelBietertexte)
              ozCheckAnfang = BietertexteZaehlen(ozCheckAnfang, childRow);
          }


          // A number without dots after normalization, a trailing dot aside, is a top-level
          // section. Its subtotal cell goes into the grand total. The =SUMME( prefix is added only
          // once, on the first such section.
          if (ozLength > 0 && ozT.TrimEnd('.').IndexOf('.') < 0)
          {
            if (epSummeSpalte != Strings.Null)
              epSummeSpalte = epSummeSpalte + ";";
            else
              epSummeSpalte = "=SUMME(";
            // first is this section's own row, so the grand total refers to the section's subtotal
            // cell, e.g. G3.
            epSummeSpalte = epSummeSpalte + mengeSpalte + first;
          }

          // When a section has any direct subsection, its formula sums only the subsections, and
          // direct items of the same section are not added. Example: subsections on rows 12 and 30
          // give =SUMME(G12;G30).
          if (ozCheck != Strings.Null)
          {
            posRow.Formel = "=SUMME(" + ozCheck + ")";
          }

          else
          {
            // Without subsections the formula is a range over the direct items, e.g. items on rows
            // 4 to 6 give =SUMME(G4:G6). A section with no direct children gets no new Formel
            // here.
            if ((epCheckAnfang > 0) && (epCheckEnde > 0))
              posRow.Formel = "=SUMME(" + mengeSpalte + epCheckEnde + ":" + mengeSpalte + epCheckAnfang + ")";
          }

        }

        // Must add the same count that BietertexteAusgeben adds after posRow in the output pass.
        if (LicenceSettings.LicenceSettings.Current.ExcelBietertexte)
            first = BietertexteZaehlen(first, posRow);
      }
      // Closes the grand-total list; without a top-level section it keeps the value Strings.Null.
      if (epSummeSpalte != Strings.Null)
        epSummeSpalte = epSummeSpalte + ")";
      // One progress step per Positions row, including skipped rows, because pb.Value is incremented
      // before the skip checks.
      pb.Maximum = ds.Positions.Rows.Count + 1;
      // Pass 2: each kept position goes to row index row + offRow, followed by its bidder-text
      // rows.
      foreach (BoqDocument.BoqRow pos in ds.Positions.Rows)
      {
        pb.Value++;
        if (!pos.IsexcludeByFilteringNull())
          if (pos.excludeByFiltering == true)
              continue;

        if (!pos.IsPosArtNull())
          if (pos.PosArt == ItemType.neutralePosition)
            continue;
        if (pos != null)
        {
          if (!pos.IsOZNull())
            ws.Cells[row + offRow, col].Value = pos.OZ;
          if (!pos.IsPosArtNull())
          {
            ws.Cells[row + offRow, col + 1].Value = pos.PosArt;
            // Sections and baukopf rows are bold across all anzCol columns; sections are also
            // filled yellow.
            if ((pos.PosArt == ItemType.normalePosition) || (pos.PosArt == ItemType.baukopf))
              SetRowBold(ws, row + offRow, anzCol);
            if (pos.PosArt == ItemType.normalePosition)
              SetRowYellow(ws, row + offRow, anzCol);
            // With rtf set, a row whose ID is a multiple of a random divisor from 1 to 9 gets
            // placeholder text as Name, zero EP and GP, and PrintEP and PrintGP set to
            // Strings.Null; a draw of 0 becomes 1, which matches every ID. These changes are made
            // on the rows of ds, not only in the sheet.
            if (rtf)
            {
              int nextInt = rnd.Next(10);
              if (nextInt <= 0) nextInt = 1;
              if (pos.ID % nextInt == 0)
              {
                pos.Name = ExportTextHelper.GetPlaceholderText();
                pos.PrintEP = Strings.Null;
                pos.PrintGP = Strings.Null;
                pos.EP = 0;
                pos.GP = 0;
              }
            }
          }
          if (!pos.IsNameNull())
            ws.Cells[row + offRow, col + 2].Value = pos.Name;
          // The quantity cell turns green for a GX_Item with QtyTBD "1" or a bedarfsposition row;
          // ReadFromExcel reads quantities back only for these same rows.
          if (!pos.IsMengeNull())
          {
            ws.Cells[row + offRow, col + 3].Value = pos.Menge;
            SetNumberCellFormat(ws, row + offRow, col + 3, "#,##0.00");
            bool isSonderleistung = false;
            if (pos.GaebObject is GX_Item)
            {
              GX_Item si = (GX_Item)pos.GaebObject;
              if (si.QtyTBD == "1")
                isSonderleistung = true;
            }
            if (!pos.IsPosArtNull())
              if (pos.PosArt == ItemType.bedarfsposition)
                isSonderleistung = true;

            if (isSonderleistung == true)
              SetCellGreen(ws, row + offRow, col + 3);

          }
          if (!pos.IsEinheitNull())
            ws.Cells[row + offRow, col + 4].Value = pos.Einheit;
          if (!pos.IsOZNull())
          {
            // isPosition controls whether component prices and their sum are written: true for
            // PosArt position, or any row in calculation mode, unless it is a bedarfsposition; a
            // GX_Item with nonzero Qty and UPBkdn "1" sets it true in any case.
            bool isPosition = false;
            if (pos.PosArt == ItemType.position || kalk == true)
              if (pos.PosArt != ItemType.bedarfsposition)
                isPosition = true;

            if (!pos.IsGaebObjectNull() && pos.GaebObject is GX_Item)
            {
              GX_Item si = (GX_Item)pos.GaebObject;
              if (si != null)
                if (si.Qty != 0)
                  if (si.UPBkdn == "1")
                    isPosition = true;
            }
            if (pos.OZ != Strings.Null)
            {

              if (!pos.IsMengeNull())
              {
                if (!pos.IsPosArtNull())
                {
                  if (isPosition)
                  {
                    // Component n goes to column 4 + n (F to K), the order its header was written
                    // in, with EPn or 0, a format chosen by isEUR and a turquoise fill.
                    if (LVI.UpCompCount > 0)
                    {
                      if (!pos.IsEP1Null())
                        ws.Cells[row + offRow, col + 5].Value = pos.EP1;
                      else
                        ws.Cells[row + offRow, col + 5].Value = 0;
                      if (isEUR())
                        SetNumberCellFormat(ws, row + offRow, col + 5, "#,##0.00 €");
                      else
                        SetNumberCellFormat(ws, row + offRow, col + 5, "#,##0.00");
                      SetCellTurk(ws, row + offRow, col + 5);
                    }

                    if (LVI.UpCompCount > 1)
                    {
                      if (!pos.IsEP2Null())
                        ws.Cells[row + offRow, col + 6].Value = pos.EP2;
                      else
                        ws.Cells[row + offRow, col + 6].Value = 0;
                      if (isEUR())
                        SetNumberCellFormat(ws, row + offRow, col + 6, "#,##0.00 €");
                      else
                        SetNumberCellFormat(ws, row + offRow, col + 6, "#,##0.00");
                      SetCellTurk(ws, row + offRow, col + 6);
                    }
                    if (LVI.UpCompCount > 2)
                    {
                      if (!pos.IsEP3Null())
                        ws.Cells[row + offRow, col + 7].Value = pos.EP3;
                      else
                        ws.Cells[row + offRow, col + 7].Value = 0;
                      if (isEUR())
                        SetNumberCellFormat(ws, row + offRow, col + 7, "#,##0.00 €");
                      else
                        SetNumberCellFormat(ws, row + offRow, col + 7, "#,##0.00");
                      SetCellTurk(ws, row + offRow, col + 7);
                    }
                    if (LVI.UpCompCount > 3)
                    {
                      if (!pos.IsEP4Null())
                        ws.Cells[row + offRow, col + 8].Value = pos.EP4;
                      else
                        ws.Cells[row + offRow, col + 8].Value = 0;
                      if (isEUR())
                        SetNumberCellFormat(ws, row + offRow, col + 8, "#,##0.00 €");
                      else
                        SetNumberCellFormat(ws, row + offRow, col + 8, "#,##0.00");
                      SetCellTurk(ws, row + offRow, col + 8);
                    }
                    if (LVI.UpCompCount > 4)
                    {
                      if (!pos.IsEP5Null())
                        ws.Cells[row + offRow, col + 9].Value = pos.EP5;
                      else
                        ws.Cells[row + offRow, col + 9].Value = 0;
                      if (isEUR())
                        SetNumberCellFormat(ws, row + offRow, col + 9, "#,##0.00 €");
                      else
                        SetNumberCellFormat(ws, row + offRow, col + 9, "#,##0.00");
                      SetCellTurk(ws, row + offRow, col + 9);                                    
                    }
                    if (LVI.UpCompCount > 5)
                    {
                      if (!pos.IsEP6Null())
                        ws.Cells[row + offRow, col + 10].Value = pos.EP6;
                      else
                        ws.Cells[row + offRow, col + 10].Value = 0;
                      if (isEUR())
                        SetNumberCellFormat(ws, row + offRow, col + 10, "#,##0.00 €");
                      else
                        SetNumberCellFormat(ws, row + offRow, col + 10, "#,##0.00");
                      SetCellTurk(ws, row + offRow, col + 10);
                    }

                  }
                  // Both time columns get the same ZEME value, or 0; only the first is read back,
                  // through its "(fix)" header.
                  if (LVI.Time != Strings.Null)
                  {
                    if (!pos.IsZEMENull())
                      ws.Cells[row + offRow, col + 5 + colAdd].Value = pos.ZEME;
                    else
                      ws.Cells[row + offRow, col + 5 + colAdd].Value = 0;
                    SetNumberCellFormat(ws, row + offRow, col + 5 + colAdd, "#,##0.00");
                    SetCellTurk(ws, row + offRow, col + 5 + colAdd);
                    if (!pos.IsZEMENull())
                      ws.Cells[row + offRow, col + 6 + colAdd].Value = pos.ZEME;
                    else
                      ws.Cells[row + offRow, col + 6 + colAdd].Value = 0;
                    SetNumberCellFormat(ws, row + offRow, col + 6 + colAdd, "#,##0.00");
                    SetCellTurk(ws, row + offRow, col + 6 + colAdd);
                  }
                }
                // For rows with OZ and Menge, the EP cell first gets pos.EP or 0; a formula
                // written further down can replace it.
                if (!pos.IsEPNull())

                  ws.Cells[row + offRow, col + 5 + colAdd + emeCount].Value = pos.EP;
                else
                  ws.Cells[row + offRow, col + 5 + colAdd + emeCount].Value = 0;
                // isEpCell marks an EP cell filled from markup links, which keeps it from turning
                // green.
                bool isEpCell = false;
                // timeFormula starts as a text tag with the 1-based row number, is replaced when
                // components exist, and is written only when time columns exist.
                string timeFormula = "Sonderpos" + Convert.ToString(row + 1 + offRow);
                if (!pos.IsPosArtNull())
                {
                  if (colAdd > 0)
                  {
                    if (isPosition)
                    {
                      // With components and isPosition, the EP cell becomes the sum of this row's
                      // component cells, e.g. "+F5+G5" for two components on sheet row 5.
                      string citationStr = Strings.Null;

                      if (LVI.UpCompCount > 0)
                        citationStr = citationStr + "+F" + Convert.ToString(row + 1 + offRow);
                      if (LVI.UpCompCount > 1)
                        citationStr = citationStr + "+G" + Convert.ToString(row + 1 + offRow);
                      if (LVI.UpCompCount > 2)
                        citationStr = citationStr + "+H" + Convert.ToString(row + 1 + offRow);
                      if (LVI.UpCompCount > 3)
                        citationStr = citationStr + "+I" + Convert.ToString(row + 1 + offRow);
                      if (LVI.UpCompCount > 4)
                        citationStr = citationStr + "+J" + Convert.ToString(row + 1 + offRow);
                      if (LVI.UpCompCount > 5)
                        citationStr = citationStr + "+K" + Convert.ToString(row + 1 + offRow);
                      SetCellFormular(ws, row + offRow, col + 5 + colAdd + emeCount, citationStr);
                    }
                  }

                  // The last branch that matches wins, so the ROUND expression names the last
                  // component column, e.g. H with three components.
                  if (colAdd > 0)
                  {
                    if (colAdd > 0)
                      timeFormula = "ROUND(F" + Convert.ToString(row + 1 + offRow);
                    if (colAdd > 1)
                      timeFormula = "ROUND(G" + Convert.ToString(row + 1 + offRow);
                    if (colAdd > 2)
                      timeFormula = "ROUND(H" + Convert.ToString(row + 1 + offRow);
                    if (colAdd > 3)
                      timeFormula = "ROUND(I" + Convert.ToString(row + 1 + offRow);
                    if (colAdd > 4)
                      timeFormula = "ROUND(J" + Convert.ToString(row + 1 + offRow);
                    if (colAdd > 5)
                      timeFormula = "ROUND(K" + Convert.ToString(row + 1 + offRow);

                  }
                  // With time columns, column E of the row is put in front, and the expression
                  // goes into the second time column at 5 + colAdd + 1.
                  if (emeCount > 0)
                  {
                    timeFormula = "ROUND(E" + Convert.ToString(row + 1 + offRow) + ";" + timeFormula;
                    SetCellFormular(ws, row + offRow, col + 5 + colAdd + 1, timeFormula);
                  }

                  // Calculation mode: the LBLKalkEp cell starts at 0 with four decimals, and the
                  // next cell adds it to the pos.EP cell of the same row, e.g. =SUMME(F5;G5) with
                  // no components or time columns.
                  if (kalk)
                  {
                    ws.Cells[row + offRow, col + 6 + colAdd + emeCount].Value = 0;
                    SetNumberCellFormat(ws, row + offRow, col + 6 + colAdd + emeCount, "#,#00.0000");
                    SetCellTurk(ws, row + offRow, col + 6 + colAdd + emeCount);
                    string formel = "=SUMME(" + epSpaltePos + Convert.ToString(row + 1 + offRow) + ";" + mengeSpaltePos + Convert.ToString(row + 1 + offRow) + ")";
                    SetCellFormular(ws, row + offRow, col + 7 + colAdd + emeCount, formel);
                    if (isEUR())
                      SetNumberCellFormat(ws, row + offRow, col + 7 + colAdd + emeCount, "#,##0.00 €");
                    else
                      SetNumberCellFormat(ws, row + offRow, col + 7 + colAdd + emeCount, "#,##0.00");

                  }
                  // Surcharge items record their total cell in the markup links. A need-based item
                  // linked to them sums those cells. This works only if the surcharge row comes
                  // before the need-based row in Positions, because Cell_ID is filled during this pass.
                  if (pos.PosArt == ItemType.zulage)
                    foreach (BoqDocument.BoqRowMarkupLink zrow in ds.MarkupLinks)
                    {
                      if (zrow.POS_ID == pos.ID)
                        zrow.Cell_ID = mengeSpalte + Convert.ToString(row + 1 + offRow);
                    }
                  // A bedarfsposition sums the recorded Cell_ID values of its links (Markup_ID
                  // equal to its ID) into its EP cell; if none is recorded, bcStr stays null and
                  // is handed to SetCellFormular as it is.
                  if (pos.PosArt  == ItemType.bedarfsposition)
                  {
                    string bcStr = null;
                    foreach (BoqDocument.BoqRowMarkupLink zrow in ds.MarkupLinks)
                    {
                      if (zrow.Markup_ID == pos.ID)
                        if (!zrow.IsCell_IDNull())
                        {
                          if (bcStr == null)
                            bcStr = "=SUMME(" + zrow.Cell_ID;
                          else
                            bcStr = bcStr + ";" + zrow.Cell_ID;

                        }

                    }
                    if (bcStr != null)
                      bcStr = bcStr + ")";
                    isEpCell = true;
                    SetCellFormular(ws, row + offRow, col + 5 + colAdd + emeCount, bcStr);
                  }
                }
                // The format is set after any formula, and the green fill only when the cell was
                // not filled from markup links.
                if (isEUR())
                  SetNumberCellFormat(ws, row + offRow, col + 5 + colAdd + emeCount, "#,##0.00 €");
                else
                  SetNumberCellFormat(ws, row + offRow, col + 5 + colAdd + emeCount, "#,##0.00");

                if (isEpCell == false)
                  SetCellGreen(ws, row + offRow, col + 5 + colAdd + emeCount);

              }

              // epCell is the total expression, ROUND over column E and the EP column of this row.
              // It is blanked for sonderposition, rows whose uppercased PosArt contains
              // interneTabellenposition, and GX_Item rows with Provis "1" or a nonzero ALNSerNo;
              // hauptleistung gets Strings.Null, and bedarfsposition gets "*10" appended.
              string epCell = "ROUND(E"+ Convert.ToString(row + 1 + offRow) + ";" + epSpalte + Convert.ToString(row + 1 + offRow);
              if (pos.PosArt == ItemType.sonderposition)
                  epCell = "";

              if (pos.PosArt.ToUpper().Contains(ItemType.interneTabellenposition))
                  epCell = "";

              bool doCalcEp = true;

              if (!pos.IsGaebObjectNull() && pos.GaebObject is GX_Item)
              {
                  GX_Item si = (GX_Item)pos.GaebObject;
                  if (si.Provis == "1")
                      doCalcEp = false;

                  if (si.ALNSerNo != 0)
                      doCalcEp = false;

                  if (!doCalcEp)
                      epCell = "";
              }


              if (pos.PosArt == ItemType.hauptleistung)
                  epCell = Strings.Null;

              if (pos.PosArt == ItemType.bedarfsposition)
                  epCell = epCell + "*10";

              // The total goes to 6 + colAdd + emeCount without calculation mode and to 8 + ...
              // with it; an empty epCell is stored as an empty value, not a formula.
              if (kalk == false)
              {
                  SetCellFormular(ws, row + offRow, col + 6 + colAdd + emeCount, epCell);
                  if (isEUR())
                      SetNumberCellFormat(ws, row + offRow, col + 6 + colAdd + emeCount, "_-* #,##0.00\\ [$€-x-euro]_-;-* #,##0.00\\ [$€-x-euro]_-;_-* \"-\"??\\ [$€-x-euro]_-;_-@_-");
                  else
                      SetNumberCellFormat(ws, row + offRow, col + 6 + colAdd + emeCount, "_-* #,##0.00 _€_-;-* #,##0.00 _€_-;_-* \"-\"??_-;_-@_-");

              }
              else
              {
                  SetCellFormular(ws, row + offRow, col + 8 + colAdd + emeCount, epCell);
                  if (isEUR())
                      SetNumberCellFormat(ws, row + offRow, col + 8 + colAdd + emeCount, "_-* #,##0.00\\ [$€-x-euro]_-;-* #,##0.00\\ [$€-x-euro]_-;_-* \"-\"??\\ [$€-x-euro]_-;_-@_-");
                  else
                      SetNumberCellFormat(ws, row + offRow, col + 8 + colAdd + emeCount, "_-* #,##0.00 _€_-;-* #,##0.00 _€_-;_-* \"-\"??_-;_-@_-");
              }

            }
          }
          // Long text, built from the GaebObject, goes into the column after the total, only when
          // licensed and Langtext is not null.
          if (LicenceSettings.LicenceSettings.Current.EXCEL_LT)
            if (!pos.IsLangtextNull())
            {
              if (!kalk)
                ws.Cells[row + offRow, col + 7 + colAdd + emeCount].Value = ExportTextHelper.GetObjectCompleteText(pos.GaebObject,false);
              else
                ws.Cells[row + offRow, col + 9 + colAdd + emeCount].Value = ExportTextHelper.GetObjectCompleteText(pos.GaebObject,false);
            }


          // BietertexteAusgeben gets offRow as its base row and returns row advanced by the number
          // of bidder-text rows. Example: a position at row 5 (index 7) with two texts writes them
          // at indexes 8 and 9 and returns 7; row++ then puts the next position at index 10.
          if (LicenceSettings.LicenceSettings.Current.ExcelBietertexte)          
                row = BietertexteAusgeben(row, pos, ws, offRow, col);


          row++;
        }
      }
      // Pass 3 counts rows exactly like pass 2, so each section's Formel lands in its own total
      // cell, replacing whatever pass 2 wrote there.
      row = 0;
      foreach (BoqDocument.BoqRow pos in ds.Positions.Rows)
      {
        if (!pos.IsexcludeByFilteringNull())
          if (pos.excludeByFiltering == true)
            continue;

        if (!pos.IsPosArtNull())
          if (pos.PosArt == ItemType.neutralePosition)
            continue;

        if (pos != null)
        {

          // Only sections that have a Formel are written here, and only they get a line on the
          // distribution sheet.
          if (!pos.IsPosArtNull())
            if (pos.PosArt == ItemType.normalePosition)
              if (!pos.IsFormelNull())
              {
                if (!kalk)
                {
                  SetCellFormular(ws, row + offRow, col + 6 + colAdd + emeCount, pos.Formel);
                }
                else
                {
                  SetCellFormular(ws, row + offRow, col + 8 + colAdd + emeCount, pos.Formel);
                }

                if (wsv != null)
                {
                  // Each line holds the OZ, the outline text and a formula pointing at the
                  // section's total cell on the LV sheet, e.g. =LV!G3.
                  i++;
                  wsv.Cells[i, col].Value = pos.OZ;
                  wsv.Cells[i, col + 1].Value = ExportTextHelper.GetObjectOutlineText(pos.GaebObject, false);
                  if (isEUR())
                    SetNumberCellFormat(wsv, i, col + 2, "#,##0.00 €");
                  else
                    SetNumberCellFormat(wsv, i, col + 2, "#,##0.00");
                  SetCellFormular(wsv, i, col + 2, "=LV!" + mengeSpalte + Convert.ToString(row + 1 + offRow));
                }
              }


          if (LicenceSettings.LicenceSettings.Current.ExcelBietertexte)
            row = BietertexteZaehlen(row, pos);
        }
        row++;
      }
      // Leaves two empty rows after the last written row, bidder-text rows included, before the
      // grand total.
      row = row + 2;

      ws.Cells[row + offRow, col + 3].Value = Strings.LBLAK;
      if (!kalk)
      {
        if (isEUR())
          ws.Cells[row + offRow, col + 6 + colAdd + emeCount].Style.NumberFormat = "_-* #,##0.00\\ [$€-x-euro]_-;-* #,##0.00\\ [$€-x-euro]_-;_-* \"-\"??\\ [$€-x-euro]_-;_-@_-";
        else
          ws.Cells[row + offRow, col + 6 + colAdd + emeCount].Style.NumberFormat = "_-* #,##0.00 _€_-;-* #,##0.00 _€_-;_-* \"-\"??_-;_-@_-";
        // epSummeSpalte, e.g. =SUMME(G3;G40) for two top-level sections, goes into the total
        // column of this row.
        SetCellFormular(ws, row + offRow, col + 6 + colAdd + emeCount, epSummeSpalte);
      }
      else
      {
        if (isEUR())
          SetNumberCellFormat(ws, row + offRow, col + 8 + colAdd + emeCount, "_-* #,##0.00\\ [$€-x-euro]_-;-* #,##0.00\\ [$€-x-euro]_-;_-* \"-\"??\\ [$€-x-euro]_-;_-@_-");
        else
          SetNumberCellFormat(ws, row + offRow, col + 8 + colAdd + emeCount, "_-* #,##0.00 _€_-;-* #,##0.00 _€_-;_-* \"-\"??_-;_-@_-");
        SetCellFormular(ws, row + offRow, col + 8 + colAdd + emeCount, epSummeSpalte);
      }

      SetRowBold(ws, row + offRow, anzCol);
      SetRowYellow(ws, row + offRow, anzCol);
      if (wsv != null)
      {
        // The distribution total sits after one empty row and points at the LV grand-total cell.
        i = i + 2;
        wsv.Cells[i, col + 1].Value = Strings.LBLAK;
        if (isEUR())
          SetNumberCellFormat(wsv, i, col + 2, "_-* #,##0.00\\ [$€-x-euro]_-;-* #,##0.00\\ [$€-x-euro]_-;_-* \"-\"??\\ [$€-x-euro]_-;_-@_-");
        else
          SetNumberCellFormat(wsv, i, col + 2, "_-* #,##0.00 _€_-;-* #,##0.00 _€_-;_-* \"-\"??_-;_-@_-");
        SetCellFormular(wsv, i, col + 2, "=LV!" + mengeSpalte + Convert.ToString(row + 1 + offRow));
        SetRowBold(wsv, i, anzCol);
      }

      string fileName = Strings.Null;

      using (SaveFileDialog sfd = new SaveFileDialog())
      {
            sfd.Filter = "Excel (*.xlsx)|*.xlsx|CSV (Trennzeichengesteuert) (*.csv)|*.csv";
          if (sfd.ShowDialog() == DialogResult.OK)
          {
            try
            {
                fileName = sfd.FileName;
                    // A name whose uppercased extension contains .CSV is saved as CSV; any other
                    // name goes through the plain Save overload.
                    if (System.IO.Path.GetExtension(fileName).ToUpper().IndexOf(".CSV") > -1)
                    {
                        // Comma is the default and stays when the delimiter dialog is cancelled or
                        // returns a choice other than 1 (semicolon) or 2 (tab).
                        CsvSaveOptions csvSaveOptions = new CsvSaveOptions(CsvType.CommaDelimited);
                        using (DelimiterDialog delimiterDialog = new DelimiterDialog())
                        if (delimiterDialog.ShowDialog() == DialogResult.OK)
                        {
                            int choice = delimiterDialog.GetDelimiter();
                            if (choice == 1)
                                csvSaveOptions = new CsvSaveOptions(CsvType.SemicolonDelimited);
                            if (choice == 2)
                                csvSaveOptions = new CsvSaveOptions(CsvType.TabDelimited);

                        }
                        workbook.Save(fileName,csvSaveOptions);
                    } else

              workbook.Save(fileName);

            }

            catch (Exception ex)
            {
              MessageBox.Show(ex.Message);
              return false;
            }
            // The saved file is opened with the shell's default program, unless Save threw and the
            // message box was shown.
            System.Diagnostics.Process.Start(fileName);         
          }
      }
      return true;
    }

    /// <summary>
    /// Returns count plus the number of text complements that already have a body in the detail
    /// text of a GX_Item or GX_Remark whose CompleteText has ComplTSB "1"; any other row returns
    /// count unchanged. A complement without a body gets one through create_ComplBody and is not
    /// counted in this call. DisplayInExcel uses this to keep row numbers in step with
    /// BietertexteAusgeben.
    /// </summary>
    static public int BietertexteZaehlen(int count, BoqDocument.BoqRow prow)
    {
      int countZ = count;
      if (!prow.IsGaebObjectNull())
      {
        object gaebObj = prow.GaebObject;
        if (gaebObj != null)
        {
          if (gaebObj is GX_Item)
          {
            GX_Item item = gaebObj as GX_Item;
            if (item.Description() != null)
            {
              if (item.Description().CompleteText() != null)
              {
                if (item.Description().CompleteText().ComplTSB == "1")
                  {
                    GX_CompleteText ct = item.Description().CompleteText();
                    GX_BoQText t = ct.DetailTxt();
                    if (t != null)
                    {
                      List<G_Object> cc = t.Nodes;
                      if (cc != null)
                        for (int j = 0; j < cc.Count; j++)
                        {
                          G_Object c = cc[j];
                          if (c is GX_TextComplement)
                          {
                            GX_TextComplement tc = c as GX_TextComplement;
                            if (tc.ComplBody() == null)
                              tc.create_ComplBody();
                            else
                            {
                              countZ++;
                            }
                          }
                        }

                  }
              }
            }
          }
          }
          if (gaebObj is GX_Remark)
          {
            GX_Remark item = gaebObj as GX_Remark;
            if (item.Description() != null)
            {
              if (item.Description().CompleteText() != null)
              {
                if (item.Description().CompleteText().ComplTSB == "1")
                  if (item.Description().CompleteText().ComplTSB == "1")
                    {
                      GX_CompleteText ct = item.Description().CompleteText();
                      GX_BoQText t = ct.DetailTxt();
                      if (t != null)
                      {
                        List<G_Object> cc = t.Nodes;
                        if (cc != null)
                          for (int j = 0; j < cc.Count; j++)
                          {
                            G_Object c = cc[j];
                            if (c is GX_TextComplement)
                            {
                              GX_TextComplement tc = c as GX_TextComplement;
                              if (tc.ComplBody() == null)
                                tc.create_ComplBody();
                              else
                              {
                                countZ++;
                              }
                            }
                          }

                      }
                    }

              }
            }
          }
        }
      }

      return countZ;
    }
    /// <summary>
    /// Writes one row per counted complement at actRow + countZ, after countZ is incremented, so
    /// with actRow = offRow and count = row the first text lands right under its position. Column
    /// actCol + 1 gets Strings.BTStart plus the mark label and a cell comment with the caption;
    /// actCol + 2 gets the trimmed body text in turquoise. It walks complements with the same tests
    /// as BietertexteZaehlen and counts them the same way.
    /// </summary>
    static public int BietertexteAusgeben(int count,  BoqDocument.BoqRow prow, ExcelWorksheet worksheet, int actRow, int actCol)
    {
      int countZ = count;
      if (!prow.IsGaebObjectNull())
      {
        object gaebObj = prow.GaebObject;
        if (gaebObj != null)
        {
          if (gaebObj is GX_Item)
          {
            GX_Item item = gaebObj as GX_Item;
            if (item.Description() != null)
            {
              if (item.Description().CompleteText() != null)
              {
                if (item.Description().CompleteText().ComplTSB == "1")
                  {
                    GX_CompleteText ct = item.Description().CompleteText();
                    GX_BoQText t = ct.DetailTxt();
                    if (t != null)
                    {
                      List<G_Object> cc = t.Nodes;
                      if (cc != null)
                        for (int j = 0; j < cc.Count; j++)
                        {
                          G_Object c = cc[j];
                          if (c is GX_TextComplement)
                          {
                            GX_TextComplement tc = c as GX_TextComplement;
                            GX_MLText b;
                            if (tc.ComplBody() == null)
                              b = tc.create_ComplBody();
                            else
                            {
                              b = tc.ComplBody();
                              GX_MLText caption = tc.ComplCaption();
                              countZ++;
                              // The caption lives only in the cell comment; ReadFromExcel reads
                              // the label and text cells, not the comment.
                              worksheet.Cells[actRow + countZ, actCol + 1].Comment.Text = caption.gText;
                              worksheet.Cells[actRow + countZ, actCol + 1].Value = Strings.BTStart + tc.att_MarkLbl;
                              worksheet.Cells[actRow + countZ, actCol + 2].Value = b.gText.Trim();
                              SetCellTurk(worksheet, actRow + countZ, actCol + 2);
                            }
                          }
                        }

                    }
                  }
              }
            }
          }
          if (gaebObj is GX_Remark)
          {
            GX_Remark item = gaebObj as GX_Remark;
            if (item.Description() != null)
            {
              if (item.Description().CompleteText() != null)
              {
                if (item.Description().CompleteText().ComplTSB == "1")
                  if (item.Description().CompleteText().ComplTSB == "1")
                    {
                      GX_CompleteText ct = item.Description().CompleteText();
                      GX_BoQText t = ct.DetailTxt();
                      if (t != null)
                      {
                        List<G_Object> cc = t.Nodes;
                        if (cc != null)
                          for (int j = 0; j < cc.Count; j++)
                          {
                            G_Object c = cc[j];
                            if (c is GX_TextComplement)
                            {
                              GX_TextComplement tc = c as GX_TextComplement;
                              GX_MLText b;
                              if (tc.ComplBody() == null)
                                b = tc.create_ComplBody();
                              else
                              {
                                b = tc.ComplBody();
                                GX_MLText caption = tc.ComplCaption();
                                countZ++;
                                worksheet.Cells[actRow + countZ, actCol + 1].Comment.Text = caption.gText;
                                worksheet.Cells[actRow + countZ, actCol + 1].Value = Strings.BTStart + tc.att_MarkLbl;
                                worksheet.Cells[actRow + countZ, actCol + 2].Value = b.gText.Trim();
                                SetCellTurk(worksheet, actRow + countZ, actCol + 2);
                              }
                            }
                          }

                      }
                    }

              }
            }
          }

        }
      }


      return countZ;
    }

    /// <summary>
    /// Reads prices, time values, optional quantities and bidder texts back into ds. Positions are
    /// matched by their OZ. Returns false when the user cancels, the file cannot be loaded, a
    /// required header is missing, or a value cannot be converted.
    /// </summary>
    static public bool ReadFromExcel(BoqDocument ds, AwardSummary LVInformationen, ProgressBar pb)
        {
      // row and col track the cell being read, so the catch block can name it.
      OpenFileDialog openFileDialog = new OpenFileDialog();
      int row = 0;
      int col = 1;

      openFileDialog.Filter = "Excel (*.xlsx)|*.xlsx|CSV (Trennzeichengesteuert) (*.csv)|*.csv";

      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        // Answering No ends the import before the file is loaded.
        if (MessageBox.Show(LocalStrings.Input.InputManual.LblAllExistInputDataWillBeDeleted, LocalStrings.Messages.LBLDelete, MessageBoxButtons.YesNo) == DialogResult.No)
          return false;
        
        SpreadsheetInfo.SetLicense("YOUR-LICENSE-KEY");

        try
        {
          ExcelFile workbook = ExcelFile.Load(openFileDialog.FileName);

          workbook.DelayFormulaParse = true;

          ExcelWorksheet ws = workbook.Worksheets[0];
          // SCActual holds the GaebObject of the last position that received values; bidder-text
          // rows below it are written into that object.
          object SCActual = null; 
          // Defaults match the plainest export layout, with no components, time or calculation
          // columns; a header found in row 0 overrides them.
          int ColOZ = 0;
          int ColPosArt = 1;
          int ColName = 2;
          int ColMenge = 3;
          int ColEinheit = 4;
          int ColEP1 = 5;
          int ColEP2 = 6;
          int ColEP3 = 7;
          int ColEP4 = 8;
          int ColEP5 = 9;
          int ColEP6 = 10;
          int ColEP = 5;
          int ColGP = 6;
          int ColEME = 5;
          bool foundOZ = false;
          bool foundEP = false;
          // Header scan over row 0: a matching text sets its column, and a later match replaces an
          // earlier one. Only the OZ label and "EP" are required; the other columns keep their
          // defaults if not found.
          for (int i = 0; i < ws.Columns.Count; i ++)
          {
            col = i;
            row = 1;
            if (ws.Cells[0, i] != null)
            if (ws.Cells[0, i].Value != null)
            {
                // The column headed "EP" is read as ep and the one headed LBLEP as gp, the
                // exporter's EP and total columns.
                if (ws.Cells[0, i].Value.ToString().ToUpper() == "EP")
                {
                  ColEP = i;
                  foundEP = true;
                }

                if (ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLEP)
                {
                  ColGP = i;
                }
              

              if (ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLOZ)
              {
                foundOZ = true;
                ColOZ = i;
              }

              if (ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLPosArt.ToUpper())
              {
                ColPosArt = i;
              }

              if (ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLBezeichnung.ToUpper())
              {
                ColName = i;
              }

              if (ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLMenge.ToUpper())
              {
                ColMenge = i;
              }

              if (ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLEinheit.ToUpper())
              {
                ColEinheit = i;
              }

              // A component column matches its default label or the component name from
              // LVInformationen, as the exporter writes the name when one is set.
              if ((ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLEP1.ToUpper()) || ((ws.Cells[0, i].Value.ToString().ToUpper() == LVInformationen.UpComp1.ToUpper()))) 
              {
                ColEP1 = i;
              }
              if ((ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLEP2.ToUpper()) || ((ws.Cells[0, i].Value.ToString().ToUpper() == LVInformationen.UpComp2.ToUpper()))) 
              {
                ColEP2 = i;
              }
              if ((ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLEP3.ToUpper()) || ((ws.Cells[0, i].Value.ToString().ToUpper() == LVInformationen.UpComp3.ToUpper())))
              {
                ColEP3 = i;
              }
              if ((ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLEP4.ToUpper()) || ((ws.Cells[0, i].Value.ToString().ToUpper() == LVInformationen.UpComp4.ToUpper())))
              {
                ColEP4 = i;
              }
              if ((ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLEP5.ToUpper()) || ((ws.Cells[0, i].Value.ToString().ToUpper() == LVInformationen.UpComp5.ToUpper())))
              {
                ColEP5 = i;
              }
              if ((ws.Cells[0, i].Value.ToString().ToUpper() == Strings.LBLEP6.ToUpper()) || ((ws.Cells[0, i].Value.ToString().ToUpper() == LVInformationen.UpComp6.ToUpper())))
              {
                ColEP6 = i;
              }


              // Only the fixed time column is read back; the second time column is not looked up.
              string timeHeader = LVInformationen.Time + "  (fix)";
              if (ws.Cells[0, i].Value.ToString().ToUpper() == timeHeader.ToUpper())
              {
                ColEME = i;
              }
            }

          }

          // Without OZ or EP columns nothing can be matched or priced, so the import stops with a
          // message before any row is changed.
          if (!foundOZ)
          {
            MessageBox.Show(LocalStrings.Messages.ColumnNotFoundPart1 + openFileDialog.FileName + LocalStrings.Messages.ColumnNotFoundPart2, "Excel");
            return false;
          }
          if (!foundEP)
          {
            MessageBox.Show(LocalStrings.Messages.ColumnNotFoundPart1 + openFileDialog.FileName + LocalStrings.Messages.ColumnNotFoundPart3, "Excel");
            return false;
          }

          // One progress step per sheet row; the header row is included in the scan below.
          pb.Maximum = ws.Rows.Count+1;
          col = 1;
          row = 1;
          for (int i = 0; i < ws.Rows.Count; i++)
          {
            pb.Value++;
            col = 1;
            row = i;

            string id = null;
            string name = null;
            string pa = null;
            string me = null;
            string ep = null;
            string gp = null;
            string em = null;
            string ep1 = null;
            string ep2 = null;
            string ep3 = null;
            string ep4 = null;
            string ep5 = null;
            string ep6 = null;
            // epCount limits the components read to LVInformationen.UpCompCount; columns beyond it
            // are skipped even when headers were found.
            int epCount = 0;
            if (LVInformationen != null)
              epCount = LVInformationen.UpCompCount;

            // A value in column 0 makes this a position row; an empty column 0 marks a possible
            // bidder-text row, handled in the else branch.
            if (ws.Cells[i, 0].Value != null && ws.Cells[i, 0].Value != Strings.Null)
            {

              // col is set before each read so an exception reports the right column.
              col = ColOZ;
              id = Convert.ToString(ws.Cells[i, ColOZ].Value);
              col = ColPosArt;

              if (ws.Cells[i, ColPosArt].Value != null)
              {
                pa = Convert.ToString(ws.Cells[i, ColPosArt].Value);
              }
              col = ColName;

              if (ws.Cells[i, ColName].Value != null)
              {
                Convert.ToString(ws.Cells[i, ColName].Value);
              }

              col = ColMenge;
              if (ws.Cells[i, ColMenge].Value != null)
              {
                me = Convert.ToString(ws.Cells[i, ColMenge].Value);
              }

              col = ColEinheit;

              if (ws.Cells[i, ColEinheit].Value != null)
              {
                Convert.ToString(ws.Cells[i, ColEinheit].Value);
              }

              if (epCount > 0)
              {
                col = ColEP1;
                if (ws.Cells[i, ColEP1].Value != null)
                {
                  ep1 = Convert.ToString(ws.Cells[i, ColEP1].Value);
                }
              }
              if (epCount > 1)
              {
                col = ColEP2;
                if (ws.Cells[i, ColEP2].Value != null)
                {
                  ep2 = Convert.ToString(ws.Cells[i, ColEP2].Value);
                }
              }

              if (epCount > 2)
              {
                col = ColEP3;
                if (ws.Cells[i, ColEP3].Value != null)
                {
                  ep3 = Convert.ToString(ws.Cells[i, ColEP3].Value);
                }
              }


              if (epCount > 3)
              {
                col = ColEP4;
                if (ws.Cells[i, ColEP4].Value != null)
                {
                  ep4 = Convert.ToString(ws.Cells[i, ColEP4].Value);
                }
              }


              if (epCount > 4)
              {
                col = ColEP5;
                if (ws.Cells[i, ColEP5].Value != null)
                {
                  ep5 = Convert.ToString(ws.Cells[i, ColEP5].Value);
                }
              }



              if (epCount > 5)
              {
                col = ColEP6;
                if (ws.Cells[i, ColEP6].Value != null)
                {
                  ep6 = Convert.ToString(ws.Cells[i, ColEP6].Value);
                }
              }

              if (LVInformationen.Time != Strings.Null)
              {
                col = ColEME;
                if (ws.Cells[i, ColEME].Value != null)
                {
                  em = Convert.ToString(ws.Cells[i, ColEME].Value);
                }
              }

              // EP and total are read for every position row; what gets stored depends on the
              // row's type below.
              col = ColEP;
              if (ws.Cells[i, ColEP].Value != null)
              {
                ep = Convert.ToString(ws.Cells[i, ColEP].Value);
              }

              col = ColGP;
              if (ws.Cells[i, ColGP].Value != null)
              {
                gp = Convert.ToString(ws.Cells[i, ColGP].Value);
              }

              if ((ep1 != null) || (ep2 != null) || (ep3 != null) || (ep4 != null) || (ep5 != null) || (ep6 != null) || (me != null) || (ep != null) || (gp != null) || (em != null))
              {
                // Positions are found by OZ text; a row whose OZ matches none is skipped without a
                // message.
                BoqDocument.BoqRow newrow = ExportTextHelper.FindRowByValue(ds, "OZ", id);
                if (newrow != null)
                {
                  if (ep1 != null)
                  {
                    col = ColEP1;
                    // Convert.ToDecimal parses with the current culture; text it cannot parse
                    // throws, ends the whole import through the catch below, and leaves values
                    // already stored for earlier rows in ds.
                    newrow["EP1"] = Convert.ToDecimal(ep1);
                  }
                  if (ep2 != null)
                  {
                    col = ColEP2;
                    newrow["EP2"] = Convert.ToDecimal(ep2);
                  }
                  if (ep3 != null)
                  {
                    col = ColEP3;
                    newrow["EP3"] = Convert.ToDecimal(ep3);
                  }
                  if (ep4 != null)
                  {
                    col = ColEP4;
                    newrow["EP4"] = Convert.ToDecimal(ep4);
                  }
                  if (ep5 != null)
                  {
                    col = ColEP5;
                    newrow["EP5"] = Convert.ToDecimal(ep5);
                  }
                  if (ep6 != null)
                  {
                    col = ColEP6;
                    newrow["EP6"] = Convert.ToDecimal(ep6);
                  }
                  if (em != null)
                  {
                    col = ColEME;
                    newrow["ZEME"] = Convert.ToDecimal(em);
                  }

                  // Quantities are read back only for rows whose quantity cell the exporter marks
                  // green, QtyTBD "1" or bedarfsposition; a trimmed value equal to Strings.Null
                  // leaves MENGE unchanged.
                  bool isSonderleistung = false;
                  SCActual = newrow.GaebObject;
                  if (newrow.GaebObject is GX_Item)
                  {
                    GX_Item si = (GX_Item)newrow.GaebObject;
                    if (si.QtyTBD == "1")
                      isSonderleistung = true;
                  }
                  if (!newrow.IsPosArtNull())
                    if (newrow.PosArt == ItemType.bedarfsposition)
                      isSonderleistung = true;

                  if (isSonderleistung == true)
                    if (me != null)
                    {
                      col = ColMenge;
                      me = me.Trim();
                      if (me != Strings.Null)
                        newrow["MENGE"] = Convert.ToDecimal(me);
                    }

                  if (ep != null)
                  {
                    col = ColEP;

                    ep = ep.Trim();
                    if (ep != Strings.Null)
                      newrow["EP"] = Convert.ToDecimal(ep);
                  }

                  // The total is stored under the column named Strings.LBLEP only for rows that
                  // are not eventualposition, sonderposition, zulage or normalePosition and whose
                  // PosArt does not contain interneTabellenposition; a null PosArt counts as a
                  // position.
                  bool isPosition = true;
                    if (!newrow.IsPosArtNull())
                    {
                        if (newrow.PosArt == ItemType.eventualposition)
                            isPosition = false;
                        if (newrow.PosArt.ToUpper().Contains(ItemType.interneTabellenposition))
                            isPosition = false;
                        if (newrow.PosArt == ItemType.sonderposition)
                            isPosition = false;
                        if (newrow.PosArt == ItemType.zulage)
                            isPosition = false;
                        if (newrow.PosArt == ItemType.normalePosition)
                            isPosition = false;

                    }

                    if ((isPosition == true) && (gp != null))
                    {
                        col = ColGP;
                        gp = gp.Trim();
                        if (gp != Strings.Null) 
                        if (gp != "")
                        newrow[Strings.LBLEP] = Convert.ToDecimal(gp);
                    }

                }
              }
    
            }
            else
            {
              // Bidder-text row: the PosArt column holds Strings.BTStart followed by the mark
              // label, and the text is read from the next column, where BietertexteAusgeben writes
              // it when ColPosArt is 1.
              if (ws.Cells[i, ColPosArt].Value != null)
              {

                pa = Convert.ToString(ws.Cells[i, ColPosArt].Value);
              }
              if (pa != null)
              {
                if (ws.Cells[i, ColPosArt + 1].Value != null)
                {
                  name = Convert.ToString(ws.Cells[i, ColPosArt + 1].Value);
                }
                if (pa.Contains(Strings.BTStart))
                {
                  // The mark label follows the marker. It must match the att_MarkLbl the
                  // exporter wrote after "BT ".
                  pa = pa.Substring(pa.IndexOf(Strings.BTStart) + Strings.BTStart.Length);
                  // A failure to store one bidder text is shown, but it does not abort the import
                  // of the remaining rows.
                  try
                  {
                    // A bidder-text row before any position received values finds SCActual null
                    // and is ignored.
                    if (SCActual != null)
                    {
                      if (SCActual is GX_Item)
                      {
                        BietertextEintragen((GX_Item)SCActual, name, pa);
                      }
                      if (SCActual is GX_Remark)
                      {
                        BietertextEintragen((GX_Remark)SCActual, name, pa);
                      }
                    }

                  }
                  catch (Exception ex)
                  {
                    MessageBox.Show(ex.Message);
                  }

                }
              }

            }



          }


        }
        catch (Exception ex)
        {
          // Turns the 0-based indexes into the numbers the user sees: a bad value at row index 7,
          // column index 5 is reported as row 8, column 6.
          col++;
          row++;
          MessageBox.Show(LocalStrings.Messages.FoundBadFormatPart1  + row + LocalStrings.Messages.FoundBadFormatPart2 + col + LocalStrings.Messages.FoundBadFormatPart3 + ex.Message + LocalStrings.Messages.FoundBadFormatPart4);
          return false;
        }


        // Positions not found in the file keep their values.
        return true;
      }
      // Reached when the file dialog is cancelled.
      return false;
    }

    /// <summary>
    /// Fills, through gFlush and gXml, the body of each complement whose att_MarkLbl equals markLbl
    /// with a Text element built from text; complements without a body get one created and are not
    /// filled in this call. SecurityElement.Escape turns "A &amp; B" into "A &amp;amp; B", so the
    /// markup stays well-formed. Any exception reaches the try around the call in ReadFromExcel,
    /// which shows it and goes on with the next row.
    /// </summary>
    public static void BietertextEintragen(GX_Item item, string text, string markLbl)
    {

      if (item.Description().CompleteText().ComplTSB == "1")
      {
        GX_CompleteText ct = item.Description().CompleteText();
        GX_BoQText t = ct.DetailTxt();
        if (t != null)
        {
          List<G_Object> cc = t.Nodes;
          if (cc != null)
            for (int j = 0; j < cc.Count; j++)
            {
              G_Object c = cc[j];
              if (c is GX_TextComplement)
              {
                GX_TextComplement tc = c as GX_TextComplement;
                GX_MLText txt;
                if (tc.ComplBody() == null)
                  txt = tc.create_ComplBody();
                else
                  if (tc.att_MarkLbl == markLbl)
                  {
                    txt = tc.ComplBody();
                    tc.ComplCaption();

                    txt.gFlush();
                    txt.gXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><TextInPosMarkup  xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://www.gaeb.de/GAEB_DA_XML/DA81/3.2\"  xsi:schemaLocation=\"http://www.gaeb.de/GAEB_DA_XML/DA81/3.2.2 GAEB_DA_XML_Import_3.2.2.xsd\"><Text>" + System.Security.SecurityElement.Escape(text) + "</Text></TextInPosMarkup>");
                    tc.gRemoveAttribut(3);

                  }
              }
            }

        }
      }
    }

    /// <summary>
    /// Same steps as the GX_Item overload, for remarks; ReadFromExcel picks the overload from the
    /// runtime type of SCActual.
    /// </summary>
    public static void BietertextEintragen(GX_Remark item, string text, string markLbl)
    {

      if (item.Description().CompleteText().ComplTSB == "1")
      {
        GX_CompleteText ct = item.Description().CompleteText();
        GX_BoQText t = ct.DetailTxt();
        if (t != null)
        {
          List<G_Object> cc = t.Nodes;
          if (cc != null)
            for (int j = 0; j < cc.Count; j++)
            {
              G_Object c = cc[j];
              if (c is GX_TextComplement)
              {
                GX_TextComplement tc = c as GX_TextComplement;
                GX_MLText txt;
                if (tc.ComplBody() == null)
                  txt = tc.create_ComplBody();
                else
                  if (tc.att_MarkLbl == markLbl)
                  {
                    txt = tc.ComplBody();
                    tc.ComplCaption();

                    txt.gFlush();
                    txt.gXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><TextInPosMarkup  xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://www.gaeb.de/GAEB_DA_XML/DA81/3.2\"  xsi:schemaLocation=\"http://www.gaeb.de/GAEB_DA_XML/DA81/3.2.2 GAEB_DA_XML_Import_3.2.2.xsd\"><Text>" + System.Security.SecurityElement.Escape(text) + "</Text></TextInPosMarkup>");
                    tc.gRemoveAttribut(3);

                  }
              }
            }

        }
      }
    }
  }
}
