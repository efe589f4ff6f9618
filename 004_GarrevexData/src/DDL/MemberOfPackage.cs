/*
 * Lists the procedures and functions of an Oracle package by grouping the ALL_ARGUMENTS dictionary
 * view by member name and overload, and turns each group into a MemberOfPackageDefinition whose
 * type comes from whether the group has a return-value argument.
 */
using System;
using System.Data;
using System.Collections;

namespace Garrevex.Data.DDL
{
	/// <summary>
	///  Called to gets package members
	/// </summary>
	public class MemberOfPackage : ObjectDDL
	{
		public MemberOfPackage(ObjectSchema schemaInfo):base(schemaInfo)
		{
		}
		
		public MemberOfPackage(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
		}

		public ArrayList GetMemberList()
		{
			// entry_type is 1 when any argument of the group sits at position 0 (a function's
			// return value) and 0 otherwise; ordering by column 3 puts procedures before
			// functions, then sorts by name and overload.
			string sql = "select OBJECT_NAME,to_number(OVERLOAD), \tdecode(sum(decode(position,0,1,0)),0,0,1) entry_type"
					   + " from all_arguments where package_name = '" + SchemaInfo.RealObjectName.Replace("'", "''") 
					   + "' and OWNER='" + SchemaInfo.OwnerNotEmpty.Replace("'", "''") + "' group by object_name,overload order by 3,1,2";

			IDataReader reader = Connection.CEO.GetReader(sql);
			ArrayList members = new ArrayList();
			while(reader.Read())
			{
				MemberOfPackageDefinition member = new MemberOfPackageDefinition(reader.GetString(0));
				if (ReaderConverter.GetInt32FromReader(reader,2) == 1)
				{
					member.ObjectType=EnumObjectType.SelfFunction;
				}
				else
				{
					member.ObjectType=EnumObjectType.Procedure;
				}

				// A NULL OVERLOAD marks a member that is not overloaded; it keeps the -1 sentinel
				// that ToString also tests.
				if (reader.IsDBNull(1))
					member.OverLoad = -1;
				else
					member.OverLoad = ReaderConverter.GetInt32FromReader(reader,1);

				members.Add(member);
			}

			reader.Close();

			return members;
		}
	}


	/// <summary>
	/// struct for property of package level variable,procedures and methods.
	/// </summary>
	public struct MemberOfPackageDefinition
	{
		public MemberOfPackageDefinition(string name)
		{
			Name = name;
			OverLoad = -1;
			ObjectType = EnumObjectType.None;
		}

		public string Name;
		public int	  OverLoad;
		public EnumObjectType  ObjectType;

		public override string ToString()
		{
			// For example, name "GET_ROW" with overload 2 prints "GET_ROW(2)", while -1 prints
			// just "GET_ROW".
			if (OverLoad != -1)
				return Name + "(" +OverLoad+")";
			else
				return Name;
		}

	}
}
