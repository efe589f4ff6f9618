/*
 * Declares the managed, late-bound view of a spreadsheet component's main COM dispatch interface,
 * so that C# code can drive an existing COM object instead of implementing one. Each call goes
 * through IDispatch by its DispId, not by vtable slot. That makes declaration order free and the
 * DispId numbers the real contract; a getter and a setter that share a DispId reach the same
 * dispatch member. Strings cross as BSTRs, handles aliased as OLE_HANDLE travel as 32-bit ints,
 * and companion types such as F1RangeRef, F1Rect and F1FileTypeConstants appear as results and
 * arguments. Many members ending in Ex hand back through their return value what an older sibling
 * delivers through out parameters.
 */
namespace TTF160
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means the runtime expects no managed implementation: an instance is obtained by
    /// casting a COM object, which queries it for the Guid given here, so that Guid must not
    /// change. InterfaceIsIDispatch makes every call an IDispatch::Invoke keyed by the member's
    /// DispId. The TypeLibType flags mark the interface as hidden and dispatchable in type-library
    /// terms.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("B0475001-7740-11D1-BDC3-0020AF9F8E6E")]
    public interface IF1Book
    {
        /// <summary>
        /// DispId 1350 is declared first although it is numerically out of sequence; with dispatch
        /// binding only the number matters, so members can be reordered freely but never
        /// renumbered. The int Pages argument is passed through unchanged, as it is for
        /// FormatObjectDlg, OptionsDlg and FormatSheetDlg.
        /// </summary>
        [DispId(1350)]
        void FormatCellsDlg([In] int Pages);
        /// <summary>
        /// Read half of DispId 272; the returned BSTR is converted to a managed string, and nCol is
        /// the only key.
        /// </summary>
        [DispId(272)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColText([In] int nCol);
        /// <summary>
        /// Write half of DispId 272: same key as get_ColText, plus a trailing p1 that carries the
        /// new value. Giving this setter a different DispId than its getter would send it to a
        /// different dispatch member.
        /// </summary>
        [DispId(272)]
        void set_ColText([In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        /// <summary>
        /// Keyed by a name string instead of an index; get_DefinedNameByIndex takes a short index,
        /// and DefinedNameCount returns the int count used to bound that index.
        /// </summary>
        [DispId(273)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DefinedName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(273)]
        void set_DefinedName([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        /// <summary>
        /// Row/column form of the entry property; get_EntrySRC and set_EntrySRC (DispId 1315) are
        /// the same shape with an extra nSheet argument placed before the row and column.
        /// </summary>
        [DispId(274)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_EntryRC([In] int nRow, [In] int nCol);
        [DispId(274)]
        void set_EntryRC([In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p2);
        /// <summary>
        /// Read-only: DispId 275 has only this getter, with no set_ counterpart;
        /// get_FormattedTextSRC is its sheet-qualified form.
        /// </summary>
        [DispId(275)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FormattedTextRC([In] int nRow, [In] int nCol);
        /// <summary>
        /// Formula text for a cell; get_FormulaLocalRC under DispId 1327 is a separate member with
        /// the same row/column signature, so the two must not be confused by DispId.
        /// </summary>
        [DispId(276)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FormulaRC([In] int nRow, [In] int nCol);
        [DispId(276)]
        void set_FormulaRC([In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p2);
        /// <summary>
        /// Read-only int keyed by a row; no setter shares DispId 277.
        /// </summary>
        [DispId(277)]
        int get_LastColForRow([In] int nRow);
        /// <summary>
        /// Getter and setter of DispId 278 exchange a C# bool; the sheet-qualified pair is
        /// get_LogicalSRC and set_LogicalSRC under 1318.
        /// </summary>
        [DispId(278)]
        bool get_LogicalRC([In] int nRow, [In] int nCol);
        [DispId(278)]
        void set_LogicalRC([In] int nRow, [In] int nCol, [In] bool p2);
        /// <summary>
        /// Row counterpart of get_ColText: DispId 280 is shared by this getter and the setter
        /// below, keyed by nRow.
        /// </summary>
        [DispId(280)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_RowText([In] int nRow);
        [DispId(280)]
        void set_RowText([In] int nRow, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        /// <summary>
        /// Text value of a cell, DispId 281, with get_TextSRC and set_TextSRC (1320) as the
        /// sheet-qualified form.
        /// </summary>
        [DispId(281)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_TextRC([In] int nRow, [In] int nCol);
        [DispId(281)]
        void set_TextRC([In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p2);
        /// <summary>
        /// Read-only cell type returned as a short; get_TypeSRC (1321) returns the same width for a
        /// sheet-qualified cell.
        /// </summary>
        [DispId(282)]
        short get_TypeRC([In] int nRow, [In] int nCol);
        /// <summary>
        /// These three properties (1369 to 1371) each take the object ID first and expose one field
        /// each. The cell type here is typed as F1ControlCellConstants, while ObjGetCell and
        /// ObjSetCell carry a cell type as a plain short together with row and column in a single
        /// call.
        /// </summary>
        [DispId(1369)]
        F1ControlCellConstants get_ObjCellType([In] int ObjID);
        [DispId(1369)]
        void set_ObjCellType([In] int ObjID, [In] F1ControlCellConstants p1);
        [DispId(1370)]
        int get_ObjCellRow([In] int ObjID);
        [DispId(1370)]
        void set_ObjCellRow([In] int ObjID, [In] int p1);
        [DispId(1371)]
        int get_ObjCellCol([In] int ObjID);
        [DispId(1371)]
        void set_ObjCellCol([In] int ObjID, [In] int p1);
        /// <summary>
        /// Read-only; the index is a short. ObjGetSelection takes the same kind of short index but
        /// returns through out pID, and ObjGetSelectionCount returns a short count.
        /// </summary>
        [DispId(1372)]
        int get_ObjSelection([In] short nSelection);
        [DispId(113)]
        void EditPasteValues();
        /// <summary>
        /// Every argument is an out parameter filled by the COM call, so the caller passes
        /// uninitialized locals. SetAlignment takes the same four values, in the same order and
        /// with the same types, as inputs.
        /// </summary>
        [DispId(114)]
        void GetAlignment(out short pHorizontal, out bool pWordWrap, out short pVertical, out short pOrientation);
        /// <summary>
        /// Nine outputs: five styles as short, then four colors as int. SetBorder instead takes an
        /// extra nOutline and crOutline, and takes its colors as uint OLE_COLOR values, so feeding
        /// these int outputs back into it needs an explicit int-to-uint cast.
        /// </summary>
        [DispId(115)]
        void GetBorder(out short pLeft, out short pRight, out short pTop, out short pBottom, out short pShade, out int pcrLeft, out int pcrRight, out int pcrTop, out int pcrBottom);
        /// <summary>
        /// Name arrives as a BSTR out parameter and color as an int. SetFont takes the same nine
        /// values in the same order, with the color as uint. GetFontEx inserts an
        /// F1CharSetConstants output right after the name.
        /// </summary>
        [DispId(116)]
        void GetFont([MarshalAs(UnmanagedType.BStr)] out string pName, out short pSize, out bool pBold, out bool pItalic, out bool pUnderline, out bool pStrikeout, out int pcrColor, out bool pOutline, out bool pShadow);
        /// <summary>
        /// Three outputs; SetLineStyle accepts style, color and weight in the same order, with the
        /// color as uint.
        /// </summary>
        [DispId(117)]
        void GetLineStyle(out short pStyle, out int pcrColor, out short pWeight);
        /// <summary>
        /// Pattern plus foreground and background colors; SetPattern mirrors this order with uint
        /// colors.
        /// </summary>
        [DispId(118)]
        void GetPattern(out short pPattern, out int pcrFG, out int pcrBG);
        [DispId(119)]
        void GetProtection(out bool pLocked, out bool pHidden);
        /// <summary>
        /// The text comes back as an OLE_HANDLE in phText rather than as a string; GetTabbedTextEx
        /// takes the same five inputs and returns the text directly as a BSTR.
        /// </summary>
        [DispId(120)]
        void GetTabbedText([In] int nR1, [In] int nC1, [In] int nR2, [In] int nC2, [In] bool bValuesOnly, [ComAliasName("StdType.OLE_HANDLE")] out int phText);
        /// <summary>
        /// In and out arguments are interleaved: the start cell comes in, pRows and pCols come out,
        /// and then bValuesOnly and the text go in. SetTabbedTextEx drops the two outs and returns
        /// an F1RangeRef interface instead.
        /// </summary>
        [DispId(121)]
        void SetTabbedText([In] int nStartRow, [In] int nStartCol, out int pRows, out int pCols, [In] bool bValuesOnly, [In, MarshalAs(UnmanagedType.BStr)] string pText);
        [DispId(122)]
        void AddColPageBreak([In] int nCol);
        [DispId(123)]
        void AddPageBreak();
        [DispId(124)]
        void AddRowPageBreak([In] int nRow);
        [DispId(125)]
        void AddSelection([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2);
        [DispId(126)]
        void Attach([In, MarshalAs(UnmanagedType.BStr)] string Title);
        [DispId(127)]
        void AttachToSS([In] int hSrcSS);
        [DispId(128)]
        void CalculationDlg();
        [DispId(129)]
        void CancelEdit();
        [DispId(130)]
        void CheckRecalc();
        [DispId(131)]
        void ClearClipboard();
        /// <summary>
        /// The rectangle is given as two corners, row then column for each; what gets cleared is
        /// chosen by the F1ClearTypeConstants value.
        /// </summary>
        [DispId(132)]
        void ClearRange([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] F1ClearTypeConstants ClearType);
        [DispId(133)]
        void ColorPaletteDlg();
        [DispId(134)]
        void ColWidthDlg();
        [DispId(135)]
        void CopyAll([In] int hSrcSS);
        /// <summary>
        /// Destination rectangle first, then the source handle hSrcSS, then the source rectangle.
        /// All nine are ints, so the compiler cannot catch a swapped group. CopyRangeEx adds a
        /// sheet number before each rectangle.
        /// </summary>
        [DispId(136)]
        void CopyRange([In] int nDstR1, [In] int nDstC1, [In] int nDstR2, [In] int nDstC2, [In] int hSrcSS, [In] int nSrcR1, [In] int nSrcC1, [In] int nSrcR2, [In] int nSrcC2);
        [DispId(137)]
        void DefinedNameDlg();
        [DispId(138)]
        void DeleteDefinedName([In, MarshalAs(UnmanagedType.BStr)] string pName);
        /// <summary>
        /// Same corner layout as ClearRange; the F1ShiftTypeConstants value decides how surrounding
        /// cells move.
        /// </summary>
        [DispId(139)]
        void DeleteRange([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] F1ShiftTypeConstants ShiftType);
        /// <summary>
        /// Thirteen parameters: a device-context handle, a drawing box, a start cell, then pRows
        /// and pCols as outputs in the middle, followed by four fixed row and column inputs.
        /// Positional order must match exactly, because dispatch binds arguments by position.
        /// </summary>
        [DispId(140)]
        void Draw([In, ComAliasName("StdType.OLE_HANDLE")] int hDC, [In] int x, [In] int y, [In] int cx, [In] int cy, [In] int nRow, [In] int nCol, out int pRows, out int pCols, [In] int nFixedRow, [In] int nFixedCol, [In] int nFixedRows, [In] int nFixedCols);
        [DispId(141)]
        void EditClear([In] F1ClearTypeConstants ClearType);
        [DispId(142)]
        void EditCopy();
        [DispId(143)]
        void EditCopyDown();
        [DispId(144)]
        void EditCopyRight();
        [DispId(145)]
        void EditCut();
        [DispId(146)]
        void EditDelete([In] F1ShiftTypeConstants ShiftType);
        [DispId(147)]
        void EditInsert([In] F1ShiftTypeConstants InsertType);
        [DispId(148)]
        void EditPaste();
        [DispId(149)]
        void EndEdit();
        [DispId(150)]
        void FilePageSetupDlg();
        [DispId(151)]
        void FilePrint([In] bool bShowPrintDlg);
        [DispId(152)]
        void FilePrintSetupDlg();
        [DispId(153)]
        void FormatAlignmentDlg();
        [DispId(154)]
        void FormatBorderDlg();
        [DispId(155)]
        void FormatCurrency0();
        [DispId(156)]
        void FormatCurrency2();
        [DispId(157)]
        void FormatDefaultFontDlg();
        [DispId(158)]
        void FormatFixed();
        [DispId(159)]
        void FormatFixed2();
        [DispId(160)]
        void FormatFontDlg();
        [DispId(161)]
        void FormatFraction();
        [DispId(162)]
        void FormatGeneral();
        [DispId(163)]
        void FormatHmmampm();
        [DispId(164)]
        void FormatMdyy();
        [DispId(165)]
        void FormatNumberDlg();
        [DispId(166)]
        void FormatPatternDlg();
        [DispId(167)]
        void FormatPercent();
        [DispId(168)]
        void FormatScientific();
        /// <summary>
        /// Both outputs are filled by the call; SetActiveCell under DispId 211 takes the same pair
        /// as inputs.
        /// </summary>
        [DispId(169)]
        void GetActiveCell(out int pRow, out int pCol);
        /// <summary>
        /// Width as a short, so values are limited to the short range; get_ColWidthTwips under
        /// DispId 288 is a separate member with its own unit.
        /// </summary>
        [DispId(283)]
        short get_ColWidth([In] int nCol);
        [DispId(283)]
        void set_ColWidth([In] int nCol, [In] short p1);
        [DispId(284)]
        short get_RowHeight([In] int nRow);
        [DispId(284)]
        void set_RowHeight([In] int nRow, [In] short p1);
        /// <summary>
        /// The font name comes back as a BSTR out parameter and the size as a short; SetDefaultFont
        /// accepts the same pair, and the Ex forms add a character set between them.
        /// </summary>
        [DispId(170)]
        void GetDefaultFont([MarshalAs(UnmanagedType.BStr)] out string pBuf, out short pSize);
        [DispId(171)]
        void GetHdrSelection(out bool pTopLeftHdr, out bool pRowHdr, out bool pColHdr);
        [DispId(172)]
        void GetIteration(out bool pIteration, out short pMaxIterations, out double pMaxChange);
        [DispId(173)]
        void GetPrintScale(out short pScale, out bool pFitToPage, out int pVPages, out int pHPages);
        /// <summary>
        /// The short nSelection picks which selection to read, and the four corners come back
        /// through out parameters; get_SelectionEx returns the same rectangle wrapped in an
        /// F1RangeRef.
        /// </summary>
        [DispId(174)]
        void GetSelection([In] short nSelection, out int pR1, out int pC1, out int pR2, out int pC2);
        [DispId(175)]
        void GotoDlg();
        [DispId(176)]
        void HeapMin();
        [DispId(177)]
        void InitTable();
        [DispId(178)]
        void InsertRange([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] F1ShiftTypeConstants InsertType);
        [DispId(179)]
        void LineStyleDlg();
        /// <summary>
        /// Moves the rectangle by row and column offsets rather than to an absolute target, so the
        /// destination is the source corners plus nRowOffset and nColOffset.
        /// </summary>
        [DispId(180)]
        void MoveRange([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] int nRowOffset, [In] int nColOffset);
        [DispId(181)]
        void ObjAddItem([In] int ObjID, [In, MarshalAs(UnmanagedType.BStr)] string ItemText);
        [DispId(182)]
        void ObjAddSelection([In] int ObjID);
        [DispId(183)]
        void ObjBringToFront();
        [DispId(184)]
        void ObjDeleteItem([In] int ObjID, [In] short nItem);
        [DispId(185)]
        void ObjGetCell([In] int ObjID, out short pControlCellType, out int pRow, out int pCol);
        [DispId(186)]
        void ObjGetPos([In] int ObjID, out float pX1, out float pY1, out float pX2, out float pY2);
        [DispId(187)]
        void ObjGetSelection([In] short nSelection, out int pID);
        [DispId(188)]
        void ObjInsertItem([In] int ObjID, [In] short nItem, [In, MarshalAs(UnmanagedType.BStr)] string ItemText);
        [DispId(189)]
        void ObjNameDlg();
        /// <summary>
        /// The new object's ID comes back only through the final out parameter; ObjCreate takes an
        /// F1ObjTypeConstants type instead of a short and returns the ID directly.
        /// </summary>
        [DispId(190)]
        void ObjNew([In] short ObjType, [In] float nX1, [In] float nY1, [In] float nX2, [In] float nY2, [Out] out int pID);
        /// <summary>
        /// Here the out pID sits between the position and the picture arguments, and nMapMode is an
        /// int, while ObjSetPicture takes nMapMode as a short. ObjCreatePicture returns the ID
        /// instead.
        /// </summary>
        [DispId(191)]
        void ObjNewPicture([In] float nX1, [In] float nY1, [In] float nX2, [In] float nY2, out int pID, [In, ComAliasName("StdType.OLE_HANDLE")] int hMF, [In] int nMapMode, [In] int nWndExtentX, [In] int nWndExtentY);
        [DispId(192)]
        void ObjOptionsDlg();
        /// <summary>
        /// Four outputs describe the twips rectangle and pShown is a short flag; ObjPosToTwipsEx
        /// returns the rectangle as an F1Rect, and ObjPosShown returns just the short.
        /// </summary>
        [DispId(193)]
        void ObjPosToTwips([In] float nX1, [In] float nY1, [In] float nX2, [In] float nY2, out int pX, out int pY, out int pCX, out int pCY, out short pShown);
        [DispId(194)]
        void ObjSendToBack();
        [DispId(195)]
        void ObjSetCell([In] int ObjID, [In] short CellType, [In] int nRow, [In] int nCol);
        [DispId(196)]
        void ObjSetPicture([In] int ObjID, [In, ComAliasName("StdType.OLE_HANDLE")] int hMF, [In] short nMapMode, [In] int nWndExtentX, [In] int nWndExtentY);
        [DispId(197)]
        void ObjSetPos([In] int ObjID, [In] float nX1, [In] float nY1, [In] float nX2, [In] float nY2);
        [DispId(198)]
        void ObjSetSelection([In] int ObjID);
        [DispId(199)]
        void OpenFileDlg([In, MarshalAs(UnmanagedType.BStr)] string pTitle, [In, ComAliasName("StdType.OLE_HANDLE")] int hWndParent, [MarshalAs(UnmanagedType.BStr)] out string pBuf);
        [DispId(200)]
        void ProtectionDlg();
        /// <summary>
        /// Same output pattern as ObjPosToTwips, but the input is a cell range; RangeToTwipsEx and
        /// RangeShown split the two results apart.
        /// </summary>
        [DispId(201)]
        void RangeToTwips([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, out int pX, out int pY, out int pCX, out int pCY, out short pShown);
        /// <summary>
        /// The detected file type comes back as a short out parameter; ReadEx returns it as
        /// F1FileTypeConstants.
        /// </summary>
        [DispId(202)]
        void Read([In, MarshalAs(UnmanagedType.BStr)] string pPathName, out short pFileType);
        /// <summary>
        /// The blob handle is an OLE_HANDLE passed as an int. nReservedBytes is a short here, and
        /// also on WriteToBlob and WriteToBlobEx.
        /// </summary>
        [DispId(203)]
        void ReadFromBlob([In, ComAliasName("StdType.OLE_HANDLE")] int hBlob, [In] short nReservedBytes);
        [DispId(204)]
        void Recalc();
        [DispId(205)]
        void RemoveColPageBreak([In] int nCol);
        [DispId(206)]
        void RemovePageBreak();
        [DispId(207)]
        void RemoveRowPageBreak([In] int nRow);
        [DispId(208)]
        void RowHeightDlg();
        [DispId(209)]
        void SaveFileDlg([In, MarshalAs(UnmanagedType.BStr)] string pTitle, [MarshalAs(UnmanagedType.BStr)] out string pBuf, out short pFileType);
        [DispId(210)]
        void SaveWindowInfo();
        [DispId(211)]
        void SetActiveCell([In] int nRow, [In] int nCol);
        [DispId(212)]
        void SetAlignment([In] short HAlign, [In] bool bWordWrap, [In] short VAlign, [In] short nOrientation);
        /// <summary>
        /// Colors are uint OLE_COLOR values here, one for the outline and one for each side, five
        /// in all.
        /// </summary>
        [DispId(213)]
        void SetBorder([In] short nOutline, [In] short nLeft, [In] short nRight, [In] short nTop, [In] short nBottom, [In] short nShade, [In, ComAliasName("StdType.OLE_COLOR")] uint crOutline, [In, ComAliasName("StdType.OLE_COLOR")] uint crLeft, [In, ComAliasName("StdType.OLE_COLOR")] uint crRight, [In, ComAliasName("StdType.OLE_COLOR")] uint crTop, [In, ComAliasName("StdType.OLE_COLOR")] uint crBottom);
        [DispId(214)]
        void SetColWidth([In] int nCol1, [In] int nCol2, [In] short nWidth, [In] bool bDefColWidth);
        [DispId(215)]
        void SetColWidthAuto([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] bool bSetDefaults);
        [DispId(216)]
        void SetDefaultFont([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] short nSize);
        [DispId(217)]
        void SetFont([In, MarshalAs(UnmanagedType.BStr)] string pName, [In] short nSize, [In] bool bBold, [In] bool bItalic, [In] bool bUnderline, [In] bool bStrikeout, [In, ComAliasName("StdType.OLE_COLOR")] uint crColor, [In] bool bOutline, [In] bool bShadow);
        [DispId(218)]
        void SetHdrSelection([In] bool bTopLeftHdr, [In] bool bRowHdr, [In] bool bColHdr);
        [DispId(219)]
        void SetIteration([In] bool bIteration, [In] short nMaxIterations, [In] double nMaxChange);
        [DispId(220)]
        void SetLineStyle([In] short nStyle, [In, ComAliasName("StdType.OLE_COLOR")] uint crColor, [In] short nWeight);
        [DispId(221)]
        void SetPattern([In] short nPattern, [In, ComAliasName("StdType.OLE_COLOR")] uint crFG, [In, ComAliasName("StdType.OLE_COLOR")] uint crBG);
        [DispId(222)]
        void SetPrintAreaFromSelection();
        [DispId(223)]
        void SetPrintScale([In] short nScale, [In] bool bFitToPage, [In] short nVPages, [In] short nHPages);
        [DispId(224)]
        void SetPrintTitlesFromSelection();
        [DispId(225)]
        void SetProtection([In] bool bLocked, [In] bool bHidden);
        [DispId(226)]
        void SetRowHeight([In] int nRow1, [In] int nRow2, [In] short nHeight, [In] bool bDefRowHeight);
        [DispId(227)]
        void SetRowHeightAuto([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] bool bSetDefaults);
        [DispId(228)]
        void SetSelection([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2);
        [DispId(229)]
        void ShowActiveCell();
        /// <summary>
        /// Takes exactly three int sort keys. Sort (DispId 266) takes its keys as one
        /// VARIANT-marshaled object, which allows a different number of keys.
        /// </summary>
        [DispId(230)]
        void Sort3([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] bool bSortByRows, [In] int nKey1, [In] int nKey2, [In] int nKey3);
        [DispId(231)]
        void SortDlg();
        [DispId(232)]
        void StartEdit([In] bool bClear, [In] bool bInCellEditFocus, [In] bool bArrowsExitEditMode);
        [DispId(233)]
        void SwapTables([In, ComAliasName("StdType.OLE_HANDLE")] int hSS2);
        [DispId(234)]
        void TransactCommit();
        [DispId(235)]
        void TransactRollback();
        [DispId(236)]
        void TransactStart();
        /// <summary>
        /// Converts a twips point to a cell through two outputs; TwipsToRow and TwipsToCol do each
        /// axis separately and return an int.
        /// </summary>
        [DispId(237)]
        void TwipsToRC([In] int x, [In] int y, out int pRow, out int pCol);
        [DispId(238)]
        void SSUpdate();
        [DispId(239)]
        short SSVersion();
        /// <summary>
        /// The file type is a raw short; WriteEx takes an F1FileTypeConstants value instead.
        /// </summary>
        [DispId(240)]
        void Write([In, MarshalAs(UnmanagedType.BStr)] string PathName, [In] short FileType);
        /// <summary>
        /// The blob handle is returned through an out int; WriteToBlobEx returns it as the method
        /// result.
        /// </summary>
        [DispId(241)]
        void WriteToBlob([ComAliasName("StdType.OLE_HANDLE")] out int phBlob, [In] short nReservedBytes);
        [DispId(242)]
        void SetRowHidden([In] int nRow1, [In] int nRow2, [In] bool bHidden);
        [DispId(243)]
        void SetColHidden([In] int nCol1, [In] int nCol2, [In] bool bHidden);
        [DispId(244)]
        void SetColWidthTwips([In] int nCol1, [In] int nCol2, [In] short nWidth, [In] bool bDefColWidth);
        [DispId(285)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DefinedNameByIndex([In] short nName);
        [DispId(286)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SheetName([In] short nSheet);
        [DispId(286)]
        void set_SheetName([In] short nSheet, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        [DispId(287)]
        [return: ComAliasName("StdType.OLE_COLOR")]
        uint get_PaletteEntry([In] int nEntry);
        [DispId(287)]
        void set_PaletteEntry([In] int nEntry, [In, ComAliasName("StdType.OLE_COLOR")] uint p1);
        [DispId(245)]
        void EditInsertSheets();
        [DispId(246)]
        void EditDeleteSheets();
        [DispId(247)]
        void InsertSheets([In] int nSheet, [In] int nSheets);
        [DispId(248)]
        void DeleteSheets([In] int nSheet, [In] int nSheets);
        /// <summary>
        /// -550 is the standard OLE DISPID_REFRESH, so this binds to the control's stock Refresh
        /// method rather than to a component-specific number.
        /// </summary>
        [DispId(-550)]
        void Refresh();
        [DispId(288)]
        short get_ColWidthTwips([In] int nCol);
        [DispId(288)]
        void set_ColWidthTwips([In] int nCol, [In] short p1);
        [DispId(249)]
        int NextColPageBreak([In] int Col);
        [DispId(250)]
        int NextRowPageBreak([In] int Row);
        /// <summary>
        /// ObjNextID takes an object ID and returns an int, so objects are walked by calling
        /// ObjFirstID once and feeding each result back into ObjNextID.
        /// </summary>
        [DispId(251)]
        int ObjFirstID();
        [DispId(252)]
        int ObjNextID([In] int ObjID);
        [DispId(253)]
        short ObjGetItemCount([In] int ObjID);
        [DispId(254)]
        F1ObjTypeConstants ObjGetType([In] int ObjID);
        [DispId(255)]
        short ObjGetSelectionCount();
        /// <summary>
        /// Returns a BSTR built from a row and a column, with DoAbsolute passed through as a bool.
        /// </summary>
        [DispId(256)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FormatRCNr([In] int Row, [In] int Col, [In] bool DoAbsolute);
        [DispId(257)]
        int SS();
        [DispId(289)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ObjItem([In] int ObjID, [In] short nItem);
        [DispId(289)]
        void set_ObjItem([In] int ObjID, [In] short nItem, [In, MarshalAs(UnmanagedType.BStr)] string p2);
        [DispId(290)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ObjItems([In] int ObjID);
        [DispId(290)]
        void set_ObjItems([In] int ObjID, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        [DispId(291)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ObjName([In] int ObjID);
        [DispId(291)]
        void set_ObjName([In] int ObjID, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        [DispId(292)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ObjText([In] int ObjID);
        [DispId(292)]
        void set_ObjText([In] int ObjID, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        [DispId(293)]
        short get_ObjValue([In] int ObjID);
        [DispId(293)]
        void set_ObjValue([In] int ObjID, [In] short p1);
        [DispId(294)]
        bool get_ObjVisible([In] int ObjID);
        [DispId(294)]
        void set_ObjVisible([In] int ObjID, [In] bool p1);
        /// <summary>
        /// Maps a name string to the int ID that the Obj* members take.
        /// </summary>
        [DispId(259)]
        int ObjNameToID([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(260)]
        int DefinedNameCount();
        [DispId(295)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_AutoFillItems([In] short nIndex);
        [DispId(295)]
        void set_AutoFillItems([In] short nIndex, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        [DispId(261)]
        void ValidationRuleDlg();
        [DispId(262)]
        void SetValidationRule([In, MarshalAs(UnmanagedType.BStr)] string Rule, [In, MarshalAs(UnmanagedType.BStr)] string Text);
        [DispId(263)]
        void GetValidationRule([Out, MarshalAs(UnmanagedType.BStr)] out string Rule, [Out, MarshalAs(UnmanagedType.BStr)] out string Text);
        [DispId(264)]
        short AutoFillItemsCount();
        [DispId(265)]
        void CopyRangeEx([In] int nDstSheet, [In] int nDstR1, [In] int nDstC1, [In] int nDstR2, [In] int nDstC2, [In] int hSrcSS, [In] int nSrcSheet, [In] int nSrcR1, [In] int nSrcC1, [In] int nSrcR2, [In] int nSrcC2);
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so Keys can carry
        /// whatever the component accepts inside a variant, such as an array.
        /// </summary>
        [DispId(266)]
        void Sort([In] int nR1, [In] int nC1, [In] int nR2, [In] int nC2, [In] bool bSortByRows, [In, MarshalAs(UnmanagedType.Struct)] object Keys);
        [DispId(296)]
        bool get_ColHidden([In] int nCol);
        [DispId(296)]
        void set_ColHidden([In] int nCol, [In] bool p1);
        [DispId(297)]
        bool get_RowHidden([In] int nRow);
        [DispId(297)]
        void set_RowHidden([In] int nRow, [In] bool p1);
        [DispId(267)]
        void DeleteAutoFillItems([In] short nIndex);
        /// <summary>
        /// pConnect is ref, marked in and out: the string the caller passes in can come back
        /// replaced, so callers should read it after the call. The result code arrives through the
        /// short pRetCode.
        /// </summary>
        [DispId(268)]
        void ODBCConnect([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pConnect, [In] bool bShowErrors, out short pRetCode);
        [DispId(269)]
        void ODBCDisconnect();
        /// <summary>
        /// pQuery and the four bool flags are all in/out by ref, so each can be changed by the call
        /// and must be re-read afterwards. ODBCQueryEx bundles these into an F1ODBCQuery object.
        /// </summary>
        [DispId(270)]
        void ODBCQuery([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pQuery, [In] int nRow, [In] int nCol, [In] bool bForceShowDlg, [In, Out] ref bool pSetColNames, [In, Out] ref bool pSetColFormats, [In, Out] ref bool pSetColWidths, [In, Out] ref bool pSetMaxRC, out short pRetCode);
        [DispId(298)]
        bool get_SheetSelected([In] int nSheet);
        [DispId(298)]
        void set_SheetSelected([In] int nSheet, [In] bool p1);
        [DispId(271)]
        void LaunchDesigner();
        /// <summary>
        /// -552 is the standard OLE DISPID_ABOUTBOX, the stock about-box method of a control.
        /// </summary>
        [DispId(-552)]
        void AboutBox();
        /// <summary>
        /// The page count comes back through out pPages; PrintPreviewDCEx returns it as a short.
        /// </summary>
        [DispId(1313)]
        void PrintPreviewDC([In, ComAliasName("StdType.OLE_HANDLE")] int hDC, [In] short nPage, out short pPages);
        [DispId(1314)]
        void PrintPreview([In, ComAliasName("StdType.OLE_HANDLE")] int hWnd, [In] int x, [In] int y, [In] int cx, [In] int cy, [In] short nPage, out short pPages);
        /// <summary>
        /// Sheet-qualified form of the entry property: nSheet comes first, and the setter half of
        /// DispId 1315 adds the new value as p3.
        /// </summary>
        [DispId(1315)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_EntrySRC([In] int nSheet, [In] int nRow, [In] int nCol);
        [DispId(1315)]
        void set_EntrySRC([In] int nSheet, [In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p3);
        [DispId(1316)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FormattedTextSRC([In] int nSheet, [In] int nRow, [In] int nCol);
        [DispId(1317)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FormulaSRC([In] int nSheet, [In] int nRow, [In] int nCol);
        [DispId(1317)]
        void set_FormulaSRC([In] int nSheet, [In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p3);
        [DispId(1318)]
        bool get_LogicalSRC([In] int nSheet, [In] int nRow, [In] int nCol);
        [DispId(1318)]
        void set_LogicalSRC([In] int nSheet, [In] int nRow, [In] int nCol, [In] bool p3);
        /// <summary>
        /// Unlike the row/column group, this sheet-qualified group includes a numeric pair under
        /// DispId 1319 that exchanges a double.
        /// </summary>
        [DispId(1319)]
        double get_NumberSRC([In] int nSheet, [In] int nRow, [In] int nCol);
        [DispId(1319)]
        void set_NumberSRC([In] int nSheet, [In] int nRow, [In] int nCol, [In] double p3);
        [DispId(1320)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_TextSRC([In] int nSheet, [In] int nRow, [In] int nCol);
        [DispId(1320)]
        void set_TextSRC([In] int nSheet, [In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p3);
        [DispId(1321)]
        short get_TypeSRC([In] int nSheet, [In] int nRow, [In] int nCol);
        /// <summary>
        /// Writes only a rectangle of one sheet; the file type is a raw short, and WriteRangeEx
        /// takes F1FileTypeConstants instead.
        /// </summary>
        [DispId(1322)]
        void WriteRange([In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In, MarshalAs(UnmanagedType.BStr)] string pPathName, [In] short FileType);
        [DispId(1323)]
        void InsertHTML([In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In, MarshalAs(UnmanagedType.BStr)] string pPathName, [In] bool bDataOnly, [In, MarshalAs(UnmanagedType.BStr)] string pAnchorName);
        [DispId(1324)]
        void FilePrintEx([In] bool bShowPrintDlg, [In] bool bPrintWorkbook);
        [DispId(1325)]
        void FilePrintPreview();
        [DispId(1327)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FormulaLocalRC([In] int nRow, [In] int nCol);
        [DispId(1327)]
        void set_FormulaLocalRC([In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p2);
        [DispId(1328)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FormulaLocalSRC([In] int nSheet, [In] int nRow, [In] int nCol);
        [DispId(1328)]
        void set_FormulaLocalSRC([In] int nSheet, [In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p3);
        [DispId(1329)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DefinedNameLocal([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(1329)]
        void set_DefinedNameLocal([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        /// <summary>
        /// Array is marshaled as a VARIANT, as with Sort, and the rectangle is sheet-qualified.
        /// </summary>
        [DispId(1332)]
        void CopyDataFromArray([In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] bool bValuesOnly, [In, MarshalAs(UnmanagedType.Struct)] object Array);
        [DispId(1333)]
        void CopyDataToArray([In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] bool bValuesOnly, [In, MarshalAs(UnmanagedType.Struct)] object Array);
        [DispId(1335)]
        void FindDlg();
        [DispId(1336)]
        void ReplaceDlg();
        /// <summary>
        /// The result comes back through out pFound; FindEx takes the same arguments and returns
        /// the int directly.
        /// </summary>
        [DispId(1337)]
        void Find([In, MarshalAs(UnmanagedType.BStr)] string FindWhat, [In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] short Flags, out int pFound);
        /// <summary>
        /// Two outputs, pFound and pReplaced; ReplaceEx returns both wrapped in an F1ReplaceResults
        /// interface.
        /// </summary>
        [DispId(1338)]
        void Replace([In, MarshalAs(UnmanagedType.BStr)] string FindWhat, [In, MarshalAs(UnmanagedType.BStr)] string ReplaceWith, [In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] short Flags, out int pFound, out int pReplaced);
        [DispId(1339)]
        void ODBCError([Out, MarshalAs(UnmanagedType.BStr)] out string pSQLState, out int pNativeError, [Out, MarshalAs(UnmanagedType.BStr)] out string pErrorMsg);
        [DispId(1340)]
        void ODBCPrepare([In, MarshalAs(UnmanagedType.BStr)] string SQLStr, out short pRetCode);
        [DispId(1341)]
        void ODBCBindParameter([In] int nParam, [In] int nCol, [In] short CDataType, out short pRetCode);
        [DispId(1342)]
        void ODBCExecute([In] int nRow1, [In] int nRow2, out short pRetCode);
        [DispId(1343)]
        void InsertDlg();
        /// <summary>
        /// The X and Y point arrays travel as separate VARIANTs, and the out pID sits before them.
        /// ObjCreatePolygon returns the ID instead, and ObjSetPolygonPoints replaces the points of
        /// an existing ID.
        /// </summary>
        [DispId(1345)]
        void ObjNewPolygon([In] float X1, [In] float Y1, [In] float X2, [In] float Y2, out int pID, [In, MarshalAs(UnmanagedType.Struct)] object ArrayX, [In, MarshalAs(UnmanagedType.Struct)] object ArrayY, [In] bool bClosed);
        [DispId(1346)]
        void ObjSetPolygonPoints([In] int nID, [In, MarshalAs(UnmanagedType.Struct)] object ArrayX, [In, MarshalAs(UnmanagedType.Struct)] object ArrayY, [In] bool bClosed);
        [DispId(1347)]
        void DefRowHeightDlg();
        [DispId(1348)]
        void DefColWidthDlg();
        [DispId(1349)]
        void DeleteDlg();
        [DispId(1351)]
        void FormatObjectDlg([In] int Pages);
        [DispId(1353)]
        void OptionsDlg([In] int Pages);
        [DispId(1352)]
        void FormatSheetDlg([In] int Pages, [In] bool bDesignerMode);
        [DispId(1359)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTabbedTextEx([In] int nR1, [In] int nC1, [In] int nR2, [In] int nC2, [In] bool bValuesOnly);
        /// <summary>
        /// MarshalAs Interface returns a COM interface pointer wrapped as the managed F1RangeRef.
        /// </summary>
        [DispId(1360)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1RangeRef SetTabbedTextEx([In] int nStartRow, [In] int nStartCol, [In] bool bValuesOnly, [In, MarshalAs(UnmanagedType.BStr)] string pText);
        [DispId(1373)]
        int ObjCreate([In] F1ObjTypeConstants ObjType, [In] float nX1, [In] float nY1, [In] float nX2, [In] float nY2);
        [DispId(1374)]
        int ObjCreatePicture([In] float nX1, [In] float nY1, [In] float nX2, [In] float nY2, [In, ComAliasName("StdType.OLE_HANDLE")] int hMF, [In] int nMapMode, [In] int nWndExtentX, [In] int nWndExtentY);
        [DispId(1375)]
        F1FileTypeConstants ReadEx([In, MarshalAs(UnmanagedType.BStr)] string pPathName);
        [DispId(1376)]
        [return: ComAliasName("StdType.OLE_HANDLE")]
        int WriteToBlobEx([In] short nReservedBytes);
        [DispId(1377)]
        int ObjCreatePolygon([In] float X1, [In] float Y1, [In] float X2, [In] float Y2, [In, MarshalAs(UnmanagedType.Struct)] object ArrayX, [In, MarshalAs(UnmanagedType.Struct)] object ArrayY, [In] bool bClosed);
        [DispId(1378)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1ObjPos ObjGetPosEx([In] int ObjID);
        [DispId(1379)]
        short ObjPosShown([In] float X1, [In] float Y1, [In] float X2, [In] float Y2);
        [DispId(1380)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1RangeRef get_SelectionEx([In] short nSelection);
        [DispId(1381)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1Rect ObjPosToTwipsEx([In] float X1, [In] float Y1, [In] float X2, [In] float Y2);
        [DispId(1382)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1Rect RangeToTwipsEx([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2);
        [DispId(1383)]
        short RangeShown([In] int nR1, [In] int nC1, [In] int nR2, [In] int nC2);
        [DispId(1384)]
        int TwipsToRow([In] int nTwips);
        [DispId(1385)]
        int TwipsToCol([In] int nTwips);
        [DispId(1386)]
        short PrintPreviewDCEx([In, ComAliasName("StdType.OLE_HANDLE")] int hDC, [In] short nPage);
        [DispId(1387)]
        short PrintPreviewEx([In, ComAliasName("StdType.OLE_HANDLE")] int hWnd, [In] int x, [In] int y, [In] int cx, [In] int cy, [In] short nPage);
        [DispId(1388)]
        void SaveFileDlgEx([In, MarshalAs(UnmanagedType.BStr)] string Title, [In, MarshalAs(UnmanagedType.Interface)] F1FileSpec pFileSpec);
        [DispId(1401)]
        void ODBCConnectEx([In, MarshalAs(UnmanagedType.Interface)] F1ODBCConnect pConnectObj, [In] bool bShowErrors);
        [DispId(1402)]
        void ODBCQueryEx([In, MarshalAs(UnmanagedType.Interface)] F1ODBCQuery pQueryObj, [In] int nRow, [In] int nCol, [In] bool bForceShowDlg);
        [DispId(1406)]
        short ODBCPrepareEx([In, MarshalAs(UnmanagedType.BStr)] string SQLStr);
        [DispId(1407)]
        short ODBCBindParameterEx([In] int nParam, [In] int nCol, [In] F1CDataTypesConstants CDataType);
        [DispId(1408)]
        short ODBCExecuteEx([In] int nRow1, [In] int nRow2);
        [DispId(1409)]
        int FindEx([In, MarshalAs(UnmanagedType.BStr)] string FindWhat, [In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] short Flags);
        [DispId(1410)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1ReplaceResults ReplaceEx([In, MarshalAs(UnmanagedType.BStr)] string FindWhat, [In, MarshalAs(UnmanagedType.BStr)] string ReplaceWith, [In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] short Flags);
        /// <summary>
        /// This member and the two other hidden ones marked with TypeLibFunc FHidden each return an
        /// interface object; the names are kept exactly as the type library defines them.
        /// </summary>
        [DispId(1411), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1ODBCQuery ODBCQueryKludge();
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(1412)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1ODBCConnect ODBCConnectKludge();
        [DispId(1414)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenFileDlgEx([In, MarshalAs(UnmanagedType.BStr)] string pTitle, [In, ComAliasName("StdType.OLE_HANDLE")] int hWndParent);
        [DispId(1419), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1FileSpec FileSpecKludge();
        [DispId(1422)]
        void EditPasteSpecial([In] F1PasteWhatConstants PasteWhat, [In] F1PasteOpConstants PasteOp);
        [DispId(1423)]
        void PasteSpecialDlg();
        /// <summary>
        /// GetNextNumberFormat returns nothing and takes an F1NumberFormat, so it is handed the
        /// object obtained from GetFirstNumberFormat, and any result shows only through that
        /// object.
        /// </summary>
        [DispId(1424)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1NumberFormat GetFirstNumberFormat();
        [DispId(1425)]
        void GetNextNumberFormat([In, MarshalAs(UnmanagedType.Interface)] F1NumberFormat pNumberFormat);
        [DispId(1426)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1Rect RangeToPixelsEx([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2);
        [DispId(1428)]
        void WriteEx([In, MarshalAs(UnmanagedType.BStr)] string PathName, [In] F1FileTypeConstants FileType);
        [DispId(1429)]
        void WriteRangeEx([In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In, MarshalAs(UnmanagedType.BStr)] string pPathName, [In] F1FileTypeConstants FileType);
        /// <summary>
        /// Ten outputs; this matches GetFont with an F1CharSetConstants output inserted after the
        /// name. SetFontEx takes the same order as inputs, with the color as uint.
        /// </summary>
        [DispId(1431)]
        void GetFontEx([Out, MarshalAs(UnmanagedType.BStr)] out string pName, out F1CharSetConstants pCharSet, out short pSize, out bool pBold, out bool pItalic, out bool pUnderline, out bool pStrikeout, out int pcrColor, out bool pOutline, out bool pShadow);
        [DispId(1432)]
        void SetFontEx([In, MarshalAs(UnmanagedType.BStr)] string pName, [In] F1CharSetConstants CharSet, [In] short nSize, [In] bool bBold, [In] bool bItalic, [In] bool bUnderline, [In] bool bStrikeout, [In, ComAliasName("StdType.OLE_COLOR")] uint crColor, [In] bool bOutline, [In] bool bShadow);
        [DispId(1434)]
        void GetDefaultFontEx([Out, MarshalAs(UnmanagedType.BStr)] out string pBuf, out F1CharSetConstants pCharSet, out short pSize);
        [DispId(1435)]
        void SetDefaultFontEx([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] F1CharSetConstants CharSet, [In] short nSize);
        /// <summary>
        /// CreateNewCellFormat, GetCellFormat and SetCellFormat all exchange F1CellFormat objects;
        /// a format read or created this way is applied by passing it to SetCellFormat.
        /// </summary>
        [DispId(1437)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1CellFormat CreateNewCellFormat();
        [DispId(1438)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1CellFormat GetCellFormat();
        [DispId(1439)]
        void SetCellFormat([In, MarshalAs(UnmanagedType.Interface)] F1CellFormat CellFormat);
        [DispId(258)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ErrorNumberToText([In] int SSError);
        /// <summary>
        /// Takes the same arguments as Find and FindEx but returns an F1FindReplaceInfo object
        /// instead of a count.
        /// </summary>
        [DispId(1448)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1FindReplaceInfo DefineSearch([In, MarshalAs(UnmanagedType.BStr)] string FindWhat, [In] int nSheet, [In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2, [In] short Flags);
        [DispId(1451)]
        void SetDevNames([In, MarshalAs(UnmanagedType.BStr)] string DriverName, [In, MarshalAs(UnmanagedType.BStr)] string DeviceName, [In, MarshalAs(UnmanagedType.BStr)] string Port);
        [DispId(1452)]
        void FilePageSetupDlgEx([In] int Pages);
        /// <summary>
        /// Same create, get and set trio as the cell format members, but for F1PageSetup objects.
        /// </summary>
        [DispId(1453)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1PageSetup CreateNewPageSetup();
        [DispId(1454)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1PageSetup GetPageSetup();
        [DispId(1455)]
        void SetPageSetup([In, MarshalAs(UnmanagedType.Interface)] F1PageSetup PageSetup);
        [DispId(1457)]
        void AddInDlg();
        /// <summary>
        /// Returns a short. Add-ins are then addressed by a short index in get_AddInPath and in the
        /// AddInEnabled pair.
        /// </summary>
        [DispId(1458)]
        short LoadAddIn([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] bool bEnabled);
        [DispId(1459)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_AddInPath([In] short nAddIn);
        [DispId(1460)]
        bool get_AddInEnabled([In] short nAddIn);
        /// <summary>
        /// Setter half of DispId 1460; the trailing bool p1 is the new enabled state for the add-in
        /// at nAddIn.
        /// </summary>
        [DispId(1460)]
        void set_AddInEnabled([In] short nAddIn, [In] bool p1);
    }
}
