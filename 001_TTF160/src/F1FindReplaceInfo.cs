#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Coclass interface of F1FindReplaceInfoClass: it carries the GUID of its default
    /// interface, IF1FindReplaceInfo, and adds no members.
    /// </summary>
    [ComImport()]
    [Guid("B0475047-7740-11D1-BDC3-0020AF9F8E6E")]
    [CoClass(typeof(F1FindReplaceInfoClass))]
    public interface F1FindReplaceInfo : IF1FindReplaceInfo
    {
    }
}
