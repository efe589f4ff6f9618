using System;
using System.Text.RegularExpressions;
using Garrevex.Common;
using Garrevex.Data.Parser;

namespace Garrevex.Data.DDL
{
	/// <summary>
	/// NameConvention is use to handle the naming policy of each database
	/// </summary>
	public class NameConvention
	{
		private TDSN_TYPE _dsn_type;
		private NameConventionReader.NameRule nameRule;

		public NameConvention(TDSN_TYPE dsn_type)
		{
			_dsn_type = dsn_type;
			// The rule is read once per instance; changes to the shared reader's cache afterwards
			// do not reach this object.
			nameRule = NameConventionReader.GetInstance().GetNameRule(_dsn_type);
		}

		/// <summary>
		/// Returns a regular expression that can match all valid naming , 
		/// used by the syntax high light
		/// </summary>
		/// <returns></returns>
		public string GetPattern()
		{
			//for escaped name
			string escapedName = SQLParser.GetPattern(nameRule.Head1) 
								 + ".+" +
						    SQLParser.GetPattern(nameRule.Tail1);

			//for normal name
			string normalName = "[" + nameRule.FirstChar 
								+ "][" + nameRule.MiddleChar + @"]*";

			// Escaped forms come first so the alternation prefers a whole quoted name over its
			// unquoted prefix.
			string result = @"(" + escapedName 
							+ @")|(" + normalName + ")";
			// A second quoting style is added only when the rule defines two.
			if (nameRule.QuotationCount == 2)
			{
				string escapedName1 = SQLParser.GetPattern(nameRule.Head2) 
										+ ".+" +
										SQLParser.GetPattern(nameRule.Tail2);

				result += @"|(" + escapedName1 + ")";
			}
			return result;
		}
		
		/// <summary>
		/// Parse the parameter to return the first word
		/// The passed in value is the definition of a column
		/// 
		///  Example:
		/// input:
		/// <para><b>columnDef : </b>"FName "Middle Name"  char(10) null" is parsed into "FName"</para>
		/// <para><b>columnDef : </b>[FName "Middle Name"  char(10)] "is parsed into [FName "Middle Name"</para>
		/// </summary>
		/// <param name="columnDef"></param>
		/// <returns></returns>
		public string GetColumnName(string columnDef)
		{
			
			// For a quoted name the cut is at the closing quote followed by a space, and that
			// closing quote is kept in the result.
			if (nameRule.QuotationCount >= 1 && columnDef.StartsWith(nameRule.Head1.ToString()))
			{
				int ppos = columnDef.IndexOf(nameRule.Tail1 + " ");
				return columnDef.Substring(0, ppos+1);
			}
			
			else if (nameRule.QuotationCount >= 2 && columnDef.StartsWith(nameRule.Head2.ToString()))
			{
				int ppos = columnDef.IndexOf(nameRule.Tail2 + " ");
				return  columnDef.Substring(0, ppos+1);
			}
			else
			{
				// Without a space IndexOf returns -1 and Substring throws, so the definition must
				// contain one.
				int ppos = columnDef.IndexOf(" ");
				return columnDef.Substring(0, ppos);
			}
		}

		/// <summary>
		/// check if the objectName is valid as a column name,
		/// For example:
		/// "aaaa" is a valid name ,a.b .b is an valid name ",100" is not valid name
		/// </summary>
		/// <param name="objectName"></param>
		/// <returns></returns>
		public bool IsValidFullIdentification(string objectName)
		{
			 // Each dot-separated part must be valid on its own, so a single invalid part rejects
			 // the whole name.
			 TStringList words = SQLParser.Split(objectName,'.',_dsn_type);
			 foreach (string s in words)
			 {
			 	if (!this.IsValid(s))
			 		return false;
			 }
			 
			 return true;
		}

		/// <summary>
		/// Check if the pass in string is valid.
		/// A valid string is enclosed by a(1 or 2) Quotation,
		/// or is composed by only alphabets and charactors like("-" or "&")
		/// </summary>
		/// <param name="objectName">The string to be check</param>
		/// <returns></returns>
		public bool IsValid (string objectName)
		{
			//test if the name is escaped by first(qutation type)
			if ((objectName.StartsWith(nameRule.Head1.ToString()) 
				&& (objectName.IndexOf(nameRule.Tail1,1) == objectName.Length -1)))
			{
				return true;
			}
			
			//test if the name is escaped by second(qutation type)
			else if ((nameRule.QuotationCount == 2 
				&& objectName.StartsWith(nameRule.Head2.ToString()) 
				&& (objectName.IndexOf(nameRule.Tail2,1) == objectName.Length -1)))
			{
				return true;
			}
			
			//test the name once more and see if is the whole identifier
			Regex regPerp = new Regex("[" + nameRule.FirstChar + "][" + nameRule.MiddleChar + @"]*");
			Match match = regPerp.Match(objectName);
			if (match.Success && match.Index == 0 &&  match.Length == objectName.Length)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Check if two strings is the same in given database type
		/// </summary>
		/// <param name="fieldName1"></param>
		/// <param name="fieldName2"></param>
		/// <returns></returns>
		/// <remarks>Used by Syntax high light</remarks>
		public bool IsSame(string fieldName1, string fieldName2)
		{
			//test the simply case
			if (fieldName1 == fieldName2)
			{
				return true;
			}
			
			//test ignore case
			if (nameRule.IgnoreCase && fieldName1.ToLower() == fieldName2.ToLower())
			{
				return true;
			}
			
			//test the case .name===.[NA"me]
			if (GetOriginalName(fieldName1) == GetOriginalName(fieldName2))
			{
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Check if two strings is the same in given database type
		/// </summary>
		/// <param name="TName"></param>
		/// <param name="fieldName2"></param>
		/// <param name="fieldexp"></param>
		/// <returns></returns>
		/// <remarks>Used by Syntax high light</remarks>
		public bool IsSame(string fieldexp, string TName, string fieldName2)
		{
			//test the simple case
			if (IsSame(fieldexp, fieldName2))
				return true;
			
			//test if the field name is ..name
			if (fieldexp == (this.GetNameWithQuota(fieldName2,false)))
			{
				return true;
			}
			
			//test if the field name is ..N"Ame"
			if (nameRule.QuotationCount == 2 && fieldexp == (this.GetNameWithQuota(fieldName2,true)))
			{
				return true;
			}
			
			//test if the expression id T.name
			if (fieldexp == TName + "." + this.GetNameWithQuota(fieldName2,false))
			{
				return true;
			}
			else if (nameRule.QuotationCount == 2 && fieldexp == TName + "."  + this.GetNameWithQuota(fieldName2,true))
			{
				return true;
			}

			//firt strip out " and [
			TName = GetOriginalName(TName);
			
			//test the expression if ==  tableAlisName+ . +columnName
			//for T.[N"Ame"].[COL".])
			//the filed Name is T.[N"Ame"].[COL".] the tableAlisName is T.[N"Ame"] and 
			//the fieldName2 is [COL"".]
			if (fieldexp.ToLower() == (TName + "." +fieldName2).ToLower())
			{
				return true;
			}
			
			//for T.[N"Ame".].[COL""."])
			//the filed Name is T.[N"Ame".].[COL""."] the tableAlisName is T.[N"Ame".] and 
			//the fieldName2 is [COL""."]
			if (fieldexp == (this.GetNameWithQuota(TName,false) + "." + this.GetNameWithQuota(fieldName2,false)))
			{
				return true;
			}
		
			if (nameRule.QuotationCount == 2 && fieldexp == (GetNameWithQuota(TName,true) + "." + GetNameWithQuota(fieldName2,true)))
			{
				return true;
			}


			return false;
		}

		/// <summary>
		/// This method takes a name ,and adds quota to it
		/// </summary>
		/// <param name="name">the orignal name</param>
		/// <param name="UseQutoa2">Whether to add to nd quotation</param>
		/// <returns></returns>
		public string GetNameWithQuota(string name,bool UseQutoa2)
		{
			// When only one quoting style exists, a request for the second one uses the first
			// instead.
			if (UseQutoa2 && nameRule.QuotationCount == 2)
				return nameRule.Head2 + name + nameRule.Tail2;
			else
				return nameRule.Head1 + name + nameRule.Tail1;
		}

		/// <summary>
		/// This method takes a name ,
		/// and the first quotation will be added if it is not delimitered
		/// while the second one will not be added if it is not delimitered
		/// </summary>
		/// <param name="objectName"></param>
		/// <returns></returns>
		public string GetRealName(string objectName)
		{
			// Only names that fail IsValid get quoted, and always with the first quote pair.
			if (!IsValid(objectName))
			{
				return nameRule.Head1 + objectName + nameRule.Tail1;
			}
			else
			{
				return objectName;
			}
		}

		/// <summary>
		/// Convert a delimitered name to undelimitered
		/// </summary>
		/// <param name="objectName"></param>
		/// <returns></returns>
		public string GetOriginalName(string objectName)
		{
			
			//first trim out head and tail
			if ((objectName.StartsWith(nameRule.Head1.ToString())))
			{
				// Stripping removes exactly one character at each end, so "[a]" becomes "a"; text
				// with an inner closing quote is returned unchanged.
				if ((objectName.IndexOf(nameRule.Tail1,1) == objectName.Length -1))
				{
					return objectName.Substring(1,objectName.Length -2);
				}
			}
			
			if ((nameRule.QuotationCount == 2))
			{
				if ((objectName.StartsWith(nameRule.Head2.ToString())))
				{
					if ((objectName.IndexOf(nameRule.Tail2,1) == objectName.Length -1))
					{
						return objectName.Substring(1,objectName.Length -2);
					}
				}
			}
			
			return objectName;
		}
	}
}
