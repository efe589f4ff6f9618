/*
 * Builds the member list of one named database object as a SortedList by resolving the name
 * through ObjectSchema and branching on its type. Tables, views and materialized views give their
 * columns, a synonym gives its target's members, a sequence gives CURRVAL and NEXTVAL, and a
 * package gives its members. Other types, and names whose schema cannot be built, give null.
 */
using System;
using System.Collections;

using Garrevex.Common;
using Garrevex.Data.DDL;

namespace Garrevex.Data.DBInfo
{
	/// <summary>
	/// Summary description for ObjectMember.
	/// </summary>
	public class ObjectMember : MethodFactory
	{
		private string _objectName;

		public ObjectMember( string objectName, DBConnection connection ) : base (connection) 
		{
			_objectName = objectName;
		}

		#region MyComparer
		/// <summary>
		/// Orders keys by their ToString text, which lets ColDefinition and package member objects
		/// serve as SortedList keys; two keys with the same text collide as duplicates.
		/// </summary>
		class MyComparer : IComparer
		{
			public MyComparer()
			{
			}

			#region IComparer Members

			public int Compare(object x, object y)
			{
				return x.ToString().CompareTo(y.ToString());
			}

			#endregion
		}
		#endregion

		public SortedList GetMemberList()
		{
			ObjectSchema schema = new ObjectSchema();
				
			try
			{
				schema.BuildSchemaInfo(_objectName, Connection, EnumObjectType.None);
			}
			catch
			{
				return null;
			}

			if (schema.ObjectType == EnumObjectType.Table
				|| schema.ObjectType == EnumObjectType.View
				|| schema.ObjectType == EnumObjectType.MaterializedView)
			{
				TabColDDL ddl = new TabColDDL(schema);
				ddl.IsGetComment = false;

				// Comments are switched off beforehand, since only the column definitions are used
				// as keys.
				ArrayList list = ddl.GetColumnDefinition();

				if (list != null)
				{
					SortedList sl = new SortedList(new MyComparer(), list.Count);

					foreach (ColDefinition def in list)
					{
						sl.Add(def, EnumObjectType.None);
					}

					return sl;
				}
				return null;
			}
			else if (schema.ObjectType == EnumObjectType.Synonym)
			{
				SynonymDDL ddl = new SynonymDDL(schema);

				ddl.GetDDL();

				// A synonym is followed by building a new ObjectMember for the owner.name of its
				// target and returning that member list.
				ObjectMember member = new ObjectMember(ddl.ForOwner + "." + ddl.ForName, Connection);

				return member.GetMemberList();
			}
			else if (schema.ObjectType == EnumObjectType.Sequence)
			{
				SortedList sl = new SortedList(2);

				sl.Add("CURRVAL", EnumObjectType.Procedure);
				sl.Add("NEXTVAL", EnumObjectType.Procedure);

				return sl;
			}
			else if (schema.ObjectType == EnumObjectType.Package)
			{
				MemberOfPackage package = new MemberOfPackage(schema);
				ArrayList list = package.GetMemberList();

				SortedList sl = new SortedList(new MyComparer(), list.Count);

				foreach (MemberOfPackageDefinition table in list)
				{
					if (table.OverLoad > 0)
					{
						sl.Add(table, table.ObjectType);
					}
					else
					{
						sl.Add(table, table.ObjectType);
					}
				}
				return sl;
			}
			return null;
		}
	}
}
