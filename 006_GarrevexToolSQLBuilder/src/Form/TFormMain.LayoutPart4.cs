/*
 * Reads each remaining control's layout, text and images from the form's resources, nests panels,
 * wires event handlers, and finally resumes layout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using Garrevex.Data;
using Garrevex.Data.SQLBuilder;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;   
using Garrevex.Windows.UI.GroupBox;
using Garrevex.Windows.UI.Report;
using Garrevex.Windows.UI.TreeView;
using Garrevex.Global;
using Garrevex.Windows.UI.Grid;
using Interop.MSDASC;
using ADODB;

namespace Garrevex.Tool.SQLBuilder.Form
{
	internal partial class TFormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Ends by calling ResumeLayout and EndInit on the containers, so it belongs after their
		/// properties are set.
		/// </summary>
		private void InitializeComponentPart4()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TFormMain));
			this.btnDisplayUp.AccessibleName = resources.GetString("btnDisplayUp.AccessibleName");
			this.btnDisplayUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDisplayUp.Anchor")));
			this.btnDisplayUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDisplayUp.BackgroundImage")));
			this.btnDisplayUp.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.btnDisplayUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDisplayUp.Dock")));
			this.btnDisplayUp.Enabled = ((bool)(resources.GetObject("btnDisplayUp.Enabled")));
			this.btnDisplayUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDisplayUp.FlatStyle")));
			this.btnDisplayUp.Font = ((System.Drawing.Font)(resources.GetObject("btnDisplayUp.Font")));
			this.btnDisplayUp.Image = ((System.Drawing.Image)(resources.GetObject("btnDisplayUp.Image")));
			this.btnDisplayUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisplayUp.ImageAlign")));
			this.btnDisplayUp.ImageIndex = ((int)(resources.GetObject("btnDisplayUp.ImageIndex")));
			this.btnDisplayUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDisplayUp.ImeMode")));
			this.btnDisplayUp.Location = ((System.Drawing.Point)(resources.GetObject("btnDisplayUp.Location")));
			this.btnDisplayUp.Name = "btnDisplayUp";
			this.btnDisplayUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDisplayUp.RightToLeft")));
			this.btnDisplayUp.Size = ((System.Drawing.Size)(resources.GetObject("btnDisplayUp.Size")));
			this.btnDisplayUp.TabIndex = ((int)(resources.GetObject("btnDisplayUp.TabIndex")));
			this.btnDisplayUp.Text = resources.GetString("btnDisplayUp.Text");
			this.btnDisplayUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisplayUp.TextAlign")));
			this.btnDisplayUp.Visible = ((bool)(resources.GetObject("btnDisplayUp.Visible")));
			this.btnDisplayUp.Click += new System.EventHandler(this.btnDisplayUp_Click);
			// 
			// btnDisplayDown
			// 
			this.btnDisplayDown.AccessibleDescription = resources.GetString("btnDisplayDown.AccessibleDescription");
			this.btnDisplayDown.AccessibleName = resources.GetString("btnDisplayDown.AccessibleName");
			this.btnDisplayDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDisplayDown.Anchor")));
			this.btnDisplayDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDisplayDown.BackgroundImage")));
			this.btnDisplayDown.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.btnDisplayDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDisplayDown.Dock")));
			this.btnDisplayDown.Enabled = ((bool)(resources.GetObject("btnDisplayDown.Enabled")));
			this.btnDisplayDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDisplayDown.FlatStyle")));
			this.btnDisplayDown.Font = ((System.Drawing.Font)(resources.GetObject("btnDisplayDown.Font")));
			this.btnDisplayDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDisplayDown.Image")));
			this.btnDisplayDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisplayDown.ImageAlign")));
			this.btnDisplayDown.ImageIndex = ((int)(resources.GetObject("btnDisplayDown.ImageIndex")));
			this.btnDisplayDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDisplayDown.ImeMode")));
			this.btnDisplayDown.Location = ((System.Drawing.Point)(resources.GetObject("btnDisplayDown.Location")));
			this.btnDisplayDown.Name = "btnDisplayDown";
			this.btnDisplayDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDisplayDown.RightToLeft")));
			this.btnDisplayDown.Size = ((System.Drawing.Size)(resources.GetObject("btnDisplayDown.Size")));
			this.btnDisplayDown.TabIndex = ((int)(resources.GetObject("btnDisplayDown.TabIndex")));
			this.btnDisplayDown.Text = resources.GetString("btnDisplayDown.Text");
			this.btnDisplayDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisplayDown.TextAlign")));
			this.btnDisplayDown.Visible = ((bool)(resources.GetObject("btnDisplayDown.Visible")));
			this.btnDisplayDown.Click += new System.EventHandler(this.btnDisplayDown_Click);
			// 
			// btnValid
			// 
			this.btnValid.AccessibleDescription = resources.GetString("btnValid.AccessibleDescription");
			this.btnValid.AccessibleName = resources.GetString("btnValid.AccessibleName");
			this.btnValid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnValid.Anchor")));
			this.btnValid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnValid.BackgroundImage")));
			this.btnValid.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.btnValid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnValid.Dock")));
			this.btnValid.Enabled = ((bool)(resources.GetObject("btnValid.Enabled")));
			this.btnValid.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnValid.FlatStyle")));
			this.btnValid.Font = ((System.Drawing.Font)(resources.GetObject("btnValid.Font")));
			this.btnValid.Image = ((System.Drawing.Image)(resources.GetObject("btnValid.Image")));
			this.btnValid.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnValid.ImageAlign")));
			this.btnValid.ImageIndex = ((int)(resources.GetObject("btnValid.ImageIndex")));
			this.btnValid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnValid.ImeMode")));
			this.btnValid.Location = ((System.Drawing.Point)(resources.GetObject("btnValid.Location")));
			this.btnValid.Name = "btnValid";
			this.btnValid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnValid.RightToLeft")));
			this.btnValid.Size = ((System.Drawing.Size)(resources.GetObject("btnValid.Size")));
			this.btnValid.TabIndex = ((int)(resources.GetObject("btnValid.TabIndex")));
			this.btnValid.Text = resources.GetString("btnValid.Text");
			this.btnValid.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnValid.TextAlign")));
			this.btnValid.Visible = ((bool)(resources.GetObject("btnValid.Visible")));
			this.btnValid.Click += new System.EventHandler(this.btnValid_Click);
			// 
			// TabSQL
			// 
			this.TabSQL.AccessibleDescription = resources.GetString("TabSQL.AccessibleDescription");
			this.TabSQL.AccessibleName = resources.GetString("TabSQL.AccessibleName");
			this.TabSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TabSQL.Anchor")));
			this.TabSQL.AutoScroll = ((bool)(resources.GetObject("TabSQL.AutoScroll")));
			this.TabSQL.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TabSQL.AutoScrollMargin")));
			this.TabSQL.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TabSQL.AutoScrollMinSize")));
			this.TabSQL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TabSQL.BackgroundImage")));
			this.TabSQL.Controls.Add(this.flatSQL);
			this.TabSQL.Controls.Add(this.PSQLRight);
			this.TabSQL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TabSQL.Dock")));
			this.TabSQL.Enabled = ((bool)(resources.GetObject("TabSQL.Enabled")));
			this.TabSQL.Font = ((System.Drawing.Font)(resources.GetObject("TabSQL.Font")));
			this.TabSQL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TabSQL.ImeMode")));
			this.TabSQL.Location = ((System.Drawing.Point)(resources.GetObject("TabSQL.Location")));
			this.TabSQL.Name = "TabSQL";
			this.TabSQL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TabSQL.RightToLeft")));
			this.TabSQL.Selected = false;
			this.TabSQL.Size = ((System.Drawing.Size)(resources.GetObject("TabSQL.Size")));
			this.TabSQL.TabIndex = ((int)(resources.GetObject("TabSQL.TabIndex")));
			this.TabSQL.Text = resources.GetString("TabSQL.Text");
			this.TabSQL.Title = resources.GetString("TabSQL.Title");
			this.TabSQL.Visible = ((bool)(resources.GetObject("TabSQL.Visible")));
			// 
			// flatSQL
			// 
			this.flatSQL.AccessibleDescription = resources.GetString("flatSQL.AccessibleDescription");
			this.flatSQL.AccessibleName = resources.GetString("flatSQL.AccessibleName");
			this.flatSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatSQL.Anchor")));
			this.flatSQL.AutoScroll = ((bool)(resources.GetObject("flatSQL.AutoScroll")));
			this.flatSQL.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatSQL.AutoScrollMargin")));
			this.flatSQL.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatSQL.AutoScrollMinSize")));
			this.flatSQL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatSQL.BackgroundImage")));
			this.flatSQL.BorderBottom = false;
			this.flatSQL.BorderColor = System.Drawing.Color.Gray;
			this.flatSQL.BorderLeft = false;
			this.flatSQL.Controls.Add(this.MSQL);
			this.flatSQL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatSQL.Dock")));
			this.flatSQL.Enabled = ((bool)(resources.GetObject("flatSQL.Enabled")));
			this.flatSQL.Font = ((System.Drawing.Font)(resources.GetObject("flatSQL.Font")));
			this.flatSQL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatSQL.ImeMode")));
			this.flatSQL.Location = ((System.Drawing.Point)(resources.GetObject("flatSQL.Location")));
			this.flatSQL.Name = "flatSQL";
			this.flatSQL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatSQL.RightToLeft")));
			this.flatSQL.Size = ((System.Drawing.Size)(resources.GetObject("flatSQL.Size")));
			this.flatSQL.TabIndex = ((int)(resources.GetObject("flatSQL.TabIndex")));
			this.flatSQL.Text = resources.GetString("flatSQL.Text");
			this.flatSQL.Visible = ((bool)(resources.GetObject("flatSQL.Visible")));
			// 
			// MSQL
			// 
			this.MSQL.AccessibleDescription = resources.GetString("MSQL.AccessibleDescription");
			this.MSQL.AccessibleName = resources.GetString("MSQL.AccessibleName");
			this.MSQL.AllowDrop = true;
			this.MSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MSQL.Anchor")));
			this.MSQL.AutoScroll = ((bool)(resources.GetObject("MSQL.AutoScroll")));
			this.MSQL.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("MSQL.AutoScrollMargin")));
			this.MSQL.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("MSQL.AutoScrollMinSize")));
			this.MSQL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MSQL.BackgroundImage")));
			this.MSQL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MSQL.Dock")));
			this.MSQL.DSN_TYPE = "";
			this.MSQL.Enabled = ((bool)(resources.GetObject("MSQL.Enabled")));
			this.MSQL.Encoding = ((System.Text.Encoding)(resources.GetObject("MSQL.Encoding")));
			this.MSQL.Font = ((System.Drawing.Font)(resources.GetObject("MSQL.Font")));
			this.MSQL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MSQL.ImeMode")));
			this.MSQL.InfoPanel = null;
			this.MSQL.Location = ((System.Drawing.Point)(resources.GetObject("MSQL.Location")));
			this.MSQL.Name = "MSQL";
			this.MSQL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MSQL.RightToLeft")));
			this.MSQL.ShowInvalidLines = false;
			this.MSQL.ShowVRuler = true;
			this.MSQL.Size = ((System.Drawing.Size)(resources.GetObject("MSQL.Size")));
			this.MSQL.TabIndex = ((int)(resources.GetObject("MSQL.TabIndex")));
			this.MSQL.Tag = 1085;
			this.MSQL.Visible = ((bool)(resources.GetObject("MSQL.Visible")));
			this.MSQL.BeforePopupMenu += new Garrevex.Windows.UI.SQLEditor.BeforePopupMenuHandler(this.MSQL_BeforePopupMenu);
			// 
			// PSQLRight
			// 
			this.PSQLRight.AccessibleDescription = resources.GetString("PSQLRight.AccessibleDescription");
			this.PSQLRight.AccessibleName = resources.GetString("PSQLRight.AccessibleName");
			this.PSQLRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PSQLRight.Anchor")));
			this.PSQLRight.AutoScroll = ((bool)(resources.GetObject("PSQLRight.AutoScroll")));
			this.PSQLRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PSQLRight.AutoScrollMargin")));
			this.PSQLRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PSQLRight.AutoScrollMinSize")));
			this.PSQLRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PSQLRight.BackgroundImage")));
			this.PSQLRight.BorderBottom = false;
			this.PSQLRight.BorderColor = System.Drawing.Color.Gray;
			this.PSQLRight.BorderLeft = false;
			this.PSQLRight.BorderRight = false;
			this.PSQLRight.Controls.Add(this.btnRebuildSQL);
			this.PSQLRight.Controls.Add(this.btnSQLRefresh);
			this.PSQLRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PSQLRight.Dock")));
			this.PSQLRight.Enabled = ((bool)(resources.GetObject("PSQLRight.Enabled")));
			this.PSQLRight.Font = ((System.Drawing.Font)(resources.GetObject("PSQLRight.Font")));
			this.PSQLRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PSQLRight.ImeMode")));
			this.PSQLRight.Location = ((System.Drawing.Point)(resources.GetObject("PSQLRight.Location")));
			this.PSQLRight.Name = "PSQLRight";
			this.PSQLRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PSQLRight.RightToLeft")));
			this.PSQLRight.Size = ((System.Drawing.Size)(resources.GetObject("PSQLRight.Size")));
			this.PSQLRight.TabIndex = ((int)(resources.GetObject("PSQLRight.TabIndex")));
			this.PSQLRight.Text = resources.GetString("PSQLRight.Text");
			this.PSQLRight.Visible = ((bool)(resources.GetObject("PSQLRight.Visible")));
			// 
			// btnRebuildSQL
			// 
			this.btnRebuildSQL.AccessibleDescription = resources.GetString("btnRebuildSQL.AccessibleDescription");
			this.btnRebuildSQL.AccessibleName = resources.GetString("btnRebuildSQL.AccessibleName");
			this.btnRebuildSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRebuildSQL.Anchor")));
			this.btnRebuildSQL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRebuildSQL.BackgroundImage")));
			this.btnRebuildSQL.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.btnRebuildSQL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRebuildSQL.Dock")));
			this.btnRebuildSQL.Enabled = ((bool)(resources.GetObject("btnRebuildSQL.Enabled")));
			this.btnRebuildSQL.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRebuildSQL.FlatStyle")));
			this.btnRebuildSQL.Font = ((System.Drawing.Font)(resources.GetObject("btnRebuildSQL.Font")));
			this.btnRebuildSQL.Image = ((System.Drawing.Image)(resources.GetObject("btnRebuildSQL.Image")));
			this.btnRebuildSQL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRebuildSQL.ImageAlign")));
			this.btnRebuildSQL.ImageIndex = ((int)(resources.GetObject("btnRebuildSQL.ImageIndex")));
			this.btnRebuildSQL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRebuildSQL.ImeMode")));
			this.btnRebuildSQL.Location = ((System.Drawing.Point)(resources.GetObject("btnRebuildSQL.Location")));
			this.btnRebuildSQL.Name = "btnRebuildSQL";
			this.btnRebuildSQL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRebuildSQL.RightToLeft")));
			this.btnRebuildSQL.Size = ((System.Drawing.Size)(resources.GetObject("btnRebuildSQL.Size")));
			this.btnRebuildSQL.TabIndex = ((int)(resources.GetObject("btnRebuildSQL.TabIndex")));
			this.btnRebuildSQL.Text = resources.GetString("btnRebuildSQL.Text");
			this.btnRebuildSQL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRebuildSQL.TextAlign")));
			this.btnRebuildSQL.Visible = ((bool)(resources.GetObject("btnRebuildSQL.Visible")));
			this.btnRebuildSQL.Click += new System.EventHandler(this.btnRebuildSQL_Click);
			// 
			// btnSQLRefresh
			// 
			this.btnSQLRefresh.AccessibleDescription = resources.GetString("btnSQLRefresh.AccessibleDescription");
			this.btnSQLRefresh.AccessibleName = resources.GetString("btnSQLRefresh.AccessibleName");
			this.btnSQLRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSQLRefresh.Anchor")));
			this.btnSQLRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSQLRefresh.BackgroundImage")));
			this.btnSQLRefresh.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.btnSQLRefresh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSQLRefresh.Dock")));
			this.btnSQLRefresh.Enabled = ((bool)(resources.GetObject("btnSQLRefresh.Enabled")));
			this.btnSQLRefresh.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSQLRefresh.FlatStyle")));
			this.btnSQLRefresh.Font = ((System.Drawing.Font)(resources.GetObject("btnSQLRefresh.Font")));
			this.btnSQLRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnSQLRefresh.Image")));
			this.btnSQLRefresh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSQLRefresh.ImageAlign")));
			this.btnSQLRefresh.ImageIndex = ((int)(resources.GetObject("btnSQLRefresh.ImageIndex")));
			this.btnSQLRefresh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSQLRefresh.ImeMode")));
			this.btnSQLRefresh.Location = ((System.Drawing.Point)(resources.GetObject("btnSQLRefresh.Location")));
			this.btnSQLRefresh.Name = "btnSQLRefresh";
			this.btnSQLRefresh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSQLRefresh.RightToLeft")));
			this.btnSQLRefresh.Size = ((System.Drawing.Size)(resources.GetObject("btnSQLRefresh.Size")));
			this.btnSQLRefresh.TabIndex = ((int)(resources.GetObject("btnSQLRefresh.TabIndex")));
			this.btnSQLRefresh.Text = resources.GetString("btnSQLRefresh.Text");
			this.btnSQLRefresh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSQLRefresh.TextAlign")));
			this.btnSQLRefresh.Visible = ((bool)(resources.GetObject("btnSQLRefresh.Visible")));
			this.btnSQLRefresh.Click += new System.EventHandler(this.btnSQLRefresh_Click);
			// 
			// TabResult
			// 
			this.TabResult.AccessibleDescription = resources.GetString("TabResult.AccessibleDescription");
			this.TabResult.AccessibleName = resources.GetString("TabResult.AccessibleName");
			this.TabResult.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TabResult.Anchor")));
			this.TabResult.AutoScroll = ((bool)(resources.GetObject("TabResult.AutoScroll")));
			this.TabResult.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TabResult.AutoScrollMargin")));
			this.TabResult.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TabResult.AutoScrollMinSize")));
			this.TabResult.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TabResult.BackgroundImage")));
			this.TabResult.Controls.Add(this.flatResult);
			this.TabResult.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TabResult.Dock")));
			this.TabResult.Enabled = ((bool)(resources.GetObject("TabResult.Enabled")));
			this.TabResult.Font = ((System.Drawing.Font)(resources.GetObject("TabResult.Font")));
			this.TabResult.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TabResult.ImeMode")));
			this.TabResult.Location = ((System.Drawing.Point)(resources.GetObject("TabResult.Location")));
			this.TabResult.Name = "TabResult";
			this.TabResult.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TabResult.RightToLeft")));
			this.TabResult.Selected = false;
			this.TabResult.Size = ((System.Drawing.Size)(resources.GetObject("TabResult.Size")));
			this.TabResult.TabIndex = ((int)(resources.GetObject("TabResult.TabIndex")));
			this.TabResult.Text = resources.GetString("TabResult.Text");
			this.TabResult.Title = resources.GetString("TabResult.Title");
			this.TabResult.Visible = ((bool)(resources.GetObject("TabResult.Visible")));
			// 
			// flatResult
			// 
			this.flatResult.AccessibleDescription = resources.GetString("flatResult.AccessibleDescription");
			this.flatResult.AccessibleName = resources.GetString("flatResult.AccessibleName");
			this.flatResult.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatResult.Anchor")));
			this.flatResult.AutoScroll = ((bool)(resources.GetObject("flatResult.AutoScroll")));
			this.flatResult.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatResult.AutoScrollMargin")));
			this.flatResult.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatResult.AutoScrollMinSize")));
			this.flatResult.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatResult.BackgroundImage")));
			this.flatResult.BorderBottom = false;
			this.flatResult.BorderColor = System.Drawing.Color.Gray;
			this.flatResult.BorderLeft = false;
			this.flatResult.Controls.Add(this.DGResult);
			this.flatResult.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatResult.Dock")));
			this.flatResult.Enabled = ((bool)(resources.GetObject("flatResult.Enabled")));
			this.flatResult.Font = ((System.Drawing.Font)(resources.GetObject("flatResult.Font")));
			this.flatResult.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatResult.ImeMode")));
			this.flatResult.Location = ((System.Drawing.Point)(resources.GetObject("flatResult.Location")));
			this.flatResult.Name = "flatResult";
			this.flatResult.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatResult.RightToLeft")));
			this.flatResult.Size = ((System.Drawing.Size)(resources.GetObject("flatResult.Size")));
			this.flatResult.TabIndex = ((int)(resources.GetObject("flatResult.TabIndex")));
			this.flatResult.Text = resources.GetString("flatResult.Text");
			this.flatResult.Visible = ((bool)(resources.GetObject("flatResult.Visible")));
			// 
			// DGResult
			// 
			this.DGResult.AccessibleDescription = resources.GetString("DGResult.AccessibleDescription");
			this.DGResult.AccessibleName = resources.GetString("DGResult.AccessibleName");
			this.DGResult.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DGResult.Anchor")));
			this.DGResult.AutoScroll = ((bool)(resources.GetObject("DGResult.AutoScroll")));
			this.DGResult.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("DGResult.AutoScrollMargin")));
			this.DGResult.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("DGResult.AutoScrollMinSize")));
			this.DGResult.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DGResult.BackgroundImage")));
			this.DGResult.Connection = null;
			this.DGResult.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DGResult.Dock")));
			this.DGResult.Enabled = ((bool)(resources.GetObject("DGResult.Enabled")));
			this.DGResult.Font = ((System.Drawing.Font)(resources.GetObject("DGResult.Font")));
			this.DGResult.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DGResult.ImeMode")));
			this.DGResult.Location = ((System.Drawing.Point)(resources.GetObject("DGResult.Location")));
			this.DGResult.Name = "DGResult";
			this.DGResult.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DGResult.RightToLeft")));
			this.DGResult.Size = ((System.Drawing.Size)(resources.GetObject("DGResult.Size")));
			this.DGResult.SQL = null;
			this.DGResult.TabIndex = ((int)(resources.GetObject("DGResult.TabIndex")));
			this.DGResult.Visible = ((bool)(resources.GetObject("DGResult.Visible")));
			this.DGResult.BeforeRefreshResult += new System.EventHandler(this.DGResult_BeforeRefreshResult);
			// 
			// PStatus1
			// 
			this.PStatus1.AccessibleDescription = resources.GetString("PStatus1.AccessibleDescription");
			this.PStatus1.AccessibleName = resources.GetString("PStatus1.AccessibleName");
			this.PStatus1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PStatus1.Anchor")));
			this.PStatus1.AutoScroll = ((bool)(resources.GetObject("PStatus1.AutoScroll")));
			this.PStatus1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PStatus1.AutoScrollMargin")));
			this.PStatus1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PStatus1.AutoScrollMinSize")));
			this.PStatus1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PStatus1.BackgroundImage")));
			this.PStatus1.BorderBottom = false;
			this.PStatus1.BorderColor = System.Drawing.Color.Gray;
			this.PStatus1.BorderLeft = false;
			this.PStatus1.Controls.Add(this.lblStatus2);
			this.PStatus1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PStatus1.Dock")));
			this.PStatus1.Enabled = ((bool)(resources.GetObject("PStatus1.Enabled")));
			this.PStatus1.Font = ((System.Drawing.Font)(resources.GetObject("PStatus1.Font")));
			this.PStatus1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PStatus1.ImeMode")));
			this.PStatus1.Location = ((System.Drawing.Point)(resources.GetObject("PStatus1.Location")));
			this.PStatus1.Name = "PStatus1";
			this.PStatus1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PStatus1.RightToLeft")));
			this.PStatus1.Size = ((System.Drawing.Size)(resources.GetObject("PStatus1.Size")));
			this.PStatus1.TabIndex = ((int)(resources.GetObject("PStatus1.TabIndex")));
			this.PStatus1.Text = resources.GetString("PStatus1.Text");
			this.PStatus1.Visible = ((bool)(resources.GetObject("PStatus1.Visible")));
			// 
			// lblStatus2
			// 
			this.lblStatus2.AccessibleDescription = resources.GetString("lblStatus2.AccessibleDescription");
			this.lblStatus2.AccessibleName = resources.GetString("lblStatus2.AccessibleName");
			this.lblStatus2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStatus2.Anchor")));
			this.lblStatus2.AutoSize = ((bool)(resources.GetObject("lblStatus2.AutoSize")));
			this.lblStatus2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStatus2.Dock")));
			this.lblStatus2.Enabled = ((bool)(resources.GetObject("lblStatus2.Enabled")));
			this.lblStatus2.Font = ((System.Drawing.Font)(resources.GetObject("lblStatus2.Font")));
			this.lblStatus2.Image = ((System.Drawing.Image)(resources.GetObject("lblStatus2.Image")));
			this.lblStatus2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStatus2.ImageAlign")));
			this.lblStatus2.ImageIndex = ((int)(resources.GetObject("lblStatus2.ImageIndex")));
			this.lblStatus2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStatus2.ImeMode")));
			this.lblStatus2.Location = ((System.Drawing.Point)(resources.GetObject("lblStatus2.Location")));
			this.lblStatus2.Name = "lblStatus2";
			this.lblStatus2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStatus2.RightToLeft")));
			this.lblStatus2.Size = ((System.Drawing.Size)(resources.GetObject("lblStatus2.Size")));
			this.lblStatus2.TabIndex = ((int)(resources.GetObject("lblStatus2.TabIndex")));
			this.lblStatus2.Text = resources.GetString("lblStatus2.Text");
			this.lblStatus2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStatus2.TextAlign")));
			this.lblStatus2.Visible = ((bool)(resources.GetObject("lblStatus2.Visible")));
			// 
			// spMiddle
			// 
			this.spMiddle.AccessibleDescription = resources.GetString("spMiddle.AccessibleDescription");
			this.spMiddle.AccessibleName = resources.GetString("spMiddle.AccessibleName");
			this.spMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("spMiddle.Anchor")));
			this.spMiddle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("spMiddle.BackgroundImage")));
			this.spMiddle.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.spMiddle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("spMiddle.Dock")));
			this.spMiddle.Enabled = ((bool)(resources.GetObject("spMiddle.Enabled")));
			this.spMiddle.Font = ((System.Drawing.Font)(resources.GetObject("spMiddle.Font")));
			this.spMiddle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("spMiddle.ImeMode")));
			this.spMiddle.Location = ((System.Drawing.Point)(resources.GetObject("spMiddle.Location")));
			this.spMiddle.MinExtra = ((int)(resources.GetObject("spMiddle.MinExtra")));
			this.spMiddle.MinSize = ((int)(resources.GetObject("spMiddle.MinSize")));
			this.spMiddle.Name = "spMiddle";
			this.spMiddle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("spMiddle.RightToLeft")));
			this.spMiddle.Size = ((System.Drawing.Size)(resources.GetObject("spMiddle.Size")));
			this.spMiddle.TabIndex = ((int)(resources.GetObject("spMiddle.TabIndex")));
			this.spMiddle.TabStop = false;
			this.spMiddle.Visible = ((bool)(resources.GetObject("spMiddle.Visible")));
			// 
			// TFormMain
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AllowDrop = true;
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.PTop);
			this.Controls.Add(this.spMiddle);
			this.Controls.Add(this.flatBottom);
			this.Controls.Add(this.MainMenu);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "TFormMain";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Resize += new System.EventHandler(this.TFormMain_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.PTop.ResumeLayout(false);
			this.tPAreaBack.ResumeLayout(false);
			this.tPArea.ResumeLayout(false);
			this.PObjectBottom.ResumeLayout(false);
			this.PObject.ResumeLayout(false);
			this.PObjectMiddle.ResumeLayout(false);
			this.PObjectTop.ResumeLayout(false);
			this.flatSearch.ResumeLayout(false);
			this.flatBottom.ResumeLayout(false);
			this.TabToolBox.ResumeLayout(false);
			this.TabGroup.ResumeLayout(false);
			this.PGroupMiddle.ResumeLayout(false);
			this.flatGroupColumn.ResumeLayout(false);
			this.PGroupLeft.ResumeLayout(false);
			this.flatGroupList.ResumeLayout(false);
			this.PGroupRight.ResumeLayout(false);
			this.TabOrder.ResumeLayout(false);
			this.POrderMiddle.ResumeLayout(false);
			this.flatOrderColumn.ResumeLayout(false);
			this.POrderRight.ResumeLayout(false);
			this.POrderLeft.ResumeLayout(false);
			this.flatOrderList.ResumeLayout(false);
			this.TabCondition.ResumeLayout(false);
			this.flatCondition.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ConditionList)).EndInit();
			this.PConditionRight.ResumeLayout(false);
			this.TabConditionGroup.ResumeLayout(false);
			this.flatConditionGroupLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ConditionGroupList)).EndInit();
			this.PConditionGroupRight.ResumeLayout(false);
			this.TabDisplayList.ResumeLayout(false);
			this.flatDisplayListLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DisplayList)).EndInit();
			this.PDisplayListRight.ResumeLayout(false);
			this.TabSQL.ResumeLayout(false);
			this.flatSQL.ResumeLayout(false);
			this.PSQLRight.ResumeLayout(false);
			this.TabResult.ResumeLayout(false);
			this.flatResult.ResumeLayout(false);
			this.PStatus1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
