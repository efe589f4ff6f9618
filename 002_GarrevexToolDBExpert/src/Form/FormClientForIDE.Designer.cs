using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Crownwood.Magic.Controls;

using TabPage = Crownwood.Magic.Controls.TabPage;

namespace Garrevex.Tool.DBExpert.Form
{
	public class FormClientForIDE : System.Windows.Forms.UserControl
	{
		private Crownwood.Magic.Controls.TabControl MainControl;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region 构造函数

		public FormClientForIDE()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#endregion

		#region 属性
		/// <summary>
		/// 窗体消失时的处理程序
		/// </summary>
		public Hashtable Closings=new Hashtable();
		public Hashtable Closeds=new Hashtable();
		public EnvDTE.Window ParentWin;
		/// <summary>
		/// 返回新的节点
		/// </summary>
		public TabPage GetNewPage()
		{
			TabPage page=new TabPage();
			this.MainControl.TabPages.Add(page);
			#region 显示父窗体
			if(this.ParentWin!=null)
			{
				ParentWin.Visible=true;
				ParentWin.SetFocus();
			}
			#endregion
			this.MainControl.SelectedTab=page;
			return page;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.MainControl = new Crownwood.Magic.Controls.TabControl();
			this.SuspendLayout();
			// 
			// MainControl
			// 
			this.MainControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainControl.IDEPixelArea = true;
			this.MainControl.IDEPixelBorder = true;
			this.MainControl.Location = new System.Drawing.Point(0, 0);
			this.MainControl.Name = "MainControl";
			this.MainControl.ShowArrows = true;
			this.MainControl.ShowClose = true;
			this.MainControl.Size = new System.Drawing.Size(616, 448);
			this.MainControl.TabIndex = 0;
			this.MainControl.ClosePressed += new System.EventHandler(this.tabControl1_ClosePressed);
			// 
			// FormClientForIDE
			// 
			this.Controls.Add(this.MainControl);
			this.Name = "FormClientForIDE";
			this.Size = new System.Drawing.Size(616, 448);
			this.ResumeLayout(false);
		}

		#endregion
		#endregion
		#region 属性

		public TabPage SelectedTabPage
		{
			get{return this.MainControl.SelectedTab;}
			set
			{
				if(this.ParentWin!=null)
				{
					ParentWin.Visible=true;
				}
				this.MainControl.SelectedTab=value;
			}
		}

		public TabPage FindTabPage(System.Windows.Forms.Form form)
		{
			foreach(TabPage page in this.MainControl.TabPages)
			{
				if(page.Controls.Count>0 && page.Controls[0]==form)
				{
					return page;
				}
			}
			return null;
		}

		private Crownwood.Magic.Menus.MenuCommand _mWin;
		private Crownwood.Magic.Menus.MenuCommand mWin
		{
			get{return _mWin;}
			set{_mWin=value;}
		}

		public System.Windows.Forms.Form[] MdiChildren()
		{
			System.Windows.Forms.Form[] result=new System.Windows.Forms.Form[this.MainControl.TabPages.Count];
			int i=0;
			foreach(TabPage page in this.MainControl.TabPages)
			{
				if(page.Controls.Count>0 && page.Controls[0] is System.Windows.Forms.Form)
				{
					result[i]=(System.Windows.Forms.Form)page.Controls[0];
					i++;
				}
			}
			return result;
		}
		#endregion

		#region 方法
		/// <summary>
		/// 移除指定的窗体
		/// </summary>
		public void RemoveForm(System.Windows.Forms.Form f)
		{
			TabPage page=FindTabPage(f);
			if(f is IMDIChild)
			{
				((IMDIChild)f).ForceClose();
			}
			this.MainControl.TabPages.Remove(page);
		}
		#endregion
		#region 事件
		private void tabControl1_ClosePressed(object sender, System.EventArgs e)
		{
			if(this.MainControl.SelectedTab!=null)
			{
				TabPage page=this.MainControl.SelectedTab;
				if(Closings.Contains(page))
				{
					CancelEventHandler ev=(CancelEventHandler)Closings[page];
					CancelEventArgs ee=new CancelEventArgs(false);
					ev(page.Controls[0],ee);
					if(ee.Cancel)
					{
						return;
					}
					else
					{
						this.Closings.Remove(page);
					}

				}
				this.MainControl.TabPages.Remove(page);
				if(Closeds.Contains(page))
				{
					EventHandler ev=(EventHandler)Closeds[page];
					Closeds.Remove(page);
					ev(page.Controls[0],EventArgs.Empty);
				}
			}
		}
		#endregion
	}
}
