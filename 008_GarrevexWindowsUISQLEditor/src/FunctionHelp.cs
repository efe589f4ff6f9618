/*
 * Looks up SQL function names, comments and keywords for one database type from XML resources
 * embedded in the assembly. The type given at construction selects a DBTYPE section in the
 * culture-specific function catalog, and, through DBFunction.xml, the syntax-mode file whose
 * KeyWords groups hold the words. A catalog's display text is mapped to a KeyWords group name by
 * the Name attribute of its Catalog element. Every public call loads the XML again, so nothing is
 * cached between calls.
 */
using System;
using System.IO;
using System.Xml;
using Garrevex.Common;
using System.Collections;
using System.Threading;
using System.Reflection;


namespace Garrevex.Windows.UI.SQLEditor
{
	public class FunctionHelp
	{
		private TDSN_TYPE _DSN_TYPE;


		public FunctionHelp(TDSN_TYPE dSN_Type)
		{
			_DSN_TYPE =dSN_Type;
		}

		#region 读取定义文档
		/// <summary>
		/// 读取指定类别的函数定义文档
		/// </summary>
		/// <returns></returns>
		XmlDocument GetFileDoc()
		{
			Assembly asm = typeof(FunctionHelp).Assembly;
			Stream stream = asm.GetManifestResourceStream("Garrevex.Windows.UI.SQLEditor.DBFunction.xml");
			XmlDocument document =new XmlDocument();
			document.Load(stream);

			// Matches the Type entry whose value attribute equals the enum's name; its File
			// attribute names the syntax-mode resource. The result stays null when there is no
			// entry or no such resource.
			XmlNode node = document.SelectSingleNode("TDSN_TYPE//Type[@value='"+_DSN_TYPE.ToString()+"']");
			XmlDocument doc =null;
			if(node!=null)
			{
				string file = node.Attributes["File"].Value;
				// Syntax-mode files are read from the assembly that holds TextEditorSQL.
				asm = typeof(TextEditorSQL).Assembly;

				stream = asm.GetManifestResourceStream("Garrevex.Windows.UI.SQLEditor.SyntaxModes." + file);
				if(stream!=null)
				{
					doc = new XmlDocument();
					doc.Load(stream);
				}
			}
			
			return doc;
		}
		#endregion

		/// <summary>
		/// The function catalog of the UI culture. The resource name follows the UI culture with
		/// '-' turned into '_', so "zh-CN" reads FunCatalog.zh_CN.xml; a culture with no catalog of
		/// its own reads the invariant FunCatalog..xml.
		/// </summary>
		private static Stream OpenCatalog()
		{
			Assembly asm = typeof(FunctionHelp).Assembly;
			Stream stream = asm.GetManifestResourceStream("Garrevex.Windows.UI.SQLEditor.FunCatalog."+Thread.CurrentThread.CurrentUICulture.Name.Replace('-','_')+".xml");
			if(stream==null)
				stream = asm.GetManifestResourceStream("Garrevex.Windows.UI.SQLEditor.FunCatalog..xml");
			return stream;
		}

		#region 所有的函数目录列表
		/// <summary>
		/// 返回当前数据库类型的所有函数目录列表
		/// </summary>
		/// <returns></returns>
		public TStringList GetCatalogList()
		{
			Stream stream = OpenCatalog();
			XmlDocument document =new XmlDocument();
			document.Load(stream);

			XmlNode node = document.SelectSingleNode("root//DBTYPE[@Name='"+_DSN_TYPE.ToString()+"']");
			TStringList list =new TStringList();
			if(node!=null)
			{
				foreach(XmlNode xmlNode in node.ChildNodes)
				{
					// Only element children count, so whitespace and comments are skipped; each
					// InnerText is a display text that GetFunctionList(string) later matches.
					if(xmlNode is XmlElement)
						list.Add(xmlNode.InnerText);
				}
			}
			return list;
		}
		#endregion

		public TStringList GetKeywords()
		{
			TStringList keywords = new TStringList();
			XmlDocument doc = GetFileDoc();
			if (doc != null)
			{
				// Keywords are taken from both the StandardKeyword and ExtraKeyword groups, and
				// each child of these groups is expected to carry a word attribute.
				XmlNodeList nodeList = doc.SelectNodes("SyntaxDefinition//RuleSets//RuleSet//KeyWords[@name='StandardKeyword' or @name='ExtraKeyword']");
			
				if (nodeList != null)
				{
					foreach (XmlNode node in nodeList)
					{
						foreach (XmlNode n in node.ChildNodes)
						{
							String item = n.Attributes["word"].Value;
							keywords.Add(item);
						}
					}
				}
			}
			return keywords;
		}

		#region  获取指定目录的函数，为什么需要结构类型？因为不同的函数库类型决定了其函数的类型。
		public ArrayList GetFunctionList(string catalog)
		{
			Stream stream = OpenCatalog();
			XmlDocument document =new XmlDocument();
			document.Load(stream);

			XmlNodeList nodes = document.SelectNodes("root//DBTYPE[@Name='"+_DSN_TYPE.ToString()+"']//Catalog");
			string name="";
			foreach(XmlNode node in nodes)
			{
				// The first Catalog whose text equals the argument wins, and its Name attribute is
				// the KeyWords group to read.
				if(node.InnerText ==catalog)
				{
					name = node.Attributes["Name"].Value;
					break;
				}
			}
			// Null marks an unknown catalog; a known catalog with no syntax file or no group
			// yields an empty list instead.
			if(name =="")return null;

			ArrayList al =new ArrayList();
			XmlDocument doc = GetFileDoc();
			FunctionInfo info;
			if(doc!=null)
			{
				XmlNode node = doc.SelectSingleNode("SyntaxDefinition//RuleSets//RuleSet//KeyWords[@name='"+name+"']");
				if(node!=null)
				{
					foreach(XmlNode xmlNode in node.ChildNodes)
					{
						info = new FunctionInfo();
						info.Name = xmlNode.Attributes["word"].Value;
						// Comment is read only when there are at least two attributes:
						// word="ROUND" alone leaves Comment null.
						if(xmlNode.Attributes.Count >=2)
						{
							info.Comment = xmlNode.Attributes["comment"].Value; 
						}
						al.Add(info);
					}
				}
			}
			return al;
		}

		/// <summary>
		/// The catalog's functions as a list of names (with their comments when nameOnly is false);
		/// null for a catalog this database type does not have.
		/// </summary>
		public TStringList GetFunctionList(string catalog, bool nameOnly)
		{
			// Null from the lookup is passed on, so callers can tell an unknown catalog from an
			// empty one.
			ArrayList al = GetFunctionList(catalog);
			if (al == null) return null;
			TStringList list = new TStringList();
			foreach (FunctionInfo info in al)
				list.Add(nameOnly ? info.Name : info.ToString());
			return list;
		}

		public ArrayList GetFunctionList()
		{
			TStringList ts = GetCatalogList();
			ArrayList arr = new ArrayList();
			// Functions are appended catalog by catalog in the order GetCatalogList returns them.
			foreach(string str in (ArrayList)ts)
			{
				arr.AddRange(GetFunctionList(str));
			}
			return arr;
		}
		#endregion

		#region 定义函数需要的结构类型结构
		/// <summary>
		/// 函数定义结构，Name属性存储函数名称，Comment属性存储函数说明。
		/// </summary>
		public struct FunctionInfo
		{
			/// <summary>
			/// 函数名称 Such as ROUND
			/// </summary>
			public string Name;
			/// <summary>
			/// 注释 Such as "数值舍入, param1 must be numerer"
			/// </summary>
			public string Comment;
			public override string ToString()
			{
				// Name "ROUND" with an empty Comment gives "ROUND"; with Comment "rounds" it gives
				// "ROUND rounds".
				if(Comment ==null || Comment =="")
				{
					return Name;
				}
				return Name +" " +Comment ;
			}
		}
		#endregion
	}
}
