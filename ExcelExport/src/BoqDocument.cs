/*
 * Builds a two-table DataSet from a loaded GAEB bill. Positions gets one row per additional text,
 * category, item, markup item and remark, and MarkupLinks pairs markup rows with the item rows
 * they reference. ReadGaeb first adds the root's additional texts, then walks the BoQ body
 * recursively through ReadGaebBody, which creates rows via AddGaebRow and fills prices and texts.
 * During the walk it records item rows by att_ID and markup rows with each referenced ID. Only
 * after the whole tree is read does it turn those references into link rows, so references to
 * later items still match. BoqRow and BoqRowMarkupLink are typed rows whose properties map onto
 * the columns set up in the table constructors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GaebToolBoxV320;

namespace ExcelExport
{
    /// <summary>
    /// Typed DataSet of a bill: one Positions row per node of the bill, and MarkupLinks that tie a
    /// markup item (bedarfsposition) to the items it refers to.
    /// </summary>
    public class BoqDocument : DataSet
    {
        private PositionsDataTable tablePositions;
        private MarkupLinksDataTable tableMarkupLinks;

        public BoqDocument()
        {
            // Both tables belong to this DataSet from construction. No DataRelation ties
            // MarkupLinks to Positions, so the IDs in a link are kept consistent only by how
            // ReadGaeb fills them.
            this.DataSetName = "BoqDocument";
            this.tablePositions = new PositionsDataTable();
            this.tableMarkupLinks = new MarkupLinksDataTable();
            this.Tables.Add(this.tablePositions);
            this.Tables.Add(this.tableMarkupLinks);
        }

        public PositionsDataTable Positions
        {
            get { return this.tablePositions; }
        }

        public MarkupLinksDataTable MarkupLinks
        {
            get { return this.tableMarkupLinks; }
        }

        public class PositionsDataTable : TypedTableBase<BoqRow>
        {
            public PositionsDataTable()
            {
                this.TableName = "Positions";
                // ID is the primary key and autoincrements from 1 in steps of 1. The value is
                // assigned when NewRow creates the row, so ReadGaeb can read ID from any row it
                // has created.
                DataColumn id = this.Columns.Add("ID", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                id.AutoIncrementStep = 1;
                this.PrimaryKey = new DataColumn[] { id };
                // No column besides ID has a default, so every other column of a new row holds
                // DBNull until set, and BoqRow's typed getters throw on those.
                foreach (string name in new string[] { "OZ", "PosArt", "Name", "Einheit", "Kurztext", "Langtext", "Sondertext", "Formel",
                    "PrintEP", "PrintEP1", "PrintEP2", "PrintEP3", "PrintEP4", "PrintEP5", "PrintEP6", "PrintGP", "PrintZEME",
                    "PrintZeiteinheit", "STLNBeschreibung", "PosartBeschreibung", "RefPerfNo", "PerfNo", "attID" })
                    this.Columns.Add(name, typeof(string));
                // Quantities and prices are decimal; ReadGaebBody converts the library's double
                // values with a cast.
                foreach (string name in new string[] { "Menge", "EP", "GP", "EP1", "EP2", "EP3", "EP4", "EP5", "EP6", "ZEME", "Zeiteinheit" })
                    this.Columns.Add(name, typeof(decimal));
                foreach (string name in new string[] { "PrintEPA", "PrintKT", "PrintLT", "PrintS", "PrintST", "PrintZE" })
                    this.Columns.Add(name, typeof(int));
                this.Columns.Add("excludeByFiltering", typeof(bool));
                this.Columns.Add("CheckIsBlank", typeof(bool));
                // GaebObject holds the source node of the row as a plain object.
                this.Columns.Add("GaebObject", typeof(object));
            }

            public BoqRow NewLVRow()
            {
                // The cast works because NewRowFromBuilder below makes this table create BoqRow
                // instances.
                return (BoqRow)this.NewRow();
            }

            public void AddLVRow(BoqRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Looks the row up by the ID primary key; an unknown ID gives null.
            /// </summary>
            public BoqRow FindByID(int ID)
            {
                return (BoqRow)this.Rows.Find(new object[] { ID });
            }

            /// <summary>
            /// These two overrides make NewRow and the typed table produce BoqRow; without them the
            /// casts in NewLVRow and FindByID would throw InvalidCastException.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BoqRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(BoqRow);
            }
        }

        public class MarkupLinksDataTable : TypedTableBase<BoqRowMarkupLink>
        {
            /// <summary>
            /// MarkupLinks has no primary key, so repeated pairs are kept as separate rows.
            /// </summary>
            public MarkupLinksDataTable()
            {
                this.TableName = "MarkupLinks";
                this.Columns.Add("Markup_ID", typeof(int));
                this.Columns.Add("POS_ID", typeof(int));
                // ReadGaeb never fills Cell_ID, so rows it creates keep DBNull there.
                this.Columns.Add("Cell_ID", typeof(string));
            }

            public BoqRowMarkupLink NewBoqRowMarkupLinkRow()
            {
                return (BoqRowMarkupLink)this.NewRow();
            }

            public void AddBoqRowMarkupLinkRow(BoqRowMarkupLink row)
            {
                this.Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BoqRowMarkupLink(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(BoqRowMarkupLink);
            }
        }

        /// <summary>
        /// A typed getter of a DBNull value throws StrongTypingException; callers ask IsXNull()
        /// first. OZ reads empty instead, and GaebObject is returned as stored.
        /// </summary>
        public class BoqRow : DataRow
        {
            internal BoqRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// Checks for DBNull first, so a missing value throws StrongTypingException instead of
            /// an InvalidCastException from the unboxing cast.
            /// </summary>
            private T Get<T>(string column)
            {
                if (this.IsNull(column))
                    throw new StrongTypingException("Der Wert für Spalte '" + column + "' in Tabelle 'Positions' ist DBNull.", null);
                return (T)this[column];
            }

            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
            // OZ reads empty where a row has no number (remarks, additional texts), as the print
            // table reads it without asking IsOZNull() first.
            public string OZ { get { return this.IsOZNull() ? string.Empty : (string)this["OZ"]; } set { this["OZ"] = value; } }
            public string PosArt { get { return Get<string>("PosArt"); } set { this["PosArt"] = value; } }
            public string Name { get { return Get<string>("Name"); } set { this["Name"] = value; } }
            public string Einheit { get { return Get<string>("Einheit"); } set { this["Einheit"] = value; } }
            public string Kurztext { get { return Get<string>("Kurztext"); } set { this["Kurztext"] = value; } }
            public string Langtext { get { return Get<string>("Langtext"); } set { this["Langtext"] = value; } }
            public string Sondertext { get { return Get<string>("Sondertext"); } set { this["Sondertext"] = value; } }
            public string Formel { get { return Get<string>("Formel"); } set { this["Formel"] = value; } }
            public string PrintEP { get { return Get<string>("PrintEP"); } set { this["PrintEP"] = value; } }
            public string PrintEP1 { get { return Get<string>("PrintEP1"); } set { this["PrintEP1"] = value; } }
            public string PrintEP2 { get { return Get<string>("PrintEP2"); } set { this["PrintEP2"] = value; } }
            public string PrintEP3 { get { return Get<string>("PrintEP3"); } set { this["PrintEP3"] = value; } }
            public string PrintEP4 { get { return Get<string>("PrintEP4"); } set { this["PrintEP4"] = value; } }
            public string PrintEP5 { get { return Get<string>("PrintEP5"); } set { this["PrintEP5"] = value; } }
            public string PrintEP6 { get { return Get<string>("PrintEP6"); } set { this["PrintEP6"] = value; } }
            public string PrintGP { get { return Get<string>("PrintGP"); } set { this["PrintGP"] = value; } }
            public string PrintZEME { get { return Get<string>("PrintZEME"); } set { this["PrintZEME"] = value; } }
            public string PrintZeiteinheit { get { return Get<string>("PrintZeiteinheit"); } set { this["PrintZeiteinheit"] = value; } }
            public string STLNBeschreibung { get { return Get<string>("STLNBeschreibung"); } set { this["STLNBeschreibung"] = value; } }
            public string PosartBeschreibung { get { return Get<string>("PosartBeschreibung"); } set { this["PosartBeschreibung"] = value; } }
            public string RefPerfNo { get { return Get<string>("RefPerfNo"); } set { this["RefPerfNo"] = value; } }
            public string PerfNo { get { return Get<string>("PerfNo"); } set { this["PerfNo"] = value; } }
            public string attID { get { return Get<string>("attID"); } set { this["attID"] = value; } }
            public decimal Menge { get { return Get<decimal>("Menge"); } set { this["Menge"] = value; } }
            public decimal EP { get { return Get<decimal>("EP"); } set { this["EP"] = value; } }
            public decimal GP { get { return Get<decimal>("GP"); } set { this["GP"] = value; } }
            public decimal EP1 { get { return Get<decimal>("EP1"); } set { this["EP1"] = value; } }
            public decimal EP2 { get { return Get<decimal>("EP2"); } set { this["EP2"] = value; } }
            public decimal EP3 { get { return Get<decimal>("EP3"); } set { this["EP3"] = value; } }
            public decimal EP4 { get { return Get<decimal>("EP4"); } set { this["EP4"] = value; } }
            public decimal EP5 { get { return Get<decimal>("EP5"); } set { this["EP5"] = value; } }
            public decimal EP6 { get { return Get<decimal>("EP6"); } set { this["EP6"] = value; } }
            public decimal ZEME { get { return Get<decimal>("ZEME"); } set { this["ZEME"] = value; } }
            public decimal Zeiteinheit { get { return Get<decimal>("Zeiteinheit"); } set { this["Zeiteinheit"] = value; } }
            public int PrintEPA { get { return Get<int>("PrintEPA"); } set { this["PrintEPA"] = value; } }
            public int PrintKT { get { return Get<int>("PrintKT"); } set { this["PrintKT"] = value; } }
            public int PrintLT { get { return Get<int>("PrintLT"); } set { this["PrintLT"] = value; } }
            public int PrintS { get { return Get<int>("PrintS"); } set { this["PrintS"] = value; } }
            public int PrintST { get { return Get<int>("PrintST"); } set { this["PrintST"] = value; } }
            public int PrintZE { get { return Get<int>("PrintZE"); } set { this["PrintZE"] = value; } }
            public bool excludeByFiltering { get { return Get<bool>("excludeByFiltering"); } set { this["excludeByFiltering"] = value; } }
            public bool CheckIsBlank { get { return Get<bool>("CheckIsBlank"); } set { this["CheckIsBlank"] = value; } }
            /// <summary>
            /// When unset, GaebObject returns DBNull.Value rather than null; IsGaebObjectNull
            /// checks for that case.
            /// </summary>
            public object GaebObject { get { return this["GaebObject"]; } set { this["GaebObject"] = value; } }

            /// <summary>
            /// Only some columns have a null check. Kurztext, Sondertext, PrintEP1 to PrintEP6,
            /// PerfNo and the Print flags have none, so read their getters only where the value is
            /// known to be set.
            /// </summary>
            public bool IsOZNull() { return this.IsNull("OZ"); }
            public bool IsPosArtNull() { return this.IsNull("PosArt"); }
            public bool IsNameNull() { return this.IsNull("Name"); }
            public bool IsEinheitNull() { return this.IsNull("Einheit"); }
            public bool IsLangtextNull() { return this.IsNull("Langtext"); }
            public bool IsFormelNull() { return this.IsNull("Formel"); }
            public bool IsPrintEPNull() { return this.IsNull("PrintEP"); }
            public bool IsPrintGPNull() { return this.IsNull("PrintGP"); }
            public bool IsSTLNBeschreibungNull() { return this.IsNull("STLNBeschreibung"); }
            public bool IsPosartBeschreibungNull() { return this.IsNull("PosartBeschreibung"); }
            public bool IsRefPerfNoNull() { return this.IsNull("RefPerfNo"); }
            public bool IsattIDNull() { return this.IsNull("attID"); }
            public bool IsMengeNull() { return this.IsNull("Menge"); }
            public bool IsEPNull() { return this.IsNull("EP"); }
            public bool IsGPNull() { return this.IsNull("GP"); }
            public bool IsEP1Null() { return this.IsNull("EP1"); }
            public bool IsEP2Null() { return this.IsNull("EP2"); }
            public bool IsEP3Null() { return this.IsNull("EP3"); }
            public bool IsEP4Null() { return this.IsNull("EP4"); }
            public bool IsEP5Null() { return this.IsNull("EP5"); }
            public bool IsEP6Null() { return this.IsNull("EP6"); }
            public bool IsZEMENull() { return this.IsNull("ZEME"); }
            public bool IsZeiteinheitNull() { return this.IsNull("Zeiteinheit"); }
            public bool IsexcludeByFilteringNull() { return this.IsNull("excludeByFiltering"); }
            public bool IsCheckIsBlankNull() { return this.IsNull("CheckIsBlank"); }
            public bool IsGaebObjectNull() { return this.IsNull("GaebObject"); }
        }

        public class BoqRowMarkupLink : DataRow
        {
            internal BoqRowMarkupLink(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// These getters cast directly, so reading an unset column throws InvalidCastException;
            /// ask IsCell_IDNull before reading Cell_ID.
            /// </summary>
            public int Markup_ID { get { return (int)this["Markup_ID"]; } set { this["Markup_ID"] = value; } }
            public int POS_ID { get { return (int)this["POS_ID"]; } set { this["POS_ID"] = value; } }
            public string Cell_ID { get { return (string)this["Cell_ID"]; } set { this["Cell_ID"] = value; } }

            public bool IsCell_IDNull() { return this.IsNull("Cell_ID"); }
        }

        /// <summary>
        /// Fills Positions and MarkupLinks from a loaded bill: the root's
        /// additional texts, then Award/BoQ/BoQBody in document order, one row per node.
        /// </summary>
        public void ReadGaeb(GX_GAEB gaeb)
        {
            // items maps an item's att_ID to its row; a later item with the same ID replaces the
            // earlier entry, so links go to the last one.
            var items = new Dictionary<string, BoqRow>();
            // refs holds one pair per markup row and referenced ID, so a markup with three
            // references adds three pairs.
            var refs = new List<KeyValuePair<BoqRow, string>>();
            // Only direct children of the root are checked for additional texts. Because they are
            // added first, these rows get the lowest IDs and no OZ.
            foreach (G_Object node in gaeb.Nodes)
                if (node is GX_AddText)
                    AddGaebRow(node, null, ItemType.neutralePosition, ((GX_AddText)node).gTextOutlineText());
            GX_Award award = gaeb.Award();
            // Without an award or BoQ, only the additional-text rows are produced and no links are
            // made.
            if (award != null && award.BoQ() != null)
                ReadGaebBody(award.BoQ().BoQBody(), items, refs);
            // Resolution waits until the whole body is read, because a markup item can refer to an
            // item listed after it. A reference whose ID matches no item is skipped without a
            // link.
            foreach (KeyValuePair<BoqRow, string> r in refs)
            {
                BoqRow target;
                if (!items.TryGetValue(r.Value, out target))
                    continue;
                BoqRowMarkupLink link = MarkupLinks.NewBoqRowMarkupLinkRow();
                link.Markup_ID = r.Key.ID;
                link.POS_ID = target.ID;
                MarkupLinks.AddBoqRowMarkupLinkRow(link);
                // A plain position referenced by a markup becomes zulage; other types such as
                // eventualposition keep theirs. A second reference to the same item adds another
                // link and changes nothing more.
                if (target.PosArt == ItemType.position)
                    target.PosArt = ItemType.zulage;
            }
        }

        /// <summary>
        /// Walks one body level. Each category recurses into its own body right after its row is
        /// added, so rows come out in document order: category A, A's items, then category B.
        /// </summary>
        private void ReadGaebBody(GX_BoQBody body, Dictionary<string, BoqRow> items,
            List<KeyValuePair<BoqRow, string>> refs)
        {
            // A category without a body ends the recursion there.
            if (body == null)
                return;
            foreach (G_Object node in body.Nodes)
            {
                GX_BoQCtgy ctgy = node as GX_BoQCtgy;
                if (ctgy != null)
                {
                    AddGaebRow(ctgy, ctgy.gGetFormattedRNo(), ItemType.normalePosition, ctgy.LblTx() != null ? ctgy.LblTx().gText : null);
                    ReadGaebBody(ctgy.BoQBody(), items, refs);
                    continue;
                }
                // Itemlist
                foreach (G_Object child in node.Nodes)
                {
                    if (child is GX_Item)
                    {
                        GX_Item item = (GX_Item)child;
                        // A Provis value of "1" marks the item as eventualposition; any other
                        // value gives position.
                        BoqRow row = AddGaebRow(item, item.gGetFormattedRNo(), item.Provis == "1" ? ItemType.eventualposition : ItemType.position, ShortText(item.Description()));
                        LongText(row, item.Description());
                        // Example: Qty NaN with QtyTBD "1" stores Menge 0. Qty NaN otherwise
                        // leaves Menge DBNull, so IsMengeNull must be asked before reading it.
                        double qty = item.Qty;
                        if (double.IsNaN(qty) && item.QtyTBD == "1")
                            qty = 0;
                        // A double outside decimal's range, such as infinity, makes the cast throw
                        // OverflowException and ends the whole read.
                        if (!double.IsNaN(qty)) row.Menge = (decimal)qty;
                        if (item.QU != "") row.Einheit = item.QU;
                        // Each price is copied only when it is not NaN, so an absent price stays
                        // DBNull rather than 0.
                        if (!double.IsNaN(item.UP)) row.EP = (decimal)item.UP;
                        if (!double.IsNaN(item.IT)) row.GP = (decimal)item.IT;
                        if (!double.IsNaN(item.UPComp1)) row.EP1 = (decimal)item.UPComp1;
                        if (!double.IsNaN(item.UPComp2)) row.EP2 = (decimal)item.UPComp2;
                        if (!double.IsNaN(item.UPComp3)) row.EP3 = (decimal)item.UPComp3;
                        if (!double.IsNaN(item.UPComp4)) row.EP4 = (decimal)item.UPComp4;
                        if (!double.IsNaN(item.UPComp5)) row.EP5 = (decimal)item.UPComp5;
                        if (!double.IsNaN(item.UPComp6)) row.EP6 = (decimal)item.UPComp6;
                        // Only items with a non-empty att_ID can become link targets.
                        if (item.att_ID != "")
                            items[item.att_ID] = row;
                    }
                    else if (child is GX_MarkupItem)
                    {
                        GX_MarkupItem markup = (GX_MarkupItem)child;
                        BoqRow row = AddGaebRow(markup, markup.gGetFormattedRNo(), ItemType.bedarfsposition, ShortText(markup.Description()));
                        LongText(row, markup.Description());
                        // The markup value is stored in the Menge column and its total in GP; EP
                        // and the component columns stay DBNull.
                        if (!double.IsNaN(markup.Markup)) row.Menge = (decimal)markup.Markup;
                        if (!double.IsNaN(markup.IT)) row.GP = (decimal)markup.IT;
                        // Only direct GX_RefItem children with a non-empty att_IDRef become
                        // references, which ReadGaeb resolves after the walk.
                        foreach (G_Object r in markup.Nodes)
                            if (r is GX_RefItem && ((GX_RefItem)r).att_IDRef != "")
                                refs.Add(new KeyValuePair<BoqRow, string>(row, ((GX_RefItem)r).att_IDRef));
                    }
                    else if (child is GX_Remark)
                    {
                        // Remarks get no OZ, so their OZ reads empty; name and long text both come
                        // from the remark's description.
                        GX_Description description = ((GX_Remark)child).Description();
                        LongText(AddGaebRow(child, null, ItemType.hinweis, ShortText(description)), description);
                    }
                }
            }
        }

        /// <summary>
        /// The row gets its ID from NewLVRow before it is added. An empty or null OZ or name is
        /// left DBNull: OZ then reads as empty, while the Name getter throws.
        /// </summary>
        private BoqRow AddGaebRow(G_Object node, string oz, string posArt, string name)
        {
            BoqRow row = Positions.NewLVRow();
            row.GaebObject = node;
            row.PosArt = posArt;
            if (!string.IsNullOrEmpty(oz)) row.OZ = oz;
            if (!string.IsNullOrEmpty(name)) row.Name = name;
            Positions.AddLVRow(row);
            return row;
        }

        /// <summary>
        /// The outline text serves as the short name; a missing description gives null, which
        /// AddGaebRow leaves unset.
        /// </summary>
        private static string ShortText(GX_Description description)
        {
            return description != null ? description.gTextOutlineText() : null;
        }

        /// <summary>
        /// The complete text goes to Langtext only when it is non-empty, so rows without text keep
        /// Langtext DBNull.
        /// </summary>
        private static void LongText(BoqRow row, GX_Description description)
        {
            string text = description != null ? description.gTextCompleteText() : null;
            if (!string.IsNullOrEmpty(text)) row.Langtext = text;
        }
    }
}
