/*
 * Sets up the grouping and ordering tabs of the main form, taking each control's layout and text
 * from the form's resources and hooking up its event handlers.
 */
using System;
using Garrevex;
using Garrevex.Resource;
using Garrevex.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Common;
using Garrevex.Common.Security;
using Garrevex.Tool.SQLBuilder.Entity;
using Garrevex.Data.Entity.Field;

namespace Garrevex.Tool.SQLBuilder.Form
{
    internal partial class TFormMain : System.Windows.Forms.Form
    {
        #region 窗体设计器生成的代码
        /// <summary>
        /// GroupList, GroupColumn and OrderColumn share the same MouseDown, MouseMove, DoubleClick
        /// and KeyUp handlers, so a change to any of these handlers affects both tabs.
        /// </summary>
        private void InitializeComponentPart2()
        {
        	System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TFormMain));
        	this.TabGroup.AutoScroll = ((bool)(resources.GetObject("TabGroup.AutoScroll")));
        	this.TabGroup.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TabGroup.AutoScrollMargin")));
        	this.TabGroup.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TabGroup.AutoScrollMinSize")));
        	this.TabGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TabGroup.BackgroundImage")));
        	this.TabGroup.Controls.Add(this.PGroupMiddle);
        	this.TabGroup.Controls.Add(this.spGroup);
        	this.TabGroup.Controls.Add(this.PGroupLeft);
        	this.TabGroup.Controls.Add(this.PGroupRight);
        	this.TabGroup.Controls.Add(this.lineGroup);
        	this.TabGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TabGroup.Dock")));
        	this.TabGroup.Enabled = ((bool)(resources.GetObject("TabGroup.Enabled")));
        	this.TabGroup.Font = ((System.Drawing.Font)(resources.GetObject("TabGroup.Font")));
        	this.TabGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TabGroup.ImeMode")));
        	this.TabGroup.Location = ((System.Drawing.Point)(resources.GetObject("TabGroup.Location")));
        	this.TabGroup.Name = "TabGroup";
        	this.TabGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TabGroup.RightToLeft")));
        	this.TabGroup.Selected = false;
        	this.TabGroup.Size = ((System.Drawing.Size)(resources.GetObject("TabGroup.Size")));
        	this.TabGroup.TabIndex = ((int)(resources.GetObject("TabGroup.TabIndex")));
        	this.TabGroup.Text = resources.GetString("TabGroup.Text");
        	this.TabGroup.Title = resources.GetString("TabGroup.Title");
        	this.TabGroup.Visible = ((bool)(resources.GetObject("TabGroup.Visible")));
        	// 
        	// PGroupMiddle
        	// 
        	this.PGroupMiddle.AccessibleDescription = resources.GetString("PGroupMiddle.AccessibleDescription");
        	this.PGroupMiddle.AccessibleName = resources.GetString("PGroupMiddle.AccessibleName");
        	this.PGroupMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PGroupMiddle.Anchor")));
        	this.PGroupMiddle.AutoScroll = ((bool)(resources.GetObject("PGroupMiddle.AutoScroll")));
        	this.PGroupMiddle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PGroupMiddle.AutoScrollMargin")));
        	this.PGroupMiddle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PGroupMiddle.AutoScrollMinSize")));
        	this.PGroupMiddle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PGroupMiddle.BackgroundImage")));
        	this.PGroupMiddle.Controls.Add(this.flatGroupColumn);
        	this.PGroupMiddle.Controls.Add(this.lblGroupRight);
        	this.PGroupMiddle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PGroupMiddle.Dock")));
        	this.PGroupMiddle.Enabled = ((bool)(resources.GetObject("PGroupMiddle.Enabled")));
        	this.PGroupMiddle.Font = ((System.Drawing.Font)(resources.GetObject("PGroupMiddle.Font")));
        	this.PGroupMiddle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PGroupMiddle.ImeMode")));
        	this.PGroupMiddle.Location = ((System.Drawing.Point)(resources.GetObject("PGroupMiddle.Location")));
        	this.PGroupMiddle.Name = "PGroupMiddle";
        	this.PGroupMiddle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PGroupMiddle.RightToLeft")));
        	this.PGroupMiddle.Size = ((System.Drawing.Size)(resources.GetObject("PGroupMiddle.Size")));
        	this.PGroupMiddle.TabIndex = ((int)(resources.GetObject("PGroupMiddle.TabIndex")));
        	this.PGroupMiddle.Text = resources.GetString("PGroupMiddle.Text");
        	this.PGroupMiddle.Visible = ((bool)(resources.GetObject("PGroupMiddle.Visible")));
        	// 
        	// flatGroupColumn
        	// 
        	this.flatGroupColumn.AccessibleDescription = resources.GetString("flatGroupColumn.AccessibleDescription");
        	this.flatGroupColumn.AccessibleName = resources.GetString("flatGroupColumn.AccessibleName");
        	this.flatGroupColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatGroupColumn.Anchor")));
        	this.flatGroupColumn.AutoScroll = ((bool)(resources.GetObject("flatGroupColumn.AutoScroll")));
        	this.flatGroupColumn.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatGroupColumn.AutoScrollMargin")));
        	this.flatGroupColumn.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatGroupColumn.AutoScrollMinSize")));
        	this.flatGroupColumn.BackColor = System.Drawing.SystemColors.Window;
        	this.flatGroupColumn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatGroupColumn.BackgroundImage")));
        	this.flatGroupColumn.BorderBottom = false;
        	this.flatGroupColumn.BorderColor = System.Drawing.Color.Gray;
        	this.flatGroupColumn.Controls.Add(this.GroupColumn);
        	this.flatGroupColumn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatGroupColumn.Dock")));
        	this.flatGroupColumn.Enabled = ((bool)(resources.GetObject("flatGroupColumn.Enabled")));
        	this.flatGroupColumn.Font = ((System.Drawing.Font)(resources.GetObject("flatGroupColumn.Font")));
        	this.flatGroupColumn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatGroupColumn.ImeMode")));
        	this.flatGroupColumn.Location = ((System.Drawing.Point)(resources.GetObject("flatGroupColumn.Location")));
        	this.flatGroupColumn.Name = "flatGroupColumn";
        	this.flatGroupColumn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatGroupColumn.RightToLeft")));
        	this.flatGroupColumn.Size = ((System.Drawing.Size)(resources.GetObject("flatGroupColumn.Size")));
        	this.flatGroupColumn.TabIndex = ((int)(resources.GetObject("flatGroupColumn.TabIndex")));
        	this.flatGroupColumn.Text = resources.GetString("flatGroupColumn.Text");
        	this.flatGroupColumn.Visible = ((bool)(resources.GetObject("flatGroupColumn.Visible")));
        	// 
        	// GroupColumn
        	// 
        	this.GroupColumn.AccessibleDescription = resources.GetString("GroupColumn.AccessibleDescription");
        	this.GroupColumn.AccessibleName = resources.GetString("GroupColumn.AccessibleName");
        	this.GroupColumn.AllowDrop = true;
        	this.GroupColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GroupColumn.Anchor")));
        	this.GroupColumn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GroupColumn.BackgroundImage")));
        	this.GroupColumn.BorderStyle = System.Windows.Forms.BorderStyle.None;
        	this.GroupColumn.ColumnWidth = ((int)(resources.GetObject("GroupColumn.ColumnWidth")));
        	this.GroupColumn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("GroupColumn.Dock")));
        	this.GroupColumn.Enabled = ((bool)(resources.GetObject("GroupColumn.Enabled")));
        	this.GroupColumn.Font = ((System.Drawing.Font)(resources.GetObject("GroupColumn.Font")));
        	this.GroupColumn.HorizontalExtent = ((int)(resources.GetObject("GroupColumn.HorizontalExtent")));
        	this.GroupColumn.HorizontalScrollbar = ((bool)(resources.GetObject("GroupColumn.HorizontalScrollbar")));
        	this.GroupColumn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GroupColumn.ImeMode")));
        	this.GroupColumn.IntegralHeight = ((bool)(resources.GetObject("GroupColumn.IntegralHeight")));
        	this.GroupColumn.ItemHeight = ((int)(resources.GetObject("GroupColumn.ItemHeight")));
        	this.GroupColumn.Location = ((System.Drawing.Point)(resources.GetObject("GroupColumn.Location")));
        	this.GroupColumn.Name = "GroupColumn";
        	this.GroupColumn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("GroupColumn.RightToLeft")));
        	this.GroupColumn.ScrollAlwaysVisible = ((bool)(resources.GetObject("GroupColumn.ScrollAlwaysVisible")));
        	this.GroupColumn.Size = ((System.Drawing.Size)(resources.GetObject("GroupColumn.Size")));
        	this.GroupColumn.TabIndex = ((int)(resources.GetObject("GroupColumn.TabIndex")));
        	this.GroupColumn.Visible = ((bool)(resources.GetObject("GroupColumn.Visible")));
        	this.GroupColumn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OrderColumn_MouseDown);
        	this.GroupColumn.DoubleClick += new System.EventHandler(this.OrderList_DoubleClick);
        	this.GroupColumn.DragOver += new System.Windows.Forms.DragEventHandler(this.OrderColumn_DragOver);
        	this.GroupColumn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GroupList_KeyUp);
        	this.GroupColumn.DragDrop += new System.Windows.Forms.DragEventHandler(this.OrderColumn_DragDrop);
        	this.GroupColumn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OrderColumn_MouseUp);
        	this.GroupColumn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OrderColumn_MouseMove);
        	// 
        	// lblGroupRight
        	// 
        	this.lblGroupRight.AccessibleDescription = resources.GetString("lblGroupRight.AccessibleDescription");
        	this.lblGroupRight.AccessibleName = resources.GetString("lblGroupRight.AccessibleName");
        	this.lblGroupRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblGroupRight.Anchor")));
        	this.lblGroupRight.AutoSize = ((bool)(resources.GetObject("lblGroupRight.AutoSize")));
        	this.lblGroupRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblGroupRight.Dock")));
        	this.lblGroupRight.Enabled = ((bool)(resources.GetObject("lblGroupRight.Enabled")));
        	this.lblGroupRight.Font = ((System.Drawing.Font)(resources.GetObject("lblGroupRight.Font")));
        	this.lblGroupRight.Image = ((System.Drawing.Image)(resources.GetObject("lblGroupRight.Image")));
        	this.lblGroupRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroupRight.ImageAlign")));
        	this.lblGroupRight.ImageIndex = ((int)(resources.GetObject("lblGroupRight.ImageIndex")));
        	this.lblGroupRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblGroupRight.ImeMode")));
        	this.lblGroupRight.Location = ((System.Drawing.Point)(resources.GetObject("lblGroupRight.Location")));
        	this.lblGroupRight.Name = "lblGroupRight";
        	this.lblGroupRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblGroupRight.RightToLeft")));
        	this.lblGroupRight.Size = ((System.Drawing.Size)(resources.GetObject("lblGroupRight.Size")));
        	this.lblGroupRight.TabIndex = ((int)(resources.GetObject("lblGroupRight.TabIndex")));
        	this.lblGroupRight.Text = resources.GetString("lblGroupRight.Text");
        	this.lblGroupRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroupRight.TextAlign")));
        	this.lblGroupRight.Visible = ((bool)(resources.GetObject("lblGroupRight.Visible")));
        	// 
        	// spGroup
        	// 
        	this.spGroup.AccessibleDescription = resources.GetString("spGroup.AccessibleDescription");
        	this.spGroup.AccessibleName = resources.GetString("spGroup.AccessibleName");
        	this.spGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("spGroup.Anchor")));
        	this.spGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("spGroup.BackgroundImage")));
        	this.spGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("spGroup.Dock")));
        	this.spGroup.Enabled = ((bool)(resources.GetObject("spGroup.Enabled")));
        	this.spGroup.Font = ((System.Drawing.Font)(resources.GetObject("spGroup.Font")));
        	this.spGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("spGroup.ImeMode")));
        	this.spGroup.Location = ((System.Drawing.Point)(resources.GetObject("spGroup.Location")));
        	this.spGroup.MinExtra = ((int)(resources.GetObject("spGroup.MinExtra")));
        	this.spGroup.MinSize = ((int)(resources.GetObject("spGroup.MinSize")));
        	this.spGroup.Name = "spGroup";
        	this.spGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("spGroup.RightToLeft")));
        	this.spGroup.Size = ((System.Drawing.Size)(resources.GetObject("spGroup.Size")));
        	this.spGroup.TabIndex = ((int)(resources.GetObject("spGroup.TabIndex")));
        	this.spGroup.TabStop = false;
        	this.spGroup.Visible = ((bool)(resources.GetObject("spGroup.Visible")));
        	// 
        	// PGroupLeft
        	// 
        	this.PGroupLeft.AccessibleDescription = resources.GetString("PGroupLeft.AccessibleDescription");
        	this.PGroupLeft.AccessibleName = resources.GetString("PGroupLeft.AccessibleName");
        	this.PGroupLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PGroupLeft.Anchor")));
        	this.PGroupLeft.AutoScroll = ((bool)(resources.GetObject("PGroupLeft.AutoScroll")));
        	this.PGroupLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PGroupLeft.AutoScrollMargin")));
        	this.PGroupLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PGroupLeft.AutoScrollMinSize")));
        	this.PGroupLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PGroupLeft.BackgroundImage")));
        	this.PGroupLeft.Controls.Add(this.cmbGroup);
        	this.PGroupLeft.Controls.Add(this.flatGroupList);
        	this.PGroupLeft.Controls.Add(this.lblGroupLeft);
        	this.PGroupLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PGroupLeft.Dock")));
        	this.PGroupLeft.Enabled = ((bool)(resources.GetObject("PGroupLeft.Enabled")));
        	this.PGroupLeft.Font = ((System.Drawing.Font)(resources.GetObject("PGroupLeft.Font")));
        	this.PGroupLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PGroupLeft.ImeMode")));
        	this.PGroupLeft.Location = ((System.Drawing.Point)(resources.GetObject("PGroupLeft.Location")));
        	this.PGroupLeft.Name = "PGroupLeft";
        	this.PGroupLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PGroupLeft.RightToLeft")));
        	this.PGroupLeft.Size = ((System.Drawing.Size)(resources.GetObject("PGroupLeft.Size")));
        	this.PGroupLeft.TabIndex = ((int)(resources.GetObject("PGroupLeft.TabIndex")));
        	this.PGroupLeft.Text = resources.GetString("PGroupLeft.Text");
        	this.PGroupLeft.Visible = ((bool)(resources.GetObject("PGroupLeft.Visible")));
        	// 
        	// cmbGroup
        	// 
        	this.cmbGroup.AccessibleDescription = resources.GetString("cmbGroup.AccessibleDescription");
        	this.cmbGroup.AccessibleName = resources.GetString("cmbGroup.AccessibleName");
        	this.cmbGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbGroup.Anchor")));
        	this.cmbGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbGroup.BackgroundImage")));
        	this.cmbGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbGroup.Dock")));
        	this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.cmbGroup.Enabled = ((bool)(resources.GetObject("cmbGroup.Enabled")));
        	this.cmbGroup.Font = ((System.Drawing.Font)(resources.GetObject("cmbGroup.Font")));
        	this.cmbGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbGroup.ImeMode")));
        	this.cmbGroup.IntegralHeight = ((bool)(resources.GetObject("cmbGroup.IntegralHeight")));
        	this.cmbGroup.ItemHeight = ((int)(resources.GetObject("cmbGroup.ItemHeight")));
        	this.cmbGroup.Items.AddRange(new object[] {
            	resources.GetString("cmbGroup.Items"),
            	resources.GetString("cmbGroup.Items1"),
            	resources.GetString("cmbGroup.Items2")});
        	this.cmbGroup.Location = ((System.Drawing.Point)(resources.GetObject("cmbGroup.Location")));
        	this.cmbGroup.MaxDropDownItems = ((int)(resources.GetObject("cmbGroup.MaxDropDownItems")));
        	this.cmbGroup.MaxLength = ((int)(resources.GetObject("cmbGroup.MaxLength")));
        	this.cmbGroup.Name = "cmbGroup";
        	this.cmbGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbGroup.RightToLeft")));
        	this.cmbGroup.Size = ((System.Drawing.Size)(resources.GetObject("cmbGroup.Size")));
        	this.cmbGroup.TabIndex = ((int)(resources.GetObject("cmbGroup.TabIndex")));
        	this.cmbGroup.Text = resources.GetString("cmbGroup.Text");
        	this.cmbGroup.Visible = ((bool)(resources.GetObject("cmbGroup.Visible")));
        	// 
        	// flatGroupList
        	// 
        	this.flatGroupList.AccessibleDescription = resources.GetString("flatGroupList.AccessibleDescription");
        	this.flatGroupList.AccessibleName = resources.GetString("flatGroupList.AccessibleName");
        	this.flatGroupList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatGroupList.Anchor")));
        	this.flatGroupList.AutoScroll = ((bool)(resources.GetObject("flatGroupList.AutoScroll")));
        	this.flatGroupList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatGroupList.AutoScrollMargin")));
        	this.flatGroupList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatGroupList.AutoScrollMinSize")));
        	this.flatGroupList.BackColor = System.Drawing.SystemColors.Window;
        	this.flatGroupList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatGroupList.BackgroundImage")));
        	this.flatGroupList.BorderBottom = false;
        	this.flatGroupList.BorderColor = System.Drawing.Color.Gray;
        	this.flatGroupList.BorderLeft = false;
        	this.flatGroupList.Controls.Add(this.GroupList);
        	this.flatGroupList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatGroupList.Dock")));
        	this.flatGroupList.Enabled = ((bool)(resources.GetObject("flatGroupList.Enabled")));
        	this.flatGroupList.Font = ((System.Drawing.Font)(resources.GetObject("flatGroupList.Font")));
        	this.flatGroupList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatGroupList.ImeMode")));
        	this.flatGroupList.Location = ((System.Drawing.Point)(resources.GetObject("flatGroupList.Location")));
        	this.flatGroupList.Name = "flatGroupList";
        	this.flatGroupList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatGroupList.RightToLeft")));
        	this.flatGroupList.Size = ((System.Drawing.Size)(resources.GetObject("flatGroupList.Size")));
        	this.flatGroupList.TabIndex = ((int)(resources.GetObject("flatGroupList.TabIndex")));
        	this.flatGroupList.Text = resources.GetString("flatGroupList.Text");
        	this.flatGroupList.Visible = ((bool)(resources.GetObject("flatGroupList.Visible")));
        	// 
        	// GroupList
        	// 
        	this.GroupList.AccessibleDescription = resources.GetString("GroupList.AccessibleDescription");
        	this.GroupList.AccessibleName = resources.GetString("GroupList.AccessibleName");
        	this.GroupList.AllowDrop = true;
        	this.GroupList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GroupList.Anchor")));
        	this.GroupList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GroupList.BackgroundImage")));
        	this.GroupList.BorderStyle = System.Windows.Forms.BorderStyle.None;
        	this.GroupList.ColumnWidth = ((int)(resources.GetObject("GroupList.ColumnWidth")));
        	this.GroupList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("GroupList.Dock")));
        	this.GroupList.Enabled = ((bool)(resources.GetObject("GroupList.Enabled")));
        	this.GroupList.Font = ((System.Drawing.Font)(resources.GetObject("GroupList.Font")));
        	this.GroupList.HorizontalExtent = ((int)(resources.GetObject("GroupList.HorizontalExtent")));
        	this.GroupList.HorizontalScrollbar = ((bool)(resources.GetObject("GroupList.HorizontalScrollbar")));
        	this.GroupList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GroupList.ImeMode")));
        	this.GroupList.IntegralHeight = ((bool)(resources.GetObject("GroupList.IntegralHeight")));
        	this.GroupList.ItemHeight = ((int)(resources.GetObject("GroupList.ItemHeight")));
        	this.GroupList.Location = ((System.Drawing.Point)(resources.GetObject("GroupList.Location")));
        	this.GroupList.Name = "GroupList";
        	this.GroupList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("GroupList.RightToLeft")));
        	this.GroupList.ScrollAlwaysVisible = ((bool)(resources.GetObject("GroupList.ScrollAlwaysVisible")));
        	this.GroupList.Size = ((System.Drawing.Size)(resources.GetObject("GroupList.Size")));
        	this.GroupList.TabIndex = ((int)(resources.GetObject("GroupList.TabIndex")));
        	this.GroupList.Visible = ((bool)(resources.GetObject("GroupList.Visible")));
        	this.GroupList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OrderColumn_MouseDown);
        	this.GroupList.DoubleClick += new System.EventHandler(this.OrderList_DoubleClick);
        	this.GroupList.DragOver += new System.Windows.Forms.DragEventHandler(this.GroupList_DragOver);
        	this.GroupList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GroupList_KeyUp);
        	this.GroupList.DragDrop += new System.Windows.Forms.DragEventHandler(this.OrderList_DragDrop);
        	this.GroupList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OrderColumn_MouseMove);
        	// 
        	// lblGroupLeft
        	// 
        	this.lblGroupLeft.AccessibleDescription = resources.GetString("lblGroupLeft.AccessibleDescription");
        	this.lblGroupLeft.AccessibleName = resources.GetString("lblGroupLeft.AccessibleName");
        	this.lblGroupLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblGroupLeft.Anchor")));
        	this.lblGroupLeft.AutoSize = ((bool)(resources.GetObject("lblGroupLeft.AutoSize")));
        	this.lblGroupLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblGroupLeft.Dock")));
        	this.lblGroupLeft.Enabled = ((bool)(resources.GetObject("lblGroupLeft.Enabled")));
        	this.lblGroupLeft.Font = ((System.Drawing.Font)(resources.GetObject("lblGroupLeft.Font")));
        	this.lblGroupLeft.Image = ((System.Drawing.Image)(resources.GetObject("lblGroupLeft.Image")));
        	this.lblGroupLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroupLeft.ImageAlign")));
        	this.lblGroupLeft.ImageIndex = ((int)(resources.GetObject("lblGroupLeft.ImageIndex")));
        	this.lblGroupLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblGroupLeft.ImeMode")));
        	this.lblGroupLeft.Location = ((System.Drawing.Point)(resources.GetObject("lblGroupLeft.Location")));
        	this.lblGroupLeft.Name = "lblGroupLeft";
        	this.lblGroupLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblGroupLeft.RightToLeft")));
        	this.lblGroupLeft.Size = ((System.Drawing.Size)(resources.GetObject("lblGroupLeft.Size")));
        	this.lblGroupLeft.TabIndex = ((int)(resources.GetObject("lblGroupLeft.TabIndex")));
        	this.lblGroupLeft.Text = resources.GetString("lblGroupLeft.Text");
        	this.lblGroupLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroupLeft.TextAlign")));
        	this.lblGroupLeft.Visible = ((bool)(resources.GetObject("lblGroupLeft.Visible")));
        	// 
        	// PGroupRight
        	// 
        	this.PGroupRight.AccessibleDescription = resources.GetString("PGroupRight.AccessibleDescription");
        	this.PGroupRight.AccessibleName = resources.GetString("PGroupRight.AccessibleName");
        	this.PGroupRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PGroupRight.Anchor")));
        	this.PGroupRight.AutoScroll = ((bool)(resources.GetObject("PGroupRight.AutoScroll")));
        	this.PGroupRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PGroupRight.AutoScrollMargin")));
        	this.PGroupRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PGroupRight.AutoScrollMinSize")));
        	this.PGroupRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PGroupRight.BackgroundImage")));
        	this.PGroupRight.Controls.Add(this.btnGroupUp);
        	this.PGroupRight.Controls.Add(this.btnGroupDown);
        	this.PGroupRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PGroupRight.Dock")));
        	this.PGroupRight.Enabled = ((bool)(resources.GetObject("PGroupRight.Enabled")));
        	this.PGroupRight.Font = ((System.Drawing.Font)(resources.GetObject("PGroupRight.Font")));
        	this.PGroupRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PGroupRight.ImeMode")));
        	this.PGroupRight.Location = ((System.Drawing.Point)(resources.GetObject("PGroupRight.Location")));
        	this.PGroupRight.Name = "PGroupRight";
        	this.PGroupRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PGroupRight.RightToLeft")));
        	this.PGroupRight.Size = ((System.Drawing.Size)(resources.GetObject("PGroupRight.Size")));
        	this.PGroupRight.TabIndex = ((int)(resources.GetObject("PGroupRight.TabIndex")));
        	this.PGroupRight.Text = resources.GetString("PGroupRight.Text");
        	this.PGroupRight.Visible = ((bool)(resources.GetObject("PGroupRight.Visible")));
        	// 
        	// btnGroupUp
        	// 
        	this.btnGroupUp.AccessibleDescription = resources.GetString("btnGroupUp.AccessibleDescription");
        	this.btnGroupUp.AccessibleName = resources.GetString("btnGroupUp.AccessibleName");
        	this.btnGroupUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnGroupUp.Anchor")));
        	this.btnGroupUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGroupUp.BackgroundImage")));
        	this.btnGroupUp.BorderColor = System.Drawing.SystemColors.ControlDark;
        	this.btnGroupUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnGroupUp.Dock")));
        	this.btnGroupUp.Enabled = ((bool)(resources.GetObject("btnGroupUp.Enabled")));
        	this.btnGroupUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnGroupUp.FlatStyle")));
        	this.btnGroupUp.Font = ((System.Drawing.Font)(resources.GetObject("btnGroupUp.Font")));
        	this.btnGroupUp.Image = ((System.Drawing.Image)(resources.GetObject("btnGroupUp.Image")));
        	this.btnGroupUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnGroupUp.ImageAlign")));
        	this.btnGroupUp.ImageIndex = ((int)(resources.GetObject("btnGroupUp.ImageIndex")));
        	this.btnGroupUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnGroupUp.ImeMode")));
        	this.btnGroupUp.Location = ((System.Drawing.Point)(resources.GetObject("btnGroupUp.Location")));
        	this.btnGroupUp.Name = "btnGroupUp";
        	this.btnGroupUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnGroupUp.RightToLeft")));
        	this.btnGroupUp.Size = ((System.Drawing.Size)(resources.GetObject("btnGroupUp.Size")));
        	this.btnGroupUp.TabIndex = ((int)(resources.GetObject("btnGroupUp.TabIndex")));
        	this.btnGroupUp.Text = resources.GetString("btnGroupUp.Text");
        	this.btnGroupUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnGroupUp.TextAlign")));
        	this.btnGroupUp.Visible = ((bool)(resources.GetObject("btnGroupUp.Visible")));
        	this.btnGroupUp.Click += new System.EventHandler(this.btnGroupUp_Click);
        	// 
        	// btnGroupDown
        	// 
        	this.btnGroupDown.AccessibleDescription = resources.GetString("btnGroupDown.AccessibleDescription");
        	this.btnGroupDown.AccessibleName = resources.GetString("btnGroupDown.AccessibleName");
        	this.btnGroupDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnGroupDown.Anchor")));
        	this.btnGroupDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGroupDown.BackgroundImage")));
        	this.btnGroupDown.BorderColor = System.Drawing.SystemColors.ControlDark;
        	this.btnGroupDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnGroupDown.Dock")));
        	this.btnGroupDown.Enabled = ((bool)(resources.GetObject("btnGroupDown.Enabled")));
        	this.btnGroupDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnGroupDown.FlatStyle")));
        	this.btnGroupDown.Font = ((System.Drawing.Font)(resources.GetObject("btnGroupDown.Font")));
        	this.btnGroupDown.Image = ((System.Drawing.Image)(resources.GetObject("btnGroupDown.Image")));
        	this.btnGroupDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnGroupDown.ImageAlign")));
        	this.btnGroupDown.ImageIndex = ((int)(resources.GetObject("btnGroupDown.ImageIndex")));
        	this.btnGroupDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnGroupDown.ImeMode")));
        	this.btnGroupDown.Location = ((System.Drawing.Point)(resources.GetObject("btnGroupDown.Location")));
        	this.btnGroupDown.Name = "btnGroupDown";
        	this.btnGroupDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnGroupDown.RightToLeft")));
        	this.btnGroupDown.Size = ((System.Drawing.Size)(resources.GetObject("btnGroupDown.Size")));
        	this.btnGroupDown.TabIndex = ((int)(resources.GetObject("btnGroupDown.TabIndex")));
        	this.btnGroupDown.Text = resources.GetString("btnGroupDown.Text");
        	this.btnGroupDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnGroupDown.TextAlign")));
        	this.btnGroupDown.Visible = ((bool)(resources.GetObject("btnGroupDown.Visible")));
        	this.btnGroupDown.Click += new System.EventHandler(this.btnGroupDown_Click);
        	// 
        	// lineGroup
        	// 
        	this.lineGroup.AccessibleDescription = resources.GetString("lineGroup.AccessibleDescription");
        	this.lineGroup.AccessibleName = resources.GetString("lineGroup.AccessibleName");
        	this.lineGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lineGroup.Anchor")));
        	this.lineGroup.AutoScroll = ((bool)(resources.GetObject("lineGroup.AutoScroll")));
        	this.lineGroup.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("lineGroup.AutoScrollMargin")));
        	this.lineGroup.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("lineGroup.AutoScrollMinSize")));
        	this.lineGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lineGroup.BackgroundImage")));
        	this.lineGroup.BorderColor = System.Drawing.Color.Gray;
        	this.lineGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lineGroup.Dock")));
        	this.lineGroup.Enabled = ((bool)(resources.GetObject("lineGroup.Enabled")));
        	this.lineGroup.Font = ((System.Drawing.Font)(resources.GetObject("lineGroup.Font")));
        	this.lineGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lineGroup.ImeMode")));
        	this.lineGroup.Location = ((System.Drawing.Point)(resources.GetObject("lineGroup.Location")));
        	this.lineGroup.Name = "lineGroup";
        	this.lineGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lineGroup.RightToLeft")));
        	this.lineGroup.Size = ((System.Drawing.Size)(resources.GetObject("lineGroup.Size")));
        	this.lineGroup.TabIndex = ((int)(resources.GetObject("lineGroup.TabIndex")));
        	this.lineGroup.Text = resources.GetString("lineGroup.Text");
        	this.lineGroup.Visible = ((bool)(resources.GetObject("lineGroup.Visible")));
        	// 
        	// TabOrder
        	// 
        	this.TabOrder.AccessibleDescription = resources.GetString("TabOrder.AccessibleDescription");
        	this.TabOrder.AccessibleName = resources.GetString("TabOrder.AccessibleName");
        	this.TabOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TabOrder.Anchor")));
        	this.TabOrder.AutoScroll = ((bool)(resources.GetObject("TabOrder.AutoScroll")));
        	this.TabOrder.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TabOrder.AutoScrollMargin")));
        	this.TabOrder.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TabOrder.AutoScrollMinSize")));
        	this.TabOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TabOrder.BackgroundImage")));
        	this.TabOrder.Controls.Add(this.POrderMiddle);
        	this.TabOrder.Controls.Add(this.POrderRight);
        	this.TabOrder.Controls.Add(this.spOrder);
        	this.TabOrder.Controls.Add(this.POrderLeft);
        	this.TabOrder.Controls.Add(this.LineOrder);
        	this.TabOrder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TabOrder.Dock")));
        	this.TabOrder.Enabled = ((bool)(resources.GetObject("TabOrder.Enabled")));
        	this.TabOrder.Font = ((System.Drawing.Font)(resources.GetObject("TabOrder.Font")));
        	this.TabOrder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TabOrder.ImeMode")));
        	this.TabOrder.Location = ((System.Drawing.Point)(resources.GetObject("TabOrder.Location")));
        	this.TabOrder.Name = "TabOrder";
        	this.TabOrder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TabOrder.RightToLeft")));
        	this.TabOrder.Size = ((System.Drawing.Size)(resources.GetObject("TabOrder.Size")));
        	this.TabOrder.TabIndex = ((int)(resources.GetObject("TabOrder.TabIndex")));
        	this.TabOrder.Text = resources.GetString("TabOrder.Text");
        	this.TabOrder.Title = resources.GetString("TabOrder.Title");
        	this.TabOrder.Visible = ((bool)(resources.GetObject("TabOrder.Visible")));
        	// 
        	// POrderMiddle
        	// 
        	this.POrderMiddle.AccessibleDescription = resources.GetString("POrderMiddle.AccessibleDescription");
        	this.POrderMiddle.AccessibleName = resources.GetString("POrderMiddle.AccessibleName");
        	this.POrderMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("POrderMiddle.Anchor")));
        	this.POrderMiddle.AutoScroll = ((bool)(resources.GetObject("POrderMiddle.AutoScroll")));
        	this.POrderMiddle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("POrderMiddle.AutoScrollMargin")));
        	this.POrderMiddle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("POrderMiddle.AutoScrollMinSize")));
        	this.POrderMiddle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("POrderMiddle.BackgroundImage")));
        	this.POrderMiddle.Controls.Add(this.flatOrderColumn);
        	this.POrderMiddle.Controls.Add(this.lblOrderRight);
        	this.POrderMiddle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("POrderMiddle.Dock")));
        	this.POrderMiddle.Enabled = ((bool)(resources.GetObject("POrderMiddle.Enabled")));
        	this.POrderMiddle.Font = ((System.Drawing.Font)(resources.GetObject("POrderMiddle.Font")));
        	this.POrderMiddle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("POrderMiddle.ImeMode")));
        	this.POrderMiddle.Location = ((System.Drawing.Point)(resources.GetObject("POrderMiddle.Location")));
        	this.POrderMiddle.Name = "POrderMiddle";
        	this.POrderMiddle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("POrderMiddle.RightToLeft")));
        	this.POrderMiddle.Size = ((System.Drawing.Size)(resources.GetObject("POrderMiddle.Size")));
        	this.POrderMiddle.TabIndex = ((int)(resources.GetObject("POrderMiddle.TabIndex")));
        	this.POrderMiddle.Text = resources.GetString("POrderMiddle.Text");
        	this.POrderMiddle.Visible = ((bool)(resources.GetObject("POrderMiddle.Visible")));
        	// 
        	// flatOrderColumn
        	// 
        	this.flatOrderColumn.AccessibleDescription = resources.GetString("flatOrderColumn.AccessibleDescription");
        	this.flatOrderColumn.AccessibleName = resources.GetString("flatOrderColumn.AccessibleName");
        	this.flatOrderColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatOrderColumn.Anchor")));
        	this.flatOrderColumn.AutoScroll = ((bool)(resources.GetObject("flatOrderColumn.AutoScroll")));
        	this.flatOrderColumn.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatOrderColumn.AutoScrollMargin")));
        	this.flatOrderColumn.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatOrderColumn.AutoScrollMinSize")));
        	this.flatOrderColumn.BackColor = System.Drawing.SystemColors.Window;
        	this.flatOrderColumn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatOrderColumn.BackgroundImage")));
        	this.flatOrderColumn.BorderBottom = false;
        	this.flatOrderColumn.BorderColor = System.Drawing.Color.Gray;
        	this.flatOrderColumn.Controls.Add(this.OrderColumn);
        	this.flatOrderColumn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatOrderColumn.Dock")));
        	this.flatOrderColumn.Enabled = ((bool)(resources.GetObject("flatOrderColumn.Enabled")));
        	this.flatOrderColumn.Font = ((System.Drawing.Font)(resources.GetObject("flatOrderColumn.Font")));
        	this.flatOrderColumn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatOrderColumn.ImeMode")));
        	this.flatOrderColumn.Location = ((System.Drawing.Point)(resources.GetObject("flatOrderColumn.Location")));
        	this.flatOrderColumn.Name = "flatOrderColumn";
        	this.flatOrderColumn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatOrderColumn.RightToLeft")));
        	this.flatOrderColumn.Size = ((System.Drawing.Size)(resources.GetObject("flatOrderColumn.Size")));
        	this.flatOrderColumn.TabIndex = ((int)(resources.GetObject("flatOrderColumn.TabIndex")));
        	this.flatOrderColumn.Text = resources.GetString("flatOrderColumn.Text");
        	this.flatOrderColumn.Visible = ((bool)(resources.GetObject("flatOrderColumn.Visible")));
        	// 
        	// OrderColumn
        	// 
        	this.OrderColumn.AccessibleDescription = resources.GetString("OrderColumn.AccessibleDescription");
        	this.OrderColumn.AccessibleName = resources.GetString("OrderColumn.AccessibleName");
        	this.OrderColumn.AllowDrop = true;
        	this.OrderColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OrderColumn.Anchor")));
        	this.OrderColumn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OrderColumn.BackgroundImage")));
        	this.OrderColumn.BorderStyle = System.Windows.Forms.BorderStyle.None;
        	this.OrderColumn.CheckOnClick = true;
        	this.OrderColumn.ColumnWidth = ((int)(resources.GetObject("OrderColumn.ColumnWidth")));
        	this.OrderColumn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OrderColumn.Dock")));
        	this.OrderColumn.Enabled = ((bool)(resources.GetObject("OrderColumn.Enabled")));
        	this.OrderColumn.Font = ((System.Drawing.Font)(resources.GetObject("OrderColumn.Font")));
        	this.OrderColumn.HorizontalExtent = ((int)(resources.GetObject("OrderColumn.HorizontalExtent")));
        	this.OrderColumn.HorizontalScrollbar = ((bool)(resources.GetObject("OrderColumn.HorizontalScrollbar")));
        	this.OrderColumn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OrderColumn.ImeMode")));
        	this.OrderColumn.IntegralHeight = ((bool)(resources.GetObject("OrderColumn.IntegralHeight")));
        	this.OrderColumn.Location = ((System.Drawing.Point)(resources.GetObject("OrderColumn.Location")));
        	this.OrderColumn.Name = "OrderColumn";
        	this.OrderColumn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OrderColumn.RightToLeft")));
        	this.OrderColumn.ScrollAlwaysVisible = ((bool)(resources.GetObject("OrderColumn.ScrollAlwaysVisible")));
        	this.OrderColumn.Size = ((System.Drawing.Size)(resources.GetObject("OrderColumn.Size")));
        	this.OrderColumn.TabIndex = ((int)(resources.GetObject("OrderColumn.TabIndex")));
        	this.OrderColumn.Visible = ((bool)(resources.GetObject("OrderColumn.Visible")));
        	this.OrderColumn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OrderColumn_MouseDown);
        	this.OrderColumn.DoubleClick += new System.EventHandler(this.OrderList_DoubleClick);
        	this.OrderColumn.DragOver += new System.Windows.Forms.DragEventHandler(this.OrderColumn_DragOver);
        	this.OrderColumn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GroupList_KeyUp);
        	this.OrderColumn.DragDrop += new System.Windows.Forms.DragEventHandler(this.OrderColumn_DragDrop);
        	this.OrderColumn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OrderColumn_MouseUp);
        	this.OrderColumn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OrderColumn_MouseMove);
        	// 
        	// lblOrderRight
        	// 
        	this.lblOrderRight.AccessibleDescription = resources.GetString("lblOrderRight.AccessibleDescription");
        	this.lblOrderRight.AccessibleName = resources.GetString("lblOrderRight.AccessibleName");
        	this.lblOrderRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblOrderRight.Anchor")));
        	this.lblOrderRight.AutoSize = ((bool)(resources.GetObject("lblOrderRight.AutoSize")));
        	this.lblOrderRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblOrderRight.Dock")));
        	this.lblOrderRight.Enabled = ((bool)(resources.GetObject("lblOrderRight.Enabled")));
        	this.lblOrderRight.Font = ((System.Drawing.Font)(resources.GetObject("lblOrderRight.Font")));
        	this.lblOrderRight.Image = ((System.Drawing.Image)(resources.GetObject("lblOrderRight.Image")));
        	this.lblOrderRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOrderRight.ImageAlign")));
        	this.lblOrderRight.ImageIndex = ((int)(resources.GetObject("lblOrderRight.ImageIndex")));
        	this.lblOrderRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblOrderRight.ImeMode")));
        	this.lblOrderRight.Location = ((System.Drawing.Point)(resources.GetObject("lblOrderRight.Location")));
        	this.lblOrderRight.Name = "lblOrderRight";
        	this.lblOrderRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblOrderRight.RightToLeft")));
        	this.lblOrderRight.Size = ((System.Drawing.Size)(resources.GetObject("lblOrderRight.Size")));
        	this.lblOrderRight.TabIndex = ((int)(resources.GetObject("lblOrderRight.TabIndex")));
        	this.lblOrderRight.Text = resources.GetString("lblOrderRight.Text");
        	this.lblOrderRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOrderRight.TextAlign")));
        	this.lblOrderRight.Visible = ((bool)(resources.GetObject("lblOrderRight.Visible")));
        	// 
        	// POrderRight
        	// 
        	this.POrderRight.AccessibleDescription = resources.GetString("POrderRight.AccessibleDescription");
        	this.POrderRight.AccessibleName = resources.GetString("POrderRight.AccessibleName");
        	this.POrderRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("POrderRight.Anchor")));
        	this.POrderRight.AutoScroll = ((bool)(resources.GetObject("POrderRight.AutoScroll")));
        	this.POrderRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("POrderRight.AutoScrollMargin")));
        	this.POrderRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("POrderRight.AutoScrollMinSize")));
        	this.POrderRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("POrderRight.BackgroundImage")));
        	this.POrderRight.Controls.Add(this.btnOrderUp);
        	this.POrderRight.Controls.Add(this.btnOrderDown);
        	this.POrderRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("POrderRight.Dock")));
        	this.POrderRight.Enabled = ((bool)(resources.GetObject("POrderRight.Enabled")));
        	this.POrderRight.Font = ((System.Drawing.Font)(resources.GetObject("POrderRight.Font")));
        	this.POrderRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("POrderRight.ImeMode")));
        	this.POrderRight.Location = ((System.Drawing.Point)(resources.GetObject("POrderRight.Location")));
        	this.POrderRight.Name = "POrderRight";
        	this.POrderRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("POrderRight.RightToLeft")));
        	this.POrderRight.Size = ((System.Drawing.Size)(resources.GetObject("POrderRight.Size")));
        	this.POrderRight.TabIndex = ((int)(resources.GetObject("POrderRight.TabIndex")));
        	this.POrderRight.Text = resources.GetString("POrderRight.Text");
        	this.POrderRight.Visible = ((bool)(resources.GetObject("POrderRight.Visible")));
        	// 
        	// btnOrderUp
        	// 
        	this.btnOrderUp.AccessibleDescription = resources.GetString("btnOrderUp.AccessibleDescription");
        	this.btnOrderUp.AccessibleName = resources.GetString("btnOrderUp.AccessibleName");
        	this.btnOrderUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOrderUp.Anchor")));
        	this.btnOrderUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOrderUp.BackgroundImage")));
        	this.btnOrderUp.BorderColor = System.Drawing.SystemColors.ControlDark;
        	this.btnOrderUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOrderUp.Dock")));
        	this.btnOrderUp.Enabled = ((bool)(resources.GetObject("btnOrderUp.Enabled")));
        	this.btnOrderUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOrderUp.FlatStyle")));
        	this.btnOrderUp.Font = ((System.Drawing.Font)(resources.GetObject("btnOrderUp.Font")));
        	this.btnOrderUp.Image = ((System.Drawing.Image)(resources.GetObject("btnOrderUp.Image")));
        	this.btnOrderUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOrderUp.ImageAlign")));
        	this.btnOrderUp.ImageIndex = ((int)(resources.GetObject("btnOrderUp.ImageIndex")));
        	this.btnOrderUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOrderUp.ImeMode")));
        	this.btnOrderUp.Location = ((System.Drawing.Point)(resources.GetObject("btnOrderUp.Location")));
        	this.btnOrderUp.Name = "btnOrderUp";
        	this.btnOrderUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOrderUp.RightToLeft")));
        	this.btnOrderUp.Size = ((System.Drawing.Size)(resources.GetObject("btnOrderUp.Size")));
        	this.btnOrderUp.TabIndex = ((int)(resources.GetObject("btnOrderUp.TabIndex")));
        	this.btnOrderUp.Text = resources.GetString("btnOrderUp.Text");
        	this.btnOrderUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOrderUp.TextAlign")));
        	this.btnOrderUp.Visible = ((bool)(resources.GetObject("btnOrderUp.Visible")));
        	this.btnOrderUp.Click += new System.EventHandler(this.btnOrderUp_Click);
        	// 
        	// btnOrderDown
        	// 
        	this.btnOrderDown.AccessibleDescription = resources.GetString("btnOrderDown.AccessibleDescription");
        	this.btnOrderDown.AccessibleName = resources.GetString("btnOrderDown.AccessibleName");
        	this.btnOrderDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOrderDown.Anchor")));
        	this.btnOrderDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOrderDown.BackgroundImage")));
        	this.btnOrderDown.BorderColor = System.Drawing.SystemColors.ControlDark;
        	this.btnOrderDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOrderDown.Dock")));
        	this.btnOrderDown.Enabled = ((bool)(resources.GetObject("btnOrderDown.Enabled")));
        	this.btnOrderDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOrderDown.FlatStyle")));
        	this.btnOrderDown.Font = ((System.Drawing.Font)(resources.GetObject("btnOrderDown.Font")));
        	this.btnOrderDown.Image = ((System.Drawing.Image)(resources.GetObject("btnOrderDown.Image")));
        	this.btnOrderDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOrderDown.ImageAlign")));
        	this.btnOrderDown.ImageIndex = ((int)(resources.GetObject("btnOrderDown.ImageIndex")));
        	this.btnOrderDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOrderDown.ImeMode")));
        	this.btnOrderDown.Location = ((System.Drawing.Point)(resources.GetObject("btnOrderDown.Location")));
        	this.btnOrderDown.Name = "btnOrderDown";
        	this.btnOrderDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOrderDown.RightToLeft")));
        	this.btnOrderDown.Size = ((System.Drawing.Size)(resources.GetObject("btnOrderDown.Size")));
        	this.btnOrderDown.TabIndex = ((int)(resources.GetObject("btnOrderDown.TabIndex")));
        	this.btnOrderDown.Text = resources.GetString("btnOrderDown.Text");
        	this.btnOrderDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOrderDown.TextAlign")));
        	this.btnOrderDown.Visible = ((bool)(resources.GetObject("btnOrderDown.Visible")));
        	this.btnOrderDown.Click += new System.EventHandler(this.btnOrderDown_Click);
        	// 
        	// spOrder
        	// 
        	this.spOrder.AccessibleDescription = resources.GetString("spOrder.AccessibleDescription");
        	this.spOrder.AccessibleName = resources.GetString("spOrder.AccessibleName");
        	this.spOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("spOrder.Anchor")));
        	this.spOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("spOrder.BackgroundImage")));
        	this.spOrder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("spOrder.Dock")));
        	this.spOrder.Enabled = ((bool)(resources.GetObject("spOrder.Enabled")));
        	this.spOrder.Font = ((System.Drawing.Font)(resources.GetObject("spOrder.Font")));
        	this.spOrder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("spOrder.ImeMode")));
        	this.spOrder.Location = ((System.Drawing.Point)(resources.GetObject("spOrder.Location")));
        	this.spOrder.MinExtra = ((int)(resources.GetObject("spOrder.MinExtra")));
        	this.spOrder.MinSize = ((int)(resources.GetObject("spOrder.MinSize")));
        	this.spOrder.Name = "spOrder";
        }
        #endregion
    }
}
