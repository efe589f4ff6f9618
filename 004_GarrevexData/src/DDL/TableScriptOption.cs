/*
 * Holds flags choosing which parts of a table script to gather; SetAllTrue turns every flag on,
 * and a default-constructed value has all of them false.
 */
namespace Garrevex.Data.DDL
{
	public struct TableScriptOption
	{
		public bool IsGetPK;
		public bool IsGetIndex;
		public bool IsGetFK;
		public bool IsGetCheck;
		public bool IsGetTrigger;
		public bool IsGetStorage;	
		public bool IsGetComment;
		public void SetAllTrue()
		{
			IsGetPK=true;
			IsGetFK=true;
			IsGetIndex=true;
			IsGetCheck=true;
			IsGetStorage=true;
			IsGetTrigger=true;
			IsGetComment=true;		
		}
	}
}
