using System;
namespace ExcelExport
{
    /// <summary>
    /// Plain field container with no behaviour.
    /// </summary>
    public class CounterSet
    {
        public double Factor;
        public int Level;
        public int Index;
        public int Slot;
        public int Step;
        public int Phase;
        public int Rank;
        public int Tier;
        public int Bucket;
        public int Group;
        public int Stage;
        public int Mark;
        public int Span;
        public int Tally;
        public int Weight;
    }
}
