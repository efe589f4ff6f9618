/*
 * Wraps a COM find-and-replace object. FindNext returns a bool produced by the component, and
 * Replace passes the replacement text across as a BSTR, so both run inside the component.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [ComImport, Guid("B0475048-7740-11D1-BDC3-0020AF9F8E6E"), ClassInterface(ClassInterfaceType.None)]
    public class F1FindReplaceInfoClass : IF1FindReplaceInfo, F1FindReplaceInfo
    {
        // Methods
        [DispId(1)]
        public virtual extern bool FindNext();
        [DispId(2)]
        public virtual extern void Replace([MarshalAs(UnmanagedType.BStr), In] string ReplaceWith);
    }
}
