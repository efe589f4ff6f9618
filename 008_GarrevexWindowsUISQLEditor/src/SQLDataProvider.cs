/*
 * Builds the list of completion entries the SQL editor offers at the caret, and supplies the icon
 * strip and the pre-selected prefix for that list. Keywords and functions come from FunctionHelp
 * for the configured dialect. Database objects are added only when the ObjectName flag is set and
 * a connection is assigned. The caller sets BeforeWord to the text typed before the caret before
 * asking for data, because GenerateCompletionData and PreSelection both read it. A dotted word is
 * first resolved against the FROM clause of the statement around the caret. Otherwise the objects
 * matching the word are fetched on a worker thread that gets at most two seconds.
 */
using System;
using System.Collections;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using Garrevex.Common;
using Garrevex.Data;
using Garrevex.Data.Parser;
namespace Garrevex.Windows.UI.SQLEditor 
{
	public class SQLDataProvider : ICompletionDataProvider
	{
        private Garrevex.Common.TDSN_TYPE _DSN_TYPE;
        private Garrevex.Data.DBConnection _connection;
        /// <summary>
        /// Bit flags choosing which sources GenerateCompletionData draws from. The parameterless
        /// constructor chains down to DSN_OTHER with Function and Keyword, which leaves database
        /// objects off.
        /// </summary>
        private DataCatalog _dataCatalog;

        public Garrevex.Common.TDSN_TYPE DSN_TYPE
        {
            get {return _DSN_TYPE;}
            set{_DSN_TYPE=value;}
        }

        public Garrevex.Data.DBConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        public DataCatalog DataCatalog
        {
            get { return _dataCatalog; }
            set { _dataCatalog = value; }
        }

        private string _beforeWord = "";
        public string BeforeWord
        {
            get{ return _beforeWord;}
            set 
            {
                // Normalising null to an empty string lets GenerateCompletionData and PreSelection
                // call EndsWith and LastIndexOf without null checks.
                if (value == null)
                {
                    _beforeWord = "";
                    return;
                }
                _beforeWord = value;
            }
        }
        

        public SQLDataProvider()
            : this(Garrevex.Common.TDSN_TYPE.DSN_OTHER)
        {
            
        }
        public SQLDataProvider(Garrevex.Common.TDSN_TYPE DSN_TYPE)
            : this(DSN_TYPE, DataCatalog.Function | DataCatalog.Keyword)
        {
           
        }
		public SQLDataProvider(Garrevex.Common.TDSN_TYPE  DSN_TYPE,DataCatalog dataCatalog)
		{
            _DSN_TYPE = DSN_TYPE;
            _dataCatalog = dataCatalog;
		}
		
		public ICompletionData[] GenerateCompletionData(string fileName, TextArea textArea, char charTyped)
		{
            Garrevex.Common.TDSN_TYPE m_DSN_TYPE = _DSN_TYPE;

            FunctionHelp fh = new FunctionHelp(m_DSN_TYPE);
            ArrayList al;
            ArrayList l = new ArrayList();
            // Each source is tested with a bitwise AND, so any combination of flags adds every
            // selected source, in the order keywords, functions, objects.
            if ((_dataCatalog & DataCatalog.Keyword) == DataCatalog.Keyword)
            {
                al = fh.GetKeywords();
                foreach (string k in al)
                {
                    l.Add(new SQLCompletionData(k, "", DataCatalog.Keyword));
                }
            }
            if ((_dataCatalog & DataCatalog.Function) == DataCatalog.Function)
            {
                al = fh.GetFunctionList();
                foreach (FunctionHelp.FunctionInfo fi in al)
                {
                    l.Add(new SQLCompletionData(fi.Name, fi.Comment, DataCatalog.Function));
                }
            }
            string currentSQL = null;
            if ((_dataCatalog & DataCatalog.ObjectName)==DataCatalog.ObjectName && _connection!=null)
            {
                // Only a word ending in '.' tries alias resolution; the search starts one
                // character before the caret, at the dot itself, and must find the enclosing
                // statement text.
                if (_beforeWord.EndsWith(".") && SQLParser.FindSQLNearlyPosNew(textArea.Document.TextContent, textArea.Caret.Offset-1, this._DSN_TYPE, out currentSQL))
                {
                    ArrayList tableInfo = new ArrayList();
                    TStringList ts=new TStringList();
                    TStringList ts1=new TStringList();
                    TStringList ts2 = new TStringList();
                    int currentPos;
                    string hint;
                    int a = 0;
                    // The statement is analysed around its FROM clause. Only when the returned
                    // clause is empty are the strings collected in ts2 parsed as FROM-clause table
                    // expressions, which fills ts through the shared counter a.
                    string sqlClause = SQLParser.AnalysisSQLClause(currentSQL, "from", ts1, out currentPos, out hint,ts2);


                    if (sqlClause == "")
                    {
                        foreach (string tableName in ts2)
                        {
                            SQLParser.AnalysisFromClause(tableName,tableInfo,ts,ref a);
                        }

                        bool hasOnce = false;
                        foreach (string a1 in ts)
                        {
                            string p;
                            string ta;
                            // Each FROM entry is split into an object name p and an alias ta. With
                            // no alias the object name itself is matched, so "emp e" matches
                            // BeforeWord "e." and a bare "emp" matches "emp.", both
                            // case-insensitively through ToLower.
                            SQLParser.GetByName(a1,out p,out ta,this._DSN_TYPE,false);
                            if (ta == "") ta = p;

                            if (_beforeWord.ToLower() == ta.ToLower() + ".")
                            {
                                hasOnce = true;
                                // Member names become the entry texts and descriptions, and each
                                // member's value is cast to EnumObjectType to choose its icon.
                                Garrevex.Data.DBInfo.ObjectMember om = new Garrevex.Data.DBInfo.ObjectMember(p,this._connection);
                                SortedList sl = om.GetMemberList();

                                if (sl != null && sl.Count > 0)
                                {
                                    foreach (DictionaryEntry de in sl)
                                    {
                                        SQLCompletionData scd = new SQLCompletionData(de.Key, de.Key.ToString(), DataCatalog.ObjectName);
                                        scd.ObjectType = (EnumObjectType)de.Value;
                                        l.Add(scd);
                                    }
                                }
                                // Stops at the first FROM entry whose alias matches.
                                break;
                                
                            }
                        }
                        // A matched alias returns at once, even when it produced no members, so
                        // the list holds keywords, functions and members but no object search
                        // runs.
                        if (hasOnce)
                        {
                            return (SQLCompletionData[])l.ToArray(typeof(SQLCompletionData));
                        }
                    }
                }
                // Reached when the word has no dot, when no statement or alias was found, or when
                // the clause analysis returned text; the whole BeforeWord, dot included, becomes
                // the object filter.
                Garrevex.Data.DBInfo.ObjectListFilter list = new Garrevex.Data.DBInfo.ObjectListFilter(this._beforeWord, this._connection);
                GetObjectList getList = new GetObjectList();
                getList.Filter = list;
                System.Threading.Thread m_Thread = new System.Threading.Thread(getList.GetList);
                m_Thread.Start();
                // The lookup runs on its own thread and is abandoned after 2000 ms. If it has not
                // stopped by then it is aborted and ObjectList may stay null, which the checks
                // below treat as no objects.
                m_Thread.Join(2000);
                if (m_Thread.ThreadState != System.Threading.ThreadState.Stopped)
                {
                    m_Thread.Abort();
                }
                SortedList objList = getList.ObjectList;
                if (objList != null && objList.Count > 0)
                {
                    foreach (DictionaryEntry de in objList)
                    {
                        // Description has the form type:name, for example Table:EMP, taken from
                        // the enum name stored as the value.
                        SQLCompletionData scd = new SQLCompletionData(de.Key, de.Value.ToString() + ":" + de.Key.ToString(), DataCatalog.ObjectName);
                        scd.ObjectType = (EnumObjectType)de.Value;

                        l.Add(scd);
                    }
                }
                // With at most one object found and a word ending in '.', the text before the dot
                // is taken as an object name and its members are listed. For "EMP." the members of
                // EMP are added.
                if (objList == null || objList.Count <= 1)
                {
                    //《6系列》-1226：当光标停在对象名后面的“.“时发生错误
                    if (_beforeWord.EndsWith("."))
                    {
                        if (objList != null && objList.Count == 1)
                        {
                            // The single object entry was the last one appended just above; it is
                            // removed so the list shows EMP's members rather than EMP itself.
                            l.RemoveAt(l.Count - 1);
                        }

                        Garrevex.Data.DBInfo.ObjectMember oo = new Garrevex.Data.DBInfo.ObjectMember(this._beforeWord.TrimEnd('.'), this._connection);
                        SortedList ssl2 = oo.GetMemberList();
                        if (ssl2 != null && ssl2.Count > 0)
                        {
                            foreach (DictionaryEntry de in ssl2)
                            {
                                SQLCompletionData scd = new SQLCompletionData(de.Key, de.Key.ToString(), DataCatalog.ObjectName);
                                scd.ObjectType = (EnumObjectType)de.Value;
                                l.Add(scd);
                            }
                        }
                    }

                }
            }
	        // The list holds only SQLCompletionData instances, so the typed ToArray succeeds, and
	        // the result is returned through array covariance as ICompletionData[].
	        return (SQLCompletionData[])l.ToArray(typeof(SQLCompletionData));		
		}
        /// <summary>
        /// Carries the filter into the worker thread and the result back out. ObjectList is written
        /// only if GetObjectList returns, so an abort during the call leaves it null; the abort
        /// exception is caught here.
        /// </summary>
        private class GetObjectList
        {
            public Garrevex.Data.DBInfo.ObjectListFilter Filter;
            public SortedList ObjectList;
            public void GetList()
            {
                try
                {
                    ObjectList=this.Filter.GetObjectList();
                }
                catch (System.Threading.ThreadAbortException)
                { 
                }
            }
        }
		
		public ImageList ImageList {
			get {
				// A new ImageList is built on each read. The embedded Object.bmp is made
				// transparent on the colour of its top-left pixel and then cut by AddStrip into
				// 16×16 images from left to right; those positions are the values returned by
				// SQLCompletionData.ImageIndex.
				ImageList imageList = new ImageList();
				imageList.ImageSize = new System.Drawing.Size(16, 16);
                System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
                System.IO.Stream s = a.GetManifestResourceStream("Garrevex.Windows.UI.SQLEditor.Object.bmp");
                System.Drawing.Bitmap bm = new System.Drawing.Bitmap(s);
                System.Drawing.Color c = bm.GetPixel(0, 0);
                bm.MakeTransparent(c);
                imageList.Images.AddStrip(bm);
				return imageList;
			}
		}

		public string PreSelection {
			get {
                // With object names enabled only the part after the last dot is pre-selected:
                // "e.na" gives "na", "e." gives an empty string and "emp" gives "emp". Without
                // that flag the whole word is returned.
                if ((DataCatalog & DataCatalog.ObjectName)==DataCatalog.ObjectName)
                {
                    int p = this._beforeWord.LastIndexOf('.');
                    if (p >= 0 && p < this._beforeWord.Length - 1)
                    {
                        return this._beforeWord.Substring(p + 1);                        
                    }
                    else if (p >= 0 && p == this._beforeWord.Length - 1)
                    {
                        return "";
                    }
                    else
                    {
                        return _beforeWord;
                    }
                }
                else
				    return this._beforeWord;
			}
		}
	}
}
