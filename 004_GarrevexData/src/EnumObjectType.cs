/*
 * Numbers database object kinds from None at 0 to Type at 15, tables and views first.
 */
using System;

namespace Garrevex.Data
{
	public enum EnumObjectType
	{		
		None = 0,
		Table = 1,
		View = 2,		
		MaterializedView = 3,
		MaterializedViewLog =4,
		Synonym = 5,
		SubQuery = 6,
		Procedure = 7,
		SelfFunction = 8,
		Package = 9,
		Sequence = 10,
		Cluster = 11,
		Trigger = 12,		
		Index = 13,
		ForeignKey = 14,
		Type = 15
	}
}
