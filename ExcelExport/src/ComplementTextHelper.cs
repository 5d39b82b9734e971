/*
 * Reads and rewrites the text complements inside the detail text of a GAEB item, remark or markup
 * item, and loads item or remark texts into two rich-edit controls. Each public method walks the
 * same path: Description(), then CompleteText(), a check that ComplTSB equals
 * StringTable.GetString0(), DetailTxt(), and each GX_TextComplement in its Nodes. Complements are
 * matched by att_MarkLbl. A matched body is replaced by flushing it and writing new XML wrapped
 * between StringTable.GetString1() and GetString2(). The Kopiere methods read complements from a
 * source and hand each one to the matching SetzeTextergaenzung overload, which writes into the
 * target.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using GaebToolBoxV320;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ExcelExport
{
    /// <summary>
    /// Stateless; every member is static, so callers pass the GAEB object and the text to work on.
    /// </summary>
    internal class ComplementTextHelper
    {
        /// <summary>
        /// Opens one dialog for each complement whose label equals markLbl and whose current body
        /// text occurs in completeText. Several matches open several dialogs in turn. There are no
        /// null checks, so item must have a description and complete text.
        /// </summary>
        public static void showTextergaenzung(GaebToolBoxV320.GX_Item item, string completeText, string markLbl)
        {
            // If ComplTSB does not equal StringTable.GetString0(), the method returns without
            // touching any complement or opening a dialog.
            if (item.Description().CompleteText().ComplTSB == StringTable.GetString0())
            {
                GX_CompleteText GXCT = item.Description().CompleteText();
                GX_BoQText detailtxt = GXCT.DetailTxt();
                if (detailtxt != null)
                {
                    List<G_Object> n = detailtxt.Nodes;
                    if (n != null)
                    {
                        // The loop steps through every node, so several complements with the same
                        // label are each handled in list order.
                        for (int step = 0; step < n.Count; step++)
                        {
                            G_Object o = n[step];
                            if (o is GX_TextComplement)
                            {
                                GX_TextComplement tc = o as GX_TextComplement;
                                // A complement without a body only gets an empty one created here.
                                // Because the next branch is an else-if, no dialog opens for it on
                                // this call.
                                if (tc.ComplBody() == null) tc.create_ComplBody();
                                else if (completeText.Contains(tc.ComplBody().gText) && (tc.att_MarkLbl == markLbl))
                                {
                                    GX_MLText body = tc.ComplBody();
                                    GX_MLText caption = tc.ComplCaption();
                                    // A new form is built for each match and filled with the
                                    // caption text and the trimmed body text.
                                    ComplementEditForm editForm = new ComplementEditForm();
                                    editForm.setzeName(caption.gText);
                                    editForm.setzeBeschreibung(body.gText.Trim());
                                    // Only OK writes back. Any other result leaves the body and
                                    // its attributes as they were.
                                    if (editForm.ShowDialog() == DialogResult.OK)
                                    {
                                        // The old content is cleared before the new XML is
                                        // written, so the body holds only the edited text. The
                                        // text is concatenated into the XML string exactly as the
                                        // form returns it.
                                        body.gFlush();
                                        body.gXml(StringTable.GetString1() + editForm.gBeschreibung() + StringTable.GetString2());
                                        // Attribute 3 is removed only after a saved edit.
                                        tc.gRemoveAttribut(3);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the GX_Item overload. Here a freshly created body also has attribute 3
        /// removed.
        /// </summary>
        public static void showTextergaenzung(GaebToolBoxV320.GX_Remark item, string completeText, string markLbl)
        {
            if (item.Description().CompleteText().ComplTSB == StringTable.GetString0())
            {
                GX_CompleteText GXCT = item.Description().CompleteText();
                GX_BoQText detailtxt = GXCT.DetailTxt();
                if (detailtxt != null)
                {
                    List<G_Object> n = detailtxt.Nodes;
                    if (n != null)
                    {
                        for (int step = 0; step < n.Count; step++)
                        {
                            G_Object o = n[step];
                            if (o is GX_TextComplement)
                            {
                                GX_TextComplement tc = o as GX_TextComplement;
                                if (tc.ComplBody() == null)
                                {
                                    // Creating the body and removing attribute 3 happen together.
                                    // The dialog still waits for a later call, because the else-if
                                    // skips it now.
                                    tc.create_ComplBody();
                                    tc.gRemoveAttribut(3);
                                }
                                else if (completeText.Contains(tc.ComplBody().gText) && (tc.att_MarkLbl == markLbl))
                                {
                                    GX_MLText body = tc.ComplBody();
                                    GX_MLText caption = tc.ComplCaption();
                                    ComplementEditForm editForm = new ComplementEditForm();
                                    editForm.setzeName(caption.gText);
                                    editForm.setzeBeschreibung(body.gText.Trim());
                                    if (editForm.ShowDialog() == DialogResult.OK)
                                    {
                                        body.gFlush();
                                        body.gXml(StringTable.GetString1() + editForm.gBeschreibung() + StringTable.GetString2());
                                        tc.gRemoveAttribut(3);
                                    }
                                }
                            }
                        }
                    }

                }
            }


        }

        /// <summary>
        /// The source's ComplTSB is not checked here. The check applies only to the target, inside
        /// SetzeTextergaenzung.
        /// </summary>
        public static void KopiereTextergaenzung(GaebToolBoxV320.GX_Item source_item,
                                         GaebToolBoxV320.GX_Item target_item)
        {

            // Each null checked here makes the method return without copying anything.
            if (source_item != null && source_item.Description() != null && source_item.Description().CompleteText() != null)
            {
                GX_CompleteText GXCT = source_item.Description().CompleteText();
                GX_BoQText detailtxt = GXCT.DetailTxt();
                if (detailtxt != null)
                {
                    List<G_Object> n = detailtxt.Nodes;
                    if (n != null)
                    {
                        for (int step = 0; step < n.Count; step++)
                        {
                            G_Object o = n[step];
                            if (o is GX_TextComplement)
                            {
                                GX_TextComplement tc = o as GX_TextComplement;
                                // Source complements without a body are skipped and leave the
                                // target's same-label complements unchanged.
                                if (tc.ComplBody() != null)
                                {
                                    // Each call rewrites every target complement with this label.
                                    // If the source has two complements labelled A, with bodies x
                                    // and then y, the target's A complements end up holding y.
                                    ComplementTextHelper.SetzeTextergaenzung(target_item, tc.ComplBody().gText, tc.att_MarkLbl);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Every complement labelled markLbl gets txt, so a repeated label gets the same text in
        /// each. A null item, description or complete text, a failed ComplTSB check, or a missing
        /// body means nothing is written.
        /// </summary>
        public static void SetzeTextergaenzung(GaebToolBoxV320.GX_Item item,
                                          string txt, string markLbl)
        {
            // The two if statements are nested without braces. The ComplTSB check is reached only
            // when item, Description() and CompleteText() are all non-null.
            if (item != null && item.Description() != null && item.Description().CompleteText() != null)
                if (item.Description().CompleteText().ComplTSB == StringTable.GetString0())
                {
                    GX_CompleteText GXCT = item.Description().CompleteText();
                    GX_BoQText detailtxt = GXCT.DetailTxt();
                    if (detailtxt != null)
                    {
                        List<G_Object> n = detailtxt.Nodes;
                        if (n != null)
                        {
                            for (int step = 0; step < n.Count; step++)
                            {
                                G_Object o = n[step];
                                if (o is GX_TextComplement)
                                {
                                    GX_TextComplement tc = o as GX_TextComplement;
                                    // The C# string == here is ordinal and case-sensitive. A null
                                    // markLbl matches only complements whose label is also null.
                                    if (tc.att_MarkLbl == markLbl)
                                    {
                                        if (tc.ComplBody() != null)
                                        {
                                            GX_MLText body = tc.ComplBody();
                                            // The body is flushed first, so the new text replaces
                                            // the old content and is not appended to it.
                                            body.gFlush();
                                            body.gXml(StringTable.GetString1() + txt + StringTable.GetString2());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
        }
               
        /// <summary>
        /// Mirrors the GX_Item copy, but calls the GX_MarkupItem overload of SetzeTextergaenzung
        /// for the target.
        /// </summary>
        public static void KopiereTextergaenzung(GaebToolBoxV320.GX_MarkupItem source_item,
                                         GaebToolBoxV320.GX_MarkupItem target_item)
        {

            if (source_item != null && source_item.Description() != null && source_item.Description().CompleteText() != null)
            {
                GX_CompleteText GXCT = source_item.Description().CompleteText();
                GX_BoQText detailtxt = GXCT.DetailTxt();
                if (detailtxt != null)
                {
                    List<G_Object> n = detailtxt.Nodes;
                    if (n != null)
                    {
                        for (int step = 0; step < n.Count; step++)
                        {
                            G_Object o = n[step];
                            if (o is GX_TextComplement)
                            {
                                GX_TextComplement tc = o as GX_TextComplement;
                                if (tc.ComplBody() != null)
                                {
                                    ComplementTextHelper.SetzeTextergaenzung(target_item, tc.ComplBody().gText, tc.att_MarkLbl);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same behaviour as the GX_Item overload. The label and body checks share one condition
        /// here.
        /// </summary>
        public static void SetzeTextergaenzung(GaebToolBoxV320.GX_MarkupItem item,
                                          string txt, string markLbl)
        {
            if (item != null && item.Description() != null && item.Description().CompleteText() != null)
                if (item.Description().CompleteText().ComplTSB == StringTable.GetString0())
                {
                    GX_CompleteText GXCT = item.Description().CompleteText();
                    GX_BoQText detailtxt = GXCT.DetailTxt();
                    if (detailtxt != null)
                    {
                        List<G_Object> n = detailtxt.Nodes;
                        if (n != null)
                        {
                            for (int step = 0; step < n.Count; step++)
                            {
                                G_Object o = n[step];
                                if (o is GX_TextComplement)
                                {
                                    GX_TextComplement tc = o as GX_TextComplement;
                                    if (tc.att_MarkLbl == markLbl && tc.ComplBody() != null)
                                    {
                                        GX_MLText body = tc.ComplBody();
                                        body.gFlush();
                                        body.gXml(StringTable.GetString1() + txt + StringTable.GetString2());
                                    }
                                }
                            }
                        }
                    }
                }
        }


        /// <summary>
        /// Writes txt into the complements labelled markLbl in every remark row of LvDS.Positions,
        /// not just one remark. Rows whose GaebObject is not a GX_Remark are skipped.
        /// </summary>
        public static void SetzeHinweisTextergaenzung(BoqDocument LvDS,
                                  string txt, string markLbl)
        {
            // Each row is handled on its own. A remark that fails the null or ComplTSB checks is
            // skipped without stopping the loop.
            foreach (BoqDocument.BoqRow element in LvDS.Positions)
            {
                GX_Remark gx_Remark = element.GaebObject as GX_Remark;

                if (gx_Remark == null)
                    continue;

                // Description() and CompleteText() are checked for null here, unlike
                // showTextergaenzung for remarks.
                if (gx_Remark.Description() != null && gx_Remark.Description().CompleteText() != null)
                    if (gx_Remark.Description().CompleteText().ComplTSB == StringTable.GetString0())
                    {
                        GX_CompleteText GXCT = gx_Remark.Description().CompleteText();
                        GX_BoQText detailtxt = GXCT.DetailTxt();
                        if (detailtxt != null)
                        {
                            List<G_Object> n = detailtxt.Nodes;
                            if (n != null)
                            {
                                for (int step = 0; step < n.Count; step++)
                                {
                                    G_Object o = n[step];
                                    if (o is GX_TextComplement)
                                    {
                                        GX_TextComplement tc = o as GX_TextComplement;
                                        // Label matching uses the same ordinal == comparison as
                                        // the item overloads.
                                        if (tc.att_MarkLbl == markLbl)
                                        {
                                            if (tc.ComplBody() != null)
                                            {
                                                GX_MLText body = tc.ComplBody();
                                                // Flushing before writing makes every matched remark
                                                // body hold only txt, wrapped in the two StringTable
                                                // strings.
                                                body.gFlush();
                                                body.gXml(StringTable.GetString1() + txt + StringTable.GetString2());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// Loads the long text into LTRTF and the outline text into KTRTF as RTF.
        /// </summary>
        public static void showLangtext(GaebToolBoxV320.GX_Item item, DevExpress.XtraRichEdit.RichEditControl LTRTF,
                                DevExpress.XtraRichEdit.RichEditControl KTRTF)
        {
            // Both controls are reset before loading. If reading the RTF throws, they keep this
            // value and no stale text from an earlier item remains.
            LTRTF.Text = StringTable.GetString3();
            KTRTF.Text = StringTable.GetString3();
            // Any exception is swallowed. If the first assignment succeeds and the second throws,
            // LTRTF shows the new text while KTRTF keeps the reset value.
            try
            {
                LTRTF.RtfText = item.Description().gRtfCompleteText();
                KTRTF.RtfText = item.Description().gRtfOutlineText();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as the GX_Item overload, but reads the description of a remark.
        /// </summary>
        public static void showLangtext(GaebToolBoxV320.GX_Remark item, DevExpress.XtraRichEdit.RichEditControl LTRTF,
                                      DevExpress.XtraRichEdit.RichEditControl KTRTF)
        {
            // The reset comes before the try block, so a failed RTF read still clears text from an
            // earlier selection.
            LTRTF.Text = StringTable.GetString3();
            KTRTF.Text = StringTable.GetString3();
            try
            {
                LTRTF.RtfText = item.Description().gRtfCompleteText();
                KTRTF.RtfText = item.Description().gRtfOutlineText();
            }
            catch
            {
            }
        }

    } // End of class ComplementTextHelper
}
