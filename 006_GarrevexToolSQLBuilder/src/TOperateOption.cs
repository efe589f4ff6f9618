/*
 * A component holding the switches that control what the SQL builder form allows and shows. They
 * cover executing SQL, editing results, clipboard copy, DDL retrieval, saving and parsing files,
 * read-only SQL text, and whether the menu, title and OK/Cancel buttons appear. Each switch is an
 * independent field with no cross-checks. Clone and CopyFrom both carry all ten values, and
 * TSQLDialog hands its instance to the form through SetOperateOption.
 */
using System.ComponentModel;

namespace Garrevex.Tool.SQLBuilder
{
	/// <summary>
	/// Summary description for TOperateOption.
	/// </summary>
	[ToolboxItem(false)]
	public class TOperateOption : System.ComponentModel.Component
	{
		/// <summary>
		/// Defaults: execution, clipboard copy, file parsing and read-only SQL start off, while
		/// results start read-only and the DDL, file-saving and all three view switches start on.
		/// </summary>
		private bool _isAllowExcuteSQL = false;

		private bool _rsReadOnly = true;
		public bool IsAllowExcuteSQL
		{
			get{return _isAllowExcuteSQL;}
			set{ _isAllowExcuteSQL = value;}
		}

		#region Is Allow To Modify Result Option
		public bool RsReadOnly
		{
			get { return _rsReadOnly;  }
			set { _rsReadOnly = value; }
		}
		#endregion Is Allow To Modify Result Option



		#region Copy To Clip Board Option
		private bool _isSaveToClipboard = false;
		public bool IsSaveToClipboard
		{
			get{ return _isSaveToClipboard;}
			set{ _isSaveToClipboard = value;}
		}

		#endregion Copy To Clip Board Option


		#region Get Field Options
		private bool _isAllowGetDDL = true;
		public bool IsAllowGetDDL
		{
			get { return _isAllowGetDDL;  }
			set { _isAllowGetDDL = value; }
		}

		private bool _isAllowSaveSQLToFile = true;
		public bool IsAllowSaveSQLToFile
		{
			get { return _isAllowSaveSQLToFile;  }
			set { _isAllowSaveSQLToFile = value; }
		}
		#endregion Get Field Options


		#region Edit SQL Options
		private bool _isSQLReadOnly = false;
		public bool IsSQLReadOnly
		{
			get { return _isSQLReadOnly;  }
			set { _isSQLReadOnly = value; }
		}

		private bool _isAllowParseFile = false;
		public bool IsAllowParseFile
		{
			get { return _isAllowParseFile;  }
			set { _isAllowParseFile = value; }
		}
		#endregion Edit SQL Options


		#region view option
		private bool _haveMainMenu=true;
		public bool HaveMainMenu
		{
			get
			{
				return _haveMainMenu;
			}
			set
			{
				_haveMainMenu=value;
			}
		}

		private bool _haveFormTitle=true;
		public bool HaveFormTitle
		{
			get
			{
				return _haveFormTitle;
			}
			set
			{
				_haveFormTitle=value;
			}
		}
		private bool _haveOkAndCancelButton=true;
		public bool HaveOkAndCancelButton
		{
			get
			{
				return _haveOkAndCancelButton;
			}
			set
			{
				_haveOkAndCancelButton=value;
			}
		}
		#endregion view option

		#region Clone function
		/// <summary>
		/// Produces a separate component with the same ten values, so later changes to either
		/// object do not affect the other.
		/// </summary>
		public TOperateOption Clone()
		{
			TOperateOption obj = new TOperateOption();
			obj.IsAllowExcuteSQL = this.IsAllowExcuteSQL;
			obj.IsAllowGetDDL    = this.IsAllowGetDDL;

			obj.IsAllowParseFile    = this.IsAllowParseFile;
			obj.IsAllowSaveSQLToFile= this.IsAllowSaveSQLToFile;
			obj.IsSaveToClipboard   = this.IsSaveToClipboard;
			obj.IsSQLReadOnly       = this.IsSQLReadOnly;
			obj.RsReadOnly          = this.RsReadOnly;

			obj.HaveMainMenu=this.HaveMainMenu;
			obj.HaveFormTitle=this.HaveFormTitle;
			obj.HaveOkAndCancelButton=this.HaveOkAndCancelButton;
			return obj;
		}

		/// <summary>
		/// Overwrites this instance in place, so every holder of this object sees the new values;
		/// another must be non-null because it is read directly.
		/// </summary>
		public void CopyFrom( TOperateOption another)
		{
			IsAllowExcuteSQL=another.IsAllowExcuteSQL;
			IsAllowGetDDL=another.IsAllowGetDDL;
			IsAllowParseFile=another.IsAllowParseFile;
			IsAllowSaveSQLToFile=another.IsAllowSaveSQLToFile;
			IsSaveToClipboard=another.IsSaveToClipboard;
			IsSQLReadOnly=another.IsSQLReadOnly;
			RsReadOnly=another.RsReadOnly;
			HaveMainMenu=another.HaveMainMenu;
			HaveFormTitle=another.HaveFormTitle;
			HaveOkAndCancelButton=another.HaveOkAndCancelButton;
		}

		#endregion
	}
}
