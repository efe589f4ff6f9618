/*
 * Gives managed code access to a COM cell-format object. The class is a ComImport wrapper with no
 * fields, and every member is extern with no managed body, so each call is marshaled to the
 * registered component, where the format state lives. Most accessors come in get_/set_ pairs that
 * share one DispId, which late-bound callers see as a single indexed property. These properties
 * are keyed by a border, an attribute or the hSS argument, and the RC variants add a row and a
 * column. Strings cross as BSTRs, and colors cross as OLE_COLOR values held in a uint.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TTF160
{
    /// <summary>
    /// The runtime uses the Guid as the class identifier to create the component when this class is
    /// constructed. ClassInterfaceType.None means no extra class interface is generated, so members
    /// are reached through the implemented interfaces.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None),  Guid("B047503E-7740-11D1-BDC3-0020AF9F8E6E")]
    public class F1CellFormatClass : IF1CellFormat, F1CellFormat
    {
        // Methods
        [SpecialName, DispId(5)]
        [return: ComAliasName("StdType.OLE_COLOR")]
        public virtual extern uint get_BorderColor([In] F1BorderConstants WhichBorder);
        /// <summary>
        /// The setter reuses DispId 5 from the getter above, and that shared ID is what makes
        /// BorderColor appear as one property indexed by WhichBorder.
        /// </summary>
        [SpecialName, DispId(5)]
        public virtual extern void set_BorderColor([In] F1BorderConstants WhichBorder, [In, ComAliasName("StdType.OLE_COLOR")] uint pBorderColor);
        [SpecialName, DispId(14)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NumberFormat([In] int hSS);
        [SpecialName, DispId(14)]
        public virtual extern void set_NumberFormat([In] int hSS, [MarshalAs(UnmanagedType.BStr), In] string pNumberFormat);
        [SpecialName, DispId(15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NumberFormatLocal([In] int hSS);
        [SpecialName, DispId(15)]
        public virtual extern void set_NumberFormatLocal([In] int hSS, [MarshalAs(UnmanagedType.BStr), In] string pNumberFormatLocal);
        /// <summary>
        /// DispId 0x15 is 21, not the decimal 15 used by NumberFormatLocal above, so the hex and
        /// decimal literals here name different IDs and do not collide.
        /// </summary>
        [SpecialName, DispId(0x15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ValidationRule([In] int hSS);
        [SpecialName, DispId(0x15)]
        public virtual extern void set_ValidationRule([In] int hSS, [MarshalAs(UnmanagedType.BStr), In] string pValidationRule);
        [SpecialName, DispId(0x16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ValidationRuleLocal([In] int hSS);
        [SpecialName, DispId(0x16)]
        public virtual extern void set_ValidationRuleLocal([In] int hSS, [MarshalAs(UnmanagedType.BStr), In] string pValidationRuleLocal);
        /// <summary>
        /// The RC variants take nRow and nCol as well as hSS, so the rule is addressed by a row and
        /// a column in addition to the hSS argument.
        /// </summary>
        [SpecialName, DispId(0x17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ValidationRuleRC([In] int hSS, [In] int nRow, [In] int nCol);
        [SpecialName, DispId(0x17)]
        public virtual extern void set_ValidationRuleRC([In] int hSS, [In] int nRow, [In] int nCol, [MarshalAs(UnmanagedType.BStr), In] string pValidationRuleRC);
        [SpecialName, DispId(0x18)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ValidationRuleLocalRC([In] int hSS, [In] int nRow, [In] int nCol);
        [SpecialName, DispId(0x18)]
        public virtual extern void set_ValidationRuleLocalRC([In] int hSS, [In] int nRow, [In] int nCol, [MarshalAs(UnmanagedType.BStr), In] string pValidationRuleLocalRC);
        /// <summary>
        /// IsDefined (0x1a = 26) and IsBorderDefined (0x1b = 27) read or write one flag per
        /// F1CellAttrConstants value or per border.
        /// </summary>
        [SpecialName, DispId(0x1a)]
        public virtual extern bool get_IsDefined([In] F1CellAttrConstants Attribute);
        [SpecialName, DispId(0x1a)]
        public virtual extern void set_IsDefined([In] F1CellAttrConstants Attribute, [In] bool pIsDefined);
        [SpecialName, DispId(0x1b)]
        public virtual extern bool get_IsBorderDefined([In] F1BorderConstants Border);
        [SpecialName, DispId(0x1b)]
        public virtual extern void set_IsBorderDefined([In] F1BorderConstants Border, [In] bool pIsBorderDefined);
        /// <summary>
        /// The F1CellFormat members; like the ones above, they are served by the component.
        /// </summary>
        public virtual extern string FontName { get; set; }
        public virtual extern short FontSize { get; set; }
        public virtual extern bool FontBold { get; set; }
        /// <summary>
        /// FontColor uses the same OLE_COLOR-as-uint form as BorderColor.
        /// </summary>
        [ComAliasName("StdType.OLE_COLOR")]
        public virtual extern uint FontColor { get; set; }
        public virtual extern bool WordWrap { get; set; }
        public virtual extern F1HAlignConstants AlignHorizontal { get; set; }
        public virtual extern F1VAlignConstants AlignVertical { get; set; }
        public virtual extern bool MergeCells { get; set; }
        public virtual extern void set_BorderStyle([In] F1BorderConstants WhichBorder, [In] F1BorderStyleConstants pBorderStyle);
    }
}
