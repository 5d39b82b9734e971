// Replacement for the GAEB toolbox (GaebToolBoxV320), written for this project (the toolbox is
// not available here). This file: one thin class per GAEB DA XML 3.2 element that ExcelExport
// names. X() returns child X wrapped or null, create_X() appends it, att_X is attribute X;
// numbers read NaN when absent, Yes/No flags read "1" for Yes, texts read "" when absent.
using System.Xml;

namespace GaebToolBoxV320
{
    public class GX_GAEB : G_Object
    {
        /// <summary>Reads a GAEB DA XML file into this (new) object; throws when its root is not GAEB.</summary>
        public void gLoad(string path)
        {
            var d = new XmlDocument { PreserveWhitespace = true };
            d.Load(path);
            if (d.DocumentElement.LocalName != "GAEB") throw new XmlException("No GAEB root element: " + path);
            Attach(d.DocumentElement);
        }
        public GX_PrjInfo PrjInfo() { return Get<GX_PrjInfo>("PrjInfo"); }
        public GX_Award Award() { return Get<GX_Award>("Award"); }
    }

    public class GX_PrjInfo : G_Object
    {
        public string NamePrj { get { return Str("NamePrj"); } }
        public string LblPrj { get { return Str("LblPrj"); } }
        public string Cur { get { return Str("Cur"); } }
        public string CurLbl { get { return Str("CurLbl"); } }
        public GX_FText Descrip() { return Get<GX_FText>("Descrip"); }
    }

    public class GX_Award : G_Object
    {
        public GX_AwardInfo AwardInfo() { return Get<GX_AwardInfo>("AwardInfo"); }
        public GX_AwardInfo create_AwardInfo() { return Create<GX_AwardInfo>("AwardInfo"); }
        public GX_BoQ BoQ() { return Get<GX_BoQ>("BoQ"); }
        public GX_BoQ create_BoQ() { return Create<GX_BoQ>("BoQ"); }
    }

    public class GX_AwardInfo : G_Object
    {
        public GX_CashDiscount CashDiscount() { return Get<GX_CashDiscount>("CashDiscount"); }
        public GX_CashDiscount create_CashDiscount() { return Create<GX_CashDiscount>("CashDiscount"); }
    }

    public class GX_CashDiscount : G_Object
    {
        public double DiscountPcnt { get { return Num("DiscountPcnt"); } set { SetNum("DiscountPcnt", value); } }
        public GX_CashDiscDays CashDiscDays() { return Get<GX_CashDiscDays>("CashDiscDays"); }
        public GX_CashDiscDays create_CashDiscDays() { return Create<GX_CashDiscDays>("CashDiscDays"); }
    }

    public class GX_CashDiscDays : G_Object
    {
        public string att_Days { get { return Att("Days"); } set { SetAtt("Days", value); } }
    }

    public class GX_BoQ : G_Object
    {
        public GX_BoQInfo BoQInfo() { return Get<GX_BoQInfo>("BoQInfo"); }
        public GX_BoQInfo create_BoQInfo() { return Create<GX_BoQInfo>("BoQInfo"); }
        public GX_BoQBody BoQBody() { return Get<GX_BoQBody>("BoQBody"); }
    }

    public class GX_BoQInfo : G_Object
    {
        public string Name { get { return Str("Name"); } }
        public string LblBoQ { get { return Str("LblBoQ"); } }
        public string Date { get { return Str("Date"); } }
        /// <summary>null when absent (the caller tests for null before converting).</summary>
        public string NoUPComps { get { return Child("NoUPComps") == null ? null : Str("NoUPComps"); } }
        public string LblTime { get { return Str("LblTime"); } }
        public bool LblTime_isEmpty() { return Empty("LblTime"); }
        public G_Object BoQBkdn() { return Get<G_Object>("BoQBkdn"); }
        public GX_Totals Totals() { return Get<GX_Totals>("Totals"); }
        public GX_Totals create_Totals() { return Create<GX_Totals>("Totals"); }
        public G_Object LblUPComp1() { return Get<G_Object>("LblUPComp1"); }
        public G_Object LblUPComp2() { return Get<G_Object>("LblUPComp2"); }
        public G_Object LblUPComp3() { return Get<G_Object>("LblUPComp3"); }
        public G_Object LblUPComp4() { return Get<G_Object>("LblUPComp4"); }
        public G_Object LblUPComp5() { return Get<G_Object>("LblUPComp5"); }
        public G_Object LblUPComp6() { return Get<G_Object>("LblUPComp6"); }
    }

    public class GX_Totals : G_Object
    {
        public double VAT { get { return Num("VAT"); } set { SetNum("VAT", value); } }
        public double Total { get { return Num("Total"); } set { SetNum("Total", value); } }
        public double DiscountPcnt { get { return Num("DiscountPcnt"); } set { SetNum("DiscountPcnt", value); } }
        public double DiscountAmt { get { return Num("DiscountAmt"); } set { SetNum("DiscountAmt", value); } }
        public double TotAfterDisc { get { return Num("TotAfterDisc"); } set { SetNum("TotAfterDisc", value); } }
        public double TotalGross { get { return Num("TotalGross"); } set { SetNum("TotalGross", value); } }
        public double TotalLSUM { get { return Num("TotalLSUM"); } set { SetNum("TotalLSUM", value); } }
    }

    /// <summary>A BoQBody: categories or one Itemlist (reached through Nodes).</summary>
    public class GX_BoQBody : G_Object { }

    public class GX_BoQCtgy : G_Object
    {
        public string att_RNoPart { get { return Att("RNoPart"); } }
        public GX_MLText LblTx() { return Get<GX_MLText>("LblTx"); }
        public GX_BoQBody BoQBody() { return Get<GX_BoQBody>("BoQBody"); }
    }

    public class GX_Item : G_Object
    {
        public string att_ID { get { return Att("ID"); } }
        public string att_RNoPart { get { return Att("RNoPart"); } }
        public double Qty { get { return Num("Qty"); } }
        public string QtyTBD { get { return Flag("QtyTBD"); } }
        public string QU { get { return Str("QU"); } }
        public double UP { get { return Num("UP"); } }
        public double IT { get { return Num("IT"); } }
        public double UPComp1 { get { return Num("UPComp1"); } }
        public double UPComp2 { get { return Num("UPComp2"); } }
        public double UPComp3 { get { return Num("UPComp3"); } }
        public double UPComp4 { get { return Num("UPComp4"); } }
        public double UPComp5 { get { return Num("UPComp5"); } }
        public double UPComp6 { get { return Num("UPComp6"); } }
        public string UPBkdn { get { return Flag("UPBkdn"); } }
        /// <summary>"1" for WithTotal and WithoutTotal, else "0".</summary>
        public string Provis { get { return Str("Provis") == "WithTotal" || Str("Provis") == "WithoutTotal" ? "1" : "0"; } }
        public string SumDescr { get { return Flag("SumDescr"); } }
        /// <summary>0 when absent or not a number.</summary>
        public int ALNSerNo { get { int v; return int.TryParse(Str("ALNSerNo"), out v) ? v : 0; } }
        public GX_RefItem RefPerfNo() { return Get<GX_RefItem>("RefPerfNo"); }
        public GX_RefItem RefRNo() { return Get<GX_RefItem>("RefRNo"); }
        public GX_Description Description() { return Get<GX_Description>("Description"); }
    }

    public class GX_Remark : G_Object
    {
        public GX_Description Description() { return Get<GX_Description>("Description"); }
    }

    /// <summary>Its RefItem children are reached through Nodes.</summary>
    public class GX_MarkupItem : G_Object
    {
        public string att_ID { get { return Att("ID"); } }
        public string att_RNoPart { get { return Att("RNoPart"); } }
        public double Markup { get { return Num("Markup"); } }
        public double IT { get { return Num("IT"); } }
        public GX_Description Description() { return Get<GX_Description>("Description"); }
    }

    public class GX_SubDescr : G_Object
    {
        public string SubDNo { get { return Str("SubDNo"); } }
        public bool SubDNo_isEmpty() { return Empty("SubDNo"); }
        public GX_Description Description() { return Get<GX_Description>("Description"); }
    }

    public class GX_PerfDescr : G_Object
    {
        public string att_ID { get { return Att("ID"); } }
        public string PerfNo { get { return Str("PerfNo"); } }
        public bool PerfNo_isEmpty() { return Empty("PerfNo"); }
    }

    /// <summary>Short text = OutlineAddText, long text = DetailAddText.</summary>
    public class GX_AddText : G_Object
    {
        public string gTextOutlineText() { return PlainText(Child("OutlineAddText")); }
        public string gTextCompleteText() { return PlainText(Child("DetailAddText")); }
        public string gRtfOutlineText() { return RtfText(Child("OutlineAddText")); }
        public string gRtfCompleteText() { return RtfText(Child("DetailAddText")); }
    }

    /// <summary>Short text = CompleteText/OutlineText, long text = CompleteText/DetailTxt.</summary>
    public class GX_Description : G_Object
    {
        public GX_CompleteText CompleteText() { return Get<GX_CompleteText>("CompleteText"); }
        public G_Object StLNo() { return Get<G_Object>("StLNo"); }
        public GX_STLBBau STLBBau() { return Get<GX_STLBBau>("STLBBau"); }
        public string gTextOutlineText() { return PlainText(Part("OutlineText")); }
        public string gTextCompleteText() { return PlainText(Part("DetailTxt")); }
        public string gRtfOutlineText() { return RtfText(Part("OutlineText")); }
        public string gRtfCompleteText() { return RtfText(Part("DetailTxt")); }
        XmlElement Part(string name) { GX_CompleteText c = CompleteText(); return c == null ? null : c.Part(name); }
    }

    public class GX_CompleteText : G_Object
    {
        public string ComplTSB { get { return Flag("ComplTSB"); } }
        public GX_BoQText DetailTxt() { return Get<GX_BoQText>("DetailTxt"); }
        internal XmlElement Part(string name) { return Child(name); }
    }

    /// <summary>DetailTxt: Text and TextComplement children (through Nodes).</summary>
    public class GX_BoQText : G_Object { }

    public class GX_TextComplement : G_Object
    {
        public string att_MarkLbl { get { return Att("MarkLbl"); } }
        public GX_MLText ComplBody() { return Get<GX_MLText>("ComplBody"); }
        public GX_MLText create_ComplBody() { return Create<GX_MLText>("ComplBody"); }
        public GX_MLText ComplCaption() { return Get<GX_MLText>("ComplCaption"); }
    }

    /// <summary>One text element (ComplBody, ComplCaption, LblTx).</summary>
    public class GX_MLText : G_Object
    {
        public string gText { get { return PlainText(E); } }
        public string gRtf { get { return RtfText(E); } }
    }

    /// <summary>A formatted text element (Descrip).</summary>
    public class GX_FText : GX_MLText { }

    /// <summary>RefItem, RefPerfNo, RefRNo.</summary>
    public class GX_RefItem : G_Object
    {
        public string att_IDRef { get { return Att("IDRef"); } }
    }

    public class GX_STLBBau : G_Object
    {
        public GX_STLBBauCtlg STLBBauCtlg() { return Get<GX_STLBBauCtlg>("STLBBauCtlg"); }
    }

    public class GX_STLBBauCtlg : G_Object
    {
        public string CtlgName { get { return Str("CtlgName"); } }
        public string VersDate { get { return Str("VersDate"); } }
        public string WCtg { get { return Str("WCtg"); } }
        public string Group { get { return Str("Group"); } }
    }
}
