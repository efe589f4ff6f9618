/*
 * ArrayList whose typed Add and indexer store strings and return each item through ToString.
 */
namespace Garrevex.Common
{
	using System;
	using System.Collections;
 
	public class TStringList : System.Collections.ArrayList
	{
		public int Add( string value)
		{
			return base.Add( value);
		}
		public new String this[int index]  
		{
			get
			{
				return base[index].ToString();
			}
			set
			{
				base[index] = (String)value;
			}
		}
	}
}
