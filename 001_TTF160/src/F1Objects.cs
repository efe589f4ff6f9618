#pragma warning disable 1591

namespace TTF160
{
    /// <summary>
    /// Objects that IF1Book and DF1Events pass or return as interface pointers (event arguments,
    /// ranges, rectangles, object positions, file specs, ODBC connect and query settings,
    /// replace results, number formats, page setups). The program reads no member of them, so
    /// they are declared without members.
    /// </summary>
    public interface F1EventArg
    {
    }
    
    public interface F1RangeRef
    {
    }
    
    public interface F1Rect
    {
    }
    
    public interface F1ObjPos
    {
    }
    
    public interface F1FileSpec
    {
    }
    
    public interface F1ODBCConnect
    {
    }
    
    public interface F1ODBCQuery
    {
    }
    
    public interface F1ReplaceResults
    {
    }
    
    public interface F1NumberFormat
    {
    }
    
    public interface F1PageSetup
    {
    }
}
