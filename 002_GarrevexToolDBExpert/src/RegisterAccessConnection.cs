/*
 * Saves and loads ConnectionInfo entries under a registry key, with one numbered subkey per entry
 * holding values "1" to "4". Those values are the connection string, the database type and the two
 * object-list styles. A shared counter _ID names the next subkey: Write uses and increments it,
 * and Read resets it to the count of subkeys found, so later Writes continue the numbering from
 * there. Init removes the existing subkeys before a fresh set is written.
 */
using System;
using Microsoft.Win32;


namespace Garrevex.Tool.DBExpert
{
    public class RegisterAccessConnection:IAccessConnection
    {
        RegistryKey _parentkey;
        string _path;
        int _ID;
        /// <summary>
        /// The counter starts at 0, so the first Write creates subkey "0".
        /// </summary>
        public RegisterAccessConnection(RegistryKey parentkey, string path)
        {
            this._ID = 0;
            this._path = path;
            _parentkey = parentkey;
        }
        public void Init()
        {
            // The key is opened writable because subkeys are deleted. If the path is missing,
            // nothing is cleared, and _ID is left unchanged either way.
            RegistryKey bRegKey = this._parentkey.OpenSubKey(this._path, true);
            if (bRegKey != null)
            {
                string[] xKeys = bRegKey.GetSubKeyNames();
                foreach (string xKey in xKeys)
                {
                    bRegKey.DeleteSubKeyTree(xKey);
                }
            }
        }

        public void Write(ConnectionInfo info)
        {
            // CreateSubKey opens the path if it exists or creates it, so Write works on a first
            // run without Init.
            RegistryKey bRegKey = this._parentkey.CreateSubKey(this._path);
            RegistryKey currentKey = bRegKey.CreateSubKey(this._ID.ToString());
            currentKey.SetValue("1", info.ConnectionString);
            currentKey.SetValue("2", (int)info.DBType);
            currentKey.SetValue("3", info.ShowWhichObjects.AllDBObject);
            currentKey.SetValue("4", info.ShowWhichObjects.SystemObject);
            currentKey.Close();
            bRegKey.Close();
            this._ID++;
        }

        public ConnectionInfo[] Read()
        {
            // The key is opened read-only, and Read returns null rather than an empty array when
            // the path does not exist.
            RegistryKey bRegKey = this._parentkey.OpenSubKey(this._path);
            if (bRegKey != null)
            {
                string[] xKeys = bRegKey.GetSubKeyNames();
                ConnectionInfo[] bResults = new ConnectionInfo[xKeys.Length];
                this._ID = 0;
                RegistryKey currentKey;
                object bObj;
                foreach (string xKey in xKeys)
                {
                    currentKey = bRegKey.OpenSubKey(xKey);
                    bObj = currentKey.GetValue("1");
                    bResults[this._ID] = new ConnectionInfo();
                    bResults[this._ID].ConnectionString = bObj.ToString();
                    bResults[this._ID].DBType = (Garrevex.DbAccess.DbCatalog)int.Parse(currentKey.GetValue("2").ToString());
                    // Enum.Parse with ignoreCase accepts either a member name or its numeric text.
                    bResults[this._ID].ShowWhichObjects.AllDBObject = (Garrevex.Data.EnumObjectListStyle)Enum.Parse(typeof(Garrevex.Data.EnumObjectListStyle), currentKey.GetValue("3").ToString(), true);
                    bResults[this._ID].ShowWhichObjects.SystemObject = (Garrevex.Data.EnumObjectListStyle)Enum.Parse(typeof(Garrevex.Data.EnumObjectListStyle), currentKey.GetValue("4").ToString(), true);
                    // _ID doubles as the array index, so after the loop it equals the number of
                    // entries read.
                    this._ID++;
                    currentKey.Close();
                }
                bRegKey.Close();
                return bResults;
            }
            else
            {
                return null;
            }
        }
    }
    
}
