/*
 * Exposes a COM class, created from the CLSID in its Guid, whose extern methods are served by the
 * COM object. Cells are read by row and column or walked through the Iter methods.
 */
#pragma warning disable 1591

namespace TTF160
{
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [Guid("B0475050-7740-11D1-BDC3-0020AF9F8E6E")]
    [DefaultMember("GetValue")]
    public class F1AddInArrayClass : IF1DispAddInArray, F1AddInArray
    {
        [DispId(4)]
        public virtual extern F1AddInArrayTypeConstants GetArrayType();
        
        /// <summary>
        /// GetValue holds DispId 0, the standard value member, and the class's DefaultMember also
        /// names it; the Struct return marshals a VARIANT into object.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetValue([In] int nRow, [In] int nCol);
        
        [DispId(5)]
        public virtual extern bool IterStart();
        
        [DispId(6)]
        public virtual extern bool IterNext();
        
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object IterGetValue();
        
        /// <summary>
        /// The row and column come back through out parameters alongside the value.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object IterGetValueEx(out int pRow, out int pCol);
    }
}
