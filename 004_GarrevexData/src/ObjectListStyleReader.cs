/*
 * Reads per-kind display settings for object lists from an XML resource embedded in this assembly,
 * keeping the Type node that belongs to one TDSN_TYPE.
 */
using System;
using Garrevex.Common;
using System.Xml;
using Garrevex.DbAccess;
using Garrevex.Data;
using System.Reflection;

namespace Garrevex.Data
{
	/// <summary>
	/// Summary description for ObjectListStyleReader.
	/// </summary>
	public class ObjectListStyleReader
	{
		private TDSN_TYPE _DSN_TYPE;
		#region xml node variable
		private XmlNode propertyNode;	
		#endregion

		/// <summary>
		/// 載入Shark.Data.ObjectListStyle.xml，並依dsn_type決定local的值
		/// </summary>		
		public ObjectListStyleReader(TDSN_TYPE dsn_type)
		{
			this._DSN_TYPE = dsn_type;
			Assembly assembly = Assembly.GetAssembly(this.GetType());
     
			XmlDocument doc=new XmlDocument();
			doc.Load(assembly.GetManifestResourceStream("Garrevex.Data.ObjectListStyle.xml"));

			// The node is matched on the enum's name; if none matches, propertyNode is null and
			// both methods throw.
			propertyNode= doc.SelectSingleNode("TDSN_TYPE//Type[@value='" + this._DSN_TYPE.ToString() + "']");
		
		}

		#region 取得 EnumObjectListStyle
		
		/// <summary>
		/// 列出全部DB下的物件，目的是要讓使用者知道哪個DB下有剛剛下的指令，只有唯讀，不可再下指令
		/// </summary>		
		public EnumObjectListStyle IsShowAllDBObject()
		{
			// Attribute text is parsed case-insensitively into EnumObjectListStyle; a missing
			// attribute or an unknown name throws.
			return (EnumObjectListStyle) Enum.Parse(typeof(EnumObjectListStyle),propertyNode.Attributes["AllDB"].Value,true);
		}
		
		/// <summary>
		/// 列出系統用Table(只用在MySQL，因為必須手動列出mysql等DB)
		/// </summary>		
		public EnumObjectListStyle IsShowSystemObject()
		{
			return (EnumObjectListStyle) Enum.Parse(typeof(EnumObjectListStyle),propertyNode.Attributes["SystemObject"].Value , true );	
		}

		
		#endregion
	}
}
