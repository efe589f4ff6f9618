/*
 * Declares one delegate type for each DF1Events relay and the sealed partial class
 * DF1Events_SinkHelper, which holds a connection cookie and one public delegate field for each of
 * those types, in the same order as the delegates. Six events come in two forms: StartEdit,
 * EndEdit, ValidationFailed, Found, BeforeReplace and ODBCExecuteError. The Safe form takes an
 * F1EventArg wherever the plain form takes a ref string or ref short, and keeps the int parameters
 * unchanged. Ref parameters let a handler write a value back to the code that raised the event.
 */
#pragma warning disable 1591

namespace TTF160
{
    // Handler types of the DF1Events relays, one for each event, with the relay's parameters.
    public delegate void DF1Events_ClickEventHandler(int nRow, int nCol);
    
    /// <summary>
    /// Takes the same cell coordinates as the Click handler.
    /// </summary>
    public delegate void DF1Events_DblClickEventHandler(int nRow, int nCol);
    
    /// <summary>
    /// Takes no arguments, like SelChange, StartRecalc, EndRecalc, TopLeftChanged and Modified, so
    /// the handler learns only that the event happened.
    /// </summary>
    public delegate void DF1Events_CancelEditEventHandler();
    
    public delegate void DF1Events_SelChangeEventHandler();
    
    /// <summary>
    /// EditString and Cancel are ref, so whatever the handler assigns to them is seen by the caller
    /// after the call returns; Cancel is a short, not a bool.
    /// </summary>
    public delegate void DF1Events_StartEditEventHandler(ref string EditString, ref short Cancel);
    
    /// <summary>
    /// Carries the same two values as StartEdit, each as an F1EventArg, an interface declared with
    /// no members.
    /// </summary>
    public delegate void DF1Events_SafeStartEditEventHandler(ref F1EventArg EditString, ref F1EventArg Cancel);
    
    /// <summary>
    /// Same parameters as StartEdit: ref text and a ref short Cancel.
    /// </summary>
    public delegate void DF1Events_EndEditEventHandler(ref string EditString, ref short Cancel);
    
    public delegate void DF1Events_SafeEndEditEventHandler(ref F1EventArg EditString, ref F1EventArg Cancel);
    
    public delegate void DF1Events_StartRecalcEventHandler();
    
    public delegate void DF1Events_EndRecalcEventHandler();
    
    public delegate void DF1Events_TopLeftChangedEventHandler();
    
    /// <summary>
    /// The object is given both by name, passed by ref, and by its integer ID; ObjDblClick,
    /// ObjValueChanged, ObjGotFocus and ObjLostFocus share this shape.
    /// </summary>
    public delegate void DF1Events_ObjClickEventHandler(ref string ObjName, int ObjID);
    
    public delegate void DF1Events_ObjDblClickEventHandler(ref string ObjName, int ObjID);
    
    public delegate void DF1Events_RClickEventHandler(int nRow, int nCol);
    
    public delegate void DF1Events_RDblClickEventHandler(int nRow, int nCol);
    
    public delegate void DF1Events_ObjValueChangedEventHandler(ref string ObjName, int ObjID);
    
    public delegate void DF1Events_ModifiedEventHandler();
    
    /// <summary>
    /// Button and Shift are shorts and x and y are ints, all passed by value, so a handler cannot
    /// change them; MouseUp and MouseMove take the same four.
    /// </summary>
    public delegate void DF1Events_MouseDownEventHandler(short Button, short Shift, int x, int y);
    
    public delegate void DF1Events_MouseUpEventHandler(short Button, short Shift, int x, int y);
    
    public delegate void DF1Events_MouseMoveEventHandler(short Button, short Shift, int x, int y);
    
    public delegate void DF1Events_ObjGotFocusEventHandler(ref string ObjName, int ObjID);
    
    public delegate void DF1Events_ObjLostFocusEventHandler(ref string ObjName, int ObjID);
    
    /// <summary>
    /// Gives the failed entry and the cell by sheet, row and column; pEntry, pShowMessage and
    /// pAction are ref, so the handler can change them.
    /// </summary>
    public delegate void DF1Events_ValidationFailedEventHandler(ref string pEntry, int nSheet, int nRow, int nCol, ref string pShowMessage, ref short pAction);
    
    public delegate void DF1Events_SafeValidationFailedEventHandler(ref F1EventArg pEntry, int nSheet, int nRow, int nCol, ref F1EventArg pShowMessage, ref F1EventArg pAction);
    
    /// <summary>
    /// KeyAscii is ref, so a new value set by the handler reaches the caller.
    /// </summary>
    public delegate void DF1Events_KeyPressEventHandler(ref short KeyAscii);
    
    /// <summary>
    /// KeyCode is ref and Shift is passed by value; KeyUp takes the same pair.
    /// </summary>
    public delegate void DF1Events_KeyDownEventHandler(ref short KeyCode, short Shift);
    
    public delegate void DF1Events_KeyUpEventHandler(ref short KeyCode, short Shift);
    
    /// <summary>
    /// The found cell comes as sheet, row and column; only pCancel is ref.
    /// </summary>
    public delegate void DF1Events_FoundEventHandler(int nSheet, int nRow, int nCol, ref short pCancel);
    
    public delegate void DF1Events_SafeFoundEventHandler(int nSheet, int nRow, int nCol, ref F1EventArg pCancel);
    
    /// <summary>
    /// pReplaceWith and pCancel are ref; the cell position is passed by value.
    /// </summary>
    public delegate void DF1Events_BeforeReplaceEventHandler(ref string pReplaceWith, int nSheet, int nRow, int nCol, ref short pCancel);
    
    public delegate void DF1Events_SafeBeforeReplaceEventHandler(ref F1EventArg pReplaceWith, int nSheet, int nRow, int nCol, ref F1EventArg pCancel);
    
    /// <summary>
    /// nRecord and nError are passed by value; pAction is the only ref parameter.
    /// </summary>
    public delegate void DF1Events_ODBCExecuteErrorEventHandler(int nRecord, int nError, ref short pAction);
    
    public delegate void DF1Events_SafeODBCExecuteErrorEventHandler(int nRecord, int nError, ref F1EventArg pAction);
    
    public sealed partial class DF1Events_SinkHelper
    {
        /// <summary>
        /// Connection cookie of this sink; zero while it is not connected.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Each field holds the handler for the event of the same name and is null until assigned;
        /// being a delegate, it can hold several handlers at once.
        /// </summary>
        public DF1Events_ClickEventHandler m_ClickDelegate;
        public DF1Events_DblClickEventHandler m_DblClickDelegate;
        public DF1Events_CancelEditEventHandler m_CancelEditDelegate;
        public DF1Events_SelChangeEventHandler m_SelChangeDelegate;
        public DF1Events_StartEditEventHandler m_StartEditDelegate;
        /// <summary>
        /// The plain and Safe handlers of an event sit in separate fields, so each can be set apart
        /// from the other.
        /// </summary>
        public DF1Events_SafeStartEditEventHandler m_SafeStartEditDelegate;
        public DF1Events_EndEditEventHandler m_EndEditDelegate;
        public DF1Events_SafeEndEditEventHandler m_SafeEndEditDelegate;
        public DF1Events_StartRecalcEventHandler m_StartRecalcDelegate;
        public DF1Events_EndRecalcEventHandler m_EndRecalcDelegate;
        public DF1Events_TopLeftChangedEventHandler m_TopLeftChangedDelegate;
        public DF1Events_ObjClickEventHandler m_ObjClickDelegate;
        public DF1Events_ObjDblClickEventHandler m_ObjDblClickDelegate;
        public DF1Events_RClickEventHandler m_RClickDelegate;
        public DF1Events_RDblClickEventHandler m_RDblClickDelegate;
        public DF1Events_ObjValueChangedEventHandler m_ObjValueChangedDelegate;
        public DF1Events_ModifiedEventHandler m_ModifiedDelegate;
        public DF1Events_MouseDownEventHandler m_MouseDownDelegate;
        public DF1Events_MouseUpEventHandler m_MouseUpDelegate;
        public DF1Events_MouseMoveEventHandler m_MouseMoveDelegate;
        public DF1Events_ObjGotFocusEventHandler m_ObjGotFocusDelegate;
        public DF1Events_ObjLostFocusEventHandler m_ObjLostFocusDelegate;
        public DF1Events_ValidationFailedEventHandler m_ValidationFailedDelegate;
        public DF1Events_SafeValidationFailedEventHandler m_SafeValidationFailedDelegate;
        public DF1Events_KeyPressEventHandler m_KeyPressDelegate;
        public DF1Events_KeyDownEventHandler m_KeyDownDelegate;
        public DF1Events_KeyUpEventHandler m_KeyUpDelegate;
        public DF1Events_FoundEventHandler m_FoundDelegate;
        public DF1Events_SafeFoundEventHandler m_SafeFoundDelegate;
        public DF1Events_BeforeReplaceEventHandler m_BeforeReplaceDelegate;
        public DF1Events_SafeBeforeReplaceEventHandler m_SafeBeforeReplaceDelegate;
        public DF1Events_ODBCExecuteErrorEventHandler m_ODBCExecuteErrorDelegate;
        public DF1Events_SafeODBCExecuteErrorEventHandler m_SafeODBCExecuteErrorDelegate;
    }
}
