/*
 * A GroupBox that holds only RadioButtons, built from a list of plain objects whose text becomes
 * each button's caption. The nested ObjectColection keeps the item list and the owner's Controls
 * in the same order, so an item's index is also its button's index in Controls. Every add, remove
 * or replace changes both sequences and then calls ReArrangeRadioButton. A button's CheckedChanged
 * feeds back into SelectedIndex, which raises ItemCheckedChanged, while Click raises ItemClick
 * with the button's position. Layout is recomputed on every resize and every paint, placing the
 * buttons in one row or one column according to Align.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design ;   

namespace Garrevex.Windows.UI
{
    /// <summary>
    /// RadioButton的排列方向
    /// </summary>
    public enum enumAlign { HAlign, VAlign, Horizontal = HAlign, Vertical = VAlign, enumAlignWidth = HAlign };

	/// <summary>
	/// RadioGroup 的摘要说明。
	/// </summary>
	[ToolboxBitmap(typeof(RadioGroup))]
	public class RadioGroup : GroupBox
	{
        public RadioGroup()
        {
            // The item list is given this control so it can create and remove buttons in this
            // control's Controls.
            _items = new ObjectColection(this);
        }

        /// <summary>
        /// 自定义RadioButton的排列方向
        /// </summary>        
        private enumAlign _align = enumAlign.HAlign;
        /// <summary>
        /// 获取或设置RadioButton的排列方向
        /// </summary>
        public enumAlign Align
        {
            get { return _align; }
            set
            {
                if (_align == value) return;
                _align = value;
                // Changing direction only invalidates; the repaint then re-runs the layout through
                // OnPaint.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 自定义RadioButton列表
        /// </summary>

        private ObjectColection _items = null;
        /// <summary>
        /// 获取自定义RadioButton列表
        /// </summary>
        [EditorAttribute(typeof(RadioGroupItemsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ObjectColection Items
        {
            // Read-only; with Content serialization the designer writes the list's contents rather
            // than replacing the object, and RadioGroupItemsEditor refills this same instance.
            get { return _items; }
        }

      
        /// <summary>
        /// Receives the previous and the new index; either may be -1 when nothing is selected.
        /// </summary>
        public delegate void ItemCheckedChangedHandler(RadioGroup sender, int oldCheckedIndex, int newCheckedIndex);

        /// <summary>
        /// Delegates are kept in fields so the nested ObjectColection can invoke them directly
        /// through its owner reference.
        /// </summary>
        private ItemCheckedChangedHandler _itemCheckedChanged;

        public event ItemCheckedChangedHandler ItemCheckedChanged
        {
            add
            {
                _itemCheckedChanged += value;
            }

            remove
            {
                _itemCheckedChanged -= value;
            }
        }


        /// <summary>
        /// index is the clicked button's position in Controls, which equals its item index.
        /// </summary>
        public delegate void ItemClickHandler(RadioGroup sender, int index);

        private ItemClickHandler _itemClick;

        public event ItemClickHandler ItemClick
        {
            add
            {
                _itemClick += value;
            }

            remove
            {
                _itemClick -= value;
            }
        }

        /// <summary>
        /// 自定义RadioButton的选择值
        /// </summary>        
        private int _SelectedIndex = -1;
        /// <summary>
        /// 获取或设置自定义RadioButton的选择值
        /// </summary>
        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                // Indices at or past the button count are ignored, as is re-setting the current
                // index; -1 passes and clears the stored index without unchecking any button.
                if (value != _SelectedIndex && value < this.Controls.Count)
                {
                    int oldIndex = _SelectedIndex;
                    // The field is updated before Checked is set: checking the button raises
                    // CheckedChanged, which calls back into this setter with the same index and
                    // stops at the equality test, so the event is raised once.
                    _SelectedIndex = value;
                    if (value >= 0)
                    {
                        ((RadioButton)Controls[value]).Checked = true;
                    }
                    if (_itemCheckedChanged != null) _itemCheckedChanged(this, oldIndex, _SelectedIndex);
                }
            }
        }


        public object SelectedItem
        {
            get
            {
                // Returns the item object rather than the button, which works because items and
                // buttons share indices.
                if (SelectedIndex >= 0)
                {
                    return _items[SelectedIndex];
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// 当大小发生改变时，重排RadioButton
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Re-runs the layout so the spacing follows the new width or height.
            ReArrangeRadioButton();
        }


        /// <summary>
        /// 限制只能添加RadioButton
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Any other control type is removed again and an exception is thrown, so the casts to
            // RadioButton in the layout and in SelectedIndex hold.
            if (e.Control is RadioButton)
            {
                base.OnControlAdded(e);
            }
            else
            {
                this.Controls.Remove(e.Control);
                throw new Exception("只允许添加RadioButton控件");
            }
        }


        /// <summary>
        /// 重排RadioButton
        /// </summary>
        public void ReArrangeRadioButton()
        {
            // With no buttons there is nothing to place, and the reads of Controls[0] below need
            // at least one.
            if (this.Controls.Count <= 0) return;
            // A Graphics is needed to measure captions in the group's font; the using block
            // disposes it after each layout.
            using (Graphics g = this.CreateGraphics())
            {
            // Horizontal: one row, the first button at x=10 and the rest spread evenly so the last
            // one, measured with its text plus four extra characters, ends near the right edge.
            // E.g. Width 300, three buttons, last measuring 80: space = (300-20-80)/2 = 100, so
            // lefts are 10, 110, 210.
            if (_align == enumAlign.HAlign)
            {
                //调整上距离 
                int top = (int)(this.Height - g.MeasureString(((RadioButton)Controls[0]).Text, this.Font).Height) / 2;
                int space;
                if (this.Controls.Count == 1)
                {
                    // A single button stays at x=10; the Count-1 divisor below would be zero.
                    space = 0;
                }
                else
                {
                    RadioButton rb = (RadioButton)Controls[Controls.Count - 1];
                    space = (this.Width - 20 - (int)g.MeasureString(rb.Text + "AAAA", this.Font).Width) / (this.Controls.Count - 1);
                }
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    RadioButton rb = (RadioButton)Controls[i];
                    rb.Font = this.Font;
                    // Each button is sized to its own caption plus four characters of extra room.
                    rb.Width = (int)g.MeasureString(rb.Text + "AAAA", this.Font).Width;
                    rb.Left = 10 + space * i;
                    rb.Top = top;
                }
            }
            else
            {
                //调整左距离 
                int left = 10;
                int height;
                // The first caption's text height is used as the row height for every button.
                int height2 = (int)g.MeasureString(((RadioButton)Controls[0]).Text, this.Font).Height;
                if (this.Controls.Count == 0) return;
                else if (this.Controls.Count == 1)
                {
                    RadioButton rb = (RadioButton)Controls[0];
                    rb.AutoCheck = true;
                    rb.Font = this.Font;
                    rb.Width = (int)g.MeasureString(rb.Text + "AAAA", this.Font).Width;
                    rb.Left = left;
                    // A single button is centred vertically.
                    rb.Top = (this.Height - height2) / 2;
                }
                else
                {
                    bool border = false;
                    int linebound = 15;//如果空间不够宽了, 将每一行距离窗口边界的距离设置为15
                    // Rows first split the full height evenly, gap = Height/Count minus one row
                    // height, and tops are gap/2 + (gap+row)*i. E.g. Height 150, three rows, row
                    // 13: gap 37, tops 18, 68, 118.
                    height = this.Height / this.Controls.Count - height2;
                    // When the gap falls below 30 the column is instead fitted between 15-pixel
                    // margins. E.g. Height 120, three rows, row 13: 27 < 30, gap = (120-30-13)/2 -
                    // 13 = 25, tops 15, 53, 91.
                    if (height < 2 * linebound)
                    {
                        border = true;
                        height = (this.Height - 2 * linebound - height2) / (this.Controls.Count - 1) - height2;
                    }
                    for (int i = 0; i < this.Controls.Count; i++)
                    {
                        RadioButton rb = (RadioButton)Controls[i];
                        // With AutoCheck a click checks this button and clears the others in the
                        // same container, which is what raises the CheckedChanged handled by the
                        // item list.
                        rb.AutoCheck = true;
                        rb.Font = this.Font;
                        rb.Width = (int)g.MeasureString(rb.Text + "AAAA", this.Font).Width;
                        rb.Left = left;
                        if (border)
                        {
                            rb.Top = linebound + (height + height2) * i;
                        }
                        else
                        {
                            rb.Top = height / 2 + (height + height2) * i;
                        }
                    }
                }
            }
            }
        }

        /// <summary>
        /// 当控件被重绘时，重排RadioButton
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Layout runs on every paint, so a change to captions, font, size or Align is picked
            // up at the next repaint.
            ReArrangeRadioButton();
        }

        #region 自定义RadioButton列表

        /// <summary>
        /// 自定义RadioButton的列表
        /// </summary>
        public class ObjectColection : ArrayList
        {

            /// <summary>
            /// The RadioGroup whose Controls mirror this list one to one.
            /// </summary>
            private RadioGroup _owner;

            public ObjectColection(RadioGroup owner)
            {
                this._owner = owner;
            }

            /// <summary>
            /// Clear also empties the owner's Controls; AddRange then creates one button per
            /// element.
            /// </summary>
            public ObjectColection(RadioGroup owner, ICollection c)
            {
                this._owner = owner;
                Clear();
                AddRange(c);
            }

            #region 个性化改造代码

            /// <summary>
            /// 添加一列Radio按钮
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public override int Add(object value)
            {
                // The button goes into Controls before the item is stored, so both sequences grow
                // together and Count-1 addresses the item and its button alike. A null value fails
                // at ToString before anything is added.
                RadioButton rb = new RadioButton();
                rb.Text = value.ToString();
                rb.CheckedChanged += rbutton_CheckedChanged;
                rb.Click += rbutton_Click;
                _owner.Controls.Add(rb);
                base.Add(value);
                _owner.ReArrangeRadioButton();
                return base.Count - 1;
            }

            /// <summary>
            /// 添加一列Radio按钮
            /// </summary>
            /// <param name="c"></param>
            public override void AddRange(ICollection c)
            {
                // One button per element in enumeration order, then a single layout, then all
                // elements are appended to the list, keeping the pairing by index.
                IEnumerator enumerator = c.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    RadioButton rb = new RadioButton();
                    rb.Text = enumerator.Current.ToString();
                    rb.Click += rbutton_Click;
                    rb.CheckedChanged += rbutton_CheckedChanged;
                    _owner.Controls.Add(rb);
                }
                _owner.ReArrangeRadioButton();
                base.AddRange(c);
            }

            /// <summary>
            /// 触发对象的单击事件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void rbutton_Click(object sender, EventArgs e)
            {
                // The index comes from the button's position in Controls, which matches the item
                // index.
                if (_owner._itemClick != null) _owner._itemClick(this._owner, this._owner.Controls.IndexOf((Control)sender));
            }


            /// <summary>
            /// 触发对象的选择事件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void rbutton_CheckedChanged(object sender, EventArgs e)
            {
                RadioButton rb = (RadioButton)sender;
                int rindex = _owner.Controls.IndexOf(rb);
                // Only the button that became checked updates SelectedIndex; the sibling that was
                // cleared raises the same event and is ignored here.
                if (rb.Checked)
                {
                    _owner.SelectedIndex = rindex;
                }
            }

            /// <summary>
            /// 移除特定的选框对象
            /// </summary>
            /// <param name="value"></param>
            public override void Remove(object value)
            {
                // Finds the first equal item; its button sits at the same position. Removing the
                // selected item clears the selection, and removing one before it shifts it down,
                // e.g. selected 4, remove item 1, selected becomes 3.
                int i = base.IndexOf(value);
                if (i >= 0)
                {
                    this.RemoveAt(i);
                    _owner.Controls.RemoveAt(i);
                    if (_owner.SelectedIndex == i)
                    {
                        _owner.SelectedIndex = -1;
                    }
                    else if (_owner.SelectedIndex > i)
                    {
                        _owner.SelectedIndex--;
                    }
                }
            }

            /// <summary>
            /// 按指定的索引移除特定的选框对象
            /// </summary>
            /// <param name="index"></param>
            public void Remove(int index)
            {
                // Same as the object overload but by position; out-of-range indices do nothing.
                if (index >= 0 && index < this.Count)
                {
                    this.RemoveAt(index);
                    _owner.Controls.RemoveAt(index);
                    if (_owner.SelectedIndex == index)
                    {
                        _owner.SelectedIndex = -1;
                    }
                    else if (_owner.SelectedIndex > index)
                    {
                        _owner.SelectedIndex--;
                    }
                }
            }

            /// <summary>
            /// 从指定的索引开始至指定的个数移除选框对象
            /// </summary>
            /// <param name="index"></param>
            /// <param name="count"></param>
            public override void RemoveRange(int index, int count)
            {
                // Each RemoveAt(index) shifts the next button down into index, so repeating it
                // count times removes the whole range. A selection after the range moves back by
                // count, one inside it is cleared: RemoveRange(2, 2) turns 5 into 3 and 3 into -1.
                base.RemoveRange(index, count);
                for (int i = 0; i < count; i++)
                {
                    _owner.Controls.RemoveAt(index);
                }
                if (_owner.SelectedIndex >= index + count)
                {
                    _owner.SelectedIndex -= count;
                }
                else if (_owner.SelectedIndex >= index)
                {
                    _owner.SelectedIndex = -1;
                }
                _owner.ReArrangeRadioButton();
            }

            /// <summary>
            /// 按指定的索引修改特定的选框对象
            /// </summary>
            /// <param name="index"></param>
            public override object this[int index]
            {
                get { return base[index]; }
                set
                {
                    // Replaces the item and renames its existing button, so the button keeps its
                    // handlers and checked state.
                    base[index] = value;
                    _owner.Controls[index].Text = value.ToString();
                    _owner.ReArrangeRadioButton();
                }
            }


            /// <summary>
            /// 清除列表以及容器中的所有控件
            /// </summary>
            public override void Clear()
            {
                // Buttons and items are both emptied, then the selection is reset; -1 is accepted
                // because it is below the new count of zero. The layout call then returns at once
                // with no buttons.
                _owner.Controls.Clear();
                base.Clear();
                _owner.SelectedIndex = -1;
                _owner.ReArrangeRadioButton();
            }

            #endregion

        }

        #endregion

    }
}
