#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Coclass interface of F1AddInArrayExClass: it carries the GUID of its default interface,
    /// IF1DispAddInArrayEx, and adds no members.
    /// </summary>
    [ComImport()]
    [Guid("B0475053-7740-11D1-BDC3-0020AF9F8E6E")]
    [CoClass(typeof(F1AddInArrayExClass))]
    public interface F1AddInArrayEx : IF1DispAddInArrayEx
    {
    }
}
