/*
 * Wraps Oracle's SYS.DBMS_DEBUG breakpoint functions around one OracleCommand supplied by the
 * caller. Each method that talks to the database overwrites the command's text and clears its
 * parameters before binding its own. The shared command therefore holds only the last call's
 * state, and calls must not overlap. Results come back as an ErrorCode cast from the integer the
 * PL/SQL function returns.
 */
using System;
using System.Data.OracleClient;
using System.Collections;
using Garrevex.Tool.DBExpert.DBMS_DEBUG;

namespace Garrevex.Tool.DBExpert.Form
{
	public class BreakpointManager
	{
		private OracleCommand _command;
		public BreakpointManager(OracleCommand command)
		{
			_command = command;
		}
		public ArrayList ShowBreakpoints()
		{
			return null;
		}
		public ErrorCode SetBreakpoint(ProgramInfo program, out int pointNumber)
		{
			// The anonymous block fills a PROGRAM_INFO record from bind variables and leaves
			// DBLink null. It then returns both the function result and the breakpoint number
			// written by SET_BREAKPOINT.
			_command.CommandText = "declare \n \tvarPROGRAM SYS.DBMS_DEBUG.PROGRAM_INFO; \n begin \n \tvarPROGRAM.Namespace:= :Namespace; \n \tvarPROGRAM.NAME:= :ObjectName; \n \tvarPROGRAM.Owner := :Owner; \n \tvarPROGRAM.DBLink := null; \n \t:varreturn := SYS.DBMS_DEBUG.SET_BREAKPOINT(PROGRAM=>varPROGRAM,LINE#=>:Line,BREAKPOINT#=>:PointNumber); \n end;";
			_command.Parameters.Clear();
			OracleParameter NamespaceParameter = _command.Parameters.Add("Namespace", OracleType.Int32);
			NamespaceParameter.Value = program.Namespace;
			OracleParameter ObjectNameParameter = _command.Parameters.Add("ObjectName", OracleType.VarChar, 100);
			ObjectNameParameter.Value = program.Name;
			OracleParameter OwnerParameter = _command.Parameters.Add("Owner", OracleType.VarChar, 100);
			OwnerParameter.Value = program.Owner;
			//Dblink中指定要访问的另一个Oracle数据库的名称
			OracleParameter LineParameter = _command.Parameters.Add("Line", OracleType.Int32);
			LineParameter.Value = program.Line;
			// Both output binds must be registered before ExecuteNonQuery so the block's
			// :varreturn and :PointNumber placeholders resolve.
			OracleParameter returnParameter = _command.Parameters.Add("varreturn", OracleType.Int32);
			returnParameter.Direction = System.Data.ParameterDirection.Output;
			OracleParameter breakPointParameter = _command.Parameters.Add("PointNumber", OracleType.Int32);
			breakPointParameter.Direction = System.Data.ParameterDirection.Output;
			_command.ExecuteNonQuery();
			ErrorCode ret = (ErrorCode)_command.Parameters["varreturn"].Value;
			// The breakpoint number is read only on success; for any other code the out value is
			// -1, meaning no breakpoint was created.
			if (ret == ErrorCode.success)
			{
				pointNumber = (int)_command.Parameters["PointNumber"].Value;
			}
			else
			{
				pointNumber = -1;
			}
			return ret;
		}
		public ErrorCode EnableBreakpoint(int pointNumber)
		{
			return ErrorCode.success;
		}
		public ErrorCode DisableBreakpoint(int pointNumber)
		{
			return ErrorCode.success;
		}
		public ErrorCode DeleteBreakpoint(int pointNumber)
		{
			// The breakpoint number is passed positionally to DELETE_BREAKPOINT, and its result
			// code is returned unchanged.
			_command.CommandText =
				"begin \n \t:varReturn := SYS.DBMS_DEBUG.DELETE_BREAKPOINT(:pointNumber);end;\n ";

			_command.Parameters.Clear();
			OracleParameter ReturnsParameter = _command.Parameters.Add("varReturn", OracleType.Int32);
			ReturnsParameter.Direction = System.Data.ParameterDirection.Output;

			OracleParameter Breakpoint_NumberParameter = _command.Parameters.Add("pointNumber", OracleType.Int32);
			Breakpoint_NumberParameter.Value = pointNumber;
			_command.ExecuteNonQuery();
			return (ErrorCode)_command.Parameters["varReturn"].Value;
		}
	}
}
