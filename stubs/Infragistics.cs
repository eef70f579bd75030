// 替身：Infragistics 控件库。任何包源都不提供它，这里在 Windows Forms 控件之上
// 只写出两个窗体用到的成员。
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// 水平对齐
	/// </summary>
	public enum HAlign { Default, Center, Right }

	/// <summary>
	/// 垂直对齐
	/// </summary>
	public enum VAlign { Default, Middle }

	/// <summary>
	/// 编辑器的显示样式
	/// </summary>
	public enum EmbeddableElementDisplayStyle { Default, Flat }

	/// <summary>
	/// 外观：文字的对齐方式
	/// </summary>
	public class Appearance
	{
		public HAlign TextHAlign { get; set; }

		public VAlign TextVAlign { get; set; }

		/// <summary>
		/// 对齐方式，其值与 ContentAlignment 及 DataGridViewContentAlignment 相同
		/// </summary>
		internal int Alignment
		{
			get { return (1 << (int)this.TextHAlign) << (4 * (int)this.TextVAlign); }
		}
	}
}

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// 标签
	/// </summary>
	public class UltraLabel : Label
	{
		private Infragistics.Win.Appearance appearance;

		public Infragistics.Win.Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				this.TextAlign = (ContentAlignment)value.Alignment;
			}
		}
	}

	/// <summary>
	/// 按钮
	/// </summary>
	public class UltraButton : Button
	{
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// 文本编辑器
	/// </summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		/// <summary>
		/// 显示样式：Flat 为单线边框
		/// </summary>
		public Infragistics.Win.EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.BorderStyle == BorderStyle.FixedSingle ? Infragistics.Win.EmbeddableElementDisplayStyle.Flat : Infragistics.Win.EmbeddableElementDisplayStyle.Default; }
			set { this.BorderStyle = value == Infragistics.Win.EmbeddableElementDisplayStyle.Flat ? BorderStyle.FixedSingle : BorderStyle.Fixed3D; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// 选项卡控件的样式
	/// </summary>
	public enum UltraTabControlStyle { Default, Flat, Office2007Ribbon }

	/// <summary>
	/// 选项卡的页
	/// </summary>
	public class UltraTabPageControl : TabPage
	{
	}

	/// <summary>
	/// 各选项卡共用的页；本替身不显示它
	/// </summary>
	public class UltraTabSharedControlsPage : TabPage
	{
	}

	/// <summary>
	/// 选项卡：标题及其页
	/// </summary>
	public class UltraTab
	{
		public UltraTabPageControl TabPage { get; set; }

		public string Text { get; set; }
	}

	/// <summary>
	/// 选项卡控件：每个 UltraTab 显示为一个选项卡
	/// </summary>
	public class UltraTabControl : TabControl, ISupportInitialize
	{
		public UltraTabControl()
		{
			this.Tabs = new UltraTabsCollection(this);
		}

		public UltraTabsCollection Tabs { get; private set; }

		public UltraTabSharedControlsPage SharedControlsPage { get; set; }

		/// <summary>
		/// Only stored in this stub: the control still draws as a plain Windows Forms TabControl,
		/// whereas the Infragistics control changes its look by this style, for example to the
		/// Office 2007 ribbon look.
		/// </summary>
		public UltraTabControlStyle Style { get; set; }

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>
	/// 选项卡控件的选项卡集合
	/// </summary>
	public class UltraTabsCollection
	{
		private UltraTabControl tabControl;

		internal UltraTabsCollection(UltraTabControl tabControl)
		{
			this.tabControl = tabControl;
		}

		/// <summary>
		/// 按给定的次序显示各选项卡及其页
		/// </summary>
		public void AddRange(UltraTab[] tabs)
		{
			// This stub first removes every page already on the control, so a second call replaces
			// the tabs; the Infragistics collection's AddRange appends to the tabs it already
			// holds.
			this.tabControl.TabPages.Clear();
			foreach (UltraTab tab in tabs)
			{
				tab.TabPage.Text = tab.Text;
				this.tabControl.TabPages.Add(tab.TabPage);
			}
		}
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// 表格
	/// </summary>
	public class UltraGrid : DataGridView
	{
		public UltraGrid()
		{
			this.DisplayLayout = new UltraGridLayout(this);
		}

		public UltraGridLayout DisplayLayout { get; private set; }
	}

	/// <summary>
	/// 表格的布局
	/// </summary>
	public class UltraGridLayout
	{
		internal UltraGridLayout(UltraGrid grid)
		{
			this.BandsSerializer = new UltraGridBandsSerializer(grid);
		}

		public UltraGridBandsSerializer BandsSerializer { get; private set; }
	}

	/// <summary>
	/// 设计器给出的带区：加入时在表格中生成其列
	/// </summary>
	public class UltraGridBandsSerializer
	{
		private UltraGrid grid;

		internal UltraGridBandsSerializer(UltraGrid grid)
		{
			this.grid = grid;
		}

		public void Add(UltraGridBand band)
		{
			foreach (UltraGridColumn column in band.Columns)
			{
				DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
				gridColumn.Name = column.Key;
				gridColumn.HeaderText = column.Header.Caption ?? column.Key;
				gridColumn.Visible = !column.Hidden;
				if (column.Width > 0)
				{
					gridColumn.Width = column.Width;
				}
				if (column.CellAppearance != null)
				{
					gridColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)column.CellAppearance.Alignment;
				}
				this.grid.Columns.Add(gridColumn);
			}
			foreach (UltraGridColumn column in band.Columns)
			{
				this.grid.Columns[column.Key].DisplayIndex = column.Header.VisiblePosition;
			}
		}
	}

	/// <summary>
	/// 带区：一组列
	/// </summary>
	public class UltraGridBand
	{
		/// <summary>
		/// Both arguments are ignored in this stub, so the band keeps no key; the Infragistics band
		/// keeps the key it is given.
		/// </summary>
		public UltraGridBand(string key, int parentIndex)
		{
			this.Columns = new ArrayList();
		}

		public ArrayList Columns { get; private set; }
	}

	/// <summary>
	/// 列
	/// </summary>
	public class UltraGridColumn
	{
		public UltraGridColumn(string key, int index)
		{
			this.Key = key;
			this.Header = new UltraGridColumnHeader();
		}

		public string Key { get; private set; }

		public UltraGridColumnHeader Header { get; private set; }

		public bool Hidden { get; set; }

		public int Width { get; set; }

		public Infragistics.Win.Appearance CellAppearance { get; set; }
	}

	/// <summary>
	/// 列头：标题及显示位置
	/// </summary>
	public class UltraGridColumnHeader
	{
		public string Caption { get; set; }

		public int VisiblePosition { get; set; }
	}
}
