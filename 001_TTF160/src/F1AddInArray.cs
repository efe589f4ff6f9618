#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Coclass interface of F1AddInArrayClass: it carries the GUID of its default interface,
    /// IF1DispAddInArray, and adds no members.
    /// </summary>
    [ComImport()]
    [Guid("B047504F-7740-11D1-BDC3-0020AF9F8E6E")]
    [CoClass(typeof(F1AddInArrayClass))]
    public interface F1AddInArray : IF1DispAddInArray
    {
    }
}
