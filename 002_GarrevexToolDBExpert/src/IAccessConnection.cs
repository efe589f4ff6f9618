/*
 * Contract for storing connection entries: Init clears them, Write stores one, Read returns all.
 */
namespace Garrevex.Tool.DBExpert
{
    public interface IAccessConnection
    {
        void Write(ConnectionInfo info);
        ConnectionInfo[] Read();
        void Init();
    }
}
