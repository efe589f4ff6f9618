/*
 * Base for the DDL classes. It holds the ObjectSchema of one object and calls that object's
 * operations by name through reflection, using the method lookup that MethodFactory supplies.
 * GetDDL and IsValid are built on this lookup, and EscapeLiteral doubles quotes for the SQL string
 * literals that subclasses build.
 */
using System;
namespace Garrevex.Data.DDL
{
	/// <summary>
	/// 每个对象类都继承自本类
	/// 所有用户对象都有对应的Ddl创建语句,
	/// 因此ObjectDDL为所有此类提供一个GetDDL方法,
	/// 以获得该对象的创建Sql语句
	/// </summary>
	public class ObjectDDL:MethodFactory
	{
		private ObjectSchema _schemaInfo;

		/// <summary>
		/// <b>所有</b>DDL类必须指定一个 ObjectSchema实例
		/// </summary>
		public ObjectSchema SchemaInfo
		{
			get{return _schemaInfo;}
		}

		//+====================================+
		//|判断该类是否具有指定的方法         |
		//|如果不存在指定的方法,返回null      |
		//|=================                 |
		//|如果传入的参数与实际的方法的参数个数|
		//|不相等会引发异常 TargetParameterCountException|
		//+====================================+
		protected virtual object Invoke(string methodName,object[] parameters)
		{
			System.Reflection.MethodInfo m = this.GetMethod(methodName);
			if(m!=null)
				return m.Invoke(this,parameters);	
			else
				return null;
		}

		protected virtual System.Reflection.MethodInfo GetMethod(string methodName)
		{
			return GetMethod(methodName,true);
		}

		/// <summary>
		/// DDL类有效判断,针对某些类型的对象而言,某些操作是不合适的
		/// 比如,
		/// 针对非分区表的分区信息而言已是不合适的
		/// </summary>
		public virtual bool IsValid()
		{
			// By default an object is valid when a GetDDL method can be found; subclasses such as
			// Dependency check for a different method.
			return Exists("GetDDL");
		}
		protected bool Exists(string methodName)
		{
			System.Reflection.MethodInfo m  = this.GetMethod(methodName);
			return (m!=null);
		}

		/// <summary>
		/// 转义Sql字符串常量中的单引号
		/// </summary>
		protected static string EscapeLiteral(string value)
		{
			// A null value becomes an empty string, and every single quote is doubled, so it's
			// becomes it''s.
			if(value==null){return "";}
			return value.Replace("'","''");
		}

		/// <summary>
		/// 取得指定Object的Ddl创建语句
		/// </summary>
		public virtual string GetDDL()
		{
			string ddl = "";
			// The invoked method's result is turned into text and stripped of trailing whitespace.
			ddl = Invoke("GetDDL",null).ToString();
			ddl = ddl.TrimEnd();
			return ddl;
		}

		//无法实列化
		protected ObjectDDL(ObjectSchema schemaInfo):base(schemaInfo.Connection)
		{
			this._schemaInfo = schemaInfo;
		}

		/// <summary>
		/// Builds a new ObjectSchema from the name, connection and type, instead of taking one that
		/// already exists.
		/// </summary>
		protected ObjectDDL(string objectName,DBConnection connection,EnumObjectType objectType):base(connection)
		{
			ObjectSchema os = new ObjectSchema();
			os.BuildSchemaInfo(objectName,connection,objectType);
			this._schemaInfo = os;
		}
	}
}
