/*
 * Reads a statement separator and a pattern for each database kind from an embedded XML resource,
 * which is loaded once into a static document.
 */
using System;
using System.Xml;
using Garrevex.Common;

namespace Garrevex.Data
{
	public class StatementSeperator
	{
		private static XmlDocument doc;

		private static void CreateXMLDoc()
		{
			if(doc==null)
			{
				doc=new XmlDocument();
				doc.Load(typeof(StatementSeperator).Assembly.GetManifestResourceStream("Garrevex.Data.StatementSeperator.xml"));
			}
		}
		public static string GetSeperator(TDSN_TYPE dsn_type)
		{
			CreateXMLDoc();
			// The Type element is found by a value attribute equal to the enum name, e.g.
			// "DSN_ORACLE"; a kind without an entry gives a null node and a
			// NullReferenceException.
			XmlNode node=doc.SelectSingleNode("TDSN_TYPE//Type[@value='"+dsn_type.ToString()+"']");
			return node.Attributes["Seperator"].Value;
		}

		public static string GetPattern(TDSN_TYPE dsn_type)
		{
			CreateXMLDoc();
			XmlNode node=doc.SelectSingleNode("TDSN_TYPE//Type[@value='"+dsn_type.ToString()+"']");
			return node.Attributes["Pattern"].Value;
		}
	}
}
