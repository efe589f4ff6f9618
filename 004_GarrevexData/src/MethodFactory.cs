/*
 * Lets a subclass call one logical operation that resolves at run time to a method for the
 * connection's database type, built from the type's name. Subclasses reach the connection through
 * Connection, call GetMethod with the base name and invoke what it returns.
 */
using System;
using System.Reflection;
using System.Data.Odbc;
namespace Garrevex.Data
{
    /// <summary>
    /// 基于方法名称工厂
    /// </summary>
    public class MethodFactory
    {
        private DBConnection _connection;
        public MethodFactory(DBConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// 获取数据库连接
        /// </summary>
        public DBConnection Connection
        {
            get { return _connection; }
        }
        /// <summary>
        /// Looks up the name on the given type as it stands: public or non-public, instance or
        /// static, ignoring case.
        /// </summary>
        public static MethodInfo GetMethod(Type t, string methodName)
        {
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;
			return t.GetMethod(methodName, flags);
        }
        /// <summary>
        /// 根据方法名称获取Connection类型对应的方法
        /// </summary>
        protected MethodInfo GetMethod(string methodName, bool isShortName)
        {
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;
			OleCSNInfo cSNInfo = _connection.GetOleCSNInfo();
			// GetType gives the run-time subclass even when called through base, so the search
			// covers the subclass's private methods.
			Type type = base.GetType();
			string str;
			if (isShortName)
			{
				// Drops the first four characters of the enum name, so DSN_MYSQL with
				// "GetFullVersion" asks for "GetFullVersionInMYSQL", which IgnoreCase matches to
				// GetFullVersionInMySQL.
				str = methodName + "In" + cSNInfo.DSNType.ToString().Substring(4);
			}
			else
			{
				str = methodName;
			}
			MethodInfo method = type.GetMethod(str, flags);
			// When no type-specific method exists, ODBC connections try the InODBC name next, then
			// every connection tries InOtherDB; if that is missing too, null is returned.
			if (isShortName && (method == null))
			{
				if (_connection.Connection is OdbcConnection)
				{
					str = methodName + "InODBC";
					method = type.GetMethod(str, flags);
				}
				if (method == null)
				{
					str = methodName + "InOtherDB";
					method = type.GetMethod(str, flags);
				}
			}
			return method;
        }
         
    }

}
