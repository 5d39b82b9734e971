/*
 * Turns nodes and objects from GaebToolBoxV320 into text, and turns a BoqDocument into a
 * print-ready copy and into summary figures. The text getters all follow one pattern. Each tests
 * the object against the same seven GX_ types in a fixed order, calls the rtf-named getter or a
 * text/XML getter depending on the rtf flag, and falls back to the StringTable.GetString3() value.
 * BuildPositionTable is the main consumer: for each row it calls the outline and complete-text
 * getters, HasCompleteTsb and HasFractionalCents, reads the LicenceSettings.Current switches, and
 * writes into the caller's AwardSummary and ProgressBar. ComputeStatistics, SumTotalPrice,
 * CollectOzList and GetPrintLabel each scan document.Positions.Rows and filter on PosArt and OZ.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GaebToolBoxV320;
using DevExpress.XtraTreeList.Nodes;



namespace ExcelExport
{
    /// <summary>
    /// Every member is static and the class declares no fields. Each result depends only on the
    /// arguments, the StringTable values and, in BuildPositionTable,
    /// LicenceSettings.LicenceSettings.Current.
    /// </summary>
    public class ExportTextHelper
    {

        /// <summary>
        /// Returns true unconditionally and reads no state.
        /// </summary>
        public static bool IsAlwaysTrue()
        {
            return true;
        }

        /// <summary>
        /// BuildPositionTable uses this value to fill price and time columns that have nothing to
        /// show. Its final pass also compares PrintEP against it to decide whether a block has a
        /// price, so changing it changes that test as well.
        /// </summary>
        public static string GetDefaultText()
        {
            return StringTable.GetDefaultMarker();
        }

        /// <summary>
        /// Dispatches on the runtime type of tl.Tag. It returns the complete rtf text when rtf is
        /// true and the gXml form otherwise. GX_BoQCtgy returns LblTx().gRtf or gText instead.
        /// There is no try block here, so an exception from the library reaches the caller. A null
        /// tl throws NullReferenceException at tl.Tag. The type tests run in a fixed order and the
        /// first match wins.
        /// </summary>
        public static string GetNodeRtfOrXml(TreeListNode tl, bool rtf = true)
        {
            Object tag;
            GX_SubDescr SubDescr_;
            GX_Item Item_;
            GX_MarkupItem MarkupItem_;
            GX_Description Description_;
            GX_Remark Remark_;
            GX_BoQCtgy BoQCtgy_;
            GX_AddText AddText_;
            tag = tl.Tag;
            // A null Tag skips every branch and reaches the fallback return at the end.
            if (tag != null)
            {
                if (tag is GX_SubDescr)
                {
                    SubDescr_ = (GX_SubDescr)tag;
                    if (rtf == true)
                    {
                        return SubDescr_.Description().gRtfCompleteText();
                    }
                    else
                    {
                        return SubDescr_.Description().gXml();
                    }
                }
                else if (tag is GX_Item)
                {
                    Item_ = (GX_Item)tag;
                    // Items without a description fall through to the final fallback return
                    // instead of returning inside this branch.
                    if (Item_.Description() != null)
                    {
                        if (rtf == true)
                        {
                            return Item_.Description().gRtfCompleteText();
                        }
                        else
                        {
                            return Item_.Description().gXml();
                        }
                    }
                }
                else if (tag is GX_MarkupItem)
                {
                    MarkupItem_ = (GX_MarkupItem)tag;
                    // Markup items behave like items: a null Description() falls through to the
                    // fallback.
                    if (MarkupItem_.Description() != null)
                    {
                        if (rtf == true)
                        {
                            return MarkupItem_.Description().gRtfCompleteText();
                        }
                        else
                        {
                            return MarkupItem_.Description().gXml();
                        }
                    }
                }
                else if (tag is GX_Description)
                {
                    // A tag that is itself a GX_Description is read directly, so no Description()
                    // call or null check is involved.
                    Description_ = (GX_Description)tag;
                    if (rtf == true)
                    {
                        return Description_.gRtfCompleteText();
                    }
                    else
                    {
                        return Description_.gXml();
                    }
                }
                else if (tag is GX_Remark)
                {
                    // The remark's description is read the same way as for the description-holding
                    // types above.
                    Remark_ = (GX_Remark)tag;
                    if (rtf == true)
                    {
                        return Remark_.Description().gRtfCompleteText();
                    }
                    else
                    {
                        return Remark_.Description().gXml();
                    }
                }
                else if (tag is GX_BoQCtgy)
                {
                    BoQCtgy_ = (GX_BoQCtgy)tag;
                    // Categories carry label text rather than a description, so the gRtf and gText
                    // properties of LblTx() are returned. A null LblTx() falls through to the
                    // fallback.
                    if (BoQCtgy_.LblTx() != null)
                    {
                        if (rtf == true)
                        {
                            return BoQCtgy_.LblTx().gRtf;
                        }
                        else
                        {
                            return BoQCtgy_.LblTx().gText;
                        }
                    }
                }
                else if (tag is GX_AddText)
                {
                    // The is-test above guarantees that this as-cast does not yield null.
                    AddText_ = tag as GX_AddText;
                    if (rtf == true)
                    {
                        return AddText_.gRtfCompleteText();
                    }
                    else
                    {
                        return AddText_.gXml();
                    }
                }
            }
            // Reached for a null Tag, a Tag of any other type, or an item, markup item or category
            // whose description or label is null.
            return StringTable.GetString3();
        }


        /// <summary>
        /// Uses the same seven-type dispatch as GetObjectCompleteText, but starts from a tree-list
        /// node's Tag. The non-rtf path calls gTextCompleteText, not gXml. text starts as the
        /// fallback and is overwritten only by a successful read. A thrown exception therefore
        /// leaves the fallback, after ex.Message has been shown in a modal message box.
        /// </summary>
        public static string GetNodeCompleteText(TreeListNode tl, bool rtf = true)
        {
            Object tag;
            string text;

            tag = tl.Tag;
            // Assigned before the type tests, so every path that does not overwrite it returns
            // this value.
            text = StringTable.GetString3();

            if (tag != null)
            {
                if (tag is GX_SubDescr)
                {
                    GX_SubDescr SubDescr_ = (GX_SubDescr)tag;
                    if (SubDescr_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = SubDescr_.Description().gRtfCompleteText();
                            }
                            else
                            {
                                text = SubDescr_.Description().gTextCompleteText();
                            }
                        }
                        catch (Exception ex)
                        {
                            // MessageBox.Show blocks the calling thread until the user dismisses
                            // it, and the method then returns the fallback.
                            MessageBox.Show(ex.Message);
                        }
                    }


                }
                else if (tag is GX_Item)
                {
                    // Only non-null descriptions are read. A null Description() keeps the fallback
                    // without showing a message.
                    GX_Item Item_ = (GX_Item)tag;
                    if (Item_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = Item_.Description().gRtfCompleteText();
                            }
                            else
                            {
                                text = Item_.Description().gTextCompleteText();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }


                }
                else if (tag is GX_MarkupItem)
                {
                    GX_MarkupItem MarkupItem_ = (GX_MarkupItem)tag;
                    if (MarkupItem_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = MarkupItem_.Description().gRtfCompleteText();
                            }
                            else
                            {
                                text = MarkupItem_.Description().gTextCompleteText();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }


                }
                else if (tag is GX_Description)
                {
                    // No null test is needed here because the tag is the description itself.
                    GX_Description Description_ = (GX_Description)tag;

                    try
                    {
                        if (rtf == true)
                        {
                            text = Description_.gRtfCompleteText();
                        }
                        else
                        {
                            text = Description_.gTextCompleteText();
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                }
                else if (tag is GX_Remark)
                {
                    GX_Remark Remark_ = (GX_Remark)tag;
                    if (Remark_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = Remark_.Description().gRtfCompleteText();
                            }
                            else
                            {
                                text = Remark_.Description().gTextCompleteText();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }


                }
                else if (tag is GX_BoQCtgy)
                {
                    // The label reads are wrapped in the same kind of try block, so a failing
                    // property getter also ends in a message box and the fallback.
                    GX_BoQCtgy BoQCtgy_ = (GX_BoQCtgy)tag;
                    if (BoQCtgy_.LblTx() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = BoQCtgy_.LblTx().gRtf;
                            }
                            else
                            {
                                text = BoQCtgy_.LblTx().gText;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else if (tag is GX_AddText)
                {
                    // The is-test guarantees a non-null cast, and the additional text is read
                    // directly like a description.
                    GX_AddText AddText_ = tag as GX_AddText;

                    try
                    {
                        if (rtf == true)
                        {
                            text = AddText_.gRtfCompleteText();
                        }
                        else
                        {
                            text = AddText_.gTextCompleteText();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            return text;
        }


        /// <summary>
        /// Outline counterpart of GetNodeCompleteText, with the same seven-type dispatch and
        /// fallback. It calls the g…OutlineText getters and swallows every exception in an empty
        /// catch, so a failed read looks the same as a missing description. Unlike
        /// GetObjectOutlineText, it leaves the GetOutlineItemTag marker in the result.
        /// </summary>
        public static string GetNodeOutlineText(TreeListNode tl, bool rtf = true)
        {
            Object tag;
            string text;

            tag = tl.Tag;
            // The fallback is returned whenever no branch completes a read.
            text = StringTable.GetString3();

            if (tag != null)
            {
                if (tag is GX_SubDescr)
                {
                    GX_SubDescr SubDescr_ = (GX_SubDescr)tag;
                    if (SubDescr_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                // Outline getters are used in place of complete-text getters. The
                                // rest of the branch matches the complete-text version.
                                text = SubDescr_.Description().gRtfOutlineText();
                            }
                            else
                            {
                                text = SubDescr_.Description().gTextOutlineText();
                            }
                        }
                        catch { }
                    }


                }
                else if (tag is GX_Item)
                {
                    GX_Item Item_ = (GX_Item)tag;
                    if (Item_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = Item_.Description().gRtfOutlineText();
                            }
                            else
                            {
                                text = Item_.Description().gTextOutlineText();
                            }
                        }
                        catch { }
                    }


                }
                else if (tag is GX_MarkupItem)
                {
                    GX_MarkupItem MarkupItem_ = (GX_MarkupItem)tag;
                    if (MarkupItem_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = MarkupItem_.Description().gRtfOutlineText();
                            }
                            else
                            {
                                text = MarkupItem_.Description().gTextOutlineText();
                            }
                        }
                        catch { }
                    }


                }
                else if (tag is GX_Description)
                {
                    GX_Description Description_ = (GX_Description)tag;

                    try
                    {
                        if (rtf == true)
                        {
                            text = Description_.gRtfOutlineText();
                        }
                        else
                        {
                            text = Description_.gTextOutlineText();
                        }

                    }
                    catch { }

                }
                else if (tag is GX_Remark)
                {
                    GX_Remark Remark_ = (GX_Remark)tag;
                    if (Remark_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = Remark_.Description().gRtfOutlineText();
                            }
                            else
                            {
                                text = Remark_.Description().gTextOutlineText();
                            }
                        }
                        catch { }
                    }


                }
                else if (tag is GX_BoQCtgy)
                {
                    GX_BoQCtgy BoQCtgy_ = (GX_BoQCtgy)tag;
                    if (BoQCtgy_.LblTx() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                // For categories there is no separate outline form, so this branch
                                // returns the same LblTx() text as the complete-text getters.
                                text = BoQCtgy_.LblTx().gRtf;
                            }
                            else
                            {
                                text = BoQCtgy_.LblTx().gText;
                            }
                        }
                        catch { }
                    }
                }
                else if (tag is GX_AddText)
                {
                    GX_AddText AddText_ = tag as GX_AddText;

                    try
                    {
                        if (rtf == true)
                        {
                            // Additional text objects supply their own outline getters, with no
                            // Description() step in between.
                            text = AddText_.gRtfOutlineText();
                        }
                        else
                        {
                            text = AddText_.gTextOutlineText();
                        }
                    }
                    catch { }
                }
            }
            return text;
        }

        /// <summary>
        /// Returns the complete text of a GAEB object: RTF when rtf is true, plain text
        /// otherwise. GX_BoQCtgy uses its label text instead. A null tag, an unknown type or a
        /// missing description gives the empty default. An exception shows a message box and also
        /// returns the default, so the call can block on a dialog.
        /// </summary>
        public static string GetObjectCompleteText(Object tag, bool rtf = true)
        {
            string text;
            GX_SubDescr SubDescr_;
            GX_Item Item_;
            GX_MarkupItem MarkupItem_;
            GX_Description Description_;
            GX_Remark Remark_;
            GX_BoQCtgy BoQCtgy_;
            GX_AddText AddText_;
            // BuildPositionTable passes row.GaebObject here, which may be any object. Any type
            // outside the seven tested below returns this value unchanged.
            text = StringTable.GetString3();

            if (tag != null)
            {
                if (tag is GX_SubDescr)
                {
                    SubDescr_ = (GX_SubDescr)tag;
                    if (SubDescr_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = SubDescr_.Description().gRtfCompleteText();
                            }
                            else
                            {
                                text = SubDescr_.Description().gTextCompleteText();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }


                }
                else if (tag is GX_Item)
                {
                    Item_ = (GX_Item)tag;
                    if (Item_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = Item_.Description().gRtfCompleteText();
                            }
                            else
                            {
                                text = Item_.Description().gTextCompleteText();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }


                }
                else if (tag is GX_MarkupItem)
                {
                    MarkupItem_ = (GX_MarkupItem)tag;
                    if (MarkupItem_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = MarkupItem_.Description().gRtfCompleteText();
                            }
                            else
                            {
                                text = MarkupItem_.Description().gTextCompleteText();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }

                }
                else if (tag is GX_Description)
                {
                    Description_ = (GX_Description)tag;

                    // The description is the tag itself, so only the read inside the try can fail.
                    try
                    {
                        if (rtf == true)
                        {
                            text = Description_.gRtfCompleteText();
                        }
                        else
                        {
                            text = Description_.gTextCompleteText();
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                }
                else if (tag is GX_Remark)
                {
                    Remark_ = (GX_Remark)tag;
                    if (Remark_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = Remark_.Description().gRtfCompleteText();
                            }
                            else
                            {
                                text = Remark_.Description().gTextCompleteText();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }


                }
                else if (tag is GX_BoQCtgy)
                {
                    // Categories return label text even though the method otherwise reads complete
                    // text, so complete and outline calls agree for them.
                    BoQCtgy_ = (GX_BoQCtgy)tag;
                    if (BoQCtgy_.LblTx() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = BoQCtgy_.LblTx().gRtf;
                            }
                            else
                            {
                                text = BoQCtgy_.LblTx().gText;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else if (tag is GX_AddText)
                {
                    AddText_ = tag as GX_AddText;

                    try
                    {
                        if (rtf == true)
                        {
                            text = AddText_.gRtfCompleteText();
                        }
                        else
                        {
                            text = AddText_.gTextCompleteText();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            return text;
        }


        /// <summary>
        /// Reads outline text like GetNodeOutlineText, but from an object, then strips every
        /// occurrence of StringTable.GetOutlineItemTag() from the result. Exceptions are swallowed
        /// and leave the fallback. BuildPositionTable uses this for every row's Kurztext and passes
        /// forWord as the rtf flag.
        /// </summary>
        public static string GetObjectOutlineText(Object tag, bool rtf = true)
        {
            string text;
            text = StringTable.GetString3();
            GX_SubDescr SubDescr_;
            GX_Item Item_;
            GX_MarkupItem MarkupItem_;
            GX_Description Description_;
            GX_Remark Remark_;
            GX_BoQCtgy BoQCtgy_;
            GX_AddText AddText_;

            if (tag != null)
            {
                if (tag is GX_SubDescr)
                {
                    // The same type order as the other getters applies: an object matching an
                    // earlier test never reaches a later branch.
                    SubDescr_ = (GX_SubDescr)tag;

                    if (SubDescr_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = SubDescr_.Description().gRtfOutlineText();
                            }
                            else
                            {
                                text = SubDescr_.Description().gTextOutlineText();
                            }
                        }
                        catch { }
                    }
                }
                else if (tag is GX_Item)
                {
                    Item_ = (GX_Item)tag;
                    if (Item_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = Item_.Description().gRtfOutlineText();
                            }
                            else
                            {
                                text = Item_.Description().gTextOutlineText();
                            }
                        }
                        catch { }
                    }


                }
                else if (tag is GX_MarkupItem)
                {
                    MarkupItem_ = (GX_MarkupItem)tag;
                    if (MarkupItem_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = MarkupItem_.Description().gRtfOutlineText();
                            }
                            else
                            {
                                text = MarkupItem_.Description().gTextOutlineText();
                            }
                        }
                        catch { }
                    }


                }
                else if (tag is GX_Description)
                {
                    Description_ = (GX_Description)tag;

                    try
                    {
                        if (rtf == true)
                        {
                            text = Description_.gRtfOutlineText();
                        }
                        else
                        {
                            text = Description_.gTextOutlineText();
                        }

                    }
                    catch { }

                }
                else if (tag is GX_Remark)
                {
                    Remark_ = (GX_Remark)tag;
                    if (Remark_.Description() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = Remark_.Description().gRtfOutlineText();
                            }
                            else
                            {
                                text = Remark_.Description().gTextOutlineText();
                            }
                        }
                        catch { }
                    }


                }
                else if (tag is GX_BoQCtgy)
                {
                    BoQCtgy_ = (GX_BoQCtgy)tag;
                    if (BoQCtgy_.LblTx() != null)
                    {
                        try
                        {
                            if (rtf == true)
                            {
                                text = BoQCtgy_.LblTx().gRtf;
                            }
                            else
                            {
                                text = BoQCtgy_.LblTx().gText;
                            }
                        }
                        catch { }
                    }
                }
                else if (tag is GX_AddText)
                {
                    AddText_ = tag as GX_AddText;

                    try
                    {
                        if (rtf == true)
                        {
                            text = AddText_.gRtfOutlineText();
                        }
                        else
                        {
                            text = AddText_.gTextOutlineText();
                        }
                    }
                    catch { }
                }
            }

            // The cleanup runs only on results longer than two characters. Shorter results,
            // including a short fallback, are returned as they are.
            if (text.Length > 2)
            {
                if (text.IndexOf(StringTable.GetOutlineItemTag()) > -1)
                {
                    // Replace removes every occurrence of the tag, not just the first one, and
                    // replaces it with the fallback value.
                    text = text.Replace(StringTable.GetOutlineItemTag(), StringTable.GetString3());
                }
            }

            return text;
        }


        /// <summary>
        /// Returns true only for a GX_Item or GX_Remark whose description's CompleteText().ComplTSB
        /// equals StringTable.GetString0(). A null tag, any other type, a missing description or a
        /// missing CompleteText gives false. In bookmark-only mode, BuildPositionTable skips a row
        /// whose object is not null and for which this returns false.
        /// </summary>
        public static bool HasCompleteTsb(Object tag)
        {
            if (tag != null)
            {
                if (tag is GX_Item)
                {
                    var item = tag as GX_Item;
                    var description = item.Description();
                    if (description != null)
                    {
                        var completeText = item.Description().CompleteText();
                        // CompleteText() is tested for null before ComplTSB is read, because
                        // either link in the chain may be absent.
                        if (completeText != null)
                        {
                            if (item.Description().CompleteText().ComplTSB == StringTable.GetString0())
                            {
                                return true;
                            }
                        }
                    }
                }
                // This test is independent of the item test above. A match there has already
                // returned, so only a non-matching object gets here.
                if (tag is GX_Remark)
                {
                    var remark = tag as GX_Remark;
                    var description = remark.Description();
                    if (description != null)
                    {
                        var completeText = remark.Description().CompleteText();
                        if (completeText != null)
                        {
                            if (remark.Description().CompleteText().ComplTSB == StringTable.GetString0())
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Encodes the string's UTF-8 bytes as Base64. Example: "A" is the single byte 0x41 and
        /// encodes to "QQ==". A null argument throws ArgumentNullException from GetBytes.
        /// </summary>
        public static string EncodeBase64(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }


        /// <summary>
        /// Inverse of EncodeBase64: Base64 text to bytes, then the bytes decoded as UTF-8. Input
        /// that is not valid Base64 throws FormatException. No caller in this class catches it, so
        /// GetPlaceholderText and GetBlankPlaceholder pass it on.
        /// </summary>
        public static string DecodeBase64(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }


        /// <summary>
        /// Reads item.Description().StLNo().gValue and inserts separators by position. The second
        /// break uses GetStLNoGroupSeparator and all others use GetNumberSeparator. Any exception,
        /// for example a null StLNo() result, is caught and gives the fallback. So do a null item,
        /// a null description, or a value equal to the fallback.
        /// </summary>
        public static string FormatStLNo(GX_Item item)
        {
            try
            {
                if (item != null)
                {
                    if (item.Description() != null)
                    {
                        var StLNo_ = item.Description().StLNo();
                        var tmp = StLNo_.gValue;
                        // A value equal to the fallback skips formatting and falls through to the
                        // final return.
                        if (tmp != StringTable.GetString3())
                        {
                            // Each length test and insert offset sees the string as grown by
                            // earlier inserts. With one-character separators, the source is
                            // therefore split into groups of 2, 3, 3, 2, 2, 2 and 2 characters,
                            // then the rest. Example: "abcdefghij" (10) becomes ab|cde|fgh|ij at
                            // length 13, and 13 is not over 14, so it stops there.
                            if (tmp.Length > 3)
                            {
                                // Position 2 counts original characters only, since nothing has
                                // been inserted yet. A value of exactly three characters gets no
                                // separator.
                                tmp = tmp.Insert(2, StringTable.GetNumberSeparator());
                            }
                            if (tmp.Length > 7)
                            {
                                // With one separator already at index 2, index 6 falls after three
                                // more source characters, giving the 3-character group.
                                tmp = tmp.Insert(6, StringTable.GetStLNoGroupSeparator());
                            }
                            if (tmp.Length > 11)
                            {
                                // From here on the offsets step by 3: two source characters plus
                                // the separator just inserted.
                                tmp = tmp.Insert(10, StringTable.GetNumberSeparator());
                            }
                            if (tmp.Length > 14)
                            {
                                tmp = tmp.Insert(13, StringTable.GetNumberSeparator());
                            }
                            if (tmp.Length > 17)
                            {
                                tmp = tmp.Insert(16, StringTable.GetNumberSeparator());
                            }
                            if (tmp.Length > 20)
                            {
                                tmp = tmp.Insert(19, StringTable.GetNumberSeparator());
                            }
                            if (tmp.Length > 23)
                            {
                                tmp = tmp.Insert(22, StringTable.GetNumberSeparator());
                            }
                            return tmp;
                        }
                    }
                }
            }
            catch { }
            return StringTable.GetString3();
        }
        /// <summary>
        /// Formats the StLNo of a node whose Tag is a GX_Item. Other tags, a null Tag and a null tl
        /// all give the fallback. A null tl throws NullReferenceException, which the catch
        /// swallows.
        /// </summary>
        public static string GetNodeStLNo(TreeListNode tl)
        {
            try
            {

                Object tag = tl.Tag;
                if (tag != null)
                {
                    if (tag is GX_Item)
                    {
                        return FormatStLNo((GX_Item)tag);
                    }
                }
            }
            catch { }
            return StringTable.GetString3();

        }



        /// <summary>
        /// Joins four fields of the item's STLBBauCtlg with GetNumberSeparator, in the order
        /// CtlgName, VersDate, WCtg, Group. A null STLBBau returns the fallback early. A null
        /// STLBBauCtlg throws at the next field access, and the catch turns that into the fallback
        /// too.
        /// </summary>
        public static string GetCatalogLabel(GX_Item item)
        {
            try
            {
                if (item != null)
                {
                    if (item.Description() != null)
                    {

                        GX_STLBBau STLBBau = item.Description().STLBBau();
                        if (STLBBau == null)
                        {
                            return StringTable.GetString3();
                        }
                        GX_STLBBauCtlg STLBBauCtlg = STLBBau.STLBBauCtlg();
                        // C# string concatenation treats a null operand as empty text, so a
                        // missing field adds nothing but does not throw here.
                        string catalog = STLBBauCtlg.CtlgName + StringTable.GetNumberSeparator() + STLBBauCtlg.VersDate + StringTable.GetNumberSeparator() + STLBBauCtlg.WCtg + StringTable.GetNumberSeparator() + STLBBauCtlg.Group;
                        if (catalog != StringTable.GetString3())
                        {
                            return catalog;
                        }
                    }
                }
            }
            catch { }
            return StringTable.GetString3();
        }
        /// <summary>
        /// Node wrapper around GetCatalogLabel. Only GX_Item tags are passed on, and every other
        /// case, including a null tl, returns the fallback.
        /// </summary>
        public static string GetNodeCatalogLabel(TreeListNode tl)
        {
            try
            {

                Object tag = tl.Tag;
                if (tag != null)
                {
                    if (tag is GX_Item)
                    {
                        return GetCatalogLabel((GX_Item)tag);
                    }
                }
            }
            catch { }
            return StringTable.GetString3();

        }


        /// <summary>
        /// BuildPositionTable writes this decoded text into Name and Langtext of the rows it masks
        /// when isGRVisible is true.
        /// </summary>
        public static string GetPlaceholderText()
        {
            return GetDecodedPlaceholder();
        }

        /// <summary>
        /// Returns the same decoded text as GetPlaceholderText. BuildPositionTable uses it only for
        /// Kurztext, and only when that Kurztext differs from the fallback.
        /// </summary>
        public static string GetBlankPlaceholder()
        {
            return GetDecodedPlaceholder();
        }

        /// <summary>
        /// Returns true when a positive value has digits past the second decimal place. Zero and
        /// negative values always give false. Example: 1.234 gives 123.4 − 123 = 0.4, so true;
        /// 1.236 gives 123.6 − 123 = 0.6, also true.
        /// </summary>
        public static bool HasFractionalCents(decimal value)
        {
            if (value > 0)
            {
                // Decimal keeps base-ten digits, so 0.10 × 100 is exactly 10 and leaves no rest,
                // where a double could leave a tiny remainder.
                Decimal multipled = value * 100;
                Decimal multipled_rest = multipled - Decimal.Truncate(multipled);
                // For a positive value Truncate rounds toward zero, so the rest lies in [0, 1).
                // Any digit past the second decimal place makes it positive.
                if (multipled_rest > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a new print document from document, one output row per source row. Markup item
        /// text is queued in tmpAddText and emitted as blank-line rows (PrintS 3). The
        /// LicenceSettings switches and forWord choose which text, prices and formatting each row
        /// gets. award.Extra1 to Extra3 are cleared and then filled with up to three top-level
        /// additional texts. The progress bar is reset several times and ends at 0.
        /// </summary>
        public static BoqDocument BuildPositionTable(BoqDocument document, AwardSummary award, bool isGRVisible, ProgressBar progressBar_process, bool forWord)
        {
            // prt_tmp collects the output rows. tmpAddText is a scratch document that queues up to
            // three rows for each markup item until they are flushed, either at the next markup
            // item or after the main loop.
            BoqDocument prt_tmp = new BoqDocument();
            BoqDocument tmpAddText = new BoqDocument();
            // Set by a markup item or an ordinary position row. The next markup item that finds it
            // true flushes the queued rows before its own output row is built, then clears it.
            bool LTAddTextBeginn = false;


            // Created without a seed and used only when isGRVisible is true, so the set of masked
            // rows is not reproducible from one run to the next.
            Random rand = new Random();


            // Extra1 to Extra3 must start at the fallback, because the slot filling below writes
            // into the first slot that still equals it.
            award.Extra1 = StringTable.GetString3();
            award.Extra2 = StringTable.GetString3();
            award.Extra3 = StringTable.GetString3();


            // The caller's Maximum is kept for this loop. Only the later loops replace it.
            progressBar_process.Value = 0;
            foreach (BoqDocument.BoqRow row in document.Positions.Rows)
            {
                // When skipRow is true, the row is left out of the output (see the end of the
                // loop). Bookmark-only mode, short-text-only Word mode and top-level additional
                // texts set it.
                bool skipRow = false;
                // The bar advances one step per source row but stops one below Maximum. Value
                // therefore never exceeds Maximum, which ProgressBar would reject with
                // ArgumentOutOfRangeException, however many rows there are.
                if (progressBar_process.Value >= 0)
                {
                    if ((progressBar_process.Value + 1) < progressBar_process.Maximum)
                    {
                        progressBar_process.Value = progressBar_process.Value + 1;
                    }
                }
                if (!row.IsPosArtNull())
                {
                    // Reaching a markup item closes the previous group. Queued rows that no longer
                    // fit the current OZ are emitted as blank-line rows ahead of this item's own
                    // row.
                    if (row.PosArt == StringTable.GetMarkupItemType())
                    {
                        if (LTAddTextBeginn == true)
                        {
                            LTAddTextBeginn = false;
                            // Walks the queue from the last index down, so the queued rows come
                            // out in reverse order of queueing. Deleting a visited row does not
                            // disturb the indexes still to be visited.
                            for (int i = (tmpAddText.Positions.Rows.Count - 1); i >= 0; i--)
                            {
                                bool removetext = true;
                                BoqDocument.BoqRow row1 = (BoqDocument.BoqRow)tmpAddText.Positions.Rows[i];
                                // The first rule is containment. A queued OZ that occurs inside
                                // the current OZ is kept, and any other is removed. Example: a
                                // queued "AB" is kept for a current "ABCD".
                                if (row.OZ.IndexOf(row1.OZ) >= 0)
                                {
                                    removetext = false;
                                }
                                // Equal lengths override that rule. If both values contain
                                // GetOutlineSeparator after index 0, the text before its last
                                // occurrence decides: a shared prefix removes and a different
                                // prefix keeps. Example: P·1 and P·2 share P, so the queued row is
                                // emitted. Without the separator in both, unequal values are
                                // removed and equal values stay kept.
                                if (row.OZ.Length == row1.OZ.Length)
                                {
                                    int indL1 = row1.OZ.LastIndexOf(StringTable.GetOutlineSeparator());
                                    int indL2 = row.OZ.LastIndexOf(StringTable.GetOutlineSeparator());
                                    if (indL1 > 0 && indL2 > 0)
                                    {
                                        String L1 = row1.OZ.Substring(0, indL1);
                                        String L2 = row.OZ.Substring(0, indL2);

                                        if (L1 == L2)
                                        {
                                            removetext = true;
                                        }
                                        else
                                        {
                                            removetext = false;
                                        }
                                    }
                                    else
                                    {
                                        if (row1.OZ != row.OZ)
                                        {
                                            removetext = true;
                                        }
                                    }
                                }
                                if (removetext == true)
                                {
                                    // A flushed row becomes a blank-line row with PrintS 3. It
                                    // copies Name, PrintGP and CheckIsBlank, so the final pass can
                                    // still reset its GP.
                                    BoqDocument.BoqRow outRow = prt_tmp.Positions.NewLVRow();
                                    if (!row1.IsCheckIsBlankNull())
                                    {
                                        outRow.CheckIsBlank = row1.CheckIsBlank;
                                    }

                                    outRow.PosArt = StringTable.GetBlankLineType();
                                    outRow.PrintS = 3;
                                    outRow.Name = row1.Name;
                                    outRow.PrintGP = row1.PrintGP;
                                    // In bookmark-only mode the row is not added but is still
                                    // deleted from the queue below, so it cannot reappear in the
                                    // flush after the loop.
                                    if (!LicenceSettings.LicenceSettings.Current.Dlg_OnlyBookMark)
                                    {
                                        prt_tmp.Positions.AddLVRow(outRow);
                                    }
                                    row1.Delete();
                                }
                            }
                        }
                    }
                }


                // Each source row gets an output row. skipRow decides at the end of the loop
                // whether it is added.
                BoqDocument.BoqRow prt_tmp1Row = prt_tmp.Positions.NewLVRow();

                if (!row.IsOZNull())
                {
                    prt_tmp1Row.OZ = row.OZ;
                }
                if (!row.IsPosArtNull())
                {
                    prt_tmp1Row.PosArt = row.PosArt;
                }


                if (!row.IsEPNull())
                {
                    prt_tmp1Row.EP = row.EP;
                }
                if (!row.IsGPNull())
                {
                    prt_tmp1Row.GP = row.GP;
                }
                if (!row.IsMengeNull())
                {
                    prt_tmp1Row.Menge = row.Menge;
                }
                if (!row.IsEinheitNull())
                {
                    prt_tmp1Row.Einheit = row.Einheit;
                }
                // forWord is passed as the rtf flag, so Word output gets the RTF variant and
                // other output gets plain text.
                prt_tmp1Row.Kurztext = GetObjectOutlineText(row.GaebObject, forWord);

                // With LTStandard, Kurztext is wrapped in the font markers carrying
                // LicenceSettings Font, and KTFett then swaps GetStandardBoldTag inside the
                // wrapped text. Without LTStandard, KTFett removes GetBoldStartTag and replaces
                // GetBoldEndTag with GetBoldEndReplacement.
                if (LicenceSettings.LicenceSettings.Current.LTStandard == true)
                {
                    prt_tmp1Row.Kurztext = StringTable.GetFontStartMarker() + LicenceSettings.LicenceSettings.Current.Font + StringTable.GetFontEndMarker() + prt_tmp1Row.Kurztext + StringTable.GetFontCloseMarker();

                    if (LicenceSettings.LicenceSettings.Current.KTFett == true)
                    {
                        prt_tmp1Row.Kurztext = prt_tmp1Row.Kurztext.Replace(StringTable.GetStandardBoldTag(), StringTable.GetStandardBoldReplacement());
                    }
                }
                else
                {
                    if (LicenceSettings.LicenceSettings.Current.KTFett == true)
                    {
                        prt_tmp1Row.Kurztext = prt_tmp1Row.Kurztext.Replace(StringTable.GetBoldStartTag(), StringTable.GetString3());
                        prt_tmp1Row.Kurztext = prt_tmp1Row.Kurztext.Replace(StringTable.GetBoldEndTag(), StringTable.GetBoldEndReplacement());
                    }

                }




                // Langtext is filled only when one of the two Word long-text switches is on.
                // Otherwise the new row keeps whatever NewLVRow gave it.
                if (LicenceSettings.LicenceSettings.Current.Dlg_WORD_LT == true || LicenceSettings.LicenceSettings.Current.Dlg_WORD_LT_KT == true)
                {

                    prt_tmp1Row.Langtext = GetObjectCompleteText(row.GaebObject, forWord);
                    if (LicenceSettings.LicenceSettings.Current.LTStandard == true)
                    {
                        prt_tmp1Row.Langtext = StringTable.GetFontStartMarker() + LicenceSettings.LicenceSettings.Current.Font + StringTable.GetFontEndMarker() + prt_tmp1Row.Langtext + StringTable.GetFontCloseMarker();
                    }
                }

                if (!row.IsSTLNBeschreibungNull())
                {
                    prt_tmp1Row.STLNBeschreibung = row.STLNBeschreibung;
                }
                if (!row.IsPosartBeschreibungNull())
                {
                    prt_tmp1Row.PosartBeschreibung = row.PosartBeschreibung;
                }

                if (!row.IsCheckIsBlankNull())
                {
                    prt_tmp1Row.CheckIsBlank = row.CheckIsBlank;
                }



                prt_tmp1Row.Sondertext = StringTable.GetString3();



                // Print flags for an ordinary row: PrintS 2 and the three text flags on, PrintEPA
                // 0. The type branches below and the Word switches after them may override these.
                // The final pass looks only at PrintS 2 rows when it decides whether a block has a
                // price.
                prt_tmp1Row.PrintS = 2;
                prt_tmp1Row.PrintKT = 1;
                prt_tmp1Row.PrintLT = 1;
                prt_tmp1Row.PrintST = 1;
                prt_tmp1Row.PrintEPA = 0;


                prt_tmp1Row.PrintZE = 0;
                prt_tmp1Row.PrintZEME = GetDefaultText();
                prt_tmp1Row.PrintZeiteinheit = GetDefaultText();
                // The time columns are switched on whenever award.Time is non-empty. An empty OZ
                // or a special text row switches them off again.
                if (award.Time != StringTable.GetString3())
                {
                    prt_tmp1Row.PrintZE = 1;
                }
                if (!row.IsNameNull())
                {
                    prt_tmp1Row.Name = row.Name;
                }

                // PrintEP is formatted unless the row counts as blank. A null GP or a PrintGP
                // equal to GetBlankValue makes it blank, but any EP above zero cancels that.
                // Example: EP 0 with null GP keeps the default text, while EP 12.5 with null GP is
                // formatted. Blankett mode resets it to the default afterwards in every case.
                prt_tmp1Row.PrintEP = GetDefaultText();
                if (!row.IsEPNull())
                {
                    bool isblank = false;
                    if (row.IsGPNull())
                    {
                        isblank = true;
                    }
                    if (!row.IsPrintGPNull())
                    {
                        if (row.PrintGP == StringTable.GetBlankValue())
                        {
                            isblank = true;
                        }
                    }
                    if (row.EP > 0)
                    {
                        isblank = false;
                    }
                    if (isblank == false)
                    {
                        prt_tmp1Row.PrintEP = String.Format(StringTable.GetString45(), row.EP);

                        // A value with digits past the second decimal place, such as 1.234,
                        // switches to the unrounded format, so those digits are not lost in the
                        // output.
                        if (HasFractionalCents(row.EP) == true)
                        {
                            prt_tmp1Row.PrintEP = String.Format(StringTable.GetUnroundedPriceFormat(), row.EP);
                        }
                    }

                    if (LicenceSettings.LicenceSettings.Current.Dlg_Blankett == true)
                    {
                        prt_tmp1Row.PrintEP = GetDefaultText();
                    }

                }
                prt_tmp1Row.PrintGP = GetDefaultText();
                if (!row.IsGPNull())
                {
                    prt_tmp1Row.PrintGP = String.Format(StringTable.GetString45(), row.GP);
                }


                // Blankett mode writes PrintZEME and PrintZeiteinheit on the source row, not the
                // output row, so the document passed in is changed as well.
                if (LicenceSettings.LicenceSettings.Current.Dlg_Blankett == true)
                {
                    prt_tmp1Row.PrintGP = GetDefaultText();
                    row.PrintZEME = GetDefaultText();
                    row.PrintZeiteinheit = GetDefaultText();
                }

                // VAT markup rows and rows whose type contains GetEuMarker show GetBlankValue as
                // PrintGP. This runs after the Blankett reset, so it overrides that reset too.
                if (!row.IsPosArtNull())
                {
                    if (row.PosArt == StringTable.GetVatMarkupType())
                    {
                        prt_tmp1Row.PrintGP = StringTable.GetBlankValue();
                    }

                    if (row.PosArt.IndexOf(StringTable.GetEuMarker()) >= 0)
                    {
                        prt_tmp1Row.PrintGP = StringTable.GetBlankValue();
                    }
                }






                if (!row.IsOZNull())
                {
                    if (row.PosArt != StringTable.GetSpecialTextType())
                    {
                        if ((row.OZ == StringTable.GetString3()))
                        {
                            prt_tmp1Row.PrintEP = StringTable.GetString3();
                            prt_tmp1Row.PrintGP = StringTable.GetString3();
                            prt_tmp1Row.PrintZE = 0;
                        }

                    }
                }







                // Bookmark-only mode drops rows whose object fails HasCompleteTsb. Rows with a
                // null GaebObject skip the test and stay.
                if (LicenceSettings.LicenceSettings.Current.Dlg_OnlyBookMark == true)
                {
                    if (!row.IsGaebObjectNull())
                    {
                        if (HasCompleteTsb(row.GaebObject) == false)
                        {
                            skipRow = true;
                        }
                    }
                }
                if (!row.IsPosArtNull())
                {
                    // Special-text rows print only Sondertext, which is the complete text, wrapped
                    // in the font markers when LTStandard is on. Prices, time columns, Kurztext
                    // and Langtext are cleared, and PrintS, PrintKT and PrintLT are off.
                    if (row.PosArt == StringTable.GetSpecialTextType())
                    {
                        prt_tmp1Row.PrintEP = StringTable.GetString3();
                        prt_tmp1Row.PrintGP = StringTable.GetString3();
                        prt_tmp1Row.PrintZE = 0;
                        prt_tmp1Row.Kurztext = StringTable.GetString3();
                        prt_tmp1Row.Langtext = StringTable.GetString3();
                        prt_tmp1Row.Sondertext = GetObjectCompleteText(row.GaebObject, forWord);

                        if (LicenceSettings.LicenceSettings.Current.LTStandard == true)
                        {
                            prt_tmp1Row.Sondertext = StringTable.GetFontStartMarker() + LicenceSettings.LicenceSettings.Current.Font + StringTable.GetFontEndMarker() + prt_tmp1Row.Sondertext + StringTable.GetFontCloseMarker();
                        }
                        prt_tmp1Row.PrintS = 0;
                        prt_tmp1Row.PrintKT = 0;
                        prt_tmp1Row.PrintLT = 0;
                        prt_tmp1Row.PrintST = 1;
                        if (LicenceSettings.LicenceSettings.Current.Dlg_WORD_KT == true)
                        {
                            skipRow = true;
                        }
                        if (LicenceSettings.LicenceSettings.Current.Dlg_OnlyBookMark == true)
                        {
                            skipRow = true;
                        }
                        // Only a GX_AddText whose parent is the GX_GAEB root goes to the Extra
                        // slots. It is never printed as a row. A fourth such text finds all three
                        // slots taken and is left out.
                        var gaebItem = row.GaebObject as GX_AddText;


                        if (gaebItem != null)
                        {
                            if (gaebItem.gParentObject() is GX_GAEB)
                            {
                                skipRow = true;
                                string extraText = GetObjectCompleteText(row.GaebObject, forWord);

                                // The font wrap is applied to this text when LTStandard is on or
                                // when the output is not for Word.
                                if (LicenceSettings.LicenceSettings.Current.LTStandard == true || forWord == false)
                                {
                                    extraText = StringTable.GetFontStartMarker() + LicenceSettings.LicenceSettings.Current.Font + StringTable.GetFontEndMarker() + extraText + StringTable.GetFontCloseMarker();
                                }
                                if (award.Extra1 == StringTable.GetString3())
                                {
                                    award.Extra1 = extraText;
                                }
                                else if (award.Extra2 == StringTable.GetString3())
                                {
                                    award.Extra2 = extraText;
                                }
                                else if (award.Extra3 == StringTable.GetString3())
                                {
                                    award.Extra3 = extraText;
                                }
                            }
                        }
                    }

                    // Long-text rows keep Langtext and print only the long and special text.
                    // Prices, Kurztext, PrintS and the time columns are switched off.
                    if (row.PosArt == StringTable.GetLongTextType())
                    {
                        prt_tmp1Row.PrintEP = StringTable.GetString3();
                        prt_tmp1Row.PrintGP = StringTable.GetString3();

                        prt_tmp1Row.Kurztext = StringTable.GetString3();
                        prt_tmp1Row.PrintS = 0;
                        prt_tmp1Row.PrintKT = 0;
                        prt_tmp1Row.PrintLT = 1;
                        prt_tmp1Row.PrintST = 1;
                        prt_tmp1Row.PrintZE = 0;

                        if (LicenceSettings.LicenceSettings.Current.Dlg_WORD_KT == true)
                        {
                            skipRow = true;
                        }
                        if (LicenceSettings.LicenceSettings.Current.Dlg_OnlyBookMark == true)
                        {
                            skipRow = true;
                        }
                    }




                    // The markup row itself prints with PrintS 1, no text and no EP. Three rows
                    // with this OZ are queued. The first carries Name, the formatted GP and
                    // CheckIsBlank true. The second is named GetMarkupNamePrefix plus OZ. The
                    // third, queued only outside bookmark-only mode, has the fallback as its Name.
                    if (row.PosArt == StringTable.GetMarkupItemType())
                    {
                        prt_tmp1Row.PrintEP = StringTable.GetString3();
                        prt_tmp1Row.Kurztext = StringTable.GetString3();
                        prt_tmp1Row.Langtext = StringTable.GetString3();
                        prt_tmp1Row.PrintS = 1;
                        prt_tmp1Row.PrintKT = 0;
                        prt_tmp1Row.PrintLT = 0;
                        prt_tmp1Row.PrintST = 0;
                        prt_tmp1Row.PrintZE = 0;

                        BoqDocument.BoqRow tmp1Row = tmpAddText.Positions.NewLVRow();
                        tmp1Row.OZ = row.OZ;

                        tmp1Row.Name = row.Name;


                        // CheckIsBlank true marks this queued row for the GP reset in the final
                        // pass once it has been emitted.
                        tmp1Row.CheckIsBlank = true;

                        // Formats GP the same way as the main PrintGP above, and Blankett mode
                        // replaces it with the default text.
                        tmp1Row.PrintGP = GetDefaultText();
                        if (!row.IsGPNull())
                        {
                            tmp1Row.PrintGP = String.Format(StringTable.GetString45(), row.GP);
                        }

                        if (LicenceSettings.LicenceSettings.Current.Dlg_Blankett == true)
                        {
                            tmp1Row.PrintGP = GetDefaultText();

                        }

                        tmpAddText.Positions.AddLVRow(tmp1Row);




                        tmp1Row = tmpAddText.Positions.NewLVRow();
                        tmp1Row.OZ = row.OZ;
                        tmp1Row.Name = StringTable.GetMarkupNamePrefix() + row.OZ;
                        tmp1Row.PrintGP = StringTable.GetString3();

                        tmpAddText.Positions.AddLVRow(tmp1Row);



                        tmp1Row = tmpAddText.Positions.NewLVRow();
                        tmp1Row.OZ = row.OZ;
                        tmp1Row.Name = StringTable.GetString3();

                        tmp1Row.PrintGP = StringTable.GetString3();
                        if (LicenceSettings.LicenceSettings.Current.Dlg_OnlyBookMark == false)
                        {
                            tmpAddText.Positions.AddLVRow(tmp1Row);
                        }


                        // Arms the flush, so the next markup item decides which of these queued
                        // rows to emit before its own row.
                        LTAddTextBeginn = true;
                    }
                    // Any other row whose type and OZ both differ from the fallback also arms the
                    // flush.
                    if (row.PosArt != StringTable.GetMarkupItemType() && row.PosArt != StringTable.GetLongTextType() && row.PosArt != StringTable.GetSpecialTextType() && row.PosArt != StringTable.GetString3() && row.OZ != StringTable.GetString3())
                    {
                        LTAddTextBeginn = true;
                    }

                    // Blankett mode again writes the time texts on the source row. Otherwise ZEME
                    // and Zeiteinheit are formatted only when PrintZE is still above zero, which
                    // needs a non-fallback award.Time and an OZ other than the fallback.
                    if (LicenceSettings.LicenceSettings.Current.Dlg_Blankett == true)
                    {
                        row.PrintZEME = GetDefaultText();
                        row.PrintZeiteinheit = GetDefaultText();
                    }
                    else
                    {
                        if (prt_tmp1Row.PrintZE > 0 && !row.IsPosArtNull())
                        {
                            if (!row.IsZEMENull())
                            {
                                prt_tmp1Row.PrintZEME = String.Format(StringTable.GetAmountFormat(), row.ZEME);
                                if (HasFractionalCents(row.ZEME) == true)
                                {
                                    prt_tmp1Row.PrintZEME = String.Format(StringTable.GetUnroundedAmountFormat(), row.ZEME);
                                }
                            }
                            if (!row.IsZeiteinheitNull())
                            {
                                prt_tmp1Row.PrintZeiteinheit = String.Format(StringTable.GetAmountFormat(), row.Zeiteinheit);
                                if (HasFractionalCents(row.Zeiteinheit) == true)
                                {
                                    prt_tmp1Row.PrintZeiteinheit = String.Format(StringTable.GetUnroundedAmountFormat(), row.Zeiteinheit);
                                }
                            }
                        }
                    }

                    // A multi-price row shows up to six component prices. PrintEPA takes
                    // award.UpCompCount. Null components and Blankett mode leave the default text.
                    if (row.PosArt == StringTable.GetMultiPriceType())
                    {
                        // PrintEPA takes its count from award, not from the row, so every
                        // multi-price row shows the same number of components.
                        prt_tmp1Row.PrintEPA = award.UpCompCount;
                        prt_tmp1Row.PrintEP1 = GetDefaultText();
                        prt_tmp1Row.PrintEP2 = GetDefaultText();
                        prt_tmp1Row.PrintEP3 = GetDefaultText();
                        prt_tmp1Row.PrintEP4 = GetDefaultText();
                        prt_tmp1Row.PrintEP5 = GetDefaultText();
                        prt_tmp1Row.PrintEP6 = GetDefaultText();

                        if (LicenceSettings.LicenceSettings.Current.Dlg_Blankett == false)
                        {
                            if (!row.IsEP1Null())
                            {
                                prt_tmp1Row.PrintEP1 = String.Format(StringTable.GetString45(), row.EP1);
                                if (HasFractionalCents(row.EP1) == true)
                                {
                                    prt_tmp1Row.PrintEP1 = String.Format(StringTable.GetUnroundedPriceFormat(), row.EP1);
                                }
                            }
                            if (!row.IsEP2Null())
                            {
                                prt_tmp1Row.PrintEP2 = String.Format(StringTable.GetString45(), row.EP2);
                                if (HasFractionalCents(row.EP2) == true)
                                {
                                    prt_tmp1Row.PrintEP2 = String.Format(StringTable.GetUnroundedPriceFormat(), row.EP2);
                                }
                            }
                            if (!row.IsEP3Null())
                            {
                                prt_tmp1Row.PrintEP3 = String.Format(StringTable.GetString45(), row.EP3);
                                if (HasFractionalCents(row.EP3) == true)
                                {
                                    prt_tmp1Row.PrintEP3 = String.Format(StringTable.GetUnroundedPriceFormat(), row.EP3);
                                }
                            }
                            if (!row.IsEP4Null())
                            {
                                prt_tmp1Row.PrintEP4 = String.Format(StringTable.GetString45(), row.EP4);
                                if (HasFractionalCents(row.EP4) == true)
                                {
                                    prt_tmp1Row.PrintEP4 = String.Format(StringTable.GetUnroundedPriceFormat(), row.EP4);
                                }
                            }
                            if (!row.IsEP5Null())
                            {
                                prt_tmp1Row.PrintEP5 = String.Format(StringTable.GetString45(), row.EP5);
                                if (HasFractionalCents(row.EP5) == true)
                                {
                                    prt_tmp1Row.PrintEP5 = String.Format(StringTable.GetUnroundedPriceFormat(), row.EP5);
                                }
                            }
                            if (!row.IsEP6Null())
                            {
                                prt_tmp1Row.PrintEP6 = String.Format(StringTable.GetString45(), row.EP6);
                                if (HasFractionalCents(row.EP6) == true)
                                {
                                    prt_tmp1Row.PrintEP6 = String.Format(StringTable.GetUnroundedPriceFormat(), row.EP6);
                                }
                            }
                        }
                    }
                }


                // The Word switches run last and override the per-type flags. If both Dlg_WORD_KT
                // and Dlg_WORD_LT are on, the LT block wins for the flags and both texts end up
                // cleared.
                if (LicenceSettings.LicenceSettings.Current.Dlg_WORD_KT == true)
                {
                    prt_tmp1Row.Langtext = StringTable.GetString3();

                    prt_tmp1Row.PrintKT = 1;
                    prt_tmp1Row.PrintLT = 0;
                    prt_tmp1Row.PrintST = 0;
                }
                if (LicenceSettings.LicenceSettings.Current.Dlg_WORD_LT == true)
                {
                    prt_tmp1Row.Kurztext = StringTable.GetString3();

                    prt_tmp1Row.PrintKT = 0;
                    prt_tmp1Row.PrintLT = 1;
                    prt_tmp1Row.PrintST = 1;
                }



                // A divisor from 1 to 9 is drawn for each row: Next(10) yields 0 to 9, and 0
                // becomes 1. A row whose ID is a multiple of the divisor gets placeholder texts
                // and zeroed prices. Example: a draw of 3 masks IDs 0, 3, 6 and so on, and a draw
                // of 1 masks the row whatever its ID.
                if (isGRVisible == true)
                {
                    int setValueOneComma_ = rand.Next(10);
                    if (setValueOneComma_ <= 0) { setValueOneComma_ = 1; }
                    if ((prt_tmp1Row.ID % setValueOneComma_) == 0)
                    {
                        prt_tmp1Row.Name = GetPlaceholderText();
                        prt_tmp1Row.Langtext = GetPlaceholderText();
                        if (prt_tmp1Row.Kurztext != StringTable.GetString3())
                        {
                            prt_tmp1Row.Kurztext = GetBlankPlaceholder();
                        }
                        prt_tmp1Row.PrintEP = StringTable.GetString3();
                        prt_tmp1Row.PrintGP = StringTable.GetString3();
                        prt_tmp1Row.EP = 0;
                        prt_tmp1Row.GP = 0;
                    }
                }


                // Only rows that no earlier rule skipped reach the output. A skipped row is built
                // but never added to prt_tmp.
                if (skipRow == false) { prt_tmp.Positions.AddLVRow(prt_tmp1Row); }


            }

            // Queued rows that were never flushed are emitted now, from last to first, at the end
            // of the output. The caller's Maximum is overwritten here and is not restored.
            progressBar_process.Maximum = tmpAddText.Positions.Rows.Count;
            progressBar_process.Value = 0;
            for (int i = (tmpAddText.Positions.Rows.Count - 1); i >= 0; i--)
            {
                if (progressBar_process.Value >= 0)
                {
                    if ((progressBar_process.Value + 1) < progressBar_process.Maximum)
                    {
                        progressBar_process.Value = progressBar_process.Value + 1;
                    }
                }

                BoqDocument.BoqRow tmp1Row = (BoqDocument.BoqRow)tmpAddText.Positions.Rows[i];
                // Queued rows whose OZ equals the fallback are not emitted.
                if (tmp1Row.OZ != StringTable.GetString3())
                {
                    BoqDocument.BoqRow outRow = prt_tmp.Positions.NewLVRow();
                    outRow.PosArt = StringTable.GetBlankLineType();
                    outRow.PrintS = 3;
                    outRow.PrintKT = 0;
                    outRow.PrintLT = 0;
                    outRow.PrintST = 0;

                    outRow.Name = tmp1Row.Name;
                    if (!tmp1Row.IsPrintGPNull())
                    {
                        outRow.PrintGP = tmp1Row.PrintGP;
                    }

                    if (!tmp1Row.IsCheckIsBlankNull())
                    {
                        outRow.CheckIsBlank = tmp1Row.CheckIsBlank;
                    }



                    // In bookmark-only mode none of the leftover queued rows are added.
                    if (!LicenceSettings.LicenceSettings.Current.Dlg_OnlyBookMark)
                    {
                        prt_tmp.Positions.AddLVRow(outRow);
                    }
                }
            }
            // Empties the scratch document once its rows are copied. Only prt_tmp is returned.
            tmpAddText.Clear();
            progressBar_process.Value = 0;


            // Final pass over the output. noPriceYet stays true until a PrintS 2 row shows a real
            // EP, meaning one that is neither the default text nor empty. A CheckIsBlank row that
            // is reached while noPriceYet is still true gets its GP replaced by the default text.
            // A CheckIsBlank row re-arms addEPCheck, so the next PrintS 2 row sets noPriceYet back
            // to true and starts a new block. The test on each row runs before that row's own reset, so
            // the result depends on row order.
            bool noPriceYet = true;
            bool addEPCheck = true;
            progressBar_process.Maximum = prt_tmp.Positions.Rows.Count;
            progressBar_process.Value = 0;
            foreach (BoqDocument.BoqRow row in prt_tmp.Positions.Rows)
            {
                if (progressBar_process.Value >= 0)
                {
                    if ((progressBar_process.Value + 1) < progressBar_process.Maximum)
                    {
                        progressBar_process.Value = progressBar_process.Value + 1;
                    }
                }
                // Example: a PrintS 2 row whose PrintEP is the default text, followed by a
                // CheckIsBlank row, means that row's GP is replaced by the default text. If the
                // PrintS 2 row showed a formatted EP, the CheckIsBlank row keeps its GP.
                if (!row.IsCheckIsBlankNull())
                {
                    if (row.CheckIsBlank == true)
                    {
                        if (noPriceYet == true)
                        {
                            row.PrintGP = GetDefaultText();
                        }
                    }
                    addEPCheck = true;
                }
                if (row.PrintS == 2)
                {
                    if (addEPCheck == true)
                    {
                        noPriceYet = true;
                        addEPCheck = false;
                    }
                    if (!row.IsPrintEPNull())
                    {
                        if (row.PrintEP != GetDefaultText() && row.PrintEP != StringTable.GetString3())
                        {
                            noPriceYet = false;
                        }
                    }
                }
            }
            // The bar is left at 0 with Maximum equal to the output row count.
            progressBar_process.Value = 0;

            return prt_tmp;
        }

        /// <summary>
        /// Adds GP, converted to double, for each row that has a type and an OZ other than the
        /// fallback. It skips markup, special-text, long-text, performance-description, insurance
        /// and VAT markup types, EU-marked types, a type equal to the fallback, and items whose
        /// Provis equals GetProvisionalFlag. Rows with a null GP add nothing, and a document with
        /// no rows gives 0.
        /// </summary>
        public static double SumTotalPrice(BoqDocument document)
        {
            double total = 0;
            foreach (BoqDocument.BoqRow row in document.Positions.Rows)
            {
                if ((!row.IsPosArtNull()) && (!row.IsOZNull()) && (row.OZ != StringTable.GetString3()))
                {
                    bool used = true;
                    var gObj = row.GaebObject;
                    if (gObj != null)
                    {
                        if (gObj is GX_Item)
                        {
                            var item = gObj as GX_Item;
                            // A provisional item still counts in ComputeStatistics but adds
                            // nothing to this total.
                            if (item.Provis == StringTable.GetProvisionalFlag())
                            {
                                used = false;
                            }
                        }
                    }
                    if (
                        (row.PosArt != StringTable.GetMarkupItemType())
                        && (row.PosArt != StringTable.GetSpecialTextType())
                        && (row.PosArt != StringTable.GetLongTextType())
                        && (row.PosArt != StringTable.GetString3())
                        && (row.PosArt != StringTable.GetPerformanceDescriptionType())
                        && (row.PosArt != StringTable.GetInsuranceType())
                        && (row.PosArt != StringTable.GetVatMarkupType())
                        && (row.PosArt.IndexOf(StringTable.GetEuMarker()) < 0)
                        )
                    {
                        if (used == true && !row.IsGPNull())
                        {
                            total += Convert.ToDouble(row.GP);
                        }
                    }
                }
            }
            return total;

        }
        /// <summary>
        /// Counts rows with a type and a non-empty OZ. A linked markup row adds to Positions and
        /// LinkedMarkups. Its EP adds to LinkedMarkupsWithoutPrice when zero or null, and to
        /// LinkedMarkupsWithPrice and WithPrice otherwise. Its Menge adds to
        /// LinkedMarkupsWithoutQuantity when zero or null, and to LinkedMarkupsWithQuantity
        /// otherwise.
        /// </summary>
        public static CounterSet ComputeStatistics(BoqDocument document)
        {
            CounterSet statistics = new CounterSet();
            foreach (BoqDocument.BoqRow row in document.Positions.Rows)
            {
                if ((!row.IsPosArtNull()) && (!row.IsOZNull()) && (row.OZ != StringTable.GetString3()))
                {
                    // Linked markups are excluded from the ordinary-row block below, so each
                    // linked markup row is counted once in Positions.
                    if (row.PosArt == StringTable.GetLinkedMarkupType())
                    {
                        statistics.Positions += 1;
                        statistics.LinkedMarkups += 1;
                        if (!row.IsEPNull())
                        {
                            if (row.EP == 0)
                            {
                                statistics.LinkedMarkupsWithoutPrice += 1;
                            }
                            else
                            {
                                statistics.LinkedMarkupsWithPrice += 1;
                                statistics.WithPrice += 1;
                            }
                        }
                        else
                        {
                            statistics.LinkedMarkupsWithoutPrice += 1;
                        }
                        if (!row.IsMengeNull())
                        {
                            if (row.Menge == 0)
                            {
                                statistics.LinkedMarkupsWithoutQuantity += 1;
                            }
                            else
                            {
                                statistics.LinkedMarkupsWithQuantity += 1;
                            }

                        }
                        else
                        {
                            statistics.LinkedMarkupsWithoutQuantity += 1;
                        }
                    }
                    // Ordinary rows add to Positions, and their EP adds to WithoutPrice when zero
                    // or null, and to WithPrice otherwise. VAT and EU-marked rows are counted here
                    // even though SumTotalPrice leaves them out.
                    if (
                        (row.PosArt != StringTable.GetMarkupItemType())
                        && (row.PosArt != StringTable.GetSpecialTextType())
                        && (row.PosArt != StringTable.GetLongTextType())
                        && (row.PosArt != StringTable.GetLinkedMarkupType())
                        && (row.PosArt != StringTable.GetInsuranceType())
                        && (row.PosArt != StringTable.GetString3())
                        && (row.PosArt != StringTable.GetPerformanceDescriptionType())
                        )
                    {
                        statistics.Positions += 1;
                        if (!row.IsEPNull())
                        {
                            if (row.EP == 0)
                            {
                                statistics.WithoutPrice += 1;
                            }
                            else
                            {
                                statistics.WithPrice += 1;
                            }
                        }
                        else
                        {
                            statistics.WithoutPrice += 1;
                        }
                    }
                    // This check runs for every row that passed the OZ test, whatever its type, so
                    // a row can count both here and in the blocks above.
                    var gObj = row.GaebObject;
                    {
                        if (gObj != null)
                        {
                            if (gObj is GX_Item)
                            {
                                var item = gObj as GX_Item;
                                // Items whose quantity is still to be determined add to QtyTbd.
                                // Their Menge adds to QtyTbdWithoutQuantity when zero or null,
                                // and to QtyTbdWithQuantity otherwise. This is independent of the
                                // type tests above.
                                if (item.QtyTBD == StringTable.GetString0())
                                {
                                    statistics.QtyTbd += 1;
                                    if (!row.IsMengeNull())
                                    {
                                        if (row.Menge == 0)
                                        {
                                            statistics.QtyTbdWithoutQuantity += 1;
                                        }
                                        else
                                        {
                                            statistics.QtyTbdWithQuantity += 1;
                                        }

                                    }
                                    else
                                    {
                                        statistics.QtyTbdWithoutQuantity += 1;
                                    }
                                }
                            }
                        }
                    }


                }
            }
            // TotalPrice holds the same total as SumTotalPrice.
            statistics.TotalPrice = SumTotalPrice(document);
            return statistics;
        }


        /// <summary>
        /// Returns a label for a print row. Object cases are checked first, then PosArt, and the
        /// first match returns. For an item the checks run in this order: the QtyTBD flag, the
        /// SumDescr flag, a performance description whose row RefPerfNo matches, then a range row
        /// whose attID matches. This method itself writes attID and RefPerfNo, so a reference
        /// resolves through them once its target row has passed through here.
        /// </summary>
        public static string GetPrintLabel(BoqDocument.BoqRow printRow, BoqDocument document)
        {
            Object gaebObject = printRow.GaebObject;

            if (gaebObject != null)
            {
                if (gaebObject is GX_Item)
                {
                    GX_Item gaebItem = (GX_Item)gaebObject;
                    if (gaebItem.QtyTBD == StringTable.GetString0())
                    {
                        return StringTable.GetQuantityDeterminationLabel();
                    }

                    if (gaebItem.SumDescr == StringTable.GetString0())
                    {
                        return StringTable.GetSumDescriptionLabel();
                    }

                    // Only rows of the performance-description type are searched, and the first
                    // with a matching RefPerfNo supplies its PerfNo.
                    GX_RefItem refPerfNo = gaebItem.RefPerfNo();
                    if (refPerfNo != null)
                    {
                        if (refPerfNo.att_IDRef != StringTable.GetString3())
                        {
                            foreach (BoqDocument.BoqRow row1 in document.Positions.Rows)
                            {
                                if (!row1.IsPosArtNull() && row1.PosArt == StringTable.GetPerformanceDescriptionType())
                                {
                                    if (!row1.IsRefPerfNoNull() && row1.RefPerfNo == refPerfNo.att_IDRef)
                                    {
                                        return StringTable.GetReferencedPerformanceLabel() + row1.PerfNo;
                                    }
                                }
                            }
                        }
                    }

                    // attID is written only after the earlier returns, so items labelled by
                    // QtyTBD, SumDescr or a performance reference do not get it.
                    printRow.attID = gaebItem.att_ID;

                    GX_RefItem refRNo = gaebItem.RefRNo();

                    if (refRNo != null)
                    {
                        foreach (BoqDocument.BoqRow row1 in document.Positions.Rows)
                        {
                            // Matches the first row in document order whose attID equals the
                            // reference. Its OZ completes the label.
                            if (!row1.IsattIDNull() && row1.attID == refRNo.att_IDRef)
                            {
                                return StringTable.GetReferencedRangeLabel() + row1.OZ;
                            }
                        }
                    }

                }

                if (gaebObject is GX_SubDescr)
                {
                    GX_SubDescr subDescr = (GX_SubDescr)gaebObject;
                    // A GX_SubDescr returns its number label when SubDNo is set and the fallback
                    // label otherwise. Either way it never reaches the PosArt checks.
                    if (!subDescr.SubDNo_isEmpty())
                    {
                        return string.Concat(StringTable.GetSubDescriptionLabel(), subDescr.SubDNo);
                    }
                    else
                    {
                        return StringTable.GetSubDescriptionFallbackLabel();
                    }

                }

            }


            if (!printRow.IsPosArtNull())
            {
                if (printRow.PosArt == StringTable.GetNoPriceType())
                {
                    return StringTable.GetNoPriceLabel();
                }

                // The performance-description branch also stamps RefPerfNo and PerfNo on the row.
                // Item labels rely on those values to find this row.
                if (printRow.PosArt == StringTable.GetPerformanceDescriptionType())
                {

                    string label = StringTable.GetPerformanceDescriptionLabel();

                    gaebObject = printRow.GaebObject;

                    if (gaebObject != null)
                    {
                        if (gaebObject is GX_PerfDescr)
                        {
                            GX_PerfDescr perfDescr = (GX_PerfDescr)gaebObject;

                            if (!perfDescr.PerfNo_isEmpty())
                            {
                                label = label + perfDescr.PerfNo.ToString();
                                printRow.RefPerfNo = perfDescr.att_ID.ToString();
                                printRow.PerfNo = perfDescr.PerfNo.ToString();
                            }
                        }
                    }


                    return label;
                }

                if (printRow.PosArt == StringTable.GetLumpSumType())
                {
                    return StringTable.GetLumpSumLabel();
                }
                if (printRow.PosArt == StringTable.GetInsuranceType())
                {
                    return StringTable.GetInsuranceLabel();
                }
                if (printRow.PosArt == StringTable.GetBidderGroupType())
                {
                    return StringTable.GetBidderGroupLabel();
                }
                if (printRow.PosArt == StringTable.GetBidderType())
                {
                    return StringTable.GetBidderLabel();
                }
                if (printRow.PosArt == StringTable.GetVatMarkupType())
                {
                    return StringTable.GetVatMarkupLabel();
                }
                // The markup and EU markers are substituted in the PosArt text itself. A type
                // containing both gets only the markup substitution, because the first match
                // returns.
                if (printRow.PosArt.IndexOf(StringTable.GetMarkupMarker()) >= 0)
                {
                    return printRow.PosArt.Replace(StringTable.GetMarkupMarker(), StringTable.GetMarkupReplacement());
                }
                if (printRow.PosArt.IndexOf(StringTable.GetEuMarker()) >= 0)
                {
                    return printRow.PosArt.Replace(StringTable.GetEuMarker(), StringTable.GetEuReplacement());
                }
                // Collects the OZ of each position linked to this markup through
                // document.MarkupLinks, in link order. The first gets GetLinkedPositionsStart and
                // later ones GetLinkedPositionsJoin. Missing targets and null OZ values are
                // skipped, and with no links the bare prefix is returned.
                if (printRow.PosArt == StringTable.GetLinkedMarkupType())
                {
                    string linkedPositions = StringTable.GetLinkedPositionsPrefix();
                    bool first = true;
                    foreach (BoqDocument.BoqRowMarkupLink row in document.MarkupLinks)
                    {
                        if (row.Markup_ID == printRow.ID)
                        {
                            var targetrow = document.Positions.FindByID(row.POS_ID);
                            if (targetrow != null)
                            {
                                if (!(targetrow.IsOZNull()))
                                {
                                    if (first == true)
                                    {
                                        linkedPositions = linkedPositions + StringTable.GetLinkedPositionsStart() + targetrow.OZ;
                                        first = false;
                                    }
                                    else
                                    {
                                        linkedPositions = linkedPositions + StringTable.GetLinkedPositionsJoin() + targetrow.OZ;
                                    }

                                }
                            }
                        }
                    }
                    return linkedPositions;
                }


            }
            // Also returned for a row with a null PosArt and no matching object.
            return StringTable.GetString3();
        }

        /// <summary>
        /// Builds one flat list of three sections: rows without a price, linked markups without a
        /// quantity, and quantity-to-be-determined items without a quantity. Each heading is
        /// inserted at index 0 only when its section has entries. Example: two unpriced rows and
        /// nothing else give [price heading, OZ1, OZ2].
        /// </summary>
        public static List<string> CollectOzList(BoqDocument document)
        {

            List<string> outlineNoWithOutPrice = new List<string>();
            foreach (BoqDocument.BoqRow row in document.Positions.Rows)
            {
                // VAT markup and EU-marked rows pass this filter, unlike in SumTotalPrice. An item
                // can appear in both the first and the third section.
                if (!row.IsPosArtNull() && !row.IsOZNull() && row.PosArt != StringTable.GetMarkupItemType() && row.PosArt != StringTable.GetSpecialTextType() && row.PosArt != StringTable.GetLongTextType() && row.PosArt != StringTable.GetLinkedMarkupType() && row.PosArt != StringTable.GetPerformanceDescriptionType() && row.PosArt != StringTable.GetInsuranceType() && row.PosArt != StringTable.GetString3())
                {
                    if (!row.IsEPNull())
                    {
                        if (row.EP == 0)
                        {
                            outlineNoWithOutPrice.Add(row.OZ);
                        }
                    }
                    else
                    {
                        outlineNoWithOutPrice.Add(row.OZ);
                    }
                }
            }
            if (outlineNoWithOutPrice.Count > 0)
            {
                outlineNoWithOutPrice.Insert(0, StringTable.GetMissingPriceHeading());
            }

            List<string> outlineNoReverseCalc = new List<string>();
            foreach (BoqDocument.BoqRow row in document.Positions.Rows)
            {
                // A linked markup row is listed when its Menge is null or zero, the same rule
                // ComputeStatistics uses for LinkedMarkupsWithoutQuantity.
                if (!row.IsPosArtNull() && !row.IsOZNull() && row.PosArt == StringTable.GetLinkedMarkupType())
                {
                    if (!row.IsMengeNull())
                    {
                        if (row.Menge == 0)
                        {
                            outlineNoReverseCalc.Add(row.OZ);
                        }
                    }
                    else
                    {
                        outlineNoReverseCalc.Add(row.OZ);
                    }
                }
            }
            if (outlineNoReverseCalc.Count > 0)
            {
                outlineNoReverseCalc.Insert(0, StringTable.GetMissingQuantityHeading());
            }

            List<string> outlineNoYieldCalcWithoutquantity = new List<string>();
            foreach (BoqDocument.BoqRow row in document.Positions.Rows)
            {
                // Any type qualifies here. Only the item's QtyTBD flag and the row's Menge decide.
                if (!row.IsPosArtNull() && !row.IsOZNull())
                {
                    var gObj = row.GaebObject;
                    if (gObj != null)
                    {
                        if (gObj is GX_Item)
                        {
                            var item = gObj as GX_Item;
                            if (item.QtyTBD == StringTable.GetString0())
                            {
                                if (!row.IsMengeNull())
                                {
                                    if (row.Menge == 0)
                                    {
                                        outlineNoYieldCalcWithoutquantity.Add(row.OZ);
                                    }
                                }
                                else
                                {
                                    outlineNoYieldCalcWithoutquantity.Add(row.OZ);
                                }
                            }
                        }
                    }
                }
            }
            if (outlineNoYieldCalcWithoutquantity.Count > 0)
            {
                outlineNoYieldCalcWithoutquantity.Insert(0, StringTable.GetQuantityDeterminationHeading());
            }

            {
                int i;


                // The sections are copied in a fixed order: price, then linked-markup quantity,
                // then quantity to be determined.
                List<string> result = new List<string>();
                for (i = 0; i < outlineNoWithOutPrice.Count; i++)
                {
                    result.Add(outlineNoWithOutPrice[i]);
                }
                for (i = 0; i < outlineNoReverseCalc.Count; i++)
                {
                    result.Add(outlineNoReverseCalc[i]);
                }
                for (i = 0; i < outlineNoYieldCalcWithoutquantity.Count; i++)
                {
                    result.Add(outlineNoYieldCalcWithoutquantity[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// Linear scan that returns the first row, in row order, whose named column, as text,
        /// equals searchOZ exactly. Returns null when none does.
        /// </summary>
        public static BoqDocument.BoqRow FindRowByValue(BoqDocument document, string columnName, string searchOZ)
        {
            foreach (BoqDocument.BoqRow row in (document.Positions))
            {
                if (row[columnName].ToString() == searchOZ)
                {
                    return row;
                }
            }
            return null;
        }
        /// <summary>
        /// Tries an exact match first. Only if that fails does it compare with leading '0'
        /// characters removed from both sides. Example: searching "0042" then matches a row holding
        /// "42" or "00042", whichever comes first.
        /// </summary>
        public static BoqDocument.BoqRow FindRowByTrimmedValue(BoqDocument document, string columnName, string searchOZ)
        {
            foreach (BoqDocument.BoqRow row in (document.Positions))
            {
                if (row[columnName].ToString() == searchOZ)
                {
                    return row;
                }
            }

            // A null searchOZ throws NullReferenceException here, once the exact pass has found
            // nothing.
            var trimmedSearch = searchOZ.TrimStart('0');

            foreach (BoqDocument.BoqRow row in (document.Positions))
            {
                string trimmedValue = row[columnName].ToString();
                trimmedValue = trimmedValue.TrimStart('0');
                if (trimmedValue == trimmedSearch)
                {
                    return row;
                }
            }

            return null;
        }


        /// <summary>
        /// Looks up a category's row by its gGetFormattedRNo text in the GetOutlineColumnName
        /// column, by exact match only. Null and non-category objects return null.
        /// </summary>
        public static BoqDocument.BoqRow FindRowForCategory(BoqDocument document, object gaebObject)
        {
            if (gaebObject != null && gaebObject is GX_BoQCtgy)
            {
                var category = gaebObject as GX_BoQCtgy;
                var value = category.gGetFormattedRNo();
                return FindRowByValue(document, StringTable.GetOutlineColumnName(), value);
            }
            return null;

        }

        /// <summary>
        /// Passes StringTable.GetHeaderString() through unchanged.
        /// </summary>
        public static String GetHeaderText()
        {
            return StringTable.GetHeaderString();
        }

        /// <summary>
        /// Passes StringTable.GetFooterString() through unchanged.
        /// </summary>
        public static String GetFooterText()
        {
            return StringTable.GetFooterString();
        }

        /// <summary>
        /// Passes StringTable.GetNoteString() through unchanged.
        /// </summary>
        public static String GetNoteText()
        {
            return StringTable.GetNoteString();
        }
        /// <summary>
        /// Decodes StringTable.GetEncodedPlaceholder() on every call, with nothing cached. Each row
        /// that BuildPositionTable masks decodes it two or three times.
        /// </summary>
        private static string GetDecodedPlaceholder()
        {
            return DecodeBase64(StringTable.GetEncodedPlaceholder());
        }
    }
}
