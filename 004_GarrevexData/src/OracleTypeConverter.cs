/*
 * Maps an Oracle type name to an OracleType and a default size, using a table held in an embedded
 * XML resource.
 */
using System;
using System.Xml;
using System.Data.OracleClient;
namespace Garrevex.Data
{
	public class OracleTypeConverter
	{
		/// <summary>
		/// Static and shared by all instances, but every constructor call reloads it from the
		/// resource.
		/// </summary>
		private static XmlDocument doc;
		public OracleTypeConverter()
		{			
			doc=new XmlDocument();
			doc.Load(typeof(OracleTypeConverter).Assembly.GetManifestResourceStream("Garrevex.Data.OracleType.xml"));

		}

		public bool Convert(string dataType,out OracleType oraType,out string defaultSize)
		{
			dataType=dataType.ToUpper();
			// The upper-cased name is matched against each Table node's TYPE_NAME. The second
			// child holds the OracleType name, parsed ignoring case, and an optional third child
			// the default size. An unknown name returns false with VarChar and "".
			XmlNode node=doc.SelectSingleNode("ROOT//Table[TYPE_NAME='"+dataType+"']");
			defaultSize="";
			if(node!=null)
			{			
				oraType=(OracleType)System.Enum.Parse(typeof(OracleType),node.ChildNodes[1].InnerText,true);
				if(node.ChildNodes.Count>=3)
				{
					defaultSize=node.ChildNodes[2].InnerText;
				}
				else 
				{
					defaultSize="";
				}				
				return true;
			}
			else 
			{				
				oraType=OracleType.VarChar;
				return false;
			}
		}
	}
}
