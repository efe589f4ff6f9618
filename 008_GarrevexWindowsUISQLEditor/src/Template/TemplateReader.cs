/*
 * Looks up SQL creation templates in an XML document embedded in the assembly, selected by the DSN
 * type given at construction, with external resolution turned off.
 */
using System;
using Garrevex.Data;

namespace Garrevex.Windows.UI.SQLEditor.Template
{
	/// <summary>
	/// Summary description for TemplateReader.
	/// </summary>
	public class TemplateReader
	{
		private System.Xml.XmlDocument _doc;

		private Garrevex.Common.TDSN_TYPE _dsnType;

		public TemplateReader(Garrevex.Common.TDSN_TYPE dsnType)
		{
			_dsnType = dsnType;
			_doc = new System.Xml.XmlDocument();
			_doc.XmlResolver = null;
			_doc.Load(typeof(TemplateReader).Assembly.GetManifestResourceStream("Garrevex.Tool.DBExpert.Template.CreateTpl.xml"));

		}
		/// <summary>
		/// SelfFunction uses the Function entry, and an unmatched type yields "" rather than null.
		/// </summary>
		public string GetTemplate(Garrevex.Data.EnumObjectType objectType)
		{
			string strType = objectType.ToString();
			if(objectType == EnumObjectType.SelfFunction)
			{
				strType = "Function";
			}
			System.Xml.XmlNode nd = _doc.SelectSingleNode("TDSN_TYPE//Type[@value='" + _dsnType.ToString() + "']//ObjectType[@value='" + strType  + "']");
			if(nd != null)
			{
				return nd.InnerText;
			}
			else 
			{
				return "";
			}
		}
	}
}
