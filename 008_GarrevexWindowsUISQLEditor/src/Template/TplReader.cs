/*
 * Reads the SQL statement templates for one database type from an XML file embedded in the
 * assembly and answers lookups against it. The document is laid out as
 * root/Catalog[@Name]/Statement[@Name]. Each statement has a Body and a Variables node, which
 * holds Variable, ValueList[@VarName] and Class[@ShortName] entries; a class holds
 * Method[@Name]/Parameter elements and Properties/Property elements. Callers typically list
 * catalogs, then the statements in one catalog, then call GetStatement for the body and input
 * variables. GetClassInfo, GetConstructorName, GetMethodName, GetProperties and
 * GetMethodParameters describe a helper class by loading types from assemblies beside this one.
 * When the template is missing or fails to load the document stays null; some methods answer with
 * null or empty results, while others dereference the document directly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Garrevex.Common;
using System.Collections;


namespace Garrevex.Windows.UI.SQLEditor.Template
{
	public class TplReader
	{
        private Garrevex.Common.TDSN_TYPE _dsnType;
        /// <summary>
        /// Null when the resource is absent or could not be parsed; each public method either
        /// checks this or assumes it is set.
        /// </summary>
        private XmlDocument _doc;

		public TplReader(Garrevex.Common.TDSN_TYPE dnsType)
		{
            _dsnType = dnsType;
            // The first four characters of the enum name are dropped: DSN_OTHER gives
            // TemplateForOTHER, read from
            // Garrevex.Windows.UI.SQLEditor.Template.TemplateForOTHER.xml. This line is outside
            // the try, so an enum name shorter than four characters throws from the constructor.
            string tplName = "TemplateFor" + _dsnType.ToString().Substring(4);
            try
            {
                Stream strm = typeof(TplReader).Assembly.GetManifestResourceStream("Garrevex.Windows.UI.SQLEditor.Template." + tplName + ".xml");
                if (strm != null)
                {
                    _doc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities referenced
                    // by the template.
                    _doc.XmlResolver = null;
                    _doc.Load(strm);
                }
                else
                {
                    _doc = null;
                }
            }
            catch (Exception ex)
            {
                // Load failures are reported in a message box rather than thrown, and the reader
                // is left without a document.
                System.Windows.Forms.MessageBox.Show("Error readng SQL template document: \r\n" + ex.Message);
                _doc = null;
            }
		}

        public TStringList GetCataLogs()
        {
            // Returns null without a document; otherwise returns Catalog names in document order.
            // A Catalog with no Name attribute makes the attribute indexer return null, and
            // reading Value then throws.
            if (_doc != null)
            {
                XmlNodeList nl = _doc.SelectNodes("root/Catalog");
                TStringList ts = new TStringList();
                foreach (XmlNode n in nl)
                {
                    ts.Add(n.Attributes["Name"].Value);
                }
                return ts;

            }
            else
                return null;
        }
        public TStringList GetStatements(string catalog)
        {
            if (_doc != null)
            {
                // Only Statement children of the named catalog are listed; an unknown catalog
                // gives an empty list, not null.
                XmlNodeList nl = _doc.SelectNodes("root/Catalog[@Name='" + catalog + "']/Statement");
                TStringList ts = new TStringList();
                foreach (XmlNode n in nl)
                {
                    ts.Add(n.Attributes["Name"].Value);
                }
                return ts;

            }
            else
                return null;

        }
        private string GetXmlAttributeValue(XmlNode node,string attName)
        {
            return GetXmlAttributeValue(node, attName, "");
        }
        /// <summary>
        /// The catch-all covers a null node as well as a missing attribute, both of which surface
        /// as NullReferenceException, so lookups on absent template parts fall back to
        /// defaultValue.
        /// </summary>
        private string GetXmlAttributeValue(XmlNode node,string attName,string defaultValue)
        {
            try
            {
                string k = node.Attributes[attName].Value;
                return k;
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Returns null on any failure: no document, no matching Class node, a missing or
        /// unloadable Lib file, or a type that GetType cannot find. Lib is resolved against the
        /// directory of the executing assembly, and the full name is matched ignoring case.
        /// </summary>
        public Type GetClassInfo(string catalog,string statementName,string classShortName)
        {
            Type t;
            try
            {
                XmlNode xnClass = _doc.SelectSingleNode("root/Catalog[@Name='" + catalog + "']/Statement[@Name='" + statementName + "']/Variables/Class[@ShortName='"+classShortName+"']");
            
                string classFuillName = GetXmlAttributeValue(xnClass,"FullName");
                string lib = GetXmlAttributeValue(xnClass,"Lib");
                string dirPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                Assembly asm1 = Assembly.LoadFile(System.IO.Path.Combine(dirPath, lib));
                t = asm1.GetType(classFuillName, true, true);
                return t;
            }
            catch (Exception)
            {
                t = null;
                return t;
            }
        }

        public Hashtable GetListOfValueOfVar(string catalog, string statementName, string varname)
        {
            // Always returns a Hashtable, empty when there is no document or no ValueList for the
            // variable.
            Hashtable was = new Hashtable();
            if (_doc != null)
            {
                XmlNode xn = _doc.SelectSingleNode("root/Catalog[@Name='" + catalog + "']/Statement[@Name='" + statementName + "']/Variables/ValueList[@VarName='" + varname + "']");
                if (xn != null)
                {
                    foreach (XmlNode n in xn.ChildNodes)
                    {
                        // Each child maps CSharpValue to SQLValue, and SQLValue defaults to the
                        // key. CSharpValue="true" SQLValue="1" maps "true" to "1", while
                        // CSharpValue="true" alone maps "true" to "true". Two children with the
                        // same key make Hashtable.Add throw ArgumentException.
                        string k = GetXmlAttributeValue(n,"CSharpValue");
                        string sv = GetXmlAttributeValue(n,"SQLValue",k);
                        was.Add(k,sv);
                    }
                    return was;
                }
                else
                    return was;
            }
            else
                return was;
        }

        /// <summary>
        /// Requires a loaded document, because _doc is dereferenced without a check. The
        /// constructor name is the last dotted segment of FullName: A.B.Widget gives Widget. A
        /// FullName without a dot, or whose only dot is its first character, gives an empty string.
        /// </summary>
        public string GetConstructorName(string catalog, string statementName, string classShortName)
        {
            XmlNode xn = _doc.SelectSingleNode("root/Catalog[@Name='" + catalog + "']/Statement[@Name='" + statementName + "']/Variables/Class[@ShortName='" + classShortName + "']");
            if (xn != null)
            {
               string fullName = GetXmlAttributeValue(xn, "FullName");
               int p = fullName.LastIndexOf('.');
               if (p > 0)
               {
                   return fullName.Substring(p + 1);
               }
            }
            return "";
        }

        public string GetMethodName(string catalog, string statementName, string classShortName,string constructName)
        {
            // Picks the first Method whose Name differs from the constructor name. In XPath a
            // Method without a Name attribute fails the != test and is skipped, and an empty
            // string is returned when nothing matches.
            XmlNode xn = _doc.SelectSingleNode("root/Catalog[@Name='" + catalog + "']/Statement[@Name='" + statementName + "']/Variables/Class[@ShortName='" + classShortName + "']/Method[@Name!='"+constructName+"']");
            if (xn != null)
            {
                return GetXmlAttributeValue(xn, "Name");
            }
            return "";
        }

        /// <summary>
        /// Requires a loaded document. Each Property becomes a Parameter in document order, and
        /// parse failures are not caught here.
        /// </summary>
        public System.Collections.ArrayList GetProperties(string catalog,string statementName,string classShortName)
        {
            XmlNodeList xl = _doc.SelectNodes("root/Catalog[@Name='" + catalog + "']/Statement[@Name='" + statementName + "']/Variables/Class[@ShortName='" + classShortName + "']/Properties/Property");
            ArrayList al = new ArrayList();
            foreach (XmlNode xn in xl)
            {
                Parameter p = new Parameter();

                string name = GetXmlAttributeValue(xn, "Name");
                p.Name = name;
                
                // A missing or unrecognised From value is treated as Const.
                string from = GetXmlAttributeValue(xn, "From","Const");
                if (from == "Const")
                {
                    p.From = TplReader.ParameterFrom.Const;
                }
                else if (from == "ApplicationSet")
                {
                    p.From = TplReader.ParameterFrom.ApplicationSet;
                }
                else if (from == "Variable")
                {
                    p.From = TplReader.ParameterFrom.Variable;
                }
                else
                {
                    p.From = TplReader.ParameterFrom.Const;
                }
                object v = null;
                // Only constants get a value; Variable and ApplicationSet properties keep Value
                // null.
                if (p.From == TplReader.ParameterFrom.Const)
                {
                    string type = GetXmlAttributeValue(xn, "Type");
                    if (type == "Integer")
                    {
                        // Integer and Bool use the .NET parsers, so "42" becomes a boxed 42 and
                        // "True" or "false" is accepted. Malformed text throws FormatException to
                        // the caller.
                        v = Int32.Parse(xn.InnerText);
                    }
                    else if (type == "String")
                    {
                        v = xn.InnerText;
                    }
                    else if (type == "Bool")
                    {
                        v = Boolean.Parse(xn.InnerText);
                    }
                    else
                    {
                        // Any other Type names an enum type in the assembly file named by Lib, and
                        // the text is parsed as a member name ignoring case. A missing Type or Lib
                        // falls into this branch too.
                        string lib = GetXmlAttributeValue(xn, "Lib");
                        string dirPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), lib);
                        Assembly asm1 = Assembly.LoadFile(dirPath);
                        Type t = asm1.GetType(type);

                        v = Enum.Parse(t, xn.InnerText, true);
                    }
                }
                p.Value = v;
                al.Add(p);



            }
            return al;

        }
        /// <summary>
        /// Follows the same rules as GetProperties, applied to the Parameter elements of the named
        /// method. The result keeps document order, which callers can use as argument order.
        /// </summary>
        public System.Collections.ArrayList GetMethodParameters(string catalog, string statementName, string classShortName,string methodName)
        {
             XmlNodeList xl = _doc.SelectNodes("root/Catalog[@Name='" + catalog + "']/Statement[@Name='" + statementName + "']/Variables/Class[@ShortName='" + classShortName + "']/Method[@Name='" + methodName + "']/Parameter");
             ArrayList al = new ArrayList();
             foreach (XmlNode xn in xl)
             {
                 Parameter p = new Parameter();

                 string name = GetXmlAttributeValue(xn, "Name");
                 p.Name = name;

                 string from = GetXmlAttributeValue(xn, "From", "Const");
                 if (from == "Const")
                 {
                     p.From = TplReader.ParameterFrom.Const;
                 }
                 else if (from == "ApplicationSet")
                 {
                     p.From = TplReader.ParameterFrom.ApplicationSet;
                 }
                 else if (from == "Variable")
                 {
                     p.From = TplReader.ParameterFrom.Variable;
                 }
                 else
                 {
                     p.From = TplReader.ParameterFrom.Const;
                 }
                 object v = null;
                 if (p.From == TplReader.ParameterFrom.Const)
                 {
                     string type = GetXmlAttributeValue(xn, "Type");
                     if (type == "Integer")
                     {
                         v = Int32.Parse(xn.InnerText);
                     }
                     else if (type == "String")
                     {
                         v = xn.InnerText;
                     }
                     else if (type == "Bool")
                     {
                         v = Boolean.Parse(xn.InnerText);
                     }
                     else
                     {
                         string lib = GetXmlAttributeValue(xn, "Lib");
                         string dirPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), lib);
                         Assembly asm1 = Assembly.LoadFile(dirPath);
                         Type t = asm1.GetType(type);

                         v = Enum.Parse(t, xn.InnerText, true);
                     }
                 }
                 p.Value = v;
                 al.Add(p);



             }
             return al;
        }

        /// <summary>
        /// Statement carries the Body text, and Variables holds boxed TemplateVariable values in
        /// document order.
        /// </summary>
        public struct TemplateSQL
        {
            /// <summary>
            /// 定义为哪一个目录
            /// </summary>
            public string Catalog;
            /// <summary>
            /// 定义sql语句在这个目录中的名称
            /// </summary>
            public string Name;
            /// <summary>
            /// 定义语句
            /// </summary>
            public string Statement;
            /// <summary>
            /// 定义语句的输入变量
            /// </summary>
            public ArrayList Variables;
        }
        /// <summary>
        /// Parsed from a variable's InputOption attribute; anything other than Mandatory or
        /// Forbidden, including a missing attribute, becomes Optional.
        /// </summary>
        public enum InputOption 
        {
            Mandatory = 0,
            Optional = 1,
            Forbidden = 2
        }
        /// <summary>
        /// Set from a variable's DataType attribute. An unrecognised string leaves the struct
        /// default, which is VarString.
        /// </summary>
        public enum VarDataType
        {
            VarString = 0,
            VarInteger = 1,
            VarBool = 2,
            Identification = 3,
            FullIdentification = 4,
            List = 5,
            Folder = 6,
            FileName = 7,
            Password = 8
        }
        public enum ParameterFrom
        {
            Const = 0,
            Variable = 1,
            ApplicationSet = 2
        }
        /// <summary>
        /// A property or method argument read from the template. Value is filled only when From is
        /// Const.
        /// </summary>
        public struct Parameter
        {
            public string Name;
            public TplReader.ParameterFrom From;
            public object Value;
        }
        public struct TemplateVariable
        {
            public string Name;
            public TplReader.VarDataType DataType;
            /// <summary>
            /// Keeps the raw DataType string. DataType collapses every string starting with "List"
            /// to List, so "ListTables" and "List" differ only here.
            /// </summary>
            public string FullDataType;
            /// <summary>
            /// Loaded only for Bool variables and for a DataType of exactly "List"; otherwise it
            /// stays null.
            /// </summary>
            public Hashtable ListOfValues;
            public string Label;
            public string Default;
            public TplReader.InputOption InputOptionX;
        }
        public TemplateSQL GetStatement(string catalog,string statementName)
        {
            TplReader.TemplateSQL tp;
            tp= new TplReader.TemplateSQL();
            tp.Catalog = catalog;
            if (_doc != null)
            {
                XmlNodeList nl = _doc.SelectNodes("root/Catalog[@Name='" + catalog + "']/Statement[@Name='" + statementName + "']/Variables/Variable");
                tp.Name = statementName;

                tp.Variables = new ArrayList();
                foreach (XmlNode n in nl)
                {
                    TplReader.TemplateVariable var = new TplReader.TemplateVariable();

                    // The variable's name is the element's text. The label falls back to that
                    // name, Default falls back to an empty string and the data type falls back to
                    // String.
                    var.Name = n.InnerText;

                    string dataType = GetXmlAttributeValue(n,"DataType","String");
                    var.FullDataType = dataType;
                    var.Label = GetXmlAttributeValue(n,"Label",var.Name);
                    var.Default = GetXmlAttributeValue(n,"Default");
                    var.InputOptionX = TplReader.InputOption.Optional;
                    string InputOption = GetXmlAttributeValue(n,"InputOption");
                    if (InputOption == "Mandatory")
                    {
                        var.InputOptionX = TplReader.InputOption.Mandatory;
                    }
                    else if (InputOption == "Forbidden")
                    {
                        var.InputOptionX = TplReader.InputOption.Forbidden;
                    }
                    
                    
                    
                    if (dataType == "Integer")
                    {
                        var.DataType = VarDataType.VarInteger;
                    }
                    else if (dataType == "Bool")
                    {
                        var.DataType = VarDataType.VarBool;
                        var.ListOfValues = GetListOfValueOfVar(catalog, statementName, var.Name);
                    }
                    else if (dataType == "String")
                    {
                        var.DataType = VarDataType.VarString;
                    }
                    else if (dataType == "Identification")
                    {
                        var.DataType = VarDataType.Identification;
                    }
                    else if (dataType == "FullIdentification")
                    {
                        var.DataType = VarDataType.FullIdentification;

                    }
                    else if (dataType == "Password")
                    {
                        var.DataType = VarDataType.Password;

                    }
                    else if (dataType == "FileName")
                    {
                        var.DataType = VarDataType.FileName;
                    }
                    else if (dataType == "Folder")
                    {
                        var.DataType = VarDataType.Folder;
                    }
                    else if (dataType.StartsWith("List"))
                    {
                        var.DataType = VarDataType.List;

                        if (dataType == "List")
                        {
                            var.ListOfValues = GetListOfValueOfVar(catalog, statementName, var.Name);
                        }
                    }
                    tp.Variables.Add(var);

                }

                // Requires a Body element for the statement; without one xn3 is null and reading
                // InnerText throws. The struct is returned by value, so callers get their own copy
                // of the fields.
                XmlNode xn3 = _doc.SelectSingleNode("root/Catalog[@Name='" + catalog + "']/Statement[@Name='" + statementName + "']/Body");
                tp.Statement = xn3.InnerText;
                return tp;
            }
            else
                return tp;
        }
	}
}
