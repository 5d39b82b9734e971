// Replacement for the GAEB toolbox (GaebToolBoxV320), written for this project (the toolbox is
// not available here). An object model over a GAEB DA XML 3.2 document in System.Xml, with only
// the members that ExcelExport calls. This file: the base class G_Object, its helpers, the
// factory that maps an element's local name to its wrapper class, and the text/RTF rendering.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace GaebToolBoxV320
{
    /// <summary>
    /// Wrapper of one element. Wrappers are made once per element (Wrap), so the same element
    /// always gives the same object. New elements are created in the element's own namespace.
    /// </summary>
    public abstract class G_Object
    {
        static readonly ConditionalWeakTable<XmlElement, G_Object> Cache = new ConditionalWeakTable<XmlElement, G_Object>();
        static readonly Dictionary<string, Func<G_Object>> Kinds = new Dictionary<string, Func<G_Object>>
        {
            { "GAEB", () => new GX_GAEB() }, { "PrjInfo", () => new GX_PrjInfo() },
            { "Award", () => new GX_Award() }, { "AwardInfo", () => new GX_AwardInfo() },
            { "CashDiscount", () => new GX_CashDiscount() }, { "CashDiscDays", () => new GX_CashDiscDays() },
            { "BoQ", () => new GX_BoQ() }, { "BoQInfo", () => new GX_BoQInfo() }, { "Totals", () => new GX_Totals() },
            { "BoQBody", () => new GX_BoQBody() }, { "BoQCtgy", () => new GX_BoQCtgy() },
            { "Item", () => new GX_Item() }, { "Remark", () => new GX_Remark() }, { "MarkupItem", () => new GX_MarkupItem() },
            { "SubDescr", () => new GX_SubDescr() }, { "PerfDescr", () => new GX_PerfDescr() },
            { "AddText", () => new GX_AddText() }, { "Description", () => new GX_Description() },
            { "CompleteText", () => new GX_CompleteText() }, { "DetailTxt", () => new GX_BoQText() },
            { "TextComplement", () => new GX_TextComplement() },
            { "ComplBody", () => new GX_MLText() }, { "ComplCaption", () => new GX_MLText() }, { "LblTx", () => new GX_MLText() },
            { "Descrip", () => new GX_FText() },
            { "RefItem", () => new GX_RefItem() }, { "RefPerfNo", () => new GX_RefItem() }, { "RefRNo", () => new GX_RefItem() },
            { "STLBBau", () => new GX_STLBBau() }, { "STLBBauCtlg", () => new GX_STLBBauCtlg() },
        };

        protected XmlElement E;

        internal static G_Object Wrap(XmlElement e)
        {
            return e == null ? null : Cache.GetValue(e, x =>
            {
                Func<G_Object> make;
                G_Object o = Kinds.TryGetValue(x.LocalName, out make) ? make() : new G_Element();
                o.E = x;
                return o;
            });
        }

        /// <summary>Makes this object the wrapper of e (a freshly loaded root).</summary>
        protected void Attach(XmlElement e)
        {
            E = e;
            Cache.Add(e, this);
        }

        /// <summary>The wrapped child elements in document order (a new list on each call).</summary>
        public List<G_Object> Nodes
        {
            get
            {
                var list = new List<G_Object>();
                foreach (XmlNode n in E.ChildNodes)
                    if (n is XmlElement) list.Add(Wrap((XmlElement)n));
                return list;
            }
        }

        public string gName() { return E.LocalName; }
        public string gSchema() { return E.NamespaceURI; }
        public G_Object gParentObject() { return Wrap(E.ParentNode as XmlElement); }
        public void gRemove() { if (E.ParentNode != null) E.ParentNode.RemoveChild(E); }
        public string gValue { get { return E.InnerText; } }
        public string gXml() { return E.OuterXml; }

        public void gRemoveAttribut(int index)
        {
            if (index >= 0 && index < E.Attributes.Count) E.Attributes.RemoveAt(index);
        }

        /// <summary>Removes the element's content (child nodes); attributes stay.</summary>
        public void gFlush()
        {
            while (E.HasChildNodes) E.RemoveChild(E.FirstChild);
        }

        /// <summary>
        /// Replaces the content with the content of the given document's root. Elements in the
        /// root's namespace are moved into this element's namespace.
        /// </summary>
        public void gXml(string xml)
        {
            var d = new XmlDocument { PreserveWhitespace = true };
            d.LoadXml(xml);
            gFlush();
            foreach (XmlNode n in d.DocumentElement.ChildNodes)
                E.AppendChild(Import(n, d.DocumentElement.NamespaceURI));
        }

        XmlNode Import(XmlNode n, string from)
        {
            var src = n as XmlElement;
            if (src == null) return E.OwnerDocument.ImportNode(n, true);
            XmlElement e = E.OwnerDocument.CreateElement(src.LocalName, src.NamespaceURI == from ? E.NamespaceURI : src.NamespaceURI);
            foreach (XmlAttribute a in src.Attributes)
                if (a.NamespaceURI != "http://www.w3.org/2000/xmlns/") e.SetAttribute(a.LocalName, a.NamespaceURI, a.Value);
            foreach (XmlNode c in src.ChildNodes) e.AppendChild(Import(c, from));
            return e;
        }

        /// <summary>RNoParts of the enclosing categories and this node, joined with '.'.</summary>
        public string gGetFormattedRNo()
        {
            var parts = new List<string>();
            for (XmlElement n = E; n != null; n = n.ParentNode as XmlElement)
                if ((n == E || n.LocalName == "BoQCtgy") && n.GetAttribute("RNoPart") != "")
                    parts.Insert(0, n.GetAttribute("RNoPart"));
            return string.Join(".", parts);
        }

        // ---- helpers for the element classes ----

        protected XmlElement Child(string name)
        {
            foreach (XmlNode n in E.ChildNodes)
                if (n is XmlElement && n.LocalName == name && n.NamespaceURI == E.NamespaceURI) return (XmlElement)n;
            return null;
        }

        protected T Get<T>(string name) where T : G_Object { return (T)Wrap(Child(name)); }

        protected T Create<T>(string name) where T : G_Object
        {
            return (T)Wrap((XmlElement)E.AppendChild(E.OwnerDocument.CreateElement(name, E.NamespaceURI)));
        }

        /// <summary>Text of child element name, "" when absent.</summary>
        protected string Str(string name) { XmlElement c = Child(name); return c == null ? "" : c.InnerText.Trim(); }

        protected bool Empty(string name) { return Str(name) == ""; }

        /// <summary>Number in child element name (invariant culture), NaN when absent or not a number.</summary>
        protected double Num(string name)
        {
            double v;
            return double.TryParse(Str(name), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : double.NaN;
        }

        protected void SetNum(string name, double value)
        {
            XmlElement c = Child(name) ?? (XmlElement)E.AppendChild(E.OwnerDocument.CreateElement(name, E.NamespaceURI));
            c.InnerText = value.ToString("0.##########", CultureInfo.InvariantCulture);
        }

        /// <summary>Yes/No flag: "1" for Yes, else "0".</summary>
        protected string Flag(string name) { return Str(name) == "Yes" ? "1" : "0"; }

        protected string Att(string name) { return E.GetAttribute(name); }
        protected void SetAtt(string name, string value) { E.SetAttribute(name, value); }

        // ---- text rendering: paragraphs (p), line breaks (br), complement bodies ----

        protected static List<string> Paragraphs(XmlElement e)
        {
            var paras = new List<string>();
            var cur = new StringBuilder();
            if (e != null) Collect(e, paras, cur);
            Flush(paras, cur);
            return paras;
        }

        static void Collect(XmlNode n, List<string> paras, StringBuilder cur)
        {
            switch (n.NodeType)
            {
                case XmlNodeType.Text:
                case XmlNodeType.CDATA:
                case XmlNodeType.SignificantWhitespace:
                    cur.Append(n.Value);
                    return;
                case XmlNodeType.Whitespace:
                    if (n.ParentNode != null && n.ParentNode.LocalName == "span") cur.Append(n.Value);
                    return;
                case XmlNodeType.Element:
                    break;
                default:
                    return;
            }
            if (n.LocalName == "br") { cur.Append('\n'); return; }
            XmlNode only = n;
            if (n.LocalName == "TextComplement")
            {
                only = null;
                foreach (XmlNode c in n.ChildNodes) if (c.LocalName == "ComplBody") only = c;
                Flush(paras, cur);
                if (only != null) Collect(only, paras, cur);
                Flush(paras, cur);
                return;
            }
            bool block = n.LocalName == "p";
            if (block) Flush(paras, cur);
            foreach (XmlNode c in n.ChildNodes) Collect(c, paras, cur);
            if (block) Flush(paras, cur);
        }

        static void Flush(List<string> paras, StringBuilder cur)
        {
            if (cur.Length > 0) paras.Add(cur.ToString());
            cur.Length = 0;
        }

        protected static string PlainText(XmlElement e) { return string.Join("\n", Paragraphs(e)); }

        protected static string RtfText(XmlElement e)
        {
            var sb = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 ");
            List<string> paras = Paragraphs(e);
            for (int i = 0; i < paras.Count; i++)
            {
                if (i > 0) sb.Append(@"\par ");
                foreach (char ch in paras[i])
                {
                    if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                    else if (ch == '\n') sb.Append(@"\line ");
                    else if (ch == '\t') sb.Append(@"\tab ");
                    else if (ch == '\r') continue;
                    else if (ch > 127) sb.Append(@"\u").Append((int)(short)ch).Append('?');
                    else sb.Append(ch);
                }
            }
            return sb.Append('}').ToString();
        }
    }

    /// <summary>Any element without its own class.</summary>
    public class G_Element : G_Object { }
}
