/*
 * Checks how a GAEB bill is read into a BoqDocument and the helpers that work on it. Most tests
 * use the bill from Bills.Load; the rest use small XML fragments built by Bills.Make.
 * ReadGaebTests fixes the row order, the values and the markup link that the later classes index
 * into. AwardTests covers reading, recalculating and writing award totals and copying project
 * info. ExportTextHelperTests covers node texts, sums, lookups and the print table, and
 * BidderTextTests covers bidder text complements in GAEB nodes and in a worksheet. xUnit builds a
 * new instance for every test, so the document fields are never shared between tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using GaebToolBoxV320;
using Xunit;
using Settings = LicenceSettings.LicenceSettings;

namespace ExcelExport.Tests
{
    /// <summary>
    /// Pins the row layout of the test bill that the other tests rely on, such as row 4 being the
    /// remark.
    /// </summary>
    public class ReadGaebTests
    {
        [Fact]
        public void ReadGaebGivesOneRowPerNodeWithItsTypeValuesAndMarkupLinks()
        {
            BoqDocument doc = Bills.Read(Bills.Load());
            // Rows without an OZ show as "-". A category has an empty PosArt, which leaves "01 "
            // with a trailing space.
            var rows = doc.Positions.Select(r => (r.IsOZNull() ? "-" : r.OZ) + " " + r.PosArt).ToArray();
            // Document order is kept: the leading text, category 01 with its two items, the
            // remark, then category 02 with subcategory 02.01 and its three items.
            Assert.Equal(new[] { "- Text", "01 ", "01.0010 Position", "01.0020 Position", "- Hinweis", "02 ", "02.01 ",
                "02.01.0010 Zulage", "02.01.0020 Eventualposition", "02.01.0030 Bedarfsposition" }, rows);

            BoqDocument.BoqRow item = Bills.Row(doc, "01.0010");
            // The values agree with each other: GP 50 = Menge 10 × EP 5, and EP 5 = EP1 3 + EP2 2.
            Assert.Equal(new[] { 10m, 5m, 50m, 3m, 2m }, new[] { item.Menge, item.EP, item.GP, item.EP1, item.EP2 });
            Assert.Equal("m3", item.Einheit);
            Assert.Equal("Boden lösen", item.Name);
            Assert.Equal("Erdarbeiten", Bills.Row(doc, "01").Name);
            // A category carries no quantity at all, so Menge is null rather than 0.
            Assert.True(Bills.Row(doc, "01").IsMengeNull());
            // A quantity still to be determined reads 0; a markup item's rate stands in Menge.
            Assert.Equal(0m, Bills.Row(doc, "01.0020").Menge);
            // This item has no unit price, which is why CollectOzList and the check report list
            // 01.0020 later.
            Assert.True(Bills.Row(doc, "01.0020").IsEPNull());
            Assert.Equal(3m, Bills.Row(doc, "02.01.0030").Menge);

            // The markup item 02.01.0030 is the only one in the bill, and its link points from the
            // markup's row ID to the row ID of 02.01.0010.
            BoqDocument.BoqRowMarkupLink link = doc.MarkupLinks.Single();
            Assert.Equal(Bills.Row(doc, "02.01.0030").ID, link.Markup_ID);
            Assert.Equal(Bills.Row(doc, "02.01.0010").ID, link.POS_ID);
        }
    }

    public class AwardTests
    {
        [Fact]
        public void ReadAwardPrefersThePercentSetsAbsentTotalsToZeroAndReadsTheCashDiscount()
        {
            // The fragment gives both a discount percent (5) and an amount (50), so ReadAward has
            // to choose between them.
            GX_GAEB gaeb = Bills.Make("<Award><AwardInfo><CashDiscount><DiscountPcnt>2</DiscountPcnt><CashDiscDays Days=\"14\"/></CashDiscount></AwardInfo>"
                + "<BoQ><BoQInfo><Totals><Total>1000</Total><DiscountPcnt>5</DiscountPcnt><DiscountAmt>50</DiscountAmt></Totals></BoQInfo></BoQ></Award>");
            AwardSummary award = new AwardSummary();
            award.ReadAward(gaeb.Award());
            Assert.Equal(1000, award.Total);
            Assert.True(award.DiscountByPercent);
            Assert.False(award.DiscountByAmount);
            // VAT and TotalGross are absent from the fragment and read as 0.
            Assert.Equal(0, award.Vat);
            Assert.Equal(0, award.TotalGross);
            Assert.Equal(2, award.CashDiscountPercent);
            // The days come from the Days attribute of CashDiscDays, not from element text.
            Assert.Equal(14, award.CashDiscountDays);

            award = new AwardSummary();
            // The test bill gives its discount as an amount of 10 and has two unit price
            // components, the first named "Lohn".
            award.ReadAward(Bills.Load().Award());
            Assert.True(award.DiscountByAmount);
            Assert.Equal(10, award.DiscountAmount);
            Assert.Equal(2, award.UpCompCount);
            Assert.Equal("Lohn", award.UpComp1);
            Assert.Equal("Testleistungen", award.BoqLabel);
        }

        [Fact]
        public void RecalcTotalsInAmountModePercentModeAndWithZeroTotal()
        {
            // Amount mode: percent = 50 / 1000 × 100 = 5, after discount = 1000 − 50 = 950, VAT =
            // 950 × 19 % = 180.5, gross = 950 + 180.5 = 1130.5.
            AwardSummary award = new AwardSummary { Total = 1000, Vat = 19, DiscountAmount = 50, DiscountByAmount = true };
            award.RecalcTotals();
            Assert.Equal(5, award.DiscountPercent, 6);
            Assert.Equal(950, award.TotalAfterDiscount, 6);
            Assert.Equal(180.5, award.VatAmount, 6);
            Assert.Equal(1130.5, award.TotalGross, 6);

            // Percent mode works the other way round: amount = 1000 × 5 % = 50.
            award = new AwardSummary { Total = 1000, DiscountPercent = 5, DiscountByPercent = true };
            award.RecalcTotals();
            Assert.Equal(50, award.DiscountAmount, 6);

            // With a zero total the percent stays 0 instead of being divided out, and the discount
            // still comes off: 0 − 50 = −50.
            award = new AwardSummary { Total = 0, DiscountAmount = 50, DiscountByAmount = true };
            award.RecalcTotals();
            Assert.Equal(0, award.DiscountPercent);
            Assert.Equal(-50, award.TotalAfterDiscount);
        }

        [Fact]
        public void WriteAwardCreatesTheNodesAndWritesACashDiscountOnlyWhenSet()
        {
            // The Award node starts empty, so WriteAward has to create BoQ, BoQInfo and Totals
            // itself.
            GX_Award node = Bills.Make("<Award/>").Award();
            AwardSummary award = new AwardSummary { Total = 100, Vat = 19, DiscountPercent = 5, DiscountByPercent = true, TotalGross = 113.05 };
            award.WriteAward(node);
            GX_Totals totals = node.BoQ().BoQInfo().Totals();
            Assert.Equal(new[] { 100, 19, 5, 113.05 }, new[] { totals.Total, totals.VAT, totals.DiscountPcnt, totals.TotalGross });
            // In percent mode the amount is left unset in the node, which reads as NaN.
            Assert.True(double.IsNaN(totals.DiscountAmt));
            // No CashDiscount element is created while the cash discount percent and days are
            // unset.
            Assert.Null(node.AwardInfo().CashDiscount());

            award.CashDiscountPercent = 3;
            award.CashDiscountDays = 10;
            award.WriteAward(node);
            Assert.Equal(3, node.AwardInfo().CashDiscount().DiscountPcnt);
            // The days are written as a string attribute.
            Assert.Equal("10", node.AwardInfo().CashDiscount().CashDiscDays().att_Days);

            // totals still refers to the node that WriteAward filled, so RefreshTotals reads the
            // changed Total of 200 back. The amount, which is unset in the node, comes back as 0.
            totals.Total = 200;
            award.RefreshTotals();
            Assert.Equal(200, award.Total);
            Assert.Equal(0, award.DiscountAmount);
        }

        [Fact]
        public void CopyProjectInfoPrefersCurAndKeepsTheDescriptionWhenNoneIsGiven()
        {
            // Description is preset because the test bill gives none, and the preset value must
            // survive the copy.
            ProjectInfoCopy copy = new ProjectInfoCopy { Description = "alt" };
            copy.CopyProjectInfo(Bills.Load().PrjInfo());
            Assert.Equal("Testbau", copy.ProjectName);
            Assert.Equal("TB", copy.ProjectLabel);
            Assert.Equal("Euro", copy.Currency);
            Assert.Equal("alt", copy.Description);

            // When both Cur and CurLbl are present, Cur wins, and a given Descrip replaces the
            // earlier description.
            copy.CopyProjectInfo(Bills.Make("<PrjInfo><NamePrj>X</NamePrj><Descrip>Neubau</Descrip><Cur>EUR</Cur><CurLbl>Euro</CurLbl></PrjInfo>").PrjInfo());
            Assert.Equal("EUR", copy.Currency);
            Assert.Equal("Neubau", copy.Description);
        }
    }

    public class ExportTextHelperTests
    {
        private readonly BoqDocument doc = Bills.Read(Bills.Load());

        /// <summary>
        /// Indexes follow the row order fixed in ReadGaebTests: 0 the leading text, 1 category 01,
        /// 2 item 01.0010, 4 the remark.
        /// </summary>
        private object Node(int index)
        {
            return ((BoqDocument.BoqRow)doc.Positions.Rows[index]).GaebObject;
        }

        [Fact]
        public void CompleteAndOutlineTextOfEachKindOfNode()
        {
            object addText = Node(0), category = Node(1), item = Node(2), remark = Node(4);
            // The complete text joins the paragraphs of the long text with "\n". The outline text
            // is the short text.
            Assert.Equal("Boden lösen und laden.\nGröße nach Wahl.", ExportTextHelper.GetObjectCompleteText(item, false));
            Assert.Equal("Boden lösen", ExportTextHelper.GetObjectOutlineText(item, false));
            Assert.Contains("Entsorgung durch:", ExportTextHelper.GetObjectCompleteText(remark, false));
            Assert.Equal("Hinweis Entsorgung", ExportTextHelper.GetObjectOutlineText(remark, false));
            // A category has only its label, so its complete and outline texts are the same.
            Assert.Equal("Erdarbeiten", ExportTextHelper.GetObjectCompleteText(category, false));
            Assert.Equal("Erdarbeiten", ExportTextHelper.GetObjectOutlineText(category, false));
            Assert.Equal("Alle Preise netto.", ExportTextHelper.GetObjectCompleteText(addText, false));
            Assert.Equal("Vorbemerkungen", ExportTextHelper.GetObjectOutlineText(addText, false));
            // A null node gives an empty string rather than throwing.
            Assert.Equal(string.Empty, ExportTextHelper.GetObjectCompleteText(null, false));

            string rtf = ExportTextHelper.GetObjectCompleteText(item, true);
            Assert.StartsWith("{\\rtf1", rtf);
            Assert.Contains("\\par", rtf);
            Assert.Contains("Gr\\u246?\\u223?e", rtf);
            Assert.Contains("Erdarbeiten", ExportTextHelper.GetObjectOutlineText(category, true));
            Assert.Contains("Vorbemerkungen", ExportTextHelper.GetObjectOutlineText(addText, true));
        }

        [Fact]
        public void SumTotalPriceAndCollectOzListOnALoadedBill()
        {
            // Headings (no type) and the row without GP are left out.
            Assert.Equal(1130, ExportTextHelper.SumTotalPrice(doc));
            // The list holds the unpriced item 01.0020 and the markup item 02.01.0030, but not the
            // priced 01.0010 or the category 01.
            var list = ExportTextHelper.CollectOzList(doc);
            Assert.Contains("01.0020", list);
            Assert.Contains("02.01.0030", list);
            Assert.DoesNotContain("01.0010", list);
            Assert.DoesNotContain("01", list);
        }

        [Fact]
        public void FindRowByTrimmedValueFallsBackToLeadingZerosStripped()
        {
            // A bare document with two rows whose OZ values differ only in their leading zeros
            // from the values searched for.
            BoqDocument d = new BoqDocument();
            foreach (string oz in new[] { "0010", "7" })
            {
                BoqDocument.BoqRow row = d.Positions.NewLVRow();
                row.OZ = oz;
                d.Positions.AddLVRow(row);
            }
            // An exact match is tried first. If none is found, leading zeros are stripped from
            // both sides: "10" finds "0010", "007" finds "7", and "8" finds nothing and gives
            // null.
            Assert.Equal("0010", ExportTextHelper.FindRowByTrimmedValue(d, "OZ", "0010").OZ);
            Assert.Equal("0010", ExportTextHelper.FindRowByTrimmedValue(d, "OZ", "10").OZ);
            Assert.Equal("7", ExportTextHelper.FindRowByTrimmedValue(d, "OZ", "007").OZ);
            Assert.Null(ExportTextHelper.FindRowByTrimmedValue(d, "OZ", "8"));
        }

        [Fact]
        public void HasFractionalCentsOnlyForPositiveValuesWithDigitsPastTheCent()
        {
            // True when digits remain past the second decimal: 1.234 and 1.236 both count,
            // whatever way they would round. Negative values always give false.
            Assert.True(ExportTextHelper.HasFractionalCents(1.234m));
            Assert.False(ExportTextHelper.HasFractionalCents(1.23m));
            Assert.True(ExportTextHelper.HasFractionalCents(1.236m));
            Assert.False(ExportTextHelper.HasFractionalCents(-1.234m));
        }

        [Fact]
        public void BuildPositionTableGivesOneRowPerSourceRowWithAPlainPositionsPrintFlags()
        {
            // Settings.Current is static, so it is reset here before BuildPositionTable reads it.
            Settings.Current = new Settings();
            AwardSummary flags = new AwardSummary { Extra1 = "x" };
            BoqDocument print = ExportTextHelper.BuildPositionTable(doc, flags, false, new ProgressBar(), false);
            Assert.Equal(doc.Positions.Rows.Count, print.Positions.Rows.Count);
            BoqDocument.BoqRow row = Bills.Row(print, "01.0010");
            // These are the print flags for a plain position; the source row is shown in full in
            // the print table.
            Assert.Equal(new[] { 2, 1, 1, 1, 0 }, new[] { row.PrintS, row.PrintKT, row.PrintLT, row.PrintST, row.PrintEPA });
            Assert.Equal("Boden lösen", row.Kurztext);
            Assert.Equal("Boden lösen und laden.\nGröße nach Wahl.", row.Langtext);
            Assert.Equal(50m, row.GP);
            // BuildPositionTable clears Extra1 on the AwardSummary it is given.
            Assert.Equal(string.Empty, flags.Extra1);
        }
    }

    public class BidderTextTests
    {
        private readonly BoqDocument doc = Bills.Read(Bills.Load());

        /// <summary>
        /// Reaches the one text complement in the detail text of an item or a remark. Single throws
        /// if there is none or more than one.
        /// </summary>
        private static GX_MLText Body(G_Object node)
        {
            GX_Description description = node is GX_Item ? ((GX_Item)node).Description() : ((GX_Remark)node).Description();
            return description.CompleteText().DetailTxt().Nodes.OfType<GX_TextComplement>().Single().ComplBody();
        }

        [Fact]
        public void BietertextEintragenReplacesTheBodyOfTheLabelledComplement()
        {
            GX_Item item = (GX_Item)Bills.Row(doc, "02.01.0010").GaebObject;
            GX_Remark remark = (GX_Remark)((BoqDocument.BoqRow)doc.Positions.Rows[4]).GaebObject;
            // The label "9" matches no complement, so the body keeps its placeholder "...".
            ExcelExporter.BietertextEintragen(item, "Ziegel Typ A", "9");
            Assert.Equal("...", Body(item).gText);
            // The label "1" matches, and the body is replaced by the bidder text.
            ExcelExporter.BietertextEintragen(item, "Ziegel Typ A", "1");
            Assert.Equal("Ziegel Typ A", Body(item).gText);
            ExcelExporter.BietertextEintragen(remark, "Firma Müller", "2");
            Assert.Equal("Firma Müller", Body(remark).gText);
        }

        [Fact]
        public void BietertexteZaehlenCountsTheRowsThatBietertexteAusgebenWrites()
        {
            BoqDocument.BoqRow row = Bills.Row(doc, "02.01.0010");
            GemBox.Spreadsheet.ExcelWorksheet ws = new GemBox.Spreadsheet.ExcelFile().Worksheets.Add("LV");
            // From start 5 the count ends at 6, one row for the single bidder text of 02.01.0010.
            // BietertexteAusgeben returns the same figure, so both must keep counting alike.
            Assert.Equal(6, ExcelExporter.BietertexteZaehlen(5, row));
            Assert.Equal(6, ExcelExporter.BietertexteAusgeben(5, row, ws, 2, 0));
            // The bidder text row carries the label "BT 1", with the complement's "Fabrikat" as
            // the cell comment and the current body "..." beside it.
            Assert.Equal("BT 1", ws.Cells[8, 1].Value);
            Assert.Equal("Fabrikat", ws.Cells[8, 1].Comment.Text);
            Assert.Equal("...", ws.Cells[8, 2].Value);
            // An item without complements leaves the count where it started, while the remark adds
            // one from 0.
            Assert.Equal(5, ExcelExporter.BietertexteZaehlen(5, Bills.Row(doc, "01.0010")));
            Assert.Equal(1, ExcelExporter.BietertexteZaehlen(0, ((BoqDocument.BoqRow)doc.Positions.Rows[4])));
        }

        [Fact]
        public void ShowLangtextFillsBothControlsWithTheItemsTexts()
        {
            using (RichEditControl longText = new RichEditControl())
            using (RichEditControl shortText = new RichEditControl())
            {
                ComplementTextHelper.showLangtext((GX_Item)Bills.Row(doc, "01.0010").GaebObject, longText, shortText);
                // Compared after TrimEnd, so trailing whitespace in the control text does not
                // matter.
                Assert.Equal("Boden lösen und laden.\nGröße nach Wahl.", longText.Text.TrimEnd());
                Assert.Equal("Boden lösen", shortText.Text.TrimEnd());
            }
        }
    }
}
