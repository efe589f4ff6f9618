using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Collections;
using Garrevex.Common;

namespace Garrevex.Data.DDL
{
	/// <summary>
	/// Reads naming rules for all databases, and is called by NameConvention
	/// </summary>
	/// <example>
	/// To get a naming rule for a specific database,<br>
	/// use code like this:<br></br>
	/// NameConventionReader.NameRule rule = <br>
	/// 		NameConventionReader.GetInstance().GetNameRule(TDSN_TYPE.ACCESS);<br></br>
	/// </example>
	public class NameConventionReader
	{
		/// <summary>
		/// NameRule is a struct for each database type
		/// </summary>
		public struct NameRule
		{
			/// <summary>
			/// FirstChar and MiddleChar are character-class bodies placed inside "[...]" in regular
			/// expressions.
			/// </summary>
			public string FirstChar;
			public string MiddleChar;
			public int QuotationCount;
			public bool IgnoreCase;

			public char Head1;
			public char Tail1;

			public char Head2;
			public char Tail2;

			public void Intitialize()
			{
				FirstChar = "";
				MiddleChar = "";
				QuotationCount = 0;
				Head1 = ' ';
				Tail1 = ' ';
				Head2 = ' ';
				Tail2 = ' ';
				// IgnoreCase defaults to true here but is always overwritten from the XML.
				IgnoreCase = true;
			}
				
		}



		private XmlDocument xmlDoc;

		private Hashtable nameRullCollection;

		/// <summary>
		/// The lazy singleton is not guarded by a lock, so concurrent first calls may build more
		/// than one instance.
		/// </summary>
		private static NameConventionReader nameConventionReader = null;

		/// <summary>
		/// the consinstructor 
		/// </summary>
		private NameConventionReader()
		{
			Assembly assembly = this.GetType().Assembly;
			// The rules come from an embedded resource; if it is renamed the stream is null and
			// Load fails.
			Stream stream = assembly.GetManifestResourceStream("Garrevex.Data.DDL.NameConvention.xml");
			xmlDoc = new XmlDocument();
			xmlDoc.Load(stream);
			nameRullCollection = new Hashtable();
		}

		/// <summary>
		/// This class follow signleton pattern.
		/// Use this method get the instance
		/// </summary>
		/// <returns></returns>
		public static NameConventionReader GetInstance()
		{
			if (nameConventionReader == null)
			{
				nameConventionReader = new NameConventionReader();
			}

			return nameConventionReader;
		}

		/// <summary>
		/// Get the naming rule for the database,
		/// If the rule not found for to the database type
		/// then return a rule of standard database
		/// </summary>
		/// <param name="dsn_type">the database type</param>
		/// <returns></returns>
		public NameRule GetNameRule(TDSN_TYPE dsn_type)
		{
			// Each rule is built once per database type and then served from the cache.
			if (nameRullCollection.Contains(dsn_type))
			{
				return (NameRule)nameRullCollection[dsn_type];
			}
			
			XmlNode dbNode = xmlDoc.SelectSingleNode("root/DBTYPE[@Name='" + dsn_type.ToString() + "']");
			XmlNode standardNode = xmlDoc.SelectSingleNode("root/DBTYPE[@Name='STANDARD']");
			
			//determine the child nodes this.
			NameRule rule = new NameRule();
			rule.Intitialize();

			// A database type missing from the XML uses the STANDARD entry, and each element
			// missing for a known type also falls back to STANDARD.
			if (dbNode == null)
				dbNode = standardNode;

			//the FirstChar
			XmlNode node = dbNode.SelectSingleNode("FirstChar");
			
			if (node == null)
				node = standardNode.SelectSingleNode("FirstChar");

			rule.FirstChar = node.InnerText;
			
			//MiddleChar
			node = dbNode.SelectSingleNode("MiddleChar");
			
			if (node == null)
				node = standardNode.SelectSingleNode("MiddleChar");

			rule.MiddleChar = node.InnerText;

			//Quotation
			node = dbNode.SelectSingleNode("Quotations");
			
			if (node == null)
				node = standardNode.SelectSingleNode("Quotations");

			// The first child element defines quote pair 1 and the second defines pair 2; further
			// children are ignored, and only the first character of head and tail is used.
			if (node.ChildNodes.Count > 0)
			{
				rule.QuotationCount = 1;
				rule.Head1 = node.ChildNodes[0].Attributes["head"].Value[0];
				rule.Tail1 = node.ChildNodes[0].Attributes["tail"].Value[0];
			}

			if (node.ChildNodes.Count > 1)
			{
				rule.QuotationCount = 2;
				rule.Head2 = node.ChildNodes[1].Attributes["head"].Value[0];
				rule.Tail2 = node.ChildNodes[1].Attributes["tail"].Value[0];
			}

			node = dbNode.SelectSingleNode("IgnoreCase");
			
			if (node == null)
				node = standardNode.SelectSingleNode("IgnoreCase");

			// Only the exact text "1" enables case-insensitive comparison.
			rule.IgnoreCase = (node.InnerText == "1");

			// Add throws if the key already exists, which can happen if two threads build the same
			// rule at once.
			nameRullCollection.Add(dsn_type,rule);
			
			return rule;
		}
	}
}
