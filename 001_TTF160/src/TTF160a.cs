/*
 * Declares COM interop bindings for a spreadsheet component's type library, plus an event sink
 * that forwards that component's events to managed delegates. The four ComImport interfaces are
 * called through runtime callable wrappers: the cell-format interface exposes indexed property
 * accessors, the two add-in array interfaces expose indexed and iterator access to values, and the
 * find/replace interface steps through matches. DF1Events_SinkHelper implements DF1Events, and
 * each event method invokes its matching delegate field only when that field is non-null. The
 * constructor clears every delegate and the cookie field, so a fresh sink raises nothing until
 * delegates are assigned.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace TTF160
{

    /// <summary>
    /// Because the interface is ComImport and dual, calls can bind through the vtable, so its
    /// method order must match the native interface; reordering or inserting members would send
    /// calls to the wrong slots.
    /// </summary>
    [Guid("B047503D-7740-11D1-BDC3-0020AF9F8E6E")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IF1CellFormat
    {
        /// <summary>
        /// A get_ and set_ pair sharing one DispId forms the getter and setter of one indexed
        /// property, here keyed by which border is meant.
        /// </summary>
        [DispId(5)]
        [return: ComAliasName("StdType.OLE_COLOR")]
        uint get_BorderColor([In] F1BorderConstants WhichBorder);

        [DispId(5)]
        void set_BorderColor([In] F1BorderConstants WhichBorder, [In, ComAliasName("StdType.OLE_COLOR")] uint pBorderColor);

        /// <summary>
        /// Strings cross the boundary as BSTRs in both directions; the hSS argument is passed
        /// through unchanged to the COM object.
        /// </summary>
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NumberFormat([In] int hSS);

        [DispId(14)]
        void set_NumberFormat([In] int hSS, [In, MarshalAs(UnmanagedType.BStr)] string pNumberFormat);

        [DispId(15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NumberFormatLocal([In] int hSS);

        [DispId(15)]
        void set_NumberFormatLocal([In] int hSS, [In, MarshalAs(UnmanagedType.BStr)] string pNumberFormatLocal);

        [DispId(21)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ValidationRule([In] int hSS);

        [DispId(21)]
        void set_ValidationRule([In] int hSS, [In, MarshalAs(UnmanagedType.BStr)] string pValidationRule);

        [DispId(22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ValidationRuleLocal([In] int hSS);

        [DispId(22)]
        void set_ValidationRuleLocal([In] int hSS, [In, MarshalAs(UnmanagedType.BStr)] string pValidationRuleLocal);

        /// <summary>
        /// The RC variants add a row and column pair to the same int handle used by the other
        /// validation accessors.
        /// </summary>
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ValidationRuleRC([In] int hSS, [In] int nRow, [In] int nCol);

        [DispId(23)]
        void set_ValidationRuleRC([In] int hSS, [In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string pValidationRuleRC);

        [DispId(24)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ValidationRuleLocalRC([In] int hSS, [In] int nRow, [In] int nCol);

        [DispId(24)]
        void set_ValidationRuleLocalRC([In] int hSS, [In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string pValidationRuleLocalRC);

        /// <summary>
        /// Reads or writes whether a given cell attribute, chosen by an F1CellAttrConstants value,
        /// counts as defined in this format.
        /// </summary>
        [DispId(26)]
        bool get_IsDefined([In] F1CellAttrConstants Attribute);

        [DispId(26)]
        void set_IsDefined([In] F1CellAttrConstants Attribute, [In] bool pIsDefined);

        /// <summary>
        /// The border counterpart of IsDefined, keyed by F1BorderConstants instead of a cell
        /// attribute.
        /// </summary>
        [DispId(27)]
        bool get_IsBorderDefined([In] F1BorderConstants Border);

        [DispId(27)]
        void set_IsBorderDefined([In] F1BorderConstants Border, [In] bool pIsBorderDefined);
    }

    /// <summary>
    /// DefaultMember names GetValue, which also carries DispId 0, the dispatch ID used for an
    /// object's default value.
    /// </summary>
    [Guid("B047504F-7740-11D1-BDC3-0020AF9F8E6E")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [DefaultMember("GetValue")]
    [ComImport]
    public interface IF1DispAddInArray
    {
        [DispId(4)]
        F1AddInArrayTypeConstants GetArrayType();

        /// <summary>
        /// MarshalAs Struct marshals the result as a VARIANT, so the caller gets a boxed managed
        /// value whose runtime type depends on the cell's contents.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetValue([In] int nRow, [In] int nCol);

        /// <summary>
        /// IterStart and IterNext each return a bool, and IterGetValue reads the current element;
        /// the exact stepping rules are set by the COM object.
        /// </summary>
        [DispId(5)]
        bool IterStart();

        [DispId(6)]
        bool IterNext();

        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IterGetValue();

        /// <summary>
        /// Like IterGetValue, but also reports the position of the current element through the out
        /// row and column arguments.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IterGetValueEx(out int pRow, out int pCol);
    }

    /// <summary>
    /// Same shape as IF1DispAddInArray, with an area index added in front of each row and column.
    /// </summary>
    [Guid("B0475053-7740-11D1-BDC3-0020AF9F8E6E")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IF1DispAddInArrayEx
    {
        /// <summary>
        /// Column count is queried per area, so different areas can have different widths.
        /// </summary>
        [DispId(3)]
        int get_Cols([In] int nArea);

        [DispId(4)]
        F1AddInArrayTypeConstants GetArrayType();

        /// <summary>
        /// Also DispId 0, but this interface declares no DefaultMember, so it is not a default
        /// indexer in managed code.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetValue([In] int nArea, [In] int nRow, [In] int nCol);

        [DispId(5)]
        bool IterStart();

        [DispId(6)]
        bool IterNext();

        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IterGetValue();

        /// <summary>
        /// Returns the value together with its area, row and column through three out arguments.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IterGetValueEx(out int pArea, out int pRow, out int pCol);
    }

    [Guid("B0475047-7740-11D1-BDC3-0020AF9F8E6E")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IF1FindReplaceInfo
    {
        /// <summary>
        /// Returns a bool from each step of the search; Replace acts on the position this object
        /// holds.
        /// </summary>
        [DispId(1)]
        bool FindNext();

        /// <summary>
        /// The replacement text is sent as a BSTR.
        /// </summary>
        [DispId(2)]
        void Replace([In, MarshalAs(UnmanagedType.BStr)] string ReplaceWith);
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class DF1Events_SinkHelper : DF1Events
    {
        #region SinkHelper
        /// <summary>
        /// Every event method follows one pattern: if its delegate field is null the event is
        /// ignored and any ref arguments return unchanged; otherwise the delegate runs and its
        /// writes to ref arguments flow back to the COM caller. The Safe variants carry F1EventArg
        /// values where the plain versions use strings and shorts.
        /// </summary>
        public void SafeODBCExecuteError(int nRecord, int nError, ref F1EventArg pAction)
        {
            if (null != m_SafeODBCExecuteErrorDelegate)
                m_SafeODBCExecuteErrorDelegate(nRecord, nError, ref pAction);
        }

        /// <summary>
        /// A handler can write pAction, and the new short is what the component sees after the
        /// call.
        /// </summary>
        public void ODBCExecuteError(int nRecord, int nError, ref short pAction)
        {
            if (null != m_ODBCExecuteErrorDelegate)
                m_ODBCExecuteErrorDelegate(nRecord, nError, ref pAction);
        }

        public void SafeBeforeReplace(ref F1EventArg pReplaceWith, int nSheet, int nRow, int nCol, ref F1EventArg pCancel)
        {
            if (null != m_SafeBeforeReplaceDelegate)
                m_SafeBeforeReplaceDelegate(ref pReplaceWith, nSheet, nRow, nCol, ref pCancel);
        }

        /// <summary>
        /// Both the replacement text and the cancel flag are ref, so a handler may alter the text
        /// or request cancellation.
        /// </summary>
        public void BeforeReplace(ref string pReplaceWith, int nSheet, int nRow, int nCol, ref short pCancel)
        {
            if (null != m_BeforeReplaceDelegate)
                m_BeforeReplaceDelegate(ref pReplaceWith, nSheet, nRow, nCol, ref pCancel);
        }

        public void SafeFound(int nSheet, int nRow, int nCol, ref F1EventArg pCancel)
        {
            if (null != m_SafeFoundDelegate)
                m_SafeFoundDelegate(nSheet, nRow, nCol, ref pCancel);
        }

        public void Found(int nSheet, int nRow, int nCol, ref short pCancel)
        {
            if (null != m_FoundDelegate)
                m_FoundDelegate(nSheet, nRow, nCol, ref pCancel);
        }

        /// <summary>
        /// KeyCode is ref, letting a handler rewrite the key before the component acts on it; Shift
        /// is passed by value.
        /// </summary>
        public void KeyUp(ref short KeyCode, short Shift)
        {
            if (null != m_KeyUpDelegate)
                m_KeyUpDelegate(ref KeyCode, Shift);
        }

        public void KeyDown(ref short KeyCode, short Shift)
        {
            if (null != m_KeyDownDelegate)
                m_KeyDownDelegate(ref KeyCode, Shift);
        }

        /// <summary>
        /// KeyAscii is ref, so a handler may substitute another character.
        /// </summary>
        public void KeyPress(ref short KeyAscii)
        {
            if (null != m_KeyPressDelegate)
                m_KeyPressDelegate(ref KeyAscii);
        }

        /// <summary>
        /// Entry, the show-message flag and the action are all ref F1EventArg values that a handler
        /// may replace.
        /// </summary>
        public void SafeValidationFailed(ref F1EventArg pEntry, int nSheet, int nRow, int nCol, ref F1EventArg pShowMessage, ref F1EventArg pAction)
        {
            if (null != m_SafeValidationFailedDelegate)
                m_SafeValidationFailedDelegate(ref pEntry, nSheet, nRow, nCol, ref pShowMessage, ref pAction);
        }

        public void ValidationFailed(ref string pEntry, int nSheet, int nRow, int nCol, ref string pShowMessage, ref short pAction)
        {
            if (null != m_ValidationFailedDelegate)
                m_ValidationFailedDelegate(ref pEntry, nSheet, nRow, nCol, ref pShowMessage, ref pAction);
        }

        /// <summary>
        /// The object name arrives by ref even though only the object and its ID are identified
        /// here.
        /// </summary>
        public void ObjLostFocus(ref string ObjName, int ObjID)
        {
            if (null != m_ObjLostFocusDelegate)
                m_ObjLostFocusDelegate(ref ObjName, ObjID);
        }

        public void ObjGotFocus(ref string ObjName, int ObjID)
        {
            if (null != m_ObjGotFocusDelegate)
                m_ObjGotFocusDelegate(ref ObjName, ObjID);
        }

        /// <summary>
        /// Mouse events pass button, shift state and coordinates by value, so handlers cannot
        /// change them.
        /// </summary>
        public void MouseMove(short Button, short Shift, int x, int y)
        {
            if (null != m_MouseMoveDelegate)
                m_MouseMoveDelegate(Button, Shift, x, y);
        }

        public void MouseUp(short Button, short Shift, int x, int y)
        {
            if (null != m_MouseUpDelegate)
                m_MouseUpDelegate(Button, Shift, x, y);
        }

        public void MouseDown(short Button, short Shift, int x, int y)
        {
            if (null != m_MouseDownDelegate)
                m_MouseDownDelegate(Button, Shift, x, y);
        }

        /// <summary>
        /// Parameterless notifications such as this one only signal that the event occurred.
        /// </summary>
        public void Modified()
        {
            if (null != m_ModifiedDelegate)
                m_ModifiedDelegate();
        }

        public void ObjValueChanged(ref string ObjName, int ObjID)
        {
            if (null != m_ObjValueChangedDelegate)
                m_ObjValueChangedDelegate(ref ObjName, ObjID);
        }

        public void RDblClick(int nRow, int nCol)
        {
            if (null != m_RDblClickDelegate)
                m_RDblClickDelegate(nRow, nCol);
        }

        public void RClick(int nRow, int nCol)
        {
            if (null != m_RClickDelegate)
                m_RClickDelegate(nRow, nCol);
        }

        public void ObjDblClick(ref string ObjName, int ObjID)
        {
            if (null != m_ObjDblClickDelegate)
                m_ObjDblClickDelegate(ref ObjName, ObjID);
        }

        public void ObjClick(ref string ObjName, int ObjID)
        {
            if (null != m_ObjClickDelegate)
                m_ObjClickDelegate(ref ObjName, ObjID);
        }

        public void TopLeftChanged()
        {
            if (null != m_TopLeftChangedDelegate)
                m_TopLeftChangedDelegate();
        }

        /// <summary>
        /// EndRecalc and StartRecalc are separate notifications, each forwarded only when its own
        /// delegate is set.
        /// </summary>
        public void EndRecalc()
        {
            if (null != m_EndRecalcDelegate)
                m_EndRecalcDelegate();
        }

        public void StartRecalc()
        {
            if (null != m_StartRecalcDelegate)
                m_StartRecalcDelegate();
        }

        /// <summary>
        /// EditString and Cancel are ref, so a handler can change the edited text or cancel the
        /// edit.
        /// </summary>
        public void SafeEndEdit(ref F1EventArg EditString, ref F1EventArg Cancel)
        {
            if (null != m_SafeEndEditDelegate)
                m_SafeEndEditDelegate(ref EditString, ref Cancel);
        }

        public void EndEdit(ref string EditString, ref short Cancel)
        {
            if (null != m_EndEditDelegate)
                m_EndEditDelegate(ref EditString, ref Cancel);
        }

        public void SafeStartEdit(ref F1EventArg EditString, ref F1EventArg Cancel)
        {
            if (null != m_SafeStartEditDelegate)
                m_SafeStartEditDelegate(ref EditString, ref Cancel);
        }

        /// <summary>
        /// Setting Cancel through the ref short lets a handler ask the component not to begin
        /// editing.
        /// </summary>
        public void StartEdit(ref string EditString, ref short Cancel)
        {
            if (null != m_StartEditDelegate)
                m_StartEditDelegate(ref EditString, ref Cancel);
        }

        public void SelChange()
        {
            if (null != m_SelChangeDelegate)
                m_SelChangeDelegate();
        }

        public void CancelEdit()
        {
            if (null != m_CancelEditDelegate)
                m_CancelEditDelegate();
        }

        public void DblClick(int nRow, int nCol)
        {
            if (null != m_DblClickDelegate)
                m_DblClickDelegate(nRow, nCol);
        }

        /// <summary>
        /// Click and DblClick pass the row and column by value.
        /// </summary>
        public void Click(int nRow, int nCol)
        {
            if (null != m_ClickDelegate)
                m_ClickDelegate(nRow, nCol);
        }
        #endregion SinkHelper

        /// <summary>
        /// Internal, so only code in this assembly can create a sink.
        /// </summary>
        internal DF1Events_SinkHelper()
        {
            // The cookie starts at zero before anything else is stored in it.
            m_dwCookie = 0;
            // Clearing every delegate means each event method's null check fails until a handler
            // is assigned.
            m_SafeODBCExecuteErrorDelegate = null;
            m_ODBCExecuteErrorDelegate = null;
            m_SafeBeforeReplaceDelegate = null;
            m_BeforeReplaceDelegate = null;
            m_SafeFoundDelegate = null;
            m_FoundDelegate = null;
            m_KeyUpDelegate = null;
            m_KeyDownDelegate = null;
            m_KeyPressDelegate = null;
            m_SafeValidationFailedDelegate = null;
            m_ValidationFailedDelegate = null;
            m_ObjLostFocusDelegate = null;
            m_ObjGotFocusDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
            m_MouseDownDelegate = null;
            m_ModifiedDelegate = null;
            m_ObjValueChangedDelegate = null;
            m_RDblClickDelegate = null;
            m_RClickDelegate = null;
            m_ObjDblClickDelegate = null;
            m_ObjClickDelegate = null;
            m_TopLeftChangedDelegate = null;
            m_EndRecalcDelegate = null;
            m_StartRecalcDelegate = null;
            m_SafeEndEditDelegate = null;
            m_EndEditDelegate = null;
            m_SafeStartEditDelegate = null;
            m_StartEditDelegate = null;
            m_SelChangeDelegate = null;
            m_CancelEditDelegate = null;
            m_DblClickDelegate = null;
            m_ClickDelegate = null;
        }
    }

}
