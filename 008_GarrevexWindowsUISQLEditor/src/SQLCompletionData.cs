/*
 * Wraps one autocompletion entry for the SQL editor. The entry holds a keyword string, a column
 * definition, a package member or another object, together with a description and the catalog it
 * came from. Text turns the wrapped word into the single string that is shown and inserted, and
 * Description, ToString, CompareTo and InsertAction all reuse it. ImageIndex picks an icon from
 * the catalog and from the ObjectType that callers set after construction.
 */
using System;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using ICSharpCode.TextEditor;
using Garrevex.Data.DDL;
using Garrevex.Data;

namespace Garrevex.Windows.UI.SQLEditor
{
	public class SQLCompletionData : ICompletionData, IComparable
	{
        private DataCatalog _catalog;
        private EnumObjectType _objectType = EnumObjectType.None;
		private object _word;
        public int ImageIndex
        {
            get
            {
                // Returns an index into the 16-pixel image strip built by
                // SQLDataProvider.ImageList. The catalog is compared with ==, so only the exact
                // Keyword or Function value takes the first two branches; every other value falls
                // through to the object-type checks.
                if (_catalog == DataCatalog.Keyword)
                    return 0;
                else if (_catalog == DataCatalog.Function)
                {
                    return 5;
                }
                else 
                {
                    if (ObjectType == EnumObjectType.Table)
                        return 2;
                    else if(ObjectType == EnumObjectType.View)
                        return 4;
                    else if (ObjectType == EnumObjectType.Procedure)
                        return 6;
                    else if (ObjectType == EnumObjectType.SelfFunction)
                        return 7;
                    else if (ObjectType == EnumObjectType.Package)
                        return 17;
                    else if (ObjectType == EnumObjectType.Synonym)
                        return 22;
                    else if (ObjectType == EnumObjectType.Synonym)
                        return 21;
                    else if (ObjectType == EnumObjectType.Sequence)
                        return 23;
                    else if (ObjectType == EnumObjectType.None && _word is ColDefinition)
                    {
                        return 3;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
        }
        public EnumObjectType ObjectType
        {
            get { return _objectType; }
            set { _objectType = value; }
        }
        private string _comment = "";
		public SQLCompletionData(object word,string comment,DataCatalog catalog)
		{
            _word = word;
            this._catalog = catalog;
            _comment = comment;
            _objectType = EnumObjectType.None;
		}
		
		public void InsertAction(ICSharpCode.TextEditor.TextEditorControl control) 
		{
			// Bracketing the insert with BeginUpdate and EndUpdate lets the editor repaint once,
			// after the text has been placed at the caret.
			control.BeginUpdate();
			control.ActiveTextAreaControl.TextArea.InsertString(Text[0]);
			control.EndUpdate();
		}
		
		public string Description
		{
            get
            {
                // A non-empty comment wins; otherwise a label such as Keyword:SELECT is built from
                // the catalog name and the text. A null comment is returned as null.
                if (_comment != "")
                {
                    return _comment;
                }else
				    return _catalog.ToString()+":"+Text[0];
            }
		}
		
		public string[] Text {
			get {
                // Always returns a one-element array. Strings and unrecognised objects use
                // ToString, and the two definition types use their Name; a null word throws
                // NullReferenceException here.
                string k;
                if (_word is string)
                {
                    k = _word.ToString();
                }
                else if (_word is ColDefinition)
                {
                    k = ((ColDefinition)_word).Name;
                }
                else if (_word is MemberOfPackageDefinition)
                {
                    k = ((MemberOfPackageDefinition)_word).Name;
                }
                else
                {
                    k = _word.ToString();
                }
			    return new string[] { k };
			}
			
		}
		
		public override string ToString()
		{
            return Text[0];
		}
        #region IComparable メンバ

        public int CompareTo(object obj)
        {
            // Negating obj compared to this gives the same sign as comparing this text to obj's
            // text, so sorting is ascending. For ABS against MAX, "MAX".CompareTo("ABS") is
            // positive and the negation is negative, so ABS comes first. A null obj throws.
            return -obj.ToString().CompareTo(Text[0]);
        }

        #endregion
    }
}
