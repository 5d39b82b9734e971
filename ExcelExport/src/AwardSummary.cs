/*
 * Holds an editable, flat copy of one award's bill totals, discount and cash-discount terms, and
 * moves it to and from a GAEB award object graph. ReadAward takes the cash discount from the award
 * info, makes sure a BoQ and BoQInfo exist, and hands that BoQInfo to ReadBoqInfo. ReadBoqInfo
 * fills names, totals, flags and the six component labels, and remembers the node in BoqInfo.
 * RecalcTotals derives discount, net, tax and gross from Total, Vat and the mode flags, and
 * WriteAward pushes the fields back into an award, creating missing nodes. RefreshTotals rereads
 * the remembered BoqInfo, so it has an effect only after ReadAward, ReadBoqInfo or WriteAward has
 * run.
 */
using GaebToolBoxV320;
using System;
using System.Collections.Generic;
namespace ExcelExport
{
    /// <summary>
    /// Editable copy of an award's totals, discount and cash-discount terms. Only one of
    /// DiscountByPercent and DiscountByAmount should be true; percent wins when both are set.
    /// </summary>
    public class AwardSummary
    {
        /// <summary>
        /// Text fields start from the same StringTable value, so a field the document does not
        /// supply keeps that value after a read.
        /// </summary>
        public string Name = StringTable.GetString3();
        public string BoqLabel = StringTable.GetString3();
        /// <summary>
        /// Date has no initializer and stays null until ReadBoqInfo copies info.Date.
        /// </summary>
        public string Date;
        /// <summary>
        /// UpCompCount changes only when NoUPComps parses as an int. CopyFrom copies it along with
        /// the labels, but WriteAward does not write it back.
        /// </summary>
        public int UpCompCount;
        public string UpComp1 = StringTable.GetString3();
        public string UpComp2 = StringTable.GetString3();
        public string UpComp3 = StringTable.GetString3();
        public string UpComp4 = StringTable.GetString3();
        public string UpComp5 = StringTable.GetString3();
        public string UpComp6 = StringTable.GetString3();
        public string Time = StringTable.GetString3();
        /// <summary>
        /// RefreshTotals reads from this node; ReadAward, ReadBoqInfo and WriteAward each overwrite
        /// it.
        /// </summary>
        public GX_BoQInfo BoqInfo;
        /// <summary>
        /// Award holds the last award passed to ReadAward or WriteAward.
        /// </summary>
        public GX_Award Award;
        /// <summary>
        /// Vat is a percentage: RecalcTotals divides it by 100, so 19 means 19 %.
        /// </summary>
        public double Vat;
        /// <summary>
        /// Total is the net sum before discount, and RecalcTotals uses it as the base for both
        /// discount modes.
        /// </summary>
        public double Total;
        /// <summary>
        /// VatAmount is computed only by RecalcTotals; no read fills it, and WriteAward does not
        /// store it.
        /// </summary>
        public double VatAmount;
        public double TotalGross;
        public double DiscountPercent;
        public double DiscountAmount;
        public double TotalAfterDiscount;
        /// <summary>
        /// TotalLsum is carried through read and write, but RecalcTotals never changes it.
        /// </summary>
        public double TotalLsum;
        public double CashDiscountPercent;
        public double CashDiscountDays;
        /// <summary>
        /// ReadBoqInfo only ever sets these flags to true. WriteAward is the only method here that
        /// clears them: it clears DiscountByAmount when DiscountByPercent is set.
        /// </summary>
        public bool DiscountByAmount;
        public bool DiscountByPercent;
        /// <summary>
        /// ReadAward and WriteAward leave Extra1 to Extra3 alone; only CopyFrom carries them over.
        /// </summary>
        public string Extra1 = StringTable.GetString3();
        public string Extra2 = StringTable.GetString3();
        public string Extra3 = StringTable.GetString3();
        /// <summary>
        /// Creates an empty BoQ and BoQInfo on the award when absent, so reading can modify the
        /// document.
        /// </summary>
        public void ReadAward(GX_Award award)
        {
            // Award is stored before any node is inspected, so it is set even if a later step
            // throws.
            this.Award = award;
            GX_AwardInfo awardInfo = award.AwardInfo();
            // Without an AwardInfo or CashDiscount node, CashDiscountPercent and CashDiscountDays
            // keep their previous values.
            if (awardInfo != null)
            {
                GX_CashDiscount cashDiscount = awardInfo.CashDiscount();
                if (cashDiscount != null)
                {
                    this.CashDiscountPercent = cashDiscount.DiscountPcnt;
                    GX_CashDiscDays cashDiscDays = cashDiscount.CashDiscDays();
                    try
                    {
                        if (cashDiscDays != null)
                        {
                            // A non-numeric day count is ignored and leaves CashDiscountDays at
                            // its previous value.
                            this.CashDiscountDays = Convert.ToDouble(cashDiscDays.att_Days);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Missing BoQ and BoQInfo nodes are created here, so reading changes the award.
            // ReadBoqInfo then gets a node, and a later WriteAward on the same award finds the
            // same nodes.
            GX_BoQ boQ = award.BoQ();
            if (boQ == null)
            {
                boQ = award.create_BoQ();
            }
            GX_BoQInfo boQInfo = boQ.BoQInfo();
            if (boQInfo == null)
            {
                boQInfo = boQ.create_BoQInfo();
            }
            this.BoqInfo = boQInfo;
            this.ReadBoqInfo(boQInfo);
        }
        /// <summary>
        /// Overwrites fields only where the node holds data. If Totals is absent, every amount and
        /// flag stays as it was, and missing labels keep their old text.
        /// </summary>
        public void ReadBoqInfo(GX_BoQInfo info)
        {
            this.Name = info.Name;
            this.BoqLabel = info.LblBoQ;
            // Return value is discarded.
            info.BoQBkdn();
            GX_Totals totals = info.Totals();
            if (totals != null)
            {
                this.Vat = totals.VAT;
                // Absent totals come back as NaN and are stored as 0.
                if (double.IsNaN(this.Vat))
                {
                    this.Vat = 0.0;
                }
                this.Total = totals.Total;
                if (double.IsNaN(this.Total))
                {
                    this.Total = 0.0;
                }
                // A percent present in the file takes priority: DiscountByAmount is set only when
                // no percent exists.
                this.DiscountPercent = totals.DiscountPcnt;
                if (double.IsNaN(this.DiscountPercent))
                {
                    this.DiscountPercent = 0.0;
                }
                else
                {
                    this.DiscountByPercent = true;
                }
                // Example: a file with DiscountPcnt 5 and DiscountAmt 50 stores both numbers but
                // sets only DiscountByPercent. DiscountAmt 50 alone sets DiscountByAmount and
                // leaves DiscountPercent at 0.
                this.DiscountAmount = totals.DiscountAmt;
                if (double.IsNaN(this.DiscountAmount))
                {
                    this.DiscountAmount = 0.0;
                }
                else if (!this.DiscountByPercent)
                {
                    this.DiscountByAmount = true;
                }
                // The derived totals are taken as stored; nothing checks them against Total and
                // Vat until RecalcTotals runs.
                this.TotalAfterDiscount = totals.TotAfterDisc;
                if (double.IsNaN(this.TotalAfterDiscount))
                {
                    this.TotalAfterDiscount = 0.0;
                }
                this.TotalGross = totals.TotalGross;
                if (double.IsNaN(this.TotalGross))
                {
                    this.TotalGross = 0.0;
                }
                this.TotalLsum = totals.TotalLSUM;
                if (double.IsNaN(this.TotalLsum))
                {
                    this.TotalLsum = 0.0;
                }
            }
            // Storing info here lets RefreshTotals reread this node even when ReadBoqInfo is
            // called on its own, without ReadAward.
            this.BoqInfo = info;
            this.Date = info.Date;
            // Any exception in this block is swallowed. A failing label accessor therefore leaves
            // the later labels and Time unread, while the totals above are already stored.
            try
            {
                // A count that is no number leaves UpCompCount as it is; the labels and the time
                // are still read.
                if (info.NoUPComps != null)
                {
                    int count;
                    if (int.TryParse(info.NoUPComps, out count))
                        this.UpCompCount = count;
                    // All six labels are read whenever NoUPComps is present, regardless of the
                    // count. A count of 2 with six labels in the file still fills UpComp1 to
                    // UpComp6.
                    if (info.LblUPComp1() != null)
                    {
                        this.UpComp1 = info.LblUPComp1().gValue;
                    }
                    if (info.LblUPComp2() != null)
                    {
                        this.UpComp2 = info.LblUPComp2().gValue;
                    }
                    if (info.LblUPComp3() != null)
                    {
                        this.UpComp3 = info.LblUPComp3().gValue;
                    }
                    if (info.LblUPComp4() != null)
                    {
                        this.UpComp4 = info.LblUPComp4().gValue;
                    }
                    if (info.LblUPComp5() != null)
                    {
                        this.UpComp5 = info.LblUPComp5().gValue;
                    }
                    if (info.LblUPComp6() != null)
                    {
                        this.UpComp6 = info.LblUPComp6().gValue;
                    }
                }
                // If LblTime is empty, Time keeps its previous text.
                if (!info.LblTime_isEmpty())
                {
                    this.Time = info.LblTime;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Example: Total 1000, amount 50 gives 5 %; percent 5 gives amount 50. Then net 950, at
        /// Vat 19 tax 180.5, gross 1130.5.
        /// </summary>
        public void RecalcTotals()
        {
            try
            {
                // Amount mode is checked first; zero Total gives 0 % rather than dividing by zero.
                if (this.DiscountByAmount)
                {
                    if (this.Total != 0.0)
                    {
                        this.DiscountPercent = this.DiscountAmount / this.Total * 100.0;
                    }
                    else
                    {
                        this.DiscountPercent = 0.0;
                    }
                }
                else if (this.DiscountByPercent)
                {
                    // Example in percent mode: DiscountPercent 2.5 on Total 400 gives
                    // DiscountAmount 10, then a net of 390.
                    this.DiscountAmount = this.DiscountPercent * this.Total / 100.0;
                }
                // With neither flag set, the stored DiscountAmount is still subtracted as it
                // stands. An amount left from an earlier read therefore still lowers the net.
                this.TotalAfterDiscount = this.Total - this.DiscountAmount;
                this.VatAmount = this.TotalAfterDiscount * this.Vat / 100.0;
                // Gross is net plus tax; TotalLsum takes no part in this calculation.
                this.TotalGross = this.VatAmount + this.TotalAfterDiscount;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the fields as they stand without recomputing them. Call RecalcTotals first when
        /// TotalAfterDiscount and TotalGross must agree with Total, Vat and the discount.
        /// </summary>
        public void WriteAward(GX_Award award)
        {
            // Nodes are looked up and created the same way as in ReadAward, so writing into a bare
            // award builds BoQ, BoQInfo and Totals.
            GX_BoQ boQ = award.BoQ();
            if (boQ == null)
            {
                boQ = award.create_BoQ();
            }
            GX_BoQInfo boQInfo = boQ.BoQInfo();
            if (boQInfo == null)
            {
                boQInfo = boQ.create_BoQInfo();
            }
            this.BoqInfo = boQInfo;
            if (boQInfo != null)
            {
                GX_Totals totals = boQInfo.Totals();
                if (totals == null)
                {
                    totals = boQInfo.create_Totals();
                }
                if (totals != null)
                {
                    // Zero Vat, TotalAfterDiscount or TotalLsum leaves the stored node untouched
                    // instead of writing 0.
                    if (this.Vat != 0.0)
                    {
                        totals.VAT = this.Vat;
                    }
                    // Total and TotalGross are always written, even when 0, unlike Vat,
                    // TotalAfterDiscount and TotalLsum.
                    totals.Total = this.Total;
                    // Percent mode clears the amount fields and removes the amount node; amount
                    // mode removes the percent node, so the file holds only one discount form.
                    if (this.DiscountByPercent)
                    {
                        this.DiscountAmount = 0.0;
                        this.DiscountByAmount = false;
                        totals.DiscountPcnt = this.DiscountPercent;
                    }
                    else
                    {
                        // RemoveNode returns false when the node does not exist, and that result
                        // is ignored here.
                        this.RemoveNode(totals, StringTable.GetString3(), StringTable.GetDiscountPercentNodeName());
                    }
                    // This check runs after the percent branch, which has already cleared
                    // DiscountByAmount when both flags were set, so percent wins. Example: both
                    // flags true with percent 5 writes DiscountPcnt 5, sets DiscountAmount to 0
                    // and removes the amount node. With neither flag, both nodes are removed while
                    // the fields keep their values.
                    if (this.DiscountByAmount)
                    {
                        this.DiscountPercent = 0.0;
                        this.DiscountByPercent = false;
                        totals.DiscountAmt = this.DiscountAmount;
                    }
                    else
                    {
                        this.RemoveNode(totals, StringTable.GetString3(), StringTable.GetDiscountAmountNodeName());
                    }
                    if (this.TotalAfterDiscount != 0.0)
                    {
                        totals.TotAfterDisc = this.TotalAfterDiscount;
                    }
                    totals.TotalGross = this.TotalGross;
                    if (this.TotalLsum != 0.0)
                    {
                        totals.TotalLSUM = this.TotalLsum;
                    }
                }
            }
            this.Award = award;
            // AwardInfo is created even when no cash discount ends up being written.
            GX_AwardInfo awardInfo = award.AwardInfo();
            if (awardInfo == null)
            {
                awardInfo = award.create_AwardInfo();
            }
            if (awardInfo != null)
            {
                GX_CashDiscount cashDiscount = awardInfo.CashDiscount();
                // Cash discount is written only when days or percent is non-zero; an existing cash
                // discount is never removed here.
                if (this.CashDiscountDays != 0.0 || this.CashDiscountPercent != 0.0)
                {
                    if (cashDiscount == null)
                    {
                        cashDiscount = awardInfo.create_CashDiscount();
                    }
                    if (cashDiscount != null)
                    {
                        // The percent is written whenever the days are non-zero. Days 14 with
                        // percent 0 therefore store a percent of 0 next to the days.
                        cashDiscount.DiscountPcnt = this.CashDiscountPercent;
                        GX_CashDiscDays cashDiscDays = cashDiscount.CashDiscDays();
                        if (cashDiscDays == null)
                        {
                            cashDiscDays = cashDiscount.create_CashDiscDays();
                        }
                        try
                        {
                            if (cashDiscDays != null)
                            {
                                // Days are written with the current culture's number format.
                                cashDiscDays.att_Days = this.CashDiscountDays.ToString();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// First child whose name matches ignoring case; with an empty schema the schema is not
        /// compared. Throws on a null name.
        /// </summary>
        public G_Object FindNode(G_Object parent, string schema, string name)
        {
            if (parent == null)
            {
                return null;
            }
            // A null parent or node list gives null, which RemoveNode turns into false.
            List<G_Object> nodes = parent.Nodes;
            if (nodes == null)
            {
                return null;
            }
            // Names and schemas are upper-cased with the current culture before comparing, so
            // casing in the file does not matter.
            if (string.IsNullOrEmpty(schema))
            {
                foreach (G_Object current in nodes)
                {
                    if (name.ToUpper() == current.gName().ToUpper())
                    {
                        return current;
                    }
                }
            }
            else
            {
                foreach (G_Object current in nodes)
                {
                    if (schema.ToUpper() == current.gSchema().ToUpper() && name.ToUpper() == current.gName().ToUpper())
                    {
                        return current;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Removes only the first matching child and returns true in that case; duplicates need
        /// further calls.
        /// </summary>
        public bool RemoveNode(G_Object parent, string schema, string name)
        {
            G_Object node = this.FindNode(parent, schema, name);
            if (node != null)
            {
                node.gRemove();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Rereads the totals from the last BoqInfo without changing the discount mode flags; NaN
        /// values become 0.
        /// </summary>
        public void RefreshTotals()
        {
            // Without a remembered BoqInfo or Totals node, nothing changes.
            if (this.BoqInfo != null)
            {
                GX_Totals totals = this.BoqInfo.Totals();
                if (totals != null)
                {
                    // Every field is overwritten here, so a DiscountAmt missing from the file
                    // resets an amount entered earlier to 0.
                    this.Vat = totals.VAT;
                    this.Total = totals.Total;
                    this.DiscountPercent = totals.DiscountPcnt;
                    this.DiscountAmount = totals.DiscountAmt;
                    this.TotalAfterDiscount = totals.TotAfterDisc;
                    this.TotalGross = totals.TotalGross;
                    this.TotalLsum = totals.TotalLSUM;
                    if (double.IsNaN(this.Vat))
                    {
                        this.Vat = 0.0;
                    }
                    if (double.IsNaN(this.Total))
                    {
                        this.Total = 0.0;
                    }
                    if (double.IsNaN(this.DiscountPercent))
                    {
                        this.DiscountPercent = 0.0;
                    }
                    if (double.IsNaN(this.DiscountAmount))
                    {
                        this.DiscountAmount = 0.0;
                    }
                    if (double.IsNaN(this.TotalAfterDiscount))
                    {
                        this.TotalAfterDiscount = 0.0;
                    }
                    if (double.IsNaN(this.TotalGross))
                    {
                        this.TotalGross = 0.0;
                    }
                    if (double.IsNaN(this.TotalLsum))
                    {
                        this.TotalLsum = 0.0;
                    }
                }
            }
        }
        /// <summary>
        /// Copies only labels and descriptive text, not totals, discounts or document references.
        /// </summary>
        public void CopyFrom(AwardSummary source)
        {
            // A null source throws NullReferenceException before anything is copied.
            this.Name = source.Name;
            this.BoqLabel = source.BoqLabel;
            this.Date = source.Date;
            this.Extra1 = source.Extra1;
            this.Extra2 = source.Extra2;
            this.Extra3 = source.Extra3;
            // The count travels with the six labels, so the two stay paired on the target.
            this.UpCompCount = source.UpCompCount;
            this.UpComp1 = source.UpComp1;
            this.UpComp2 = source.UpComp2;
            this.UpComp3 = source.UpComp3;
            this.UpComp4 = source.UpComp4;
            this.UpComp5 = source.UpComp5;
            this.UpComp6 = source.UpComp6;
            this.Time = source.Time;
        }
    }
}
