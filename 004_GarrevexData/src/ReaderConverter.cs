/*
 * Reads a column as int whether the provider reports int, decimal or Int16; any other type goes to
 * GetInt32.
 */
using System;
using System.Data;
namespace Garrevex.Data
{
	public class ReaderConverter
	{
		public static int GetInt32FromReader(IDataReader reader,int index)
		{
			if(reader.GetFieldType(index)==typeof(int))
			{
				return reader.GetInt32(index);
			}
			else if(reader.GetFieldType(index)==typeof(decimal))
			{
				// The decimal cast drops the fraction, so 7.9 gives 7, and it throws
				// OverflowException outside the int range.
				return (int)reader.GetDecimal(index);
			}
			else if(reader.GetFieldType(index)==typeof(Int16))
			{
				return reader.GetInt16(index);
			}
			else
			{
				return reader.GetInt32(index);
			}
		}
	}
}
