/*
 * Shows column names in a checked list whose items are drawn by the control: an item can be drawn
 * bold through a counter per index, marked with a key icon, and item 0 gets an "(all cols)"
 * suffix. Scroll messages caught in WndProc and mouse-wheel turns both raise ScrollChanged, and
 * GetItemY gives an item's vertical middle. A gray border is painted around the control on each
 * Paint.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Common;

namespace Garrevex.Tool.SQLBuilder.Control
{
	[ToolboxItem(false)]
	public class TSQLColList : CheckedListBox
	{
		/// <summary>
		/// 字体为粗体的项
		/// </summary>
		Hashtable ht;
		/// <summary>
		/// Indexes of items marked as key columns; the stored value is always 1.
		/// </summary>
		Hashtable htKey;

		/// <summary>
		/// 构造函数
		/// </summary>
		public TSQLColList()
		{
			ht = new Hashtable();
			htKey = new Hashtable();

			base.SetStyle(ControlStyles.ResizeRedraw,true);

			base.Paint +=new PaintEventHandler(this._Paint);

			base.MouseWheel +=new MouseEventHandler(TSQLColList_MouseWheel);
		}

		/// <summary>
		/// Single delegate behind ScrollChanged, null while nobody subscribes.
		/// </summary>
		private ScrollChangedHandler h;
		public event ScrollChangedHandler ScrollChanged
		{
			add
			{
				h += value;
			}
			remove
			{
				h -= value;
			}
		}

		/// <summary>
		/// 使第index个的项字体变为粗体
		/// </summary>
		public void SetItemBold(int itemIndex)
		{
			// ht counts bold requests per index, and only the first request redraws the item; two
			// SetItemBold(3) calls need two UnSetItemBold(3) calls before item 3 turns normal
			// again.
			if(itemIndex < this.Items.Count)
			{
				if(ht.ContainsKey(itemIndex)) 
				{
					ht[itemIndex] = (int)ht[itemIndex] + 1;
					return;
				}
				else
				{
					ht[itemIndex] = 1;
					this.RefreshItem(itemIndex);
				}
			}
		}


		/// <summary>
		/// 使部分项设为Key状态
		/// </summary>
		/// <param name="keys">列名(无表名)</param>
		public void SetPrimaryKey(TStringList keys)
		{
			int index;
			// Replaces all key marks; names not among the items are ignored, and no redraw is
			// requested here.
			htKey.Clear() ;
			for(int i = 0; i < keys.Count; i++)
			{
				string colName = keys[i];
				index = this.Items.IndexOf(colName);
				if(index >= 0)
				{
					htKey[index] = 1;
				}
			}
		}

		private void _Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(SystemPens.GrayText,0,0,((System.Windows.Forms.Control)sender).Width - 1,((System.Windows.Forms.Control)sender).Height - 1);
		}

		public int GetItemY(int col)
		{
			// Measured from the first item without the scroll offset: with ItemHeight 16, item 2
			// gives 32 + 8 + 1 = 41.
			return col * this.ItemHeight + this.ItemHeight / 2 + 1;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			// Refreshing the whole control redraws both the old and the new selected item, whose
			// colours OnDrawItem picks from SelectedIndex.
			this.Refresh();
		}

		/// <summary>
		/// 当控件在垂直滚动时通知
		/// </summary>
		protected override void WndProc(ref Message m)
		{ 
			// For message 0x115 the base handling runs first, so subscribers are notified after
			// the list has processed it.
			if (m.Msg == 0x115) 
			{
				base.WndProc(ref m); 

				// 最后调用该方法,并通知它曾经被调用
				if (h != null) 
				{
					h(this,EventArgs.Empty); 
				} 
				return;
			}
			else if(m.Msg == 0x0201) 
			{
				base.WndProc(ref m); 
				return; 
			}

			base.WndProc(ref m); 
		} 

		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{		
			Font f;
			if(ht.ContainsKey(e.Index))
			{
				f = new Font(e.Font,FontStyle.Bold);
			}
			else
			{
				f = e.Font;
			}
			
			// The base call draws the standard item with its check box; the clip below keeps the
			// custom drawing to the right of that box.
			base.OnDrawItem(e);
			if(e.Index < 0)
			{
				return;
			}
			e.Graphics.SetClip(new Rectangle(e.Bounds.X + 18, e.Bounds.Y, e.Bounds.Width - 16, e.Bounds.Height));
			// The selected row is cleared with the highlight for its white text (Mono's e.BackColor
			// ignores the selection).
			e.Graphics.Clear(this.SelectedIndex == e.Index ? SystemColors.Highlight : e.BackColor);

			int ListBoxX = 16;
			if(htKey.ContainsKey(e.Index))
			{
				e.Graphics.DrawIcon(Crownwood.Magic.Common.ResourceHelper.LoadIcon(typeof(TSQLDialog),"Garrevex.Tool.SQLBuilder.Resource.pk.ico")
					,e.Bounds.X + 16, e.Bounds.Y + 1);
				// Key items get a 16-pixel icon first, so their text starts at 32 instead of 16.
				ListBoxX = 32;
			}

			string s = this.Items[e.Index].ToString();
			if(e.Index == 0) 
			{
				s += "(all cols)";
			}

			if(this.SelectedIndex == e.Index) 
			{
				e.Graphics.DrawString(s, f, Brushes.White, e.Bounds.X + ListBoxX, e.Bounds.Y + 1);
			}
			else
			{
				e.Graphics.DrawString(s, f, Brushes.Black, e.Bounds.X + ListBoxX, e.Bounds.Y + 1);
			}
			// Mono draws every item with the same Graphics, so the clip must not reach the next item's check box.
			e.Graphics.ResetClip();
		}

		/// <summary>
		/// 取消第index个项的粗体
		/// </summary>
		public void UnSetItemBold(int itemIndex)
		{
			if(ht.ContainsKey(itemIndex)) 
			{
				// Unbolding an index that was never made bold does nothing.
				ht[itemIndex] = (int)ht[itemIndex] - 1;
				if((int)ht[itemIndex] == 0)
				{
					ht.Remove(itemIndex);
					this.RefreshItem(itemIndex);
				}
			}
		}

		private void TSQLColList_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (h != null) 
			{
				h(this,EventArgs.Empty); 
			} 
		}
	}
}
