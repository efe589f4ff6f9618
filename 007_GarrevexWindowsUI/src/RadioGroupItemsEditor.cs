/*
 * Lets the designer edit a RadioGroup's items as multi-line text in a modal dialog. The current
 * items are joined one per line and shown in FrmRadioGroupItem; on OK the text is split back into
 * lines that replace the collection's contents.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;
using Garrevex.Windows.UI.Form;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// 自定义容器编辑器提供RadioButton
	/// 此部分代码是为处理设计时刻在箭头点击处理		
	/// </summary>
	public class RadioGroupItemsEditor : UITypeEditor
	{
	    //获取编辑器的响应类型 这里为模式对话框
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{

			return UITypeEditorEditStyle.Modal;
		}

	    //自助编辑按钮时候所采取的行为。这里是弹出选择窗口
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Any other value or instance is returned unchanged.
			if (value is RadioGroup.ObjectColection && context.Instance is RadioGroup)
			{
				RadioGroup.ObjectColection oc = (RadioGroup.ObjectColection)value;
			    //使用这个服务将返回调用控件和返回数据绑定；通知系统控件值改变、取消返回原集合值类型
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc == null) return value;
			    //生成编辑窗体，并传递参数
				FrmRadioGroupItem ge = new FrmRadioGroupItem();
				string itemStr = "";
				foreach (object o in oc)
				{
					if (itemStr != "")
						itemStr += "\r\n";
					itemStr += o.ToString();
				}
				// An empty collection passes null to the dialog rather than empty text.
				if (oc.Count == 0) itemStr = null;
				ge.ItemsText = itemStr;
				if (edSvc.ShowDialog(ge) == DialogResult.OK)
				{
					itemStr = ge.ItemsText;
					// Carriage returns are stripped so CRLF and LF line ends both split on LF,
					// e.g. "Yes\r\nNo" gives two items.
					itemStr = itemStr.Replace("\r", "");
					string[] items = itemStr.Split('\n');
					oc.Clear();
					oc.AddRange(items);
					// Tells the designer the component changed so the new items are serialized.
					context.OnComponentChanged();
					return oc;
				}
				else
				{
					return value;
				}
			}
			return value;
		}
	}

}
