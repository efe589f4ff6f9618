/*
 * Offers the same array access as F1AddInArrayClass but adds an area index. GetValue, get_Cols and
 * IterGetValueEx take or return nArea, and the returned values are VARIANTs marshaled as object.
 */
#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [Guid("B0475054-7740-11D1-BDC3-0020AF9F8E6E")]
    public class F1AddInArrayExClass : IF1DispAddInArrayEx, F1AddInArrayEx
    {
        /// <summary>
        /// get_Cols is declared as a method taking nArea rather than as a property.
        /// </summary>
        [DispId(3)]
        public virtual extern int get_Cols([In] int nArea);
        
        [DispId(4)]
        public virtual extern F1AddInArrayTypeConstants GetArrayType();
        
        /// <summary>
        /// This method has DispId 0 as in F1AddInArrayClass, but this class carries no
        /// DefaultMember attribute.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetValue(
            [In] int nArea, 
            [In] int nRow, 
            [In] int nCol);
        
        [DispId(5)]
        public virtual extern bool IterStart();
        
        [DispId(6)]
        public virtual extern bool IterNext();
        
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object IterGetValue();
        
        /// <summary>
        /// The area, row and column are all filled through out parameters.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object IterGetValueEx(
            out int pArea, 
            out int pRow, 
            out int pCol);
    }
}
