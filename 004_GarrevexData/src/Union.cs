/*
 * Union holds one SELECT of a UNION chain with optional brackets and a trailing union keyword, and
 * TUnionList joins such pieces, in list order, into one SQL text.
 */
using System;
using System.Collections;

namespace Garrevex.Data
{
	public class Union
	{		
		private string _leftBracket;
		private string _SQL;
		private string _rightBracket;
		private string _unionKeyWord;

		public Union()
		{
			_leftBracket="";
			_SQL="";
			_rightBracket="";
			_unionKeyWord="";
		}
		public string LeftBracket
		{
			get{return _leftBracket;}
			set{_leftBracket=value;}
		}
		public string SQL
		{
			get{return _SQL;}
			set{_SQL=value;}
		}
		public string RightBracket
		{
			get{return _rightBracket;}
			set{_rightBracket=value;}
		}

		public string UnionKeyWord
		{
			get{return _unionKeyWord;}
			set{_unionKeyWord=value;}
		}

		/// <summary>
		/// Brackets and keyword are written only when they are not blank; left "(", SQL "select 1",
		/// right ")" and keyword "union" give "(\nselect 1)\n\nunion".
		/// </summary>
		public string GetFullSQL()
		{
			string mm="";
			if(_leftBracket.Trim()!="")
				mm=mm+_leftBracket+"\n";
			mm=mm+_SQL;
			if(_rightBracket.Trim()!="")
				mm=mm+_rightBracket+"\n";
			if(_unionKeyWord.Trim()!="")
			{
				mm=mm+"\n"+_unionKeyWord;
			}
			return mm;
		}
	}

	/// <summary>
	/// 存放一个Union链表，这可能是从一个表达式二叉树中得到的
	/// </summary>
	public class TUnionList:ArrayList
	{
		/// <summary>
		/// These hide ArrayList's members only when called through a TUnionList reference. Items
		/// added through an ArrayList reference may be any object, and the indexer's cast then
		/// fails.
		/// </summary>
		public new int  Add( Union value)
		{
			return base.Add (value);
		}

		public new Union this[int index]
		{
			get{ return (Union)base[index];}			
			set{base[index]=value;}
		}

		/// <summary>
		/// Pieces are joined with one newline between them; an empty list gives "".
		/// </summary>
		public string  GetFullSQL()
		{
			string mm="";
			foreach(Union union in this)
			{
				if(mm!="")
					mm=mm+"\n";
				mm=mm+union.GetFullSQL();
			}
			return mm;
		}
	}

}
