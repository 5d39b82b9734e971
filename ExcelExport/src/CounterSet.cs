/*
 * Carries the counts and total that ExportTextHelper.ComputeStatistics returns; MainForm.CheckText
 * reads only Positions. Every field starts at zero, and nothing here keeps related fields, such as
 * WithPrice and WithoutPrice, consistent with each other.
 */
using System;
namespace ExcelExport
{
    /// <summary>
    /// Plain field container with no behaviour.
    /// </summary>
    public class CounterSet
    {
        public double TotalPrice;
        public int Positions;
        public int WithoutPrice;
        public int WithPrice;
        public int QtyTbd;
        public int QtyTbdWithoutQuantity;
        public int QtyTbdWithQuantity;
        public int LinkedMarkups;
        public int LinkedMarkupsWithoutPrice;
        public int LinkedMarkupsWithPrice;
        public int LinkedMarkupsWithoutQuantity;
        public int LinkedMarkupsWithQuantity;
        public int Span;
        public int Tally;
        public int Weight;
    }
}
