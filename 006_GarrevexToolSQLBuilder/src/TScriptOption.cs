/*
 * Options for generated SQL: DISTINCT, a TOP count with an optional percent mode, the line width
 * and tolerance used by Common.BuildClause, the join syntax style, and whether UNION and ORDER BY
 * are allowed. Several setters depend on the current values of other fields: Percent needs a
 * non-zero TopCount and caps it at 100, Delta is checked against LenPerLine, and inner syntax
 * needs standard join syntax. For that reason, the order in which Clone and CopyFrom assign
 * properties matters.
 */
using System;
using System.ComponentModel;

namespace Garrevex.Tool.SQLBuilder
{
	/// <summary>
	/// Summary description for TScriptOption.
	/// </summary>
	[ToolboxItem(false)]
	public class TScriptOption : System.ComponentModel.Component
	{
		#region Options
		private bool _distinct = false;
		[DefaultValue(false)]
		public bool Distinct
		{
			get { return _distinct;  }
			set { _distinct = value; }
		}
		private int _topCount = 0;
		[DefaultValue(0)]
		public int TopCount
		{
			// Negative values become 0, and setting 0 also turns Percent off. While Percent is on,
			// anything above 100 is stored as 100; for example, TopCount=250 stores 100.
			get { return _topCount;  }
			set 
			{ 
				if ( value  <0)
					value = 0;
				if( _percent  && value >100 )
					_topCount = 100;
				else 
				{
					_topCount = value;
					if ( _topCount == 0)
						_percent = false;
				}
			}
		}
		private bool _percent = false;
		[DefaultValue(false)]
		public bool Percent
		{
			get { return _percent;  }
			// Turning Percent on is dropped while TopCount is 0. Otherwise, turning it on lowers a
			// count above 100 to 100.
			set 
			{ 
				if ( _topCount == 0)
					_percent = false;
				else
				{
					if ( value == true )
						_topCount = _topCount > 100 ? 100 : _topCount;
					_percent = value;
				}
			}
		}
		private int _lenPerLine = 60;
		[DefaultValue(60)]
		public int LenPerLine
		{
			get { return _lenPerLine;  }
			// Any width is accepted; if the current Delta is at or above the new width it becomes
			// width minus one. For example, Delta 7 with LenPerLine=5 gives Delta 4.
			set 
			{ 
				_lenPerLine = value;
				if (this._lenPerLine_Delta >= value)
					this._lenPerLine_Delta = value -1;
			}
		}
		private int _lenPerLine_Delta = 7;
		[DefaultValue(7)]
		public int LenPerLine_Delta
		{
			get { return _lenPerLine_Delta;  }
			// Negative values are ignored. A value at or above LenPerLine is stored one lower, so
			// with LenPerLine 60, setting 60 stores 59 and setting 7 stores 7.
			set 
			{
				if( value >= 0 )
				{
					if (value >= this._lenPerLine )
						this._lenPerLine_Delta = value -1;
					else
						this._lenPerLine_Delta = value;
				}
			}
		}
		#endregion Options

		#region Join clause Options
		//For join clause syntax
		private bool _isStandardJoinSyntax = true;
		[DefaultValue(true)]
		public bool IsStandardJoinSyntax
		{
			get { return _isStandardJoinSyntax;  }
			// Switching standard syntax off also clears inner syntax.
			set 
			{ 
				if ( !value )
					_isInnerSyntax = false;
				_isStandardJoinSyntax = value;
			}
		}
		private bool _isInnerSyntax = false;
		[DefaultValue(false)]
		public bool IsInnerSyntax
		{
			get { return _isInnerSyntax;  }
			set 
			{ 
				// Assignments are ignored unless standard join syntax is on.
				if (this._isStandardJoinSyntax)
					_isInnerSyntax = value;
			}
		}
		#endregion Join clause Options

		#region Union Option
		//For union all checked
		private bool _isAllowUnion = true;
		[DefaultValue(true)]
		public bool IsAllowUnion
		{
			get { return _isAllowUnion;  }
			set { _isAllowUnion = value; }
		}

		#endregion Union Option

		private bool _isAllowOrderBy = true;
		[DefaultValue(true)]
		public bool IsAllowOrderBy
		{
			get { return _isAllowOrderBy;  }
			set { _isAllowOrderBy = value; }
		}

		public override string ToString()
		{
			return "Hello";
		}

		#region IDisposable Support

		/// <summary>
		/// Disposes the designer container, if one exists, before the base Component cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Clone Function
		/// <summary>
		/// IsStandardJoinSyntax is copied before IsInnerSyntax, and LenPerLine before Delta, so the
		/// setters check against the copied values. Percent is assigned twice: the first assignment
		/// is dropped because the new object's TopCount is still 0. For example, with source
		/// TopCount 10 and Percent true, the first Percent stays false, TopCount becomes 10, and
		/// the second Percent becomes true.
		/// </summary>
		public TScriptOption Clone()
		{
			TScriptOption so=new TScriptOption();
			so.Distinct=this.Distinct;
			so.IsAllowOrderBy=this.IsAllowOrderBy;
			so.IsAllowUnion=this.IsAllowUnion;
			so.IsStandardJoinSyntax=this.IsStandardJoinSyntax;
			so.IsInnerSyntax=this.IsInnerSyntax;
			so.LenPerLine=this.LenPerLine;
			so.LenPerLine_Delta=this.LenPerLine_Delta;
			so.Percent=this.Percent;
			so.TopCount=this.TopCount;
			so.Percent=this.Percent;
			return so;
		}

		/// <summary>
		/// Uses the same assignment order as Clone, so the TopCount and Percent pair ends up
		/// matching the source.
		/// </summary>
		public void CopyFrom(TScriptOption another)
		{
			this.Distinct=another.Distinct;
			this.IsAllowOrderBy=another.IsAllowOrderBy;
			this.IsAllowUnion=another.IsAllowUnion;
			this.IsStandardJoinSyntax=another.IsStandardJoinSyntax;
			this.IsInnerSyntax=another.IsInnerSyntax;
			this.LenPerLine=another.LenPerLine;
			this.LenPerLine_Delta=another.LenPerLine_Delta;
			this.Percent=another.Percent;
			this.TopCount=another.TopCount;
			this.Percent=another.Percent;
		}

		#endregion Clone Function

		// Required designer variable.
		private System.ComponentModel.Container components = null;
	}
}
