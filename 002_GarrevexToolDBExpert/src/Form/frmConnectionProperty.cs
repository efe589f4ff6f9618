/*
 * A modal dialog with two checkboxes lets the user edit two three-way display settings held in a
 * WillShowObject. The caller assigns ShowWhichObjects before showing the form. Load turns each
 * setting into a checkbox's visibility and tick. Closing turns the boxes back into settings, and
 * the caller reads the result through the same property afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Garrevex.Data;

namespace Garrevex.Tool.DBExpert.Form
{
	internal class FrmConnectionProperty : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox chkSystem;
		private System.Windows.Forms.CheckBox chkDB;
		private Garrevex.Windows.UI.FlatButton flatButton1;
		private Garrevex.Windows.UI.FlatButton flatButton2;
		/// <summary>
		/// The form keeps this one field for its lifetime. The setter copies values into it instead
		/// of replacing it.
		/// </summary>
		private WillShowObject _showWhichObjects;
		private System.ComponentModel.Container components = null;

		public FrmConnectionProperty()
		{
			InitializeComponent();
			// Until ShowWhichObjects is assigned, Load shows whatever this DSN_OTHER-based default
			// holds.
			_showWhichObjects = new WillShowObject(Common.TDSN_TYPE.DSN_OTHER);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Most control properties come from the form's resources. The two buttons carry
		/// DialogResult OK and Cancel, so clicking either closes the dialog and raises Closing.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmConnectionProperty));
            this.chkSystem = new System.Windows.Forms.CheckBox();
            this.chkDB = new System.Windows.Forms.CheckBox();
            this.flatButton1 = new Garrevex.Windows.UI.FlatButton();
            this.flatButton2 = new Garrevex.Windows.UI.FlatButton();
            this.SuspendLayout();
            // 
            // chkSystem
            // 
            this.chkSystem.AccessibleDescription = resources.GetString("chkSystem.AccessibleDescription");
            this.chkSystem.AccessibleName = resources.GetString("chkSystem.AccessibleName");
            this.chkSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSystem.Anchor")));
            this.chkSystem.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSystem.Appearance")));
            this.chkSystem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSystem.BackgroundImage")));
            this.chkSystem.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSystem.CheckAlign")));
            this.chkSystem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSystem.Dock")));
            this.chkSystem.Enabled = ((bool)(resources.GetObject("chkSystem.Enabled")));
            this.chkSystem.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSystem.FlatStyle")));
            this.chkSystem.Font = ((System.Drawing.Font)(resources.GetObject("chkSystem.Font")));
            this.chkSystem.Image = ((System.Drawing.Image)(resources.GetObject("chkSystem.Image")));
            this.chkSystem.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSystem.ImageAlign")));
            this.chkSystem.ImageIndex = ((int)(resources.GetObject("chkSystem.ImageIndex")));
            this.chkSystem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSystem.ImeMode")));
            this.chkSystem.Location = ((System.Drawing.Point)(resources.GetObject("chkSystem.Location")));
            this.chkSystem.Name = "chkSystem";
            this.chkSystem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSystem.RightToLeft")));
            this.chkSystem.Size = ((System.Drawing.Size)(resources.GetObject("chkSystem.Size")));
            this.chkSystem.TabIndex = ((int)(resources.GetObject("chkSystem.TabIndex")));
            this.chkSystem.Text = resources.GetString("chkSystem.Text");
            this.chkSystem.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSystem.TextAlign")));
            this.chkSystem.Visible = ((bool)(resources.GetObject("chkSystem.Visible")));
            // 
            // chkDB
            // 
            this.chkDB.AccessibleDescription = resources.GetString("chkDB.AccessibleDescription");
            this.chkDB.AccessibleName = resources.GetString("chkDB.AccessibleName");
            this.chkDB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDB.Anchor")));
            this.chkDB.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDB.Appearance")));
            this.chkDB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDB.BackgroundImage")));
            this.chkDB.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDB.CheckAlign")));
            this.chkDB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDB.Dock")));
            this.chkDB.Enabled = ((bool)(resources.GetObject("chkDB.Enabled")));
            this.chkDB.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDB.FlatStyle")));
            this.chkDB.Font = ((System.Drawing.Font)(resources.GetObject("chkDB.Font")));
            this.chkDB.Image = ((System.Drawing.Image)(resources.GetObject("chkDB.Image")));
            this.chkDB.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDB.ImageAlign")));
            this.chkDB.ImageIndex = ((int)(resources.GetObject("chkDB.ImageIndex")));
            this.chkDB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDB.ImeMode")));
            this.chkDB.Location = ((System.Drawing.Point)(resources.GetObject("chkDB.Location")));
            this.chkDB.Name = "chkDB";
            this.chkDB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDB.RightToLeft")));
            this.chkDB.Size = ((System.Drawing.Size)(resources.GetObject("chkDB.Size")));
            this.chkDB.TabIndex = ((int)(resources.GetObject("chkDB.TabIndex")));
            this.chkDB.Text = resources.GetString("chkDB.Text");
            this.chkDB.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDB.TextAlign")));
            this.chkDB.Visible = ((bool)(resources.GetObject("chkDB.Visible")));
            // 
            // flatButton1
            // 
            this.flatButton1.AccessibleDescription = resources.GetString("flatButton1.AccessibleDescription");
            this.flatButton1.AccessibleName = resources.GetString("flatButton1.AccessibleName");
            this.flatButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatButton1.Anchor")));
            this.flatButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatButton1.BackgroundImage")));
            this.flatButton1.BorderColor = System.Drawing.Color.Gray;
            this.flatButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.flatButton1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatButton1.Dock")));
            this.flatButton1.Enabled = ((bool)(resources.GetObject("flatButton1.Enabled")));
            this.flatButton1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("flatButton1.FlatStyle")));
            this.flatButton1.Font = ((System.Drawing.Font)(resources.GetObject("flatButton1.Font")));
            this.flatButton1.Image = ((System.Drawing.Image)(resources.GetObject("flatButton1.Image")));
            this.flatButton1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton1.ImageAlign")));
            this.flatButton1.ImageIndex = ((int)(resources.GetObject("flatButton1.ImageIndex")));
            this.flatButton1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatButton1.ImeMode")));
            this.flatButton1.Location = ((System.Drawing.Point)(resources.GetObject("flatButton1.Location")));
            this.flatButton1.Name = "flatButton1";
            this.flatButton1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatButton1.RightToLeft")));
            this.flatButton1.Size = ((System.Drawing.Size)(resources.GetObject("flatButton1.Size")));
            this.flatButton1.TabIndex = ((int)(resources.GetObject("flatButton1.TabIndex")));
            this.flatButton1.Text = resources.GetString("flatButton1.Text");
            this.flatButton1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton1.TextAlign")));
            this.flatButton1.Visible = ((bool)(resources.GetObject("flatButton1.Visible")));
            // 
            // flatButton2
            // 
            this.flatButton2.AccessibleDescription = resources.GetString("flatButton2.AccessibleDescription");
            this.flatButton2.AccessibleName = resources.GetString("flatButton2.AccessibleName");
            this.flatButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatButton2.Anchor")));
            this.flatButton2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatButton2.BackgroundImage")));
            this.flatButton2.BorderColor = System.Drawing.Color.Gray;
            this.flatButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.flatButton2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatButton2.Dock")));
            this.flatButton2.Enabled = ((bool)(resources.GetObject("flatButton2.Enabled")));
            this.flatButton2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("flatButton2.FlatStyle")));
            this.flatButton2.Font = ((System.Drawing.Font)(resources.GetObject("flatButton2.Font")));
            this.flatButton2.Image = ((System.Drawing.Image)(resources.GetObject("flatButton2.Image")));
            this.flatButton2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton2.ImageAlign")));
            this.flatButton2.ImageIndex = ((int)(resources.GetObject("flatButton2.ImageIndex")));
            this.flatButton2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatButton2.ImeMode")));
            this.flatButton2.Location = ((System.Drawing.Point)(resources.GetObject("flatButton2.Location")));
            this.flatButton2.Name = "flatButton2";
            this.flatButton2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatButton2.RightToLeft")));
            this.flatButton2.Size = ((System.Drawing.Size)(resources.GetObject("flatButton2.Size")));
            this.flatButton2.TabIndex = ((int)(resources.GetObject("flatButton2.TabIndex")));
            this.flatButton2.Text = resources.GetString("flatButton2.Text");
            this.flatButton2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton2.TextAlign")));
            this.flatButton2.Visible = ((bool)(resources.GetObject("flatButton2.Visible")));
            // 
            // FrmConnectionProperty
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.flatButton1);
            this.Controls.Add(this.chkSystem);
            this.Controls.Add(this.chkDB);
            this.Controls.Add(this.flatButton2);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FrmConnectionProperty";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmConnectionProperty_Closing);
            this.Load += new System.EventHandler(this.FrmConnectionProperty_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// On close, each checkbox maps back to a three-way setting: hidden gives Disable,
		/// ticked gives True, unticked gives False. This runs for OK and Cancel alike, so
		/// Cancel does not undo edits.
		/// </summary>
		private void FrmConnectionProperty_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!this.chkDB.Visible)
				this._showWhichObjects.AllDBObject = EnumObjectListStyle.Disable;
			else if(this.chkDB.Checked) 
				this._showWhichObjects.AllDBObject = EnumObjectListStyle.True;
			else
				this._showWhichObjects.AllDBObject = EnumObjectListStyle.False;
			if(!this.chkSystem.Visible)
				this._showWhichObjects.SystemObject = EnumObjectListStyle.Disable;
			else if(this.chkSystem.Checked) 
				this._showWhichObjects.SystemObject = EnumObjectListStyle.True;
			else
				this._showWhichObjects.SystemObject = EnumObjectListStyle.False;
		}

		private void FrmConnectionProperty_Load(object sender, System.EventArgs e)
		{
			// Visibility is set before Checked so a Disable choice stays hidden and unticked;
			// Closing then writes Disable back unchanged.
			this.chkDB.Visible = !(this._showWhichObjects.AllDBObject == EnumObjectListStyle.Disable);
			this.chkDB.Checked = (this._showWhichObjects.AllDBObject == EnumObjectListStyle.True);
			this.chkSystem.Visible = !(this._showWhichObjects.SystemObject == EnumObjectListStyle.Disable);
			this.chkSystem.Checked = (this._showWhichObjects.SystemObject == EnumObjectListStyle.True);
		}

		public WillShowObject ShowWhichObjects
		{
			get{return this._showWhichObjects;}
			// Only the two settings are copied. Assign before the form loads, because Load reads
			// them once.
			set{
				this._showWhichObjects.AllDBObject = value.AllDBObject;
				this._showWhichObjects.SystemObject = value.SystemObject;
			}
		}
	}
}
