// 替身：ComponentOne 的 C1SizerLight。任何包源都不提供它，这里只写出两个窗体用到的成员：
// 窗体改变大小时，其中的控件按比例缩放；字体不缩放。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
	/// <summary>
	/// 让窗体中的控件随窗体按比例缩放
	/// </summary>
	public class C1SizerLight : Component, ISupportInitialize
	{
		/// <summary>
		/// 窗体载入时的客户区大小
		/// </summary>
		private Size baseSize;

		/// <summary>
		/// 窗体载入时各控件的位置和大小，父控件在前
		/// </summary>
		private List<KeyValuePair<Control, Rectangle>> baseBounds = new List<KeyValuePair<Control, Rectangle>>();

		public C1SizerLight(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// 是否缩放字体；本替身从不缩放字体
		/// </summary>
		public bool ResizeFonts { get; set; }

		/// <summary>
		/// 设置窗体中的控件是否随窗体缩放
		/// </summary>
		public void SetAutoResize(Form form, bool autoResize)
		{
			// Passing false adds nothing here and removes no handlers an earlier true call
			// attached, so this stub cannot switch resizing back off; the ComponentOne
			// SetAutoResize with false turns automatic resizing off.
			if (autoResize)
			{
				form.Load += new EventHandler(this.Form_Load);
				form.Resize += new EventHandler(this.Form_Resize);
			}
		}

		private void Form_Load(object sender, EventArgs e)
		{
			Form form = (Form)sender;
			this.baseSize = form.ClientSize;
			this.RecordBounds(form);
		}

		private void RecordBounds(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				this.baseBounds.Add(new KeyValuePair<Control, Rectangle>(control, control.Bounds));
				this.RecordBounds(control);
			}
		}

		private void Form_Resize(object sender, EventArgs e)
		{
			Size size = ((Form)sender).ClientSize;
			float x = (float)size.Width / this.baseSize.Width;
			float y = (float)size.Height / this.baseSize.Height;
			foreach (KeyValuePair<Control, Rectangle> item in this.baseBounds)
			{
				Rectangle bounds = item.Value;
				item.Key.SetBounds((int)Math.Round(bounds.X * x), (int)Math.Round(bounds.Y * y),
					(int)Math.Round(bounds.Width * x), (int)Math.Round(bounds.Height * y));
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
