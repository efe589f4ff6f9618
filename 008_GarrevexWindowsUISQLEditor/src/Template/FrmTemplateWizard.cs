/*
 * Shows a dialog that builds one label and one input control per variable of a template SQL
 * statement, checks the entries when OK closes it, and substitutes them into the statement.
 * Callers set TplSQL, DSN_TYPE and optionally Parameters before showing the form, because the Load
 * handler reads them to build controls and fill defaults. Controls in tPanel1 are added in
 * label/input pairs, so CheckInput, GetSQL and GetControlByVar find the input for variable i at
 * index 2*i+1. List variables whose type starts with "List:Class@" are filled by reflection, and
 * editing a variable they depend on refills them through control Tags and change handlers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garrevex.Windows.UI.SQLEditor.Template
{
	/// <summary>
	/// Summary description for FrmTemplateWizard.
	/// </summary>
	public class FrmTemplateWizard : System.Windows.Forms.Form
	{
		private Garrevex.Windows.UI.TPanel tPanel1;
		private Garrevex.Windows.UI.FlatButton btnOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Caller-supplied values keyed by name. A variable name found here overrides that
		/// variable's default at load, and ApplicationSet parameters of list classes are looked up
		/// here, with null passed when the key is absent.
		/// </summary>
		public System.Collections.Hashtable Parameters = new Hashtable();
		public FrmTemplateWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmTemplateWizard));
			this.tPanel1 = new Garrevex.Windows.UI.TPanel();
			this.btnOK = new Garrevex.Windows.UI.FlatButton();
			this.SuspendLayout();
			// 
			// tPanel1
			// 
			this.tPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tPanel1.AutoScroll = true;
			this.tPanel1.BorderColor = System.Drawing.Color.Gray;
			this.tPanel1.Location = new System.Drawing.Point(0, 0);
			this.tPanel1.Name = "tPanel1";
			this.tPanel1.Size = new System.Drawing.Size(384, 240);
			this.tPanel1.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnOK.BorderColor = System.Drawing.Color.Gray;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.Location = new System.Drawing.Point(144, 264);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FrmTemplateWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 301);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmTemplateWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FrmTemplateWizard";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmTemplateWizard_Closing);
			this.Load += new System.EventHandler(this.FrmTemplateWizard_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private TplReader.TemplateSQL _tplSQL;

		public TplReader.TemplateSQL TplSQL
		{
			get{
				return _tplSQL;
			}
			set{
				_tplSQL = value;
			}
		}
		private Garrevex.Common.TDSN_TYPE _dsnType;

		public Garrevex.Common.TDSN_TYPE DSN_TYPE
		{
			get{
				return _dsnType;
			}
			set{
				_dsnType = value;
			}
		}
		/// <summary>
		/// Walks the variables in order and stops at the first bad entry, showing a message and
		/// focusing that control. A Mandatory text input must be non-blank. A non-blank text input
		/// that is not Forbidden is then checked as a full identification, an identification or an
		/// integer, using the naming rules of the DSN type. Lists are only checked for Mandatory,
		/// and checkboxes are not checked.
		/// </summary>
		private bool CheckInput()
		{
			for(int i = 0; i < _tplSQL.Variables.Count; i ++)
			{
				TplReader.TemplateVariable var = (TplReader.TemplateVariable)_tplSQL.Variables[i];
				if(var.DataType == TplReader.VarDataType.VarInteger|| var.DataType == TplReader.VarDataType.VarString|| var.DataType == TplReader.VarDataType.Identification|| var.DataType == TplReader.VarDataType.FullIdentification|| var.DataType == TplReader.VarDataType.FileName|| var.DataType == TplReader.VarDataType.Folder|| var.DataType == TplReader.VarDataType.Password)
				{
					TextBox tbx = (TextBox)this.tPanel1.Controls[2 * i + 1];
					if(tbx.Text.Trim() == "" && var.InputOptionX == TplReader.InputOption.Mandatory)
					{
						MessageBox.Show("Please input.It is Mandatory", Garrevex.Common.Resource.MessageboxTitle.Title.Information);
						tbx.Focus();
						return false;
					}
					if(tbx.Text.Trim() != "" && var.InputOptionX != TplReader.InputOption.Forbidden)
					{
						if(var.DataType == TplReader.VarDataType.FullIdentification)
						{
							Garrevex.Data.DDL.NameConvention conv = new Garrevex.Data.DDL.NameConvention(this._dsnType);
							if(!conv.IsValidFullIdentification(tbx.Text.Trim()))
							{
								MessageBox.Show("Please input. It is not a valid Full Identification", Garrevex.Common.Resource.MessageboxTitle.Title.Information);
								tbx.Focus();
								return false;
							}
						}
						else if(var.DataType == TplReader.VarDataType.Identification)
						{
							Garrevex.Data.DDL.NameConvention conv = new Garrevex.Data.DDL.NameConvention(this._dsnType);
							if(!conv.IsValid(tbx.Text.Trim()))
							{
								MessageBox.Show("Please input. It is not a valid Identification", Garrevex.Common.Resource.MessageboxTitle.Title.Information);
								tbx.Focus();
								return false;
							}
						}
						else if(var.DataType == TplReader.VarDataType.VarInteger)
						{
							try
							{
								// Only whether the parse succeeds matters. The value is discarded,
								// and a failure of any kind lands in the catch.
								int.Parse(tbx.Text.Trim());
							}
							catch
							{
								MessageBox.Show("Please input. It is not a valid integer", Garrevex.Common.Resource.MessageboxTitle.Title.Information);
								tbx.Focus();
								return false;
							}
						}
					}

				}
				else if(var.DataType == TplReader.VarDataType.List)
				{
					ComboBox comBox = (ComboBox)this.tPanel1.Controls[2 * i + 1];
					if(comBox.Text.Trim() == "" && var.InputOptionX == TplReader.InputOption.Mandatory)
					{
						MessageBox.Show("Please input.It is Mandatory");
						comBox.Focus();
						return false;
					}
				}



			}
			return true;
		}
		/// <summary>
		/// Replaces each "[Name]" placeholder in the trimmed statement with the matching input, and
		/// a blank input leaves its placeholder in place. A list substitutes the ListOfValues value
		/// for the chosen key, or the typed text when that text is no key. A checkbox substitutes
		/// its "True" or "False" entry.
		/// </summary>
		public string GetSQL(out int ibegin, out int iend)
		{
			string strSQL = this._tplSQL.Statement.Trim();
			for(int i = 0; i < _tplSQL.Variables.Count; i ++)
			{
				TplReader.TemplateVariable var = (TplReader.TemplateVariable)_tplSQL.Variables[i];
				if(var.DataType == TplReader.VarDataType.VarInteger|| var.DataType == TplReader.VarDataType.VarString|| var.DataType == TplReader.VarDataType.Identification|| var.DataType == TplReader.VarDataType.FullIdentification|| var.DataType == TplReader.VarDataType.FileName || var.DataType == TplReader.VarDataType.Folder|| var.DataType == TplReader.VarDataType.Password)
				{
					TextBox tbx = (TextBox)this.tPanel1.Controls[2 * i + 1];
					if(tbx.Text.Trim() != "")
					{
						strSQL = strSQL.Replace("[" + var.Name + "]", tbx.Text.Trim());
					}
				}
				else if(var.DataType == TplReader.VarDataType.List)
				{
					ComboBox comBox = (ComboBox)this.tPanel1.Controls[2 * i + 1];
					if(comBox.Text.Trim() != "" && comBox.Text.Trim()!= "")
					{
						if(var.ListOfValues != null && var.ListOfValues.ContainsKey(comBox.Text.Trim()))
						{
							strSQL = strSQL.Replace("[" + var.Name + "]", var.ListOfValues[comBox.Text.Trim()].ToString());
						}
						else 
						{
							strSQL = strSQL.Replace("[" + var.Name + "]", comBox.Text.Trim());
						}
					}
				}
				else if(var.DataType == TplReader.VarDataType.VarBool)
				{
					CheckBox chkBox = (CheckBox)this.tPanel1.Controls[2 * i + 1];
					if(chkBox.Checked && var.ListOfValues.Contains("True"))
					{
						strSQL = strSQL.Replace("[" + var.Name + "]", var.ListOfValues["True"].ToString());
					}
					if(!chkBox.Checked && var.ListOfValues.Contains("False"))
					{
						strSQL = strSQL.Replace("[" + var.Name + "]", var.ListOfValues["False"].ToString());
					}
				}

			}
			strSQL = strSQL.Trim();
			// ibegin is the position of %Begin%, and iend is found after %Begin% is removed, so
			// both are offsets in the marker-free text. For "A%Begin%B%End%C", ibegin is 1, the
			// text becomes "AB%End%C", iend is 2 and the result is "ABC". When there is no
			// %Begin%, iend stays -1 and %End% is left in the text.
			ibegin = strSQL.IndexOf("%Begin%");
			iend = -1;
			if(ibegin >= 0)
			{
				strSQL = strSQL.Replace("%Begin%", "");
				iend = strSQL.IndexOf("%End%");
				if(iend >= 0)
				{
					strSQL = strSQL.Replace("%End%", "");
				}
			}
			return strSQL.Trim();
		}
		/// <summary>
		/// Set by OK so that the Closing handler validates only closes that come from OK. Closing
		/// the form by other means skips CheckInput.
		/// </summary>
		private bool okClicked = false;
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.okClicked = true;
			this.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Returns the current value of the named variable's control, or "" when no variable has
		/// that name. hostVar is the list variable that depends on it.
		/// </summary>
		private object GetVariableValue(string varName, string hostVar)
		{
			TplReader.TemplateVariable var = GetVarByName(varName);
			if(var.Name != "")
			{
				return GetVariableValue(var, hostVar);
			}
			return "";
		}
		/// <summary>
		/// A variable that is not found is reported by a fresh variable whose Name is "", and
		/// callers test for that instead of null.
		/// </summary>
		private TplReader.TemplateVariable GetVarByName(string varName)
		{
			foreach(TplReader.TemplateVariable v in this._tplSQL.Variables)
			{
				if(v.Name == varName)
				{
					return v;
				}
			}
			TplReader.TemplateVariable empty = new TplReader.TemplateVariable();
			empty.Name = "";
			return empty;
		}
		/// <summary>
		/// Maps a variable to its input control by its position in Variables, using the 2*i+1
		/// pairing. Types without an input control give null.
		/// </summary>
		private Control GetControlByVar(TplReader.TemplateVariable var)
		{
			int i = _tplSQL.Variables.IndexOf(var);
			if(var.DataType == TplReader.VarDataType.VarInteger|| var.DataType == TplReader.VarDataType.VarString|| var.DataType == TplReader.VarDataType.Identification|| var.DataType == TplReader.VarDataType.FullIdentification|| var.DataType == TplReader.VarDataType.FileName || var.DataType == TplReader.VarDataType.Folder|| var.DataType == TplReader.VarDataType.Password)
			{
				TextBox tbx = (TextBox)this.tPanel1.Controls[2 * i + 1];
				return tbx;
			}
			else if(var.DataType == TplReader.VarDataType.List)
			{
				ComboBox cbx = (ComboBox)this.tPanel1.Controls[2 * i + 1];
				return cbx;

			}
			else if(var.DataType == TplReader.VarDataType.VarBool)
			{
				CheckBox chx = (CheckBox)this.tPanel1.Controls[2 * i + 1];
				return chx;

			}
			return null;
		}
		/// <summary>
		/// While formLoading is true, this also records the dependency. hostVar is appended to the
		/// control's Tag as a comma-wrapped list, for example ",Tables," and then
		/// ",Tables,Columns,", skipping names already present, and a change handler is attached.
		/// Text and list controls return their Text, checkboxes return a boxed bool, and anything
		/// else returns "".
		/// </summary>
		private object GetVariableValue(TplReader.TemplateVariable var, string hostVar)
		{
			Control crtl = GetControlByVar(var);
			if(crtl != null && this.formLoading)
			{
				if(crtl.Tag == null)
				{
					crtl.Tag = "," + hostVar + ",";
				}
				else if(crtl.Tag.ToString().IndexOf("," + hostVar + ",")<0)
				{
					crtl.Tag += hostVar + ",";
				}
			}
			if(crtl != null && (crtl is TextBox || crtl is ComboBox))
			{
				if(this.formLoading)
				{
					crtl.TextChanged += new EventHandler(c_TextChanged);
				}
				return crtl.Text;
			}
			else if(crtl is CheckBox)
			{
				CheckBox chx = (CheckBox)crtl;
				if(this.formLoading)
				{
					chx.CheckedChanged += new EventHandler(c_TextChanged);
				}
				return chx.Checked;
				
			}
			return "";
		}
		private void SeChangeEvent()
		{
			foreach(object o in _tplSQL.Variables)
			{
				TplReader.TemplateVariable var = (TplReader.TemplateVariable)o;
			}
		}
		/// <summary>
		/// Builds the items of a "List:Class@ClassName" variable by reflection, using the class
		/// description the reader returns for this template's catalog and name. Each parameter
		/// comes from Parameters (ApplicationSet, null when missing), from another variable's
		/// current value (Variable), or from its literal Value.
		/// </summary>
		private object InvokeMethod(TplReader.TemplateVariable var, TplReader reader)
		{
			string classname = var.FullDataType.Substring("List:Class@".Length);
			System.Type tp = reader.GetClassInfo(_tplSQL.Catalog, _tplSQL.Name, classname);
			string constructorName = reader.GetConstructorName(_tplSQL.Catalog, _tplSQL.Name, classname);
			ArrayList paremlst = reader.GetMethodParameters(_tplSQL.Catalog, _tplSQL.Name, classname, constructorName);
			ArrayList parameters = new ArrayList(paremlst.Count);
			foreach(TplReader.Parameter p in paremlst)
			{
				if(p.From == TplReader.ParameterFrom.ApplicationSet)
				{
					if(this.Parameters.ContainsKey(p.Name))
					{
						parameters.Add(this.Parameters[p.Name]);
					}
					else
					{
						parameters.Add(null);
					}
				}
				else if(p.From == TplReader.ParameterFrom.Variable)
				{
					parameters.Add(GetVariableValue(p.Name, var.Name));
				}
				else
				{
					parameters.Add(p.Value);
				}
			}
			System.Reflection.ConstructorInfo[] cis = tp.GetConstructors(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance);
			
			object object1 = null;
			if(cis == null || cis.Length == 0)
				return null;
			// A constructor qualifies when its parameter count matches and each declared type's
			// full name equals the runtime type of the supplied value. The loop does not stop at a
			// match, so the last qualifying constructor is the one invoked, and with none null is
			// returned.
			for(int i = 0; i < cis.Length; i ++)
			{	
				System.Reflection.ConstructorInfo constructor = cis[i];
				System.Reflection.ParameterInfo[] pinfos = constructor.GetParameters();
				if(pinfos.Length == paremlst.Count)
				{
					bool ok = true;
					for(int j = 0; j < pinfos.Length; j ++)
					{
						if(pinfos[j].ParameterType.FullName != parameters[j].GetType().FullName)
						{
							ok = false;
							break;
						}
					}
					if(ok)
					{
						object1 = constructor.Invoke(parameters.ToArray());
					}
				}
			}
			if(object1 == null)
				return null;
			// Properties named by the reader are set after construction, with values resolved the
			// same way. Names the type lacks are skipped, and an ApplicationSet property missing
			// from Parameters keeps its literal Value.
			ArrayList plist = reader.GetProperties(_tplSQL.Catalog, _tplSQL.Name, classname);
			foreach(TplReader.Parameter p in plist)
			{
				System.Reflection.PropertyInfo pif = tp.GetProperty(p.Name);
				if(pif != null)
				{
					object val = p.Value;
					if(p.From == TplReader.ParameterFrom.ApplicationSet)
					{
						if(this.Parameters.ContainsKey(p.Name))
						{
							val = this.Parameters[p.Name];
						}
					}
					else if(p.From == TplReader.ParameterFrom.Variable)
					{
						val = GetVariableValue(p.Name, var.Name);
					}
					pif.SetValue(object1, val, null);
				}
			}
			// The method to call is looked up under the constructor's name and invoked with its
			// own resolved parameters. An exception from the call gives null.
			string methodName = reader.GetMethodName(_tplSQL.Catalog, _tplSQL.Name, classname, constructorName);
			System.Reflection.MethodInfo mi = tp.GetMethod(methodName, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance);
			if(mi != null)
			{
				ArrayList paremlst1 = reader.GetMethodParameters(_tplSQL.Catalog, _tplSQL.Name, classname, methodName);
				ArrayList parameters1 = new ArrayList(paremlst1.Count);
				foreach(TplReader.Parameter p in paremlst1)
				{
					if(p.From == TplReader.ParameterFrom.ApplicationSet)
					{
						if(this.Parameters.ContainsKey(p.Name))
						{
							parameters1.Add(this.Parameters[p.Name]);
						}
						else
						{
							parameters1.Add(null);
						}
					}
					else if(p.From == TplReader.ParameterFrom.Variable)
					{
						parameters1.Add(GetVariableValue(p.Name, var.Name));
					}
					else
					{
						parameters1.Add(p.Value);
					}
				}
				try
				{
					object result = mi.Invoke(object1, parameters1.ToArray());
					return result;

				}
				catch(Exception)
				{
					return null;
				}
			}
			else
			{
				return null;
			}

		}
		/// <summary>
		/// True only while Load fills class-based lists, which is when GetVariableValue wires up
		/// dependencies. Outside that window, reading a value leaves Tags and handlers alone.
		/// </summary>
		private bool formLoading = false;

		private void FrmTemplateWizard_Load(object sender, System.EventArgs e)
		{
			int gap = 10;
			// The panel is unanchored while the form is resized below so that it does not stretch
			// with the form. It is re-anchored at the end.
			this.tPanel1.Anchor = AnchorStyles.None;
			this.tPanel1.Left = 1;
			this.tPanel1.Top = 1;
			this.tPanel1.Width = this.Width - 3;
			Graphics gg = this.CreateGraphics();
			float w = 0;
			foreach(TplReader.TemplateVariable var in this._tplSQL.Variables)
			{
				SizeF sf = gg.MeasureString(var.Label, this.Font);
				if(w < sf.Width)
				{
					w = sf.Width;
				}
			}
			// The widest label width sets the layout: inputs start at szw, and labels end 5 pixels
			// before it. For a widest label of 85 pixels, szw is 100 and inputs span 100 to 300.
			// With the 3-pixel margin left by the panel width set above, the form becomes
			// 100+200+25+3 = 328 wide.
			int x = (int)w;
			int labwidth = 200;
			int szw = x + 15;
			this.Width = szw + labwidth + 25 + this.Width - this.tPanel1.Width;
			this.btnOK.Left = (this.Width - this.btnOK.Width) / 2;
			foreach(TplReader.TemplateVariable var in this._tplSQL.Variables)
			{
				// A label is added for each variable, and for checkboxes it is hidden because they
				// carry their own text. The label keeps the label/input pairing of indexes.
				Label lab = new Label();
				this.tPanel1.Controls.Add(lab);
				lab.Text = var.Label;
				lab.AutoSize = true;
				lab.Left = szw - 5 - lab.Width;
				lab.Top = gap;
				if(var.DataType == TplReader.VarDataType.VarBool)
				{
					lab.Visible = false;
				}
				if(var.DataType == TplReader.VarDataType.VarInteger|| var.DataType == TplReader.VarDataType.VarString|| var.DataType == TplReader.VarDataType.Identification|| var.DataType == TplReader.VarDataType.FullIdentification|| var.DataType == TplReader.VarDataType.FileName|| var.DataType == TplReader.VarDataType.Folder|| var.DataType == TplReader.VarDataType.Password)
				{
					TextBox tbx = new TextBox();
					this.tPanel1.Controls.Add(tbx);
					tbx.Text = var.Default;
					tbx.Left = szw;
					tbx.Width = labwidth;
					tbx.Top = gap;
					if(var.DataType == TplReader.VarDataType.Password)
					{
						tbx.PasswordChar = '*';
					}
					else if(var.DataType == TplReader.VarDataType.FileName)
					{
						// Browse buttons go on the form, not the panel, so they do not shift the
						// panel's control indexes. The text box is narrowed by 20 to make room,
						// and the button's Tag points at the text box for the click handler.
						FlatButton btn = new FlatButton();
						btn.Text = "...";
						btn.Tag = tbx;
						btn.Width = 25;
						btn.Click +=new EventHandler(btnFileName_Click);
						btn.Top = tbx.Top;
						tbx.Width = tbx.Width - 20;
						btn.Left = tbx.Left + tbx.Width + 3;
						this.Controls.Add(btn);
						btn.BringToFront();
	
					}
					else if(var.DataType == TplReader.VarDataType.Folder)
					{
						FlatButton btn = new FlatButton();
						btn.Text = "...";
						btn.Tag = tbx;
						btn.Width = 25;
						btn.Click +=new EventHandler(btnFolder_Click);
						btn.Top = tbx.Top;
						tbx.Width = tbx.Width - 20;
						btn.Left = tbx.Left + tbx.Width + 3;
						this.Controls.Add(btn);
						btn.BringToFront();
					}
					gap += tbx.Height + 10;
					// A caller-supplied parameter with the variable's name overrides the template
					// default.
					if(this.Parameters.ContainsKey(var.Name))
					{
						tbx.Text = this.Parameters[var.Name].ToString();
					}
					if(var.InputOptionX == TplReader.InputOption.Forbidden)
					{
						tbx.Enabled = false;
					}
				}
				else if(var.DataType == TplReader.VarDataType.VarBool)
				{
					CheckBox chk = new CheckBox();
					this.tPanel1.Controls.Add(chk);
					chk.Text = var.Label;
					chk.Width = labwidth;
					chk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
					chk.Left = x;
					chk.Top = gap;
					gap += chk.Height + 10;
					if(var.Default == "True")
					{
						chk.Checked = true;
					}
					if(this.Parameters.ContainsKey(var.Name))
					{
						// The cast means a parameter given for a checkbox variable has to hold a
						// bool.
						chk.Checked = (bool)(this.Parameters[var.Name]);
					}
					if(var.InputOptionX == TplReader.InputOption.Forbidden)
					{
						chk.Enabled = false;
					}
				}
				else if(var.DataType == TplReader.VarDataType.List)
				{
					ComboBox comBox = new ComboBox();
					this.tPanel1.Controls.Add(comBox);
					comBox.Text = var.Default;
					comBox.Top = gap;
					comBox.Left = szw;
					comBox.Width = labwidth;
					gap += comBox.Height + 10;
					if(this.Parameters.ContainsKey(var.Name))
					{
						comBox.Text = this.Parameters[var.Name].ToString();
					}
					// Items show the keys, and the key whose value equals the default is selected,
					// so a default names a value, not a displayed key.
					if(var.ListOfValues != null)
					{
						foreach(DictionaryEntry entry in var.ListOfValues)
						{
							comBox.Items.Add(entry.Key);
							if(var.Default != "" && entry.Value.ToString() == var.Default)
							{
								comBox.SelectedItem = entry.Key;
							}
						}
					}
					if(var.InputOptionX == TplReader.InputOption.Forbidden)
					{
						comBox.Enabled = false;
					}
				}
			}
			// Class-based lists are filled only after all controls exist, because their parameters
			// can read other variables' controls. A failure is swallowed and leaves the list with
			// the items it already has.
			this.formLoading = true;
			foreach(TplReader.TemplateVariable var in this._tplSQL.Variables)
			{
				if(var.FullDataType.StartsWith("List:Class@"))
				{
					TplReader reader = new TplReader(_dsnType);
					try
					{
						object val = this.InvokeMethod(var, reader);
						ComboBox cbx = (ComboBox)GetControlByVar(var);
						if(val != null && val is ArrayList)
						{
							cbx.Items.AddRange(((ArrayList)val).ToArray());
						}
					}
					catch(Exception)
					{
					}
				}
			}
			this.formLoading = false;
			// Panel height follows the last control plus 10, and the form adds 70 for the OK
			// button and frame.
			this.tPanel1.Height = gap + 10;
			this.Height = this.tPanel1.Height + 70 ;
			this.tPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom ;
			this.tPanel1.Left = 1;
			this.tPanel1.Top = 1;
			this.tPanel1.Width = this.Width - 10;
			this.Text = "Wizard for " + this._tplSQL.Name + "@" + this._tplSQL.Catalog;
		}
		/// <summary>
		/// Refills a class-based list when a variable it depends on changes. Old items are cleared
		/// only when the call returns an ArrayList, otherwise they stay.
		/// </summary>
		private void SetListValues(string varName)
		{
			TplReader.TemplateVariable var = GetVarByName(varName);
			if(var.FullDataType.StartsWith("List:Class@"))
			{
				TplReader reader = new TplReader(_dsnType);
				ComboBox cbx = (ComboBox)GetControlByVar(var);
				try
				{
					object val = this.InvokeMethod(var, reader);
					if(val != null && val is ArrayList)
					{
						cbx.Items.Clear();
						cbx.Items.AddRange(((ArrayList)val).ToArray());
					}
				}
				catch(Exception)
				{
				}
			}
		}
		/// <summary>
		/// Validation runs here rather than in the click handler so that a failed check can cancel
		/// the close. okClicked is reset so that a later close by other means is not checked.
		/// </summary>
		private void FrmTemplateWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.okClicked)
			{
				if(!this.CheckInput())
				{
					this.okClicked = false;
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// The sender's Tag lists the dependent list variables recorded at load, and the empty
		/// pieces from the leading and trailing commas are skipped.
		/// </summary>
		private void c_TextChanged(object sender, System.EventArgs e)
		{
			Control crl = (Control)sender;
			string[] vars = crl.Tag.ToString().Split(',');
			foreach(string s in vars)
			{
				if(s!= null && s != "")
				{
					this.SetListValues(s);
				}
			}

		}

		/// <summary>
		/// The button's Tag, set at load, is the text box that receives the chosen path.
		/// </summary>
		private void btnFileName_Click(object sender, System.EventArgs e)
		{
			FlatButton btn = (FlatButton)sender;
			OpenFileDialog dlg = new OpenFileDialog();
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				((TextBox)btn.Tag).Text = dlg.FileName;
			}
		}
		private void btnFolder_Click(object sender, System.EventArgs e)
		{
			FlatButton btn = (FlatButton)sender;
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				((TextBox)btn.Tag).Text = dlg.SelectedPath;
			}
		}
	}
}
