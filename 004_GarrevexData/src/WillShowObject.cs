/*
 * Keeps two EnumObjectListStyle settings for a database kind, filled once at construction from
 * ObjectListStyleReader's IsShowSystemObject and IsShowAllDBObject; both setters may replace them
 * later.
 */
using System;

namespace Garrevex.Data
{
	[Serializable]
	public class WillShowObject
	{
		private EnumObjectListStyle _SystemObject;
		private EnumObjectListStyle _allDBObject;
		
		public EnumObjectListStyle SystemObject
		{
			get{return _SystemObject;}
			set{_SystemObject=value;}
		}

		public EnumObjectListStyle AllDBObject
		{
			get{return _allDBObject;}
			set{_allDBObject=value;}
		}

		public WillShowObject(Garrevex.Common.TDSN_TYPE dsn_type)
		{
			ObjectListStyleReader reader=new ObjectListStyleReader(dsn_type);
			_SystemObject=reader.IsShowSystemObject();
			_allDBObject=reader.IsShowAllDBObject();
		}
	}
}
