#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// InterfaceIsIDispatch means calls arrive through IDispatch::Invoke, so each DispId must stay
    /// as declared or the event will not reach its handler.
    /// </summary>
    [ComImport()]
    [Guid("B0475002-7740-11D1-BDC3-0020AF9F8E6E")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DF1Events
    {
        /// <summary>
        /// The row and column arrive by value, so a handler cannot change them.
        /// </summary>
        [DispId(1)]
        void Click(int nRow, int nCol);
        
        [DispId(2)]
        void DblClick(int nRow, int nCol);
        
        [DispId(3)]
        void CancelEdit();
        
        [DispId(4)]
        void SelChange();
        
        /// <summary>
        /// EditString and Cancel are marshaled in and out, so any value the handler assigns goes
        /// back to the caller as a BSTR and a short.
        /// </summary>
        [DispId(5)]
        void StartEdit(
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EditString, 
            [In, Out] ref short Cancel);
        
        /// <summary>
        /// These arguments are F1EventArg references marked In only, so reassigning the parameter
        /// itself is not marshaled back.
        /// </summary>
        [DispId(22)]
        void SafeStartEdit(
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg EditString, 
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg CancelFlag);
        
        [DispId(6)]
        void EndEdit(
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EditString, 
            [In, Out] ref short Cancel);
        
        [DispId(23)]
        void SafeEndEdit(
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg EditString, 
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg CancelFlag);
        
        [DispId(7)]
        void StartRecalc();
        
        [DispId(8)]
        void EndRecalc();
        
        [DispId(9)]
        void TopLeftChanged();
        
        [DispId(10)]
        void ObjClick(
            [MarshalAs(UnmanagedType.BStr)] ref string ObjName, 
            int ObjID);
        
        [DispId(11)]
        void ObjDblClick(
            [MarshalAs(UnmanagedType.BStr)] ref string ObjName, 
            int ObjID);
        
        [DispId(12)]
        void RClick(int nRow, int nCol);
        
        [DispId(13)]
        void RDblClick(int nRow, int nCol);
        
        [DispId(14)]
        void ObjValueChanged(
            [MarshalAs(UnmanagedType.BStr)] ref string ObjName, 
            int ObjID);
        
        [DispId(15)]
        void Modified();
        
        /// <summary>
        /// The DispIds -605, -606 and -607 are the standard OLE ones for MouseDown, MouseMove and
        /// MouseUp, and x and y are in pixels per their aliases.
        /// </summary>
        [DispId(-605)]
        void MouseDown(
            short Button, 
            short Shift, 
            [ComAliasName("StdType.OLE_XPOS_PIXELS")] int x, 
            [ComAliasName("StdType.OLE_YPOS_PIXELS")] int y);
        
        [DispId(-607)]
        void MouseUp(
            short Button, 
            short Shift, 
            [ComAliasName("StdType.OLE_XPOS_PIXELS")] int x, 
            [ComAliasName("StdType.OLE_YPOS_PIXELS")] int y);
        
        [DispId(-606)]
        void MouseMove(
            short Button, 
            short Shift, 
            [ComAliasName("StdType.OLE_XPOS_PIXELS")] int x, 
            [ComAliasName("StdType.OLE_YPOS_PIXELS")] int y);
        
        [DispId(16)]
        void ObjGotFocus(
            [MarshalAs(UnmanagedType.BStr)] ref string ObjName, 
            int ObjID);
        
        [DispId(17)]
        void ObjLostFocus(
            [MarshalAs(UnmanagedType.BStr)] ref string ObjName, 
            int ObjID);
        
        /// <summary>
        /// pEntry, pShowMessage and pAction are in-out; the sheet, row and column are in only.
        /// </summary>
        [DispId(18)]
        void ValidationFailed(
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pEntry, 
            [In] int nSheet, 
            [In] int nRow, 
            [In] int nCol, 
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pShowMessage, 
            [In, Out] ref short pAction);
        
        [DispId(24)]
        void SafeValidationFailed(
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg EntryString, 
            int nSheet, 
            int nRow, 
            int nCol, 
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg MessageString, 
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg Action);
        
        /// <summary>
        /// The DispIds -603, -602 and -604 are the standard OLE ones for the key events; the key
        /// value is in-out, so a handler may replace it, while Shift is by value.
        /// </summary>
        [DispId(-603)]
        void KeyPress([In, Out] ref short KeyAscii);
        
        [DispId(-602)]
        void KeyDown(
            [In, Out] ref short KeyCode, 
            short Shift);
        
        [DispId(-604)]
        void KeyUp(
            [In, Out] ref short KeyCode, 
            short Shift);
        
        [DispId(19)]
        void Found(
            [In] int nSheet, 
            [In] int nRow, 
            [In] int nCol, 
            [In, Out] ref short pCancel);
        
        [DispId(25)]
        void SafeFound(
            int nSheet, 
            int nRow, 
            int nCol, 
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg CancelFlag);
        
        [DispId(20)]
        void BeforeReplace(
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string newString, 
            [In] int nSheet, 
            [In] int nRow, 
            [In] int nCol, 
            [In, Out] ref short pAction);
        
        [DispId(26)]
        void SafeBeforeReplace(
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg newString, 
            int nSheet, 
            int nRow, 
            int nCol, 
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg Action);
        
        /// <summary>
        /// This event takes a row and column but no sheet index, unlike Found and BeforeReplace.
        /// </summary>
        [DispId(21)]
        void ODBCExecuteError(
            [In] int nRow, 
            [In] int nCol, 
            [In, Out] ref short pAction);
        
        [DispId(27)]
        void SafeODBCExecuteError(
            int nRow, 
            int nCol, 
            [In, MarshalAs(UnmanagedType.Interface)] ref F1EventArg Action);
    }
}
