/*
 * Draws and edits a scrollable grid where each class gets a pair of columns (hours and teacher)
 * and each subject gets one row per teacher slot, below three header rows and beside two fixed
 * left columns. UpdateGrid rebuilds pRows, pCols and the pCells matrix from mAktSchuljahr, and
 * AktualisierePos then lays out row and column positions from the scrollbar values. OnPaint draws
 * only the rows and columns inside the visible range, paints the fixed header and left strips over
 * them, and then places the open editor and re-fits the scrollbars. A click or a Tab/arrow key
 * opens an editor through beginEdit: a text box for hours cells, a combo box for teacher cells.
 * endEdit writes the value back through mAktSchuljahr and raises CellContentValidated with copies
 * taken before and after. pCells is indexed [row, column] and must keep the same counts as pRows
 * and pCols, which is why each rebuild replaces all three together.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using FennoTec;
using DorleTix;
using LorreTia;
using SelneLin;

namespace NorviRio
{
	/// <summary>
	/// Header rows (mAnzHeader of them, three after a rebuild) and fixed left columns (mAnzFronter,
	/// two) come first in pRows and pCols; every index after them is content, and class column
	/// pairs start at column 2.
	/// </summary>
	public class Cntrl_UZVTable : UserControl
	{
		/// <summary>
		/// Raised by endEdit after an hours correction or a teacher slot really changed, with deep
		/// copies of the record taken before and after the change.
		/// </summary>
		[Category("Behavior")]
		public event EventHandler<CellContentChangedEventArgs> CellContentValidated;

		/// <summary>
		/// Raised by OnEditBoxValidating for teacher entries, with the combo box as sender; a
		/// handler that sets Cancel keeps the editor open and makes endEdit return false.
		/// </summary>
		[Category("Behavior")]
		public event CancelEventHandler CellContentValidating;

		/// <summary>
		/// These pens and brushes are static and so shared by every instance of the control; the
		/// brushes have their Color reassigned during painting.
		/// </summary>
		private static Pen sHeaderlinePen1 = new Pen(SystemColors.Window, 1);

		private static Pen sHeaderlinePen2 = new Pen(SystemColors.Window, 2);

		private static Pen sContentlinePen = new Pen(SystemColors.ControlDark, 1);

		/// <summary>
		/// Reused for almost every text run in OnPaint and Pnl_Corner_Paint; its Color is set again
		/// before each DrawString, so no drawing step may rely on the color left by an earlier one.
		/// </summary>
		private static SolidBrush sText1Brush = new SolidBrush(Color.Black);

		private static SolidBrush sText2Brush = new SolidBrush(Color.Black);

		/// <summary>
		/// OnPaint resets this brush to the first band color at the start of each paint and then
		/// switches it between the two band colors and the highlight colors of single cells.
		/// </summary>
		private static SolidBrush sBackgroundBrush = new SolidBrush(UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.StdZelle_1_BG]);

		private BorderStyle pBorderStyle;

		/// <summary>
		/// Width in pixels of the drawn border (0, 1 or 2 by BorderStyle); it is added to every
		/// position computed in AktualisierePos, UpdateScrollbars and placeEditCell.
		/// </summary>
		private int pBorderOffset;

		/// <summary>
		/// Full laid-out width of all columns in pixels, recomputed by AktualisierePos; the next
		/// AktualisierePos call uses it to turn the scrollbar value into a pixel offset, and
		/// UpdateScrollbars uses it to decide whether to enable the bar.
		/// </summary>
		private float TableWidth;

		/// <summary>
		/// Full laid-out height of all rows, kept the same way as TableWidth for the vertical bar.
		/// </summary>
		private float TableHeight;

		/// <summary>
		/// Width a teacher column gets when opened; UpdateColWidth also treats a teacher column as
		/// open exactly when its width equals this value.
		/// </summary>
		private int mTeacherCellWidth;

		private List<UZVRow> pRows;

		private List<UZVCol> pCols;

		/// <summary>
		/// Indexed [row, column]; replaced as a whole by UpdateGrid, so any cell reference kept
		/// across an UpdateGrid call points into the old matrix.
		/// </summary>
		private UZVCell[,] pCells;

		private int mAnzHeader;

		private int mAnzFronter;

		protected int[,] selectedIndecesCells;

		/// <summary>
		/// -1 means no row is selected; the Selected* properties and the edit code check for it
		/// before indexing pCells.
		/// </summary>
		private int mSelectedRow = -1;

		private int mSelectedColumn = -1;

		/// <summary>
		/// True from a successful beginEdit until endEdit finishes; OnPaint only positions the
		/// editor while it is set.
		/// </summary>
		private bool isEdited;

		/// <summary>
		/// When set, UpdateGrid gives teacher cells that still read "?" the highlight colors,
		/// unless the teacher-mismatch rule for that cell applies first.
		/// </summary>
		public bool bQuestionMarkRed;

		/// <summary>
		/// Holds the last unknown teacher entry that was rejected with a message; typing the same
		/// entry again is then accepted and turned into "?" instead of showing the message a second
		/// time.
		/// </summary>
		private string mLastEditBoxStr = "";

		/// <summary>
		/// The editor currently in use (TxtBox_EditBox or CmbBox_EditBox), or null when no cell is
		/// being edited; beginEdit sets it and endEdit clears it.
		/// </summary>
		private Control mEditControl;

		/// <summary>
		/// Source of all grid content; UpdateGrid builds an empty grid with only the corner
		/// captions while this is null.
		/// </summary>
		public Schuljahr mAktSchuljahr;

		private VScrollBar VScrollBar;

		private HScrollBar HScrollBar;

		public DSComboBox1 CmbBox_EditBox;

		private Panel Pnl_Corner;

		private ImageList ColumnIconsList;

		private ToolTip toolTip1;

		private Button But_CloseAll;

		private Button But_OpenAll;

		private TextBox TxtBox_EditBox;

		private IContainer components;

		[Category("Appearance")]
		[Browsable(false)]
		public int TeacherCellWidth
		{
			get
			{
				return mTeacherCellWidth;
			}
			set
			{
				mTeacherCellWidth = value;
			}
		}

		[Description("Gibt an, ob das Control einen Rahmen hat und wie dieser Rahmen aussieht.")]
		[Category("Appearance")]
		public BorderStyle BorderStyle
		{
			get
			{
				return pBorderStyle;
			}
			set
			{
				pBorderStyle = value;
				// Any other BorderStyle value leaves the previous offset in place.
				switch (value)
				{
					case BorderStyle.None:
						pBorderOffset = 0;
						break;
					case BorderStyle.FixedSingle:
						pBorderOffset = 1;
						break;
					case BorderStyle.Fixed3D:
						pBorderOffset = 2;
						break;
				}
				// DockPadding keeps docked child controls inside the border, and the corner panel
				// is moved so it starts just inside it.
				DockPadding.All = pBorderOffset;
				Pnl_Corner.Top = BorderOffset;
				Pnl_Corner.Left = BorderOffset;
			}
		}

		public int BorderOffset => pBorderOffset;

		[Category("Behavior")]
		[Description("Gibt an, ob die vertikale Bildlaufleiste aktiviert ist.")]
		public bool VScrollbarEnabled
		{
			get
			{
				return VScrollBar.Enabled;
			}
			set
			{
				VScrollBar.Enabled = value;
			}
		}

		[Description("Ruft den Wert ab, der zur Value-Eigenschaft des vertikalen Bildlauffelds addiert oder von dieser subtrahiert werden soll, wenn das Bildlauffeld um einen kleinen Abstand verschoben wird, oder legt diesen fest.")]
		[Category("Behavior")]
		public int VSmallChange
		{
			get
			{
				return VScrollBar.SmallChange;
			}
			set
			{
				VScrollBar.SmallChange = value;
			}
		}

		[Description("Ruft einen Wert ab, der zur Value-Eigenschaft des vertikalen Bildlauffelds addiert oder von dieser subtrahiert werden soll, wenn das Bildlauffeld um einen größeren Abstand verschoben wird, oder legt diesen fest.")]
		[Category("Behavior")]
		public int VLargeChange
		{
			get
			{
				return VScrollBar.LargeChange;
			}
			set
			{
				VScrollBar.LargeChange = value;
			}
		}

		[Description("Die Position des Ziehpunkts der vertikalen Bildlaufleiste.")]
		public int VScrollbarValue
		{
			get
			{
				return VScrollBar.Value;
			}
			set
			{
				VScrollBar.Value = value;
			}
		}

		[Description("Gibt an, ob die horizontale Bildlaufleiste aktiviert ist.")]
		[Category("Behavior")]
		public bool HScrollbarEnabled
		{
			get
			{
				return HScrollBar.Enabled;
			}
			set
			{
				HScrollBar.Enabled = value;
			}
		}

		[Description("Ruft einen Wert ab, der zur Value-Eigenschaft der horizontalen Bildlaufleiste addiert oder von dieser subtrahiert werden soll, wenn die Bildlaufleiste um einen kleinen Abstand verschoben wird, oder legt diesen fest.")]
		[Category("Behavior")]
		public int HSmallChange
		{
			get
			{
				return HScrollBar.SmallChange;
			}
			set
			{
				HScrollBar.SmallChange = value;
			}
		}

		[Description("Ruft einen Wert ab, der zur Value-Eigenschaft der horizontalen Bildlaufleiste addiert oder von dieser subtrahiert werden soll, wenn die Bildlaufleiste um einen größeren Abstand verschoben wird, oder legt diesen fest.")]
		[Category("Behavior")]
		public int HLargeChange
		{
			get
			{
				return HScrollBar.LargeChange;
			}
			set
			{
				HScrollBar.LargeChange = value;
			}
		}

		[Description("Die Position des Ziehpunkts der horizontalen Bildlaufleiste.")]
		public int HScrollbarValue
		{
			get
			{
				return HScrollBar.Value;
			}
			set
			{
				HScrollBar.Value = value;
			}
		}

		/// <summary>
		/// Height left for rows after the horizontal bar and both border strips; for example Height
		/// 200, bar 16 and offset 2 give 180.
		/// </summary>
		private int BoxHeight => Height - HScrollBar.Height - 2 * BorderOffset;

		/// <summary>
		/// Same calculation across the width, taking off the vertical bar.
		/// </summary>
		private int BoxWidth => Width - VScrollBar.Width - 2 * BorderOffset;

		[Browsable(false)]
		public bool IsEdited
		{
			get
			{
				return isEdited;
			}
			set
			{
				isEdited = value;
			}
		}

		[Browsable(false)]
		public bool IsTeacherSelected
		{
			get
			{
				// Both indices are -1 when nothing is selected, so the check must come before the
				// pCells access.
				if (SelectedRow < 0 || SelectedColumn < 0)
				{
					return false;
				}
				return pCells[SelectedRow, SelectedColumn].IsType(UZVContentType.Lehrer);
			}
		}

		[Browsable(false)]
		public bool IsTimeSelected
		{
			get
			{
				if (SelectedRow < 0 || SelectedColumn < 0)
				{
					return false;
				}
				return pCells[SelectedRow, SelectedColumn].IsType(UZVContentType.Stundenzahl);
			}
		}

		[Browsable(false)]
		public int SelectedColumn => mSelectedColumn;

		[Browsable(false)]
		public int SelectedRow => mSelectedRow;

		[Browsable(false)]
		public string SelectedCellClass
		{
			get
			{
				if (SelectedRow < 0 || SelectedColumn < 0)
				{
					return "";
				}
				return pCells[mSelectedRow, mSelectedColumn].Klasse;
			}
		}

		[Browsable(false)]
		public string SelectedCellLesson
		{
			get
			{
				if (SelectedRow < 0 || SelectedColumn < 0)
				{
					return "";
				}
				return pCells[mSelectedRow, mSelectedColumn].Fach;
			}
		}

		/// <summary>
		/// Starts with one placeholder row, column and cell so that layout and hit tests have data
		/// before the first UpdateGrid.
		/// </summary>
		public Cntrl_UZVTable()
		{
			InitializeComponent();
			MouseWheel += Cntrl_UZVTable_MouseWheel;
			// User painting with all painting in WM_PAINT and double buffering lets OnPaint draw
			// the whole grid without flicker from a separate background erase.
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.DoubleBuffer, value: true);
			pBorderStyle = BorderStyle.None;
			pBorderOffset = 0;
			mTeacherCellWidth = 80;
            pRows = new List<UZVRow>();
            pCols = new List<UZVCol>();
			// The 1x1 matrix matches the single placeholder row and column added below.
			pCells = new UZVCell[1, 1];
            UZVRow platzhalterZeile = new UZVRow();
			pRows.Add(platzhalterZeile);
			UZVCol platzhalterSpalte = new UZVCol();
			pCols.Add(platzhalterSpalte);
			UZVCell platzhalterZelle = (pCells[0, 0] = new UZVCell());
			bQuestionMarkRed = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the child controls: the two scrollbars, the two hidden editors that placeEditCell
		/// moves onto a cell, and the corner panel holding the close-all and open-all buttons. The
		/// hours text box accepts at most three characters.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cntrl_UZVTable));
			VScrollBar = new System.Windows.Forms.VScrollBar();
			HScrollBar = new System.Windows.Forms.HScrollBar();
			CmbBox_EditBox = new LorreTia.DSComboBox1();
			Pnl_Corner = new System.Windows.Forms.Panel();
			But_OpenAll = new System.Windows.Forms.Button();
			ColumnIconsList = new System.Windows.Forms.ImageList(components);
			But_CloseAll = new System.Windows.Forms.Button();
			toolTip1 = new System.Windows.Forms.ToolTip(components);
			TxtBox_EditBox = new System.Windows.Forms.TextBox();
			Pnl_Corner.SuspendLayout();
			SuspendLayout();
			// UpdateScrollbars legt die Leisten selbst an den Rand; mit Anchor None schob Monos Layout sie danach
			// wieder weg, und jedes OnPaint setzte sie zurück (ein Neuzeichnen ohne Ende).
			VScrollBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			VScrollBar.Location = new System.Drawing.Point(184, 0);
			VScrollBar.Name = "VScrollBar";
			VScrollBar.Size = new System.Drawing.Size(16, 184);
			VScrollBar.TabIndex = 0;
			VScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(VScrollBar_Scroll);
			HScrollBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			HScrollBar.Location = new System.Drawing.Point(0, 184);
			HScrollBar.Name = "HScrollBar";
			HScrollBar.Size = new System.Drawing.Size(184, 16);
			HScrollBar.TabIndex = 1;
			HScrollBar.Scroll += HScrollBar_Scroll;
			CmbBox_EditBox.CaseSensitive = LorreTia.DSComboBox1.CompareCaseType.Both;
			CmbBox_EditBox.DropDownWidth = 40;
			CmbBox_EditBox.ItemsOnly = false;
			CmbBox_EditBox.Location = new System.Drawing.Point(24, 56);
			CmbBox_EditBox.MaxDropDownItems = 10;
			CmbBox_EditBox.Name = "CmbBox_EditBox";
			CmbBox_EditBox.Size = new System.Drawing.Size(128, 21);
			CmbBox_EditBox.TabIndex = 9;
			CmbBox_EditBox.Visible = false;
			CmbBox_EditBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(CmbBox_EditBox_KeyPress);
			CmbBox_EditBox.KeyDown += new System.Windows.Forms.KeyEventHandler(CmbBox_EditBox_KeyDown);
			Pnl_Corner.BackColor = System.Drawing.SystemColors.Control;
			Pnl_Corner.Controls.Add(But_OpenAll);
			Pnl_Corner.Controls.Add(But_CloseAll);
			Pnl_Corner.Location = new System.Drawing.Point(0, 0);
			Pnl_Corner.Name = "Pnl_Corner";
			Pnl_Corner.Size = new System.Drawing.Size(88, 40);
			Pnl_Corner.TabIndex = 10;
			Pnl_Corner.Paint += new System.Windows.Forms.PaintEventHandler(Pnl_Corner_Paint);
			But_OpenAll.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			But_OpenAll.BackColor = System.Drawing.Color.Transparent;
			But_OpenAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			But_OpenAll.ForeColor = System.Drawing.Color.Transparent;
			But_OpenAll.ImageIndex = 2;
			But_OpenAll.ImageList = ColumnIconsList;
			But_OpenAll.Location = new System.Drawing.Point(31, 18);
			But_OpenAll.Name = "But_OpenAll";
			But_OpenAll.Size = new System.Drawing.Size(30, 20);
			But_OpenAll.TabIndex = 1;
			toolTip1.SetToolTip(But_OpenAll, "Vergrößert die Spaltenbreite aller Spalten.");
			But_OpenAll.UseVisualStyleBackColor = false;
			But_OpenAll.Click += new System.EventHandler(But_OpenAll_Click);
			But_OpenAll.MouseDown += new System.Windows.Forms.MouseEventHandler(But_OpenAll_MouseDown);
			But_OpenAll.MouseUp += new System.Windows.Forms.MouseEventHandler(But_OpenAll_MouseUp);
			ColumnIconsList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ColumnIconsList.ImageStream");
			// Die Ressource hat keinen ImageStream: vier leere Bilder für die Indizes 0-3.
			ColumnIconsList.Images.AddStrip(new System.Drawing.Bitmap(64, 16));
			ColumnIconsList.TransparentColor = System.Drawing.Color.Transparent;
			ColumnIconsList.Images.SetKeyName(0, "");
			ColumnIconsList.Images.SetKeyName(1, "");
			ColumnIconsList.Images.SetKeyName(2, "");
			ColumnIconsList.Images.SetKeyName(3, "");
			But_CloseAll.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			But_CloseAll.BackColor = System.Drawing.Color.Transparent;
			But_CloseAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			But_CloseAll.ForeColor = System.Drawing.Color.Transparent;
			But_CloseAll.ImageIndex = 0;
			But_CloseAll.ImageList = ColumnIconsList;
			But_CloseAll.Location = new System.Drawing.Point(2, 18);
			But_CloseAll.Name = "But_CloseAll";
			But_CloseAll.Size = new System.Drawing.Size(30, 20);
			But_CloseAll.TabIndex = 0;
			toolTip1.SetToolTip(But_CloseAll, "Verkleinert die Spaltenbreite aller Spalten.");
			But_CloseAll.UseVisualStyleBackColor = false;
			But_CloseAll.Click += new System.EventHandler(But_CloseAll_Click);
			But_CloseAll.MouseDown += new System.Windows.Forms.MouseEventHandler(But_CloseAll_MouseDown);
			But_CloseAll.MouseUp += new System.Windows.Forms.MouseEventHandler(But_CloseAll_MouseUp);
			TxtBox_EditBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			TxtBox_EditBox.Location = new System.Drawing.Point(25, 98);
			TxtBox_EditBox.MaxLength = 3;
			TxtBox_EditBox.Name = "TxtBox_EditBox";
			TxtBox_EditBox.Size = new System.Drawing.Size(127, 20);
			TxtBox_EditBox.TabIndex = 11;
			TxtBox_EditBox.Visible = false;
			TxtBox_EditBox.WordWrap = false;
			TxtBox_EditBox.KeyDown += new System.Windows.Forms.KeyEventHandler(TxtBox_EditBox_KeyDown);
			TxtBox_EditBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtBox_EditBox_KeyPress);
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(TxtBox_EditBox);
			Controls.Add(Pnl_Corner);
			Controls.Add(CmbBox_EditBox);
			Controls.Add(HScrollBar);
			Controls.Add(VScrollBar);
			Name = "Cntrl_UZVTable";
			Size = new System.Drawing.Size(200, 200);
			MouseWheel += new System.Windows.Forms.MouseEventHandler(Cntrl_UZVTable_MouseWheel);
			SizeChanged += new System.EventHandler(Cntrl_UZVTable_SizeChanged);
			MouseEnter += new System.EventHandler(Cntrl_UZVTable_MouseEnter);
			Pnl_Corner.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Sizes the corner panel to cover the fixed left columns and the header rows, then draws
		/// its frame, a diagonal and the captions taken from cells [0,0], [1,0], [1,1], [2,0] and
		/// [2,1]; it therefore needs at least three rows and two columns.
		/// </summary>
		private void Pnl_Corner_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int x = 0;
			int y = 0;
			int breite = 0;
			int hoehe = 0;
			Graphics graphics = e.Graphics;
			Pen headerlinePen = sHeaderlinePen1;
			Pen headerlinePen2 = sHeaderlinePen2;
			SolidBrush text1Brush = sText1Brush;
			text1Brush.Color = Color.Black;
			StringFormat format = new StringFormat();
			format.FormatFlags |= StringFormatFlags.NoWrap;
			if (!DesignMode)
			{
				// Panel size is the summed width of the fixed columns by the summed height of the
				// header rows; for example widths 70 and 40 with three rows of 20 give 110 by 60,
				// and the panel becomes 111 by 61.
				for (int i = 0; i < mAnzFronter; i++)
				{
					breite += pCols[i].Width;
				}
				for (int j = 0; j < mAnzHeader; j++)
				{
					hoehe += pRows[j].Height;
				}
				// The extra pixel keeps the frame lines drawn at x = breite and y = hoehe inside
				// the panel.
				Pnl_Corner.Width = breite + 1;
				Pnl_Corner.Height = hoehe + 1;
				graphics.DrawLine(headerlinePen, 0, hoehe, breite, hoehe);
				graphics.DrawLine(headerlinePen, breite, 0, breite, hoehe);
				// A second box covers only column 0 and the first two header rows; the diagonal
				// from its top left to its bottom right splits the class caption above it from the
				// subject caption below.
				breite = pCols[0].Width;
				hoehe = pRows[0].Height + pRows[1].Height;
				graphics.DrawLine(headerlinePen, 0, hoehe, breite, hoehe);
				graphics.DrawLine(headerlinePen, breite, 0, breite, hoehe);
				graphics.DrawLine(headerlinePen2, 0, 0, breite, hoehe);
				text1Brush.Color = pCells[0, 0].Text1Color;
				graphics.DrawString(pCells[0, 0].Text1, pCells[0, 0].Font1, text1Brush, x + pCols[0].XOffsetText, y + pRows[0].YOffsetText, format);
				y += pRows[0].Height;
				graphics.DrawString(pCells[1, 0].Text1, pCells[1, 0].Font1, text1Brush, x + pCols[0].XOffsetText, y + pRows[1].YOffsetText, format);
				// The caption of cell [1,1] is drawn in column 1, starting half of column 0's text
				// offset to the right of column 1's left edge.
				graphics.DrawString(pCells[1, 1].Text1, pCells[1, 1].Font1, text1Brush, x + (float)pCols[0].Width + (float)pCols[0].XOffsetText / 2f, y + pRows[1].YOffsetText, format);
				y += pRows[1].Height;
				graphics.DrawString(pCells[2, 0].Text1, pCells[2, 0].Font1, text1Brush, x + pCols[0].XOffsetText, y + pRows[2].YOffsetText, format);
				graphics.DrawString(pCells[2, 1].Text1, pCells[2, 1].Font1, text1Brush, x + (float)pCols[0].Width - (float)pCols[1].XOffsetText, y + pRows[2].YOffsetText, format);
			}
		}

		/// <summary>
		/// Paints the rows of the subject bands, then the visible content cells, then the fixed
		/// header and left strips over them, then the border; a failure inside the drawing is
		/// logged and swallowed, and the editor placement and scrollbar update at the end run
		/// either way.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			Color colorWindow = SystemColors.Window;
			Color colorControl = SystemColors.Control;
			Color colorDark = SystemColors.ControlDark;
			Color colorDarkDark = SystemColors.ControlDarkDark;
			SolidBrush text1Brush = sText1Brush;
			text1Brush.Color = Color.Black;
			SolidBrush text2Brush = sText2Brush;
			text2Brush.Color = Color.Black;
			SolidBrush backgroundBrush = sBackgroundBrush;
			backgroundBrush.Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.StdZelle_1_BG];
			StringFormat format = new StringFormat();
			format.FormatFlags |= StringFormatFlags.NoWrap;
			Pen headerlinePen = sHeaderlinePen1;
			Pen contentlinePen = sContentlinePen;
			if (DesignMode)
			{
				return;
			}
			try
			{
				// Leaves i at the first non-header row; the band loop further down starts from
				// there.
				int i = 0;
				int farbband = 1;
				for (; i < pRows.Count && pRows[i].IsType(UZVContentType.Header); i++)
				{
				}
				int anzHeader = mAnzHeader;
				// The number of fixed left columns is taken as 2 here rather than read from
				// mAnzFronter.
				int anzFronter = 2;
				int ersteZeile = anzHeader;
				int endeZeile = anzHeader;
				// Finds the visible row range: ersteZeile skips rows whose bottom edge is above y
				// = 0, and endeZeile stops one past the first row whose top is below Height.
				// Example: rows at YPos -30 and -10, both 20 high, skip only the first, because
				// -10 + 20 = 10 is not below 0.
				for (int zeile = anzHeader; zeile < pRows.Count; zeile++)
				{
					if (pRows[zeile].YPos + (float)pRows[zeile].Height < 0f)
					{
						ersteZeile++;
					}
					endeZeile++;
					if (pRows[zeile].YPos > (float)Height)
					{
						break;
					}
				}
				int ersteSpalte = anzFronter;
				int endeSpalte = anzFronter;
				// Same scan for columns, but a column counts as hidden only while its right edge
				// lies left of x = 100.
				for (int spalte = anzFronter; spalte < pCols.Count; spalte++)
				{
					if (pCols[spalte].XPos + (float)pCols[spalte].Width < 100f)
					{
						ersteSpalte++;
					}
					endeSpalte++;
					if (pCols[spalte].XPos > (float)Width)
					{
						break;
					}
				}
				// Fills each content row from x = 100 in the current band color and switches the
				// color after the last row of each subject (Folgezeilen 0). Example: a subject
				// with rows of Folgezeilen 1 and 0 is drawn wholly in the first color, and the
				// next subject starts in the second.
				for (; i < pRows.Count; i++)
				{
					UZVRow row = pRows[i];
					float zeilenHoehe = row.Height;
					graphics.FillRectangle(backgroundBrush, 100, (int)row.YPos, Width - 100, row.Height);
					if (row.Folgezeilen == 0)
					{
						if (farbband == 1)
						{
							backgroundBrush.Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.StdZelle_2_BG];
							farbband++;
						}
						else
						{
							backgroundBrush.Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.StdZelle_1_BG];
							farbband--;
						}
					}
				}
				// An empty row or column range, as with no subjects or no classes loaded, shows
				// the no-project message instead of cells.
				if (ersteZeile == endeZeile || ersteSpalte == endeSpalte)
				{
					Font font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
					graphics.DrawString("Zur Zeit ist kein Projekt geöffnet.\n\nUm fortzufahren, legen Sie bitte entweder ein neues Projekt an\noder öffnen Sie ein bereits vorhandenes Projekt.\n\nSie finden die Befehle dazu entweder in der Symbolleiste ganz links oder\nim Menü 'Datei'.", font, text1Brush, pCols[1].XPos + 50f, pRows[1].YPos + 50f);
				}
				else
				{
					for (int zeile = ersteZeile; zeile < endeZeile; zeile++)
					{
						for (int spalte = ersteSpalte; spalte < endeSpalte; spalte++)
						{
							// Only highlighted cells get their own background; all others keep the
							// band color painted above.
							if (pCells[zeile, spalte].IsType(UZVContentType.Hervorhebung))
							{
								backgroundBrush.Color = pCells[zeile, spalte].BackColor1;
								graphics.FillRectangle(backgroundBrush, pCols[spalte].XPos, pRows[zeile].YPos, pCols[spalte].Width, pRows[zeile].Height);
								// A cell that is both coupled (or a coupling target) and grouped
								// gets its lower-right triangle in BackColor2, so both highlight
								// colors show at once.
								if ((pCells[zeile, spalte].IsType(UZVContentType.Kopplung) && pCells[zeile, spalte].IsType(UZVContentType.Gruppierung)) || (pCells[zeile, spalte].IsType(UZVContentType.KopplungZiel) && pCells[zeile, spalte].IsType(UZVContentType.Gruppierung)))
								{
                                    PointF[] dreieck = new PointF[3]
                                    {
                                        new PointF(pCols[spalte].XPos, pRows[zeile].YPos + pRows[zeile].Height),
                                        new PointF(pCols[spalte].XPos + pCols[spalte].Width, pRows[zeile].YPos + pRows[zeile].Height),
                                        new PointF(pCols[spalte].XPos + pCols[spalte].Width, pRows[zeile].YPos)
                                    };
									backgroundBrush.Color = pCells[zeile, spalte].BackColor2;
									graphics.FillPolygon(backgroundBrush, dreieck);
								}
							}
							text1Brush.Color = pCells[zeile, spalte].Text1Color;
                            // The text rectangle starts at the column and row text offsets and is
                            // clipped to the rest of the cell, with wrapping turned off by the
                            // format.
                            RectangleF text1Rect = new RectangleF(pCols[spalte].XPos + pCols[spalte].XOffsetText, pRows[zeile].YPos + pRows[zeile].YOffsetText, pCols[spalte].Width - pCols[spalte].XOffsetText, pRows[zeile].Height - pRows[zeile].YOffsetText);
							graphics.DrawString(pCells[zeile, spalte].Text1, pCells[zeile, spalte].Font1, text1Brush, text1Rect, format);
							// Secondary text is measured and placed flush against the cell's right
							// edge, so it sits right-aligned next to the main text.
							if (pCells[zeile, spalte].Text2 != "")
							{
								text1Brush.Color = pCells[zeile, spalte].Text2Color;
                                SizeF text2Groesse = graphics.MeasureString(pCells[zeile, spalte].Text2, pCells[zeile, spalte].Font2);
                                RectangleF text2Rect = new RectangleF(pCols[spalte].XPos + pCols[spalte].Width - text2Groesse.Width, pRows[zeile].YPos + pRows[zeile].YOffsetText, text2Groesse.Width, pRows[zeile].Height - pRows[zeile].YOffsetText);
								graphics.DrawString(pCells[zeile, spalte].Text2, pCells[zeile, spalte].Font2, text1Brush, text2Rect, format);
							}
						}
					}
					// A vertical separator is drawn after each odd column, that is after each
					// teacher column, closing off a class pair; for classes in columns 2 and 3 the
					// line falls at the right edge of column 3, from the top of the content to the
					// bottom of the last row.
					float inhaltOben = pRows[anzHeader].YPos;
					float inhaltUnten = pRows[pRows.Count - 1].YPos + pRows[pRows.Count - 1].Height;
					for (int spalte = ersteSpalte; spalte < endeSpalte; spalte++)
					{
						if (spalte % 2 == 1)
						{
							graphics.DrawLine(contentlinePen, pCols[spalte].XPos + (float)pCols[spalte].Width, inhaltOben, pCols[spalte].XPos + (float)pCols[spalte].Width, inhaltUnten);
						}
					}
				}
				// The fixed left strip is painted over in the control color, covering content that
				// was scrolled under it; breite starts at BorderOffset and then sums the Fronter
				// columns, and the Aufklappicon columns are covered next.
				i = 0;
				float breite = BorderOffset;
				for (; i < pCols.Count && pCols[i].IsType(UZVContentType.Fronter); i++)
				{
					breite += (float)pCols[i].Width;
				}
				graphics.FillRectangle(SystemBrushes.Control, 0, 0, (int)breite, Height);
				float iconX = breite + 1f;
				breite = 0f;
				for (; i < pCols.Count && pCols[i].IsType(UZVContentType.Aufklappicon); i++)
				{
					breite += (float)pCols[i].Width;
				}
				graphics.FillRectangle(SystemBrushes.Control, (int)iconX, 0, (int)breite, Height);
				i = 0;
				float headerUnten = BorderOffset;
				for (; i < pRows.Count && pRows[i].IsType(UZVContentType.Header); i++)
				{
					headerUnten += (float)pRows[i].Height;
				}
				// The header strip is painted over across the full width in the same way.
				graphics.FillRectangle(SystemBrushes.Control, 0, 0, Width, (int)headerUnten);
				float headerY = BorderOffset;
				float fronterX = BorderOffset;
				text1Brush.Color = pCells[0, 0].Text1Color;
				// Header cells of content columns are drawn at fixed y positions (headerY), so
				// they do not move vertically; a cell holding a bitmap shows only the image.
				for (int zeile = 0; zeile < anzHeader; zeile++)
				{
					for (int spalte = anzFronter; spalte < pCols.Count; spalte++)
					{
						if (pCells[zeile, spalte].Bitmap != null)
						{
							PointF location = new PointF(pCols[spalte].XPos + pCols[spalte].XOffsetImg, headerY + pRows[zeile].YOffsetImg);
							graphics.DrawImage(pCells[zeile, spalte].Bitmap, location);
							continue;
						}
						float textBreite;
						// In header row 0 the caption sits in the even (hours) column of each pair
						// and may run across both columns, so its width includes the next column;
						// RenewContentCols always adds columns in pairs, so spalte + 1 exists.
						if (zeile == 0 && spalte % 2 == 0)
						{
							textBreite = (float)pCols[spalte].Width + (float)pCols[spalte + 1].Width - (float)pCols[spalte].XOffsetText;
						}
						else
						{
							textBreite = (float)pCols[spalte].Width - (float)pCols[spalte].XOffsetText;
						}
						RectangleF headerRect = new RectangleF(pCols[spalte].XPos + pCols[spalte].XOffsetText, headerY + pRows[zeile].YOffsetText, textBreite, pRows[zeile].Height - pRows[zeile].YOffsetText);
						text1Brush.Color = pCells[zeile, spalte].Text1Color;
						graphics.DrawString(pCells[zeile, spalte].Text1, pCells[zeile, spalte].Font1, text1Brush, headerRect, format);
					}
					headerY += (float)pRows[zeile].Height;
				}
				// Bottom edge of the last header row as laid out by AktualisierePos; the header
				// separators below end there.
				headerUnten = (float)pRows[anzHeader - 1].YPos + pRows[anzHeader - 1].Height;
				for (int spalte = anzFronter; spalte < pCols.Count; spalte++)
				{
					if (spalte % 2 == 1)
					{
						graphics.DrawLine(headerlinePen, pCols[spalte].XPos + (float)pCols[spalte].Width, 0f, pCols[spalte].XPos + (float)pCols[spalte].Width, (float)headerUnten);
					}
				}
				// Horizontal lines under header rows 1 and 2, across to the right edge of the last
				// column.
				headerY = BorderOffset + pRows[0].Height + pRows[1].Height;
				graphics.DrawLine(headerlinePen, 0f, headerY, (float)pCols[pCols.Count - 1].XPos + (float)pCols[pCols.Count - 1].Width, headerY);
				headerY += (float)pRows[2].Height;
				graphics.DrawLine(headerlinePen, 0f, headerY, (float)pCols[pCols.Count - 1].XPos + (float)pCols[pCols.Count - 1].Width, headerY);
				// Total width of both fixed left columns; the subject separators below span
				// exactly this width.
				breite = BorderOffset + pCols[0].Width + pCols[1].Width;
				for (int zeile = anzHeader; zeile < pRows.Count; zeile++)
				{
					text1Brush.Color = pCells[zeile, 0].Text1Color;
					// Left column text is drawn at a fixed x, so it stays in place when scrolling
					// sideways, but at the row's scrolled y.
					graphics.DrawString(pCells[zeile, 0].Text1, pCells[zeile, 0].Font1, text1Brush, fronterX + pCols[0].XOffsetText, pRows[zeile].YPos + pRows[zeile].YOffsetText, format);
					text1Brush.Color = pCells[zeile, 1].Text1Color;
					graphics.DrawString(pCells[zeile, 1].Text1, pCells[zeile, 1].Font1, text1Brush, fronterX + pCols[0].Width + pCols[1].XOffsetText, pRows[zeile].YPos + pRows[zeile].YOffsetText, format);
					// A line is drawn only under the last row of each subject block, so the
					// teacher rows of one subject read as a single group.
					if (pRows[zeile].Folgezeilen == 0)
					{
						graphics.DrawLine(headerlinePen, 0f, pRows[zeile].YPos + pRows[zeile].Height, breite, pRows[zeile].YPos + pRows[zeile].Height);
					}
				}
				using (Pen penWindow = new Pen(colorWindow, 1f))
				{
					using (Pen penControl = new Pen(colorControl, 1f))
					{
						using (Pen penDark = new Pen(colorDark, 3f))
						{
							using (Pen penDarkDark = new Pen(colorDarkDark, 1f))
							{
								// FixedSingle draws a one-pixel dark frame; Fixed3D draws dark
								// lines top and left and light lines bottom and right, which gives
								// a sunken look.
								if (pBorderStyle == BorderStyle.FixedSingle)
								{
									graphics.DrawLine(penDarkDark, 0, 0, Width - 1, 0);
									graphics.DrawLine(penDarkDark, 0, 0, 0, Height - 1);
									graphics.DrawLine(penDarkDark, 0, Height - 1, Width - 1, Height - 1);
									graphics.DrawLine(penDarkDark, Width - 1, 0, Width - 1, Height - 1);
								}
								else if (pBorderStyle == BorderStyle.Fixed3D)
								{
									graphics.DrawLine(penDark, 0, 0, Width - 1, 0);
									graphics.DrawLine(penDarkDark, 1, 1, Width - 2, 1);
									graphics.DrawLine(penDark, 0, 0, 0, Height - 1);
									graphics.DrawLine(penDarkDark, 1, 1, 1, Height - 2);
									graphics.DrawLine(penWindow, 0, Height - 1, Width - 1, Height - 1);
									graphics.DrawLine(penControl, 1, Height - 2, Width - 2, Height - 2);
									graphics.DrawLine(penWindow, Width - 1, 0, Width - 1, Height - 1);
									graphics.DrawLine(penControl, Width - 2, 1, Width - 2, Height - 2);
								}
								// Fills the square between the two scrollbars, which neither bar
								// covers.
								graphics.FillRectangle(SystemBrushes.Control, VScrollBar.Left, HScrollBar.Top, VScrollBar.Width, HScrollBar.Height);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Logs the exception and any inner exception and does not rethrow, so the control
				// keeps painting on later calls.
				UZV_Log.Log("Fehler beim Zeichnen der UZV-Tabelle.\nFehlermeldung:");
				UZV_Log.Log(ex.GetType().ToString());
				UZV_Log.Log(ex.Message);
				UZV_Log.Log(ex.StackTrace);
				if (ex.InnerException != null)
				{
					UZV_Log.Log(ex.InnerException.GetType().ToString());
					UZV_Log.Log(ex.InnerException.Message);
					UZV_Log.Log(ex.InnerException.StackTrace);
				}
			}
			// Repositions the editor on every paint so it follows scrolling, then re-fits the
			// scrollbars to the current table size.
			showEditCell(SelectedColumn, SelectedRow);
			UpdateScrollbars();
		}

		/// <summary>
		/// A size change changes BoxWidth and BoxHeight, so the bars are re-fitted before the
		/// repaint.
		/// </summary>
		private void Cntrl_UZVTable_SizeChanged(object sender, System.EventArgs e)
		{
			UpdateScrollbars();
			Refresh();
		}

		/// <summary>
		/// A click first commits any open edit; if endEdit refuses the value, the click is ignored
		/// and the old selection and editor stay.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!endEdit(mSelectedColumn, mSelectedRow))
			{
				return;
			}
			// Hit tests give -1 outside the rows or columns, which leaves nothing selected.
			mSelectedRow = GetRowFromPos(e.Y);
			mSelectedColumn = GetColumnFromPos(e.X);
			if (mSelectedRow == -1 || mSelectedColumn == -1)
			{
				return;
			}
			// Pressing on an expand icon only swaps in the pressed-look image (1 or 3, chosen by
			// whether the next column is open); the width actually changes in OnMouseUp.
			if (e.Button == MouseButtons.Left && pCells[mSelectedRow, mSelectedColumn].IsType(UZVContentType.Aufklappicon))
			{
				if (pCols[mSelectedColumn + 1].Klappzustand == eKlappzustand.Open)
				{
					pCells[mSelectedRow, mSelectedColumn].Bitmap = new Bitmap(ColumnIconsList.Images[1]);
				}
				else
				{
					pCells[mSelectedRow, mSelectedColumn].Bitmap = new Bitmap(ColumnIconsList.Images[3]);
				}
				Refresh();
			}
			// Header rows and the fixed left columns never open an editor; for other cells
			// beginEdit decides whether an editor applies.
			if (!pRows[mSelectedRow].IsType(UZVContentType.Header))
			{
				if (mSelectedColumn < mAnzFronter)
				{
					return;
				}
				if (e.Button == MouseButtons.Left)
				{
					beginEdit(mSelectedColumn, mSelectedRow);
					showEditCell(mSelectedColumn, mSelectedRow);
					focusEditCell();
				}
			}
		}

		/// <summary>
		/// Releasing the left button on an expand icon toggles the teacher column to its right
		/// (aktion 0), which also sets the icon back to its normal image.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (mSelectedRow != -1 && mSelectedColumn != -1 && e.Button == MouseButtons.Left && pCells[mSelectedRow, mSelectedColumn].IsType(UZVContentType.Aufklappicon))
			{
				UpdateColWidth(mSelectedColumn, 0, refresh: true);
			}
		}

		/// <summary>
		/// Takes the focus on mouse enter, so wheel events reach the control without a click first.
		/// </summary>
		private void Cntrl_UZVTable_MouseEnter(object sender, System.EventArgs e)
		{
			Focus();
		}

		/// <summary>
		/// Only scrolls while the vertical bar is enabled, that is while the table is taller than
		/// the visible area.
		/// </summary>
		private void Cntrl_UZVTable_MouseWheel(object sender, MouseEventArgs e)
		{
			if (VScrollBar.Enabled)
			{
				// Delta is 120 per notch, times the system lines per notch; a positive Delta
				// scrolls up. Example: Delta -240 with 3 lines gives -6, so Value 10 becomes 16.
				int neuerWert = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
				neuerWert = VScrollBar.Value - neuerWert;
				// Clamped to Maximum - LargeChange, the highest value a drag of the bar can reach,
				// and to Minimum at the other end.
				if (neuerWert > VScrollBar.Maximum - VScrollBar.LargeChange)
				{
					VScrollBar.Value = VScrollBar.Maximum - VScrollBar.LargeChange;
				}
				else if (neuerWert < VScrollBar.Minimum)
				{
					VScrollBar.Value = VScrollBar.Minimum;
				}
				else
				{
					VScrollBar.Value = neuerWert;
				}
				AktualisierePos("y");
				Refresh();
			}
		}

		/// <summary>
		/// Scrolling only shifts positions along one axis; the repaint then draws from the new
		/// positions.
		/// </summary>
		private void VScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			AktualisierePos("y");
			Refresh();
		}

		private void HScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			AktualisierePos("x");
			Refresh();
		}

		/// <summary>
		/// Returns the row whose span contains pos, or -1 above the first row or below the last.
		/// Example: rows at YPos 0, 20 and 40, each 20 high, with pos 25: the first YPos above 25
		/// is at index 2, so row 1 is returned.
		/// </summary>
		private int GetRowFromPos(int pos)
		{
			int result = -1;
			int count = pRows.Count;
			if (pRows == null || count == 0)
			{
				return result;
			}
			// Relies on rows lying back to back in rising order, as AktualisierePos lays them out.
			for (int i = 0; i < count; i++)
			{
				if ((float)pos < pRows[i].YPos)
				{
					return i - 1;
				}
			}
			if ((float)pos < pRows[count - 1].YPos + (float)pRows[count - 1].Height)
			{
				return count - 1;
			}
			return -1;
		}

		/// <summary>
		/// Same search across columns, using XPos and Width.
		/// </summary>
		private int GetColumnFromPos(int pos)
		{
			int result = -1;
			int count = pCols.Count;
			if (pCols == null || count == 0)
			{
				return result;
			}
			for (int i = 0; i < count; i++)
			{
				if ((float)pos < pCols[i].XPos)
				{
					return i - 1;
				}
			}
			if ((float)pos < pCols[count - 1].XPos + (float)pCols[count - 1].Width)
			{
				return count - 1;
			}
			return -1;
		}

		/// <summary>
		/// Places both bars inside the border with a fixed thickness of 16 and sets their ranges.
		/// One vertical unit is 20 pixels and one horizontal unit 50 pixels, and LargeChange is the
		/// visible size in those units. Example: BoxHeight 400 and TableHeight 1000 give
		/// LargeChange 20 and Maximum 50.
		/// </summary>
		private void UpdateScrollbars()
		{
			// Does nothing while the control has no area, for example before its first layout.
			if (Height <= 0 || Width <= 0)
			{
				return;
			}
			VScrollBar.Height = Height - 2 * pBorderOffset - 16;
			VScrollBar.Top = pBorderOffset;
			VScrollBar.Left = Width - pBorderOffset - 16;
			HScrollBar.Width = Width - 2 * pBorderOffset - 16;
			HScrollBar.Top = Height - pBorderOffset - 16;
			HScrollBar.Left = pBorderOffset;
			VScrollBar.LargeChange = BoxHeight / 20;
			if (TableHeight > (float)BoxHeight)
			{
				VScrollBar.Maximum = Convert.ToInt32(TableHeight / 20f);
				VScrollBar.Enabled = true;
			}
			else
			{
				// When the table fits, the bar is disabled and reset to the start, so
				// AktualisierePos lays the table out without an offset.
				VScrollBar.Enabled = false;
				VScrollBar.Value = VScrollBar.Minimum;
			}
			HScrollBar.LargeChange = BoxWidth / 50;
			if (TableWidth > (float)BoxWidth)
			{
				HScrollBar.Maximum = Convert.ToInt32(TableWidth / 50f);
				HScrollBar.Enabled = true;
				// Returns early so that an enabled horizontal bar is not reset by the lines that
				// follow.
				return;
			}
			HScrollBar.Enabled = false;
			HScrollBar.Value = HScrollBar.Minimum;
		}

		/// <summary>
		/// modus "x", "y" or "x+y" picks the axes to lay out; each chosen axis turns the scrollbar
		/// value into a pixel offset, places the columns or rows back to back from there, and
		/// stores the new total size.
		/// </summary>
		private void AktualisierePos(string modus)
		{
			if (modus == "x" || modus == "x+y")
			{
				// The offset is the bar's fraction of Maximum applied to the previous TableWidth.
				// Example: Value 10 of Maximum 40 with TableWidth 2000 shifts every column 500
				// pixels left.
				float x = BorderOffset - (float)HScrollBar.Value * TableWidth / (float)HScrollBar.Maximum;
				float startX = x;
				foreach (UZVCol col in pCols)
				{
					col.SetPos(x);
					x += (float)col.Width;
				}
				// The total includes the fixed columns; UpdateScrollbars and the next layout pass
				// both read it.
				TableWidth = Convert.ToInt32(x - startX);
			}
			if (!(modus == "y" || modus == "x+y"))
			{
				return;
			}
			float y = BorderOffset - (float)VScrollBar.Value * TableHeight / (float)VScrollBar.Maximum;
			float startY = y;
			foreach (UZVRow row in pRows)
			{
				row.SetPos(y);
				y += (float)row.Height;
			}
			TableHeight = Convert.ToInt32(y - startY);
		}

		/// <summary>
		/// Returns a new matrix of empty cells sized rows by columns; the array passed in is not
		/// read, only replaced.
		/// </summary>
		private UZVCell[,] InitialisiereTabelle(List<UZVRow> rows, List<UZVCol> cols, UZVCell[,] cells)
		{
			int anzZeilen = rows.Count;
			int anzSpalten = cols.Count;
            cells = new UZVCell[anzZeilen, anzSpalten];
			for (int i = 0; i < anzZeilen; i++)
			{
				for (int j = 0; j < anzSpalten; j++)
				{
					UZVCell zelle = new UZVCell();
					cells[i, j] = zelle;
				}
			}
			return cells;
		}

		/// <summary>
		/// colindex is the hours column that carries the icon, and the teacher column is colindex +
		/// 1. aktion 0 toggles by width, 1 closes the column to 15 pixels, and 2 opens it to
		/// TeacherCellWidth; the icon in header row 2 is changed to match.
		/// </summary>
		private void UpdateColWidth(int colindex, int aktion, bool refresh)
		{
			// The last column has no partner to its right, so there is nothing to resize.
			if (colindex + 1 >= pCols.Count)
			{
				return;
			}
			UZVCol lehrerSpalte = pCols[colindex + 1];
			if ((lehrerSpalte.Width == TeacherCellWidth && aktion == 0) || aktion == 1)
			{
				pCells[2, colindex].Bitmap = new Bitmap(ColumnIconsList.Images[2]);
				lehrerSpalte.Width = 15;
				lehrerSpalte.Klappzustand = eKlappzustand.Closed;
			}
			else if ((lehrerSpalte.Width != TeacherCellWidth && aktion == 0) || aktion == 2)
			{
				pCells[2, colindex].Bitmap = new Bitmap(ColumnIconsList.Images[0]);
				lehrerSpalte.Width = TeacherCellWidth;
				lehrerSpalte.Klappzustand = eKlappzustand.Open;
			}
			// Only column positions change here, so only the x axis is laid out again.
			AktualisierePos("x");
			if (refresh)
			{
				Refresh();
			}
		}

		/// <summary>
		/// Rebuilds the grid from mAktSchuljahr: renew picks whether the row list, the column list,
		/// both or neither are rebuilt, and the cell matrix and all cell content are rebuilt in
		/// every case that reaches the content step.
		/// </summary>
		public void UpdateGrid(eRenewTyp renew)
		{
			// Holds the open hours per row; while no subject list is present it keeps this
			// header-sized length, so the per-row totals at the end are not written.
			float[] offeneZeilenStunden = new float[mAnzHeader];
			RenewHeaderFronter(renew);
			// Without a school year only the header rows and fixed columns from RenewHeaderFronter
			// remain, with the corner captions, and the selection is cleared.
			if (mAktSchuljahr == null)
			{
				pCells = InitialisiereTabelle(pRows, pCols, pCells);
				pCells[0, 0].Text1 = "      Klassen";
				pCells[1, 0].Text1 = "Fächer";
				pCells[1, 1].Text1 = "Offene";
				pCells[2, 1].Text1 = "Stunden";
				AktualisierePos("x+y");
				mSelectedRow = -1;
				mSelectedColumn = -1;
				return;
			}
			string klassenText = "";
			UZVCell zelle;
			KlassenListe klassenliste = mAktSchuljahr.Klassenliste;
			FaecherListe faecherliste = mAktSchuljahr.Faecherliste;
			StundenlistenListe stundenlistenliste = mAktSchuljahr.Stundenlistenliste;
			Stundenliste stundenliste;
			FachStundenListe fachStundenListe;
			UZVListe uzvListe = mAktSchuljahr.UZVliste;
			if (renew == eRenewTyp.Rows || renew == eRenewTyp.Both)
			{
				RenewContentRows(faecherliste);
			}
			if (renew == eRenewTyp.Columns || renew == eRenewTyp.Both)
			{
				RenewContentCols(klassenliste);
			}
			// A selection beyond the rebuilt lists is dropped, so the Selected* properties do not
			// index outside the new matrix.
			if (mSelectedRow >= pRows.Count)
			{
				mSelectedRow = -1;
			}
			if (mSelectedColumn >= pCols.Count)
			{
				mSelectedColumn = -1;
			}
			int anzZeilen = pRows.Count;
			int anzSpalten = pCols.Count;
            // The new matrix holds fresh cells, so all earlier highlights are gone; MarkiereZellen
            // depends on this to clear old marks.
            pCells = new UZVCell[anzZeilen, anzSpalten];
            UZV uzv;
			for (int zeile = 0; zeile < anzZeilen; zeile++)
			{
				for (int spalte = 0; spalte < anzSpalten; spalte++)
				{
					zelle = new UZVCell();
					pCells[zeile, spalte] = zelle;
				}
			}
			pCells[0, 0].Text1 = "      Klassen";
			pCells[1, 0].Text1 = "Fächer";
			pCells[1, 1].Text1 = "Offene";
			pCells[2, 1].Text1 = "Stunden";
			// Class k uses columns 2 + 2k (hours) and 3 + 2k (teacher); for k = 1 that is columns
			// 4 and 5. Row 0 gets the name with class teacher and co-teacher ("---" where
			// missing), row 1 the column captions, and row 2 the expand icon.
			for (int klassenIndex = 0; klassenIndex < klassenliste.Count; klassenIndex++)
			{
				klassenText = klassenliste.GetKlasse(klassenIndex).Name + "  (";
				klassenText = ((klassenliste.GetKlasse(klassenIndex).Lehrer != null) ? (klassenText + klassenliste.GetKlasse(klassenIndex).Lehrer.Kuerzel + " / ") : (klassenText + "--- / "));
				klassenText = ((klassenliste.GetKlasse(klassenIndex).KoLehrer == null) ? (klassenText + "---)") : (klassenText + klassenliste.GetKlasse(klassenIndex).KoLehrer.Kuerzel + ")"));
				pCells[0, 2 + 2 * klassenIndex].Text1 = klassenText;
				pCells[1, 2 + 2 * klassenIndex].Text1 = "Zeit";
				pCells[1, 3 + 2 * klassenIndex].Text1 = "Lehrkräfte";
				pCells[2, 2 + 2 * klassenIndex].Bitmap = new Bitmap(ColumnIconsList.Images[0]);
				pCells[2, 2 + 2 * klassenIndex].SetType(UZVContentType.Aufklappicon);
			}
			if (faecherliste != null)
			{
				// Writes each subject code into column 0 at the first row of its block and skips a
				// block height equal to its teacher count (at least 1), matching the rows
				// RenewContentRows adds.
				int fachZeile = mAnzHeader;
				foreach (Fach fach in faecherliste)
				{
					if (mAktSchuljahr.Stundenlistenliste != null)
					{
						pCells[fachZeile, 0].Text1 = fach.Kuerzel;
						int anzahlLehrer = mAktSchuljahr.Stundenlistenliste.GetAnzahlLehrer(fach.Kuerzel);
						if (anzahlLehrer == 0)
						{
							anzahlLehrer = 1;
						}
						fachZeile += anzahlLehrer;
					}
				}
				// One slot for each row, so the row totals at the end can be written for every
				// content row.
				offeneZeilenStunden = new float[pRows.Count];
			}
			for (int klassenIndex = 0; klassenIndex < klassenliste.Count; klassenIndex++)
			{
				double offeneKlassenStunden = 0.0;
				stundenliste = stundenlistenliste.GetListe(klassenliste.GetKlasse(klassenIndex).Stundenliste);
				klassenText = klassenliste.GetKlasse(klassenIndex).Name;
				if (stundenliste != null)
				{
					// zeile starts at the first content row and moves down only inside the teacher
					// loop below, one row per teacher slot.
					int zeile = mAnzHeader;
					fachStundenListe = stundenliste.Fachstunden;
					for (int fachIndex = 0; fachIndex < fachStundenListe.Count; fachIndex++)
					{
						// The record key is the class name followed by the subject name; for
						// example class "5a" and subject "M" look up "5aM".
						uzv = uzvListe.GetUZV(klassenText + fachStundenListe.GetFachStunden(fachIndex).Fachname);
						pCells[zeile, klassenIndex * 2 + 2].Fach = fachStundenListe.GetFachStunden(fachIndex).Fachname;
						pCells[zeile, klassenIndex * 2 + 2].Klasse = klassenText;
						// Shown hours are the base hours plus the record's correction. Example:
						// base 4 and correction -1 give 3, shown bold in the correction color.
						float stunden = fachStundenListe.GetFachStunden(fachIndex).Stunden + (uzv != null ? uzv.StundenKorrektur : 0f);
						// A cell showing "--" is not typed as hours, so EditControl offers no
						// editor for it.
						if (stunden == 0f && (uzv == null || uzv.StundenKorrektur == 0f))
						{
							pCells[zeile, klassenIndex * 2 + 2].Text1 = "--";
						}
						else
						{
							pCells[zeile, klassenIndex * 2 + 2].Text1 = stunden.ToString();
							pCells[zeile, klassenIndex * 2 + 2].SetType(UZVContentType.Stundenzahl);
							if (uzv != null && uzv.StundenKorrektur != 0f)
							{
								pCells[zeile, klassenIndex * 2 + 2].Text1Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.StundenKorrektur_Text];
								pCells[zeile, klassenIndex * 2 + 2].Font1 = UZVCell.FontBold;
							}
						}
						pCells[zeile, klassenIndex * 2 + 2].Fach = fachStundenListe.GetFachStunden(fachIndex).Fachname;
						if (uzv != null)
						{
							// A subject spans Folgezeilen+1 rows starting here. Each pass fills
							// one teacher slot and moves zeile down one row, while the hours cell
							// is filled only in the first row.
							int anzLehrerZeilen = pRows[zeile].Folgezeilen + 1;
							for (int lehrerPos = 0; lehrerPos < anzLehrerZeilen; lehrerPos++)
							{
								pCells[zeile, klassenIndex * 2 + 3].Fach = fachStundenListe.GetFachStunden(fachIndex).Fachname;
								pCells[zeile, klassenIndex * 2 + 3].Klasse = klassenText;
								// A subject with zero hours shows "---" in each slot that has a
								// teacher, and none of the coupling, grouping or open-hours
								// handling below applies to it.
								if (stunden == 0f && uzv.GetLehrer(lehrerPos) != "")
								{
									pCells[zeile, klassenIndex * 2 + 3].Text1 = "---";
								}
								else
								{
									// A coupled record shows an arrow and the coupling target only
									// in slots with a teacher, but every slot and its hours cell
									// get the coupling colors.
									if (uzv.Kopplung != "")
									{
										if (uzv.GetLehrer(lehrerPos) != "")
										{
											pCells[zeile, klassenIndex * 2 + 3].Text1 = "<--- " + uzv.Kopplung;
										}
										pCells[zeile, klassenIndex * 2 + 3].SetType(UZVContentType.Kopplung);
										pCells[zeile, klassenIndex * 2 + 3].SetType(UZVContentType.Hervorhebung);
										pCells[zeile, klassenIndex * 2 + 3].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG];
										pCells[zeile, klassenIndex * 2 + 3].Text1Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_Text];
										pCells[zeile, klassenIndex * 2 + 3].Font1 = UZVCell.FontBold;
										pCells[zeile, klassenIndex * 2 + 2].SetType(UZVContentType.Hervorhebung);
										pCells[zeile, klassenIndex * 2 + 2].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG];
										pCells[zeile, klassenIndex * 2 + 2].Text1Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_Text];
										pCells[zeile, klassenIndex * 2 + 2].Font1 = UZVCell.FontBold;
									}
									else
									{
										pCells[zeile, klassenIndex * 2 + 3].Text1 = uzv.GetLehrer(lehrerPos);
										if (pCells[zeile, klassenIndex * 2 + 3].Text1 != "")
										{
											pCells[zeile, klassenIndex * 2 + 3].SetType(UZVContentType.Lehrer);
										}
										// The record is listed as the target of a coupling, so
										// both cells get the coupling background and the target
										// type.
										if (mAktSchuljahr.Kopplungsuzvliste.ContainsKey(uzv.Id))
										{
											pCells[zeile, klassenIndex * 2 + 3].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG];
											pCells[zeile, klassenIndex * 2 + 3].SetType(UZVContentType.KopplungZiel);
											pCells[zeile, klassenIndex * 2 + 3].SetType(UZVContentType.Hervorhebung);
											pCells[zeile, klassenIndex * 2 + 2].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG];
											pCells[zeile, klassenIndex * 2 + 2].SetType(UZVContentType.KopplungZiel);
											pCells[zeile, klassenIndex * 2 + 2].SetType(UZVContentType.Hervorhebung);
										}
									}
									// A grouped record shows the group name as right-aligned
									// secondary text in slots with a teacher and gets the grouping
									// background.
									if (uzv.Gruppierung > 0)
									{
										if (uzv.GetLehrer(lehrerPos) != "")
										{
											pCells[zeile, klassenIndex * 2 + 3].Text2 = mAktSchuljahr.Fachgruppenliste[uzv.Gruppierung].Name;
										}
										pCells[zeile, klassenIndex * 2 + 3].SetType(UZVContentType.Gruppierung);
										pCells[zeile, klassenIndex * 2 + 3].SetType(UZVContentType.Hervorhebung);
										pCells[zeile, klassenIndex * 2 + 3].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Gruppierung_BG];
										pCells[zeile, klassenIndex * 2 + 3].Text2Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Gruppierung_Text];
										pCells[zeile, klassenIndex * 2 + 3].Font2 = UZVCell.FontBold;
										pCells[zeile, klassenIndex * 2 + 2].SetType(UZVContentType.Hervorhebung);
										pCells[zeile, klassenIndex * 2 + 2].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Gruppierung_BG];
									}
									// When coupling and grouping both apply, BackColor1 is set
									// back to the coupling color and BackColor2 takes the grouping
									// color, which OnPaint draws as the lower-right triangle.
									if (uzv.Kopplung != "" || mAktSchuljahr.Kopplungsuzvliste.ContainsKey(uzv.Id))
									{
										if (uzv.Gruppierung > 0)
										{
											pCells[zeile, klassenIndex * 2 + 3].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG];
											pCells[zeile, klassenIndex * 2 + 2].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG];
											pCells[zeile, klassenIndex * 2 + 3].BackColor2 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Gruppierung_BG];
											pCells[zeile, klassenIndex * 2 + 2].BackColor2 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Gruppierung_BG];
										}
									}
									// "?" marks an unfilled slot; its hours are added to both the
									// class total and the row total.
									if (pCells[zeile, klassenIndex * 2 + 3].Text1 == "?")
									{
										offeneKlassenStunden += stunden;
										offeneZeilenStunden[zeile] += stunden;
									}
									// A teacher who does not teach this subject gets the mismatch
									// color; because of the else-if this takes precedence over the
									// "?" highlight.
									Lehrer lehrer = mAktSchuljahr.Lehrerliste.GetLehrer(uzv.GetLehrer(lehrerPos), casesensitiv: true);
									if (lehrer != null && !lehrer.UnterrichtetFach(fachStundenListe.GetFachStunden(fachIndex).Fachname))
									{
										pCells[zeile, klassenIndex * 2 + 3].SetType(UZVContentType.Fachfremd);
										pCells[zeile, klassenIndex * 2 + 3].Text1Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Fachfremd_Text];
										pCells[zeile, klassenIndex * 2 + 3].Font1 = UZVCell.FontBold;
									}
									else if (bQuestionMarkRed && pCells[zeile, klassenIndex * 2 + 3].Text1 == "?")
									{
										pCells[zeile, klassenIndex * 2 + 3].SetType(UZVContentType.Hervorhebung);
										pCells[zeile, klassenIndex * 2 + 3].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.ZelleHervorh_BG];
										pCells[zeile, klassenIndex * 2 + 3].BackColor2 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.ZelleHervorh_BG];
										pCells[zeile, klassenIndex * 2 + 3].Text1Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.ZelleHervorh_Text];
										pCells[zeile, klassenIndex * 2 + 3].Font1 = UZVCell.FontBold;
									}
								}
								zeile++;
							}
						}
					}
				}
				// The class's open hours go into header row 2 of its teacher column with two
				// decimals; a zero total is shown bold in its own color.
				pCells[2, klassenIndex * 2 + 3].Text1 = offeneKlassenStunden.ToString("0.00");
				if (offeneKlassenStunden == 0.0)
				{
					pCells[2, klassenIndex * 2 + 3].Text1Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.StundenzahlNull_Text];
					pCells[2, klassenIndex * 2 + 3].Font1 = UZVCell.FontBold;
				}
			}
			// Row totals go into column 1 of each content row, formatted and colored the same way.
			for (int zeile = mAnzHeader; zeile < offeneZeilenStunden.Length; zeile++)
			{
				pCells[zeile, 1].Text1 = offeneZeilenStunden[zeile].ToString("0.00");
				if (offeneZeilenStunden[zeile] == 0f)
				{
					pCells[zeile, 1].Text1Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.StundenzahlNull_Text];
					pCells[zeile, 1].Font1 = UZVCell.FontBold;
				}
			}
			AktualisierePos("x+y");
		}

		/// <summary>
		/// Rebuilds the fixed parts: three header rows of height 20 for a row rebuild, and the two
		/// left columns (70 and 40 wide) for a column rebuild. The lists are cleared first, so the
		/// content rows or columns have to be added again afterwards.
		/// </summary>
		private void RenewHeaderFronter(eRenewTyp renew)
		{
			if (renew == eRenewTyp.Rows || renew == eRenewTyp.Both)
			{
				mAnzHeader = 3;
				pRows.Clear();
				for (int i = 0; i < mAnzHeader; i++)
				{
					UZVRow headerZeile = new UZVRow();
					headerZeile.Height = 20;
					headerZeile.SetType(UZVContentType.Header);
					pRows.Add(headerZeile);
				}
			}
			if (renew != eRenewTyp.Columns && renew != eRenewTyp.Both)
			{
				return;
			}
			mAnzFronter = 2;
			pCols.Clear();
			UZVCol fronterSpalte = new UZVCol();
			fronterSpalte.SetType(UZVContentType.Fronter);
			fronterSpalte.Width = 70;
			pCols.Add(fronterSpalte);
			fronterSpalte = new UZVCol();
			fronterSpalte.SetType(UZVContentType.Aufklappicon);
			fronterSpalte.Width = 40;
			pCols.Add(fronterSpalte);
		}

		/// <summary>
		/// Adds one row per teacher slot of each subject. The first row is 20 high, the following
		/// rows are 18 high with a 2-pixel text offset, and Folgezeilen counts down to 0 on the
		/// last row. Example: 3 teachers give rows with Folgezeilen 2, 1 and 0.
		/// </summary>
		private void RenewContentRows(FaecherListe fliste)
		{
			if (fliste == null)
			{
				return;
			}
			foreach (Fach fach in fliste)
			{
				if (mAktSchuljahr.Stundenlistenliste != null && mAktSchuljahr.Stundenlistenliste.Count > 0)
				{
					int maxFolgezeilen = mAktSchuljahr.Stundenlistenliste.GetAnzahlLehrer(fach.Kuerzel) - 1;
					if (maxFolgezeilen < 0)
					{
						maxFolgezeilen = 0;
					}
					for (int folgezeilen = maxFolgezeilen; folgezeilen >= 0; folgezeilen--)
					{
						UZVRow zeile = new UZVRow();
						if (folgezeilen == maxFolgezeilen)
						{
							zeile.Height = 20;
						}
						else
						{
							zeile.Height = 18;
							zeile.YOffsetText = 2f;
						}
						zeile.Folgezeilen = folgezeilen;
						zeile.Klappzustand = eKlappzustand.Open;
						pRows.Add(zeile);
					}
					// Without any hour lists a subject gets a single row of height 20.
					continue;
				}
				UZVRow einzelZeile = new UZVRow();
				einzelZeile.Height = 20;
				pRows.Add(einzelZeile);
			}
		}

		/// <summary>
		/// Adds two columns per class: a 30-pixel hours column and a teacher column at
		/// TeacherCellWidth, so every class starts open.
		/// </summary>
		private void RenewContentCols(KlassenListe klliste)
		{
			if (klliste == null)
			{
				return;
			}
			foreach (Klasse klasse in klliste)
			{
				UZVCol spalte = new UZVCol();
				spalte.Width = 30;
				spalte.SetType(UZVContentType.Klasse);
				spalte.SetType(UZVContentType.Stundenzahl);
				pCols.Add(spalte);
				spalte = new UZVCol();
				spalte.Width = mTeacherCellWidth;
				spalte.SetType(UZVContentType.Klasse);
				spalte.SetType(UZVContentType.Lehrer);
				pCols.Add(spalte);
			}
		}

		/// <summary>
		/// Highlights every content cell whose text equals that of the given cell; indices outside
		/// the grid do nothing.
		/// </summary>
		public void MarkiereZellen(int row, int col)
		{
			if (row >= 0 && row < pRows.Count && col >= 0 && col < pCols.Count)
			{
				string zellentext = pCells[row, col].Text1;
				MarkiereZellen(zellentext);
			}
		}

		/// <summary>
		/// Rebuilds the cell content first (without rebuilding rows or columns) so that earlier
		/// marks are cleared, then marks matching cells from row 2 and column 2 onward; row 2 also
		/// holds the open-hours totals.
		/// </summary>
		public void MarkiereZellen(string zellentext)
		{
			UpdateGrid(eRenewTyp.None);
			for (int i = 2; i < pRows.Count; i++)
			{
				for (int j = 2; j < pCols.Count; j++)
				{
					if (pCells[i, j].Text1 == zellentext)
					{
						pCells[i, j].SetType(UZVContentType.Hervorhebung);
						pCells[i, j].BackColor1 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.LehrerHervorh_BG];
						pCells[i, j].BackColor2 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.LehrerHervorh_BG];
						pCells[i, j].Text1Color = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.LehrerHervorh_Text];
						pCells[i, j].Font1 = UZVCell.FontBold;
					}
				}
			}
			Refresh();
		}

		/// <summary>
		/// Returns false when the combo box value was refused and the editor stays open.
		/// </summary>
		public bool CloseEditCell()
		{
			return endEdit(SelectedColumn, SelectedRow);
		}

		/// <summary>
		/// Picks the editor for a cell: none for negative indices, indices past the lists or a
		/// school year marked finished, the combo box for teacher cells, and the text box for hours
		/// cells.
		/// </summary>
		private Control EditControl(int selColumn, int selRow)
		{
			Control result = null;
			if (selColumn < 0 || selRow < 0)
			{
				result = null;
			}
			else if (selColumn > pCols.Count || selRow > pRows.Count)
			{
				result = null;
			}
			else if (mAktSchuljahr.IstAbgeschlossen)
			{
				result = null;
			}
			else if (pCells[selRow, selColumn].IsType(UZVContentType.Lehrer))
			{
				result = CmbBox_EditBox;
			}
			else if (pCells[selRow, selColumn].IsType(UZVContentType.Stundenzahl))
			{
				result = TxtBox_EditBox;
			}
			return result;
		}

		/// <summary>
		/// Does nothing unless an edit is open; converts the cell geometry to whole pixels for
		/// placeEditCell.
		/// </summary>
		protected void showEditCell(int selColumn, int selRow)
		{
			if (IsEdited && mEditControl != null)
			{
				int posx = Convert.ToInt32(pCols[selColumn].XPos);
				int posy = Convert.ToInt32(pRows[selRow].YPos);
				int width = Convert.ToInt32(pCols[selColumn].Width);
				int height = Convert.ToInt32(pRows[selRow].Height);
				placeEditCell(posx, posy, width, height);
			}
		}

		/// <summary>
		/// Commits the open edit and then steps in the given direction until beginEdit accepts a
		/// cell. Left and Right wrap to the end of the previous row or the start of the next one,
		/// while Up and Down stay in the column. Reaching the edge of the grid returns with the
		/// editor already closed.
		/// </summary>
		protected void moveEditCell(MoveDirection dir)
		{
			if (!endEdit(mSelectedColumn, mSelectedRow))
			{
				return;
			}
			int spalte = mSelectedColumn;
			int zeile = mSelectedRow;
			while (true)
			{
				switch (dir)
				{
					case MoveDirection.Left:
						if (spalte - 1 >= 0)
						{
							spalte--;
							break;
						}
						if (!(zeile - 1 >= 0))
						{
							return;
						}
						spalte = pCols.Count - 1;
						zeile--;
						break;
					case MoveDirection.Right:
						if (spalte + 1 < pCols.Count)
						{
							spalte++;
							break;
						}
						if (!(zeile + 1 < pRows.Count))
						{
							return;
						}
						spalte = 0;
						zeile++;
						break;
					case MoveDirection.Up:
						if (!(zeile - 1 >= 0))
						{
							return;
						}
						zeile--;
						break;
					case MoveDirection.Down:
						if (!(zeile + 1 < pRows.Count))
						{
							return;
						}
						zeile++;
						break;
				}
				// Cells without an editor are skipped. Example: Tab in the last column of a row
				// wraps to column 0 of the next row and keeps moving right past the fixed columns
				// to the first editable cell.
				if (beginEdit(spalte, zeile))
				{
					break;
				}
			}
			mSelectedColumn = spalte;
			mSelectedRow = zeile;
			showEditCell(mSelectedColumn, mSelectedRow);
			if (mSelectedRow < VScrollBar.Value)
			{
				VScrollBar.Value = mSelectedRow;
			}
			focusEditCell();
			Refresh();
		}

		/// <summary>
		/// mEditControl is set even when no editor applies, so a false result leaves it null. The
		/// combo box is refilled with "?", the teachers of the cell's subject, and three trailing
		/// entries that OnEditBoxValidating maps to "?".
		/// </summary>
		private bool beginEdit(int column, int row)
		{
			Control control = EditControl(column, row);
			mEditControl = control;
			if (control == null)
			{
				return false;
			}
			if (control.GetType() == typeof(TextBox))
			{
				TxtBox_EditBox.Text = pCells[row, column].Text1;
			}
			else
			{
				CmbBox_EditBox.Items.Clear();
				CmbBox_EditBox.Items.Add("?");
				string fach = pCells[row, column].Fach;
				foreach (Lehrer lehrer in mAktSchuljahr.Lehrerliste)
				{
					if (lehrer.UnterrichtetFach(fach))
					{
						CmbBox_EditBox.Items.Add(lehrer.Kuerzel);
					}
				}
				CmbBox_EditBox.Items.Add("--------------------------------");
				CmbBox_EditBox.Items.Add("Fachfremde Lehrer");
				CmbBox_EditBox.Items.Add("von Hand eingeben.");
				CmbBox_EditBox.Text = pCells[row, column].Text1;
			}
			IsEdited = true;
			return true;
		}

		/// <summary>
		/// Returns true when nothing was open or the value was written back; returns false and
		/// refocuses the combo box when the teacher entry is refused.
		/// </summary>
		private bool endEdit(int column, int row)
		{
			if (!IsEdited)
			{
				return true;
			}
			// With no valid cell the editor is only hidden.
			if (column > -1 && row > -1)
			{
				if (mEditControl == TxtBox_EditBox)
				{
					string content = TxtBox_EditBox.Text;
					// The text is passed to PassFloat by reference and the result is what gets
					// stored.
					SelneLin.Validating.PassFloat(ref content);
					// An emptied field or a lone minus sign counts as 0 hours.
					if (content == "" || content == "-")
					{
						content = "0";
					}
					pCells[row, column].Text1 = content;
					// The class and subject are read from the teacher cell one column to the right
					// to find the record.
					Klasse klasse = mAktSchuljahr.Klassenliste.GetKlasse(pCells[row, column + 1].Klasse, false);
					string kuerzel = mAktSchuljahr.Faecherliste.GetFach(pCells[row, column + 1].Fach, true).Kuerzel;
					UZV uzv = mAktSchuljahr.UZVliste.GetUZV(klasse.Name + kuerzel);
					float stunden = mAktSchuljahr.Stundenlistenliste.GetListe(klasse.Stundenliste).Fachstunden.GetFachStunden(kuerzel).Stunden;
					float neueStunden = System.Convert.ToSingle(content);
					float stundenKorrektur = uzv.StundenKorrektur;
					// The correction is stored as the difference from the base hours. Example:
					// base 4 and entered 5 give a correction of 1; if this equals the stored
					// correction, nothing is saved and no event is raised.
					float neueKorrektur = neueStunden - stunden;
					if (stundenKorrektur != neueKorrektur)
					{
						UZV alterUzv = uzv.DeepCopy();
						mAktSchuljahr.SetUZVStundenKorrektur(uzv, neueKorrektur);
                        UZV neuerUzv = uzv.DeepCopy();
						CellContentValidated?.Invoke(this, new CellContentChangedEventArgs(alterUzv, neuerUzv));
					}
				}
				if (mEditControl == CmbBox_EditBox)
				{
					// A true result from either check refuses the value and keeps the editor open
					// with the focus.
					if (CmbBox_EditBox.ValidateListOptions())
					{
						CmbBox_EditBox.Focus();
						return false;
					}
					if (OnEditBoxValidating())
					{
						CmbBox_EditBox.Focus();
						return false;
					}
					pCells[row, column].Text1 = CmbBox_EditBox.Text.Trim();
					mLastEditBoxStr = "";
					Klasse klasse = mAktSchuljahr.Klassenliste.GetKlasse(pCells[row, column].Klasse, false);
					string kuerzel = mAktSchuljahr.Faecherliste.GetFach(pCells[row, column].Fach, true).Kuerzel;
					UZV uzv = mAktSchuljahr.UZVliste.GetUZV(klasse.Name + kuerzel);
					// Turns the row into a teacher slot index: teacher count minus Folgezeilen
					// minus 1. With 3 teachers the first row (Folgezeilen 2) is slot 0 and the
					// last row (Folgezeilen 0) is slot 2.
					int lehrerPos = mAktSchuljahr.Stundenlistenliste.GetAnzahlLehrer(kuerzel) - pRows[row].Folgezeilen - 1;
					string lehrer = uzv.GetLehrer(lehrerPos);
					string neuerLehrer = pCells[row, column].Text1;
					// Choosing the teacher already stored closes the editor without saving or
					// raising the event.
					if (neuerLehrer == lehrer)
					{
						IsEdited = false;
						CmbBox_EditBox.Visible = false;
						return true;
					}
					UZV alterUzv = uzv.DeepCopy();
					mAktSchuljahr.SetUZVLehrer(uzv, neuerLehrer, lehrerPos);
                    UZV neuerUzv = uzv.DeepCopy();
					CellContentValidated?.Invoke(this, new CellContentChangedEventArgs(alterUzv, neuerUzv));
				}
			}
			// IsEdited zuerst: Mono zeichnet beim Verstecken sofort neu, und OnPaint zeigte den Editor sonst wieder.
			IsEdited = false;
			// Hidden and released so that the next click or key starts from a clean state.
			mEditControl.Visible = false;
			mEditControl = null;
			return true;
		}

		private void focusEditCell()
		{
			if (mEditControl != null)
			{
				mEditControl.Focus();
			}
		}

		/// <summary>
		/// Hides the editor when its top-left corner lies under the fixed left columns or the
		/// header rows (scrolled out of view there), but still moves and sizes it so it reappears
		/// in place.
		/// </summary>
		private void placeEditCell(int posx, int posy, int width, int height)
		{
			int inhaltX = BorderOffset;
			int inhaltY = BorderOffset;
			for (int i = 0; i < pCols.Count && pCols[i].IsType(UZVContentType.Fronter); i++)
			{
				inhaltX += Convert.ToInt32(pCols[i].Width);
			}
			for (int j = 0; j < pRows.Count && pRows[j].IsType(UZVContentType.Header); j++)
			{
				inhaltY += Convert.ToInt32(pRows[j].Height);
			}
			if (posx < inhaltX || posy < inhaltY)
			{
				mEditControl.Visible = false;
			}
			else
			{
				mEditControl.Visible = true;
			}
			mEditControl.Location = new Point(posx, posy);
			mEditControl.Size = new Size(width, height);
		}

		/// <summary>
		/// Tab moves right and Shift+Tab moves left; only Up and Down are marked as handled, so the
		/// editor does not process them itself.
		/// </summary>
		private void SeperateKeys(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Keys keyData = e.KeyData;
			if (keyData != Keys.Tab)
			{
				if (keyData == (Keys.Shift | Keys.Tab))
				{
					moveEditCell(MoveDirection.Left);
				}
				else if (keyData == Keys.Up)
				{
					moveEditCell(MoveDirection.Up);
					e.Handled = true;
				}
				else if (keyData == Keys.Down)
				{
					moveEditCell(MoveDirection.Down);
					e.Handled = true;
				}
			}
			else
			{
				moveEditCell(MoveDirection.Right);
			}
		}

		/// <summary>
		/// While the list is open, the keys stay with the combo box for choosing an entry instead
		/// of moving the edit.
		/// </summary>
		private void CmbBox_EditBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (!CmbBox_EditBox.DroppedDown)
			{
				SeperateKeys(sender, e);
			}
		}

		/// <summary>
		/// The Tab character is suppressed so it does not land in the text; the move itself is
		/// handled on KeyDown.
		/// </summary>
		private void CmbBox_EditBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\t')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Returns true to refuse the entry. The text is normalised first: the last three list
		/// entries and empty text become "?", and a known teacher becomes its stored short code. An
		/// unknown entry shows a message and is refused once; entering the same text again turns it
		/// into "?".
		/// </summary>
		private bool OnEditBoxValidating()
		{
			CancelEventArgs e = new CancelEventArgs(cancel: false);

			string eingabe = CmbBox_EditBox.Text;
			// Items.Count - 3 is the index of the separator line added by beginEdit, so it and the
			// two hint lines after it all count as no choice.
			if (CmbBox_EditBox.SelectedIndex >= CmbBox_EditBox.Items.Count - 3)
			{
				eingabe = "?";
			}
			if (eingabe == "")
			{
				eingabe = "?";
			}
			if (eingabe != "---" && eingabe != "?")
			{
				if (mAktSchuljahr.Lehrerliste.GetLehrer(eingabe, false) == null)
				{
					if (mLastEditBoxStr != eingabe)
					{
						mLastEditBoxStr = eingabe;
						MessageBox.Show("Die von Ihnen eingegebene Lehrkraft konnte in der Lehrerliste nicht gefunden werden\n.Bitte korrigieren Sie die Eingabe", "Unzulässige Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						e.Cancel = true;
						return e.Cancel;
					}
					eingabe = "?";
					mLastEditBoxStr = "";
				}
				else
				{
					eingabe = mAktSchuljahr.Lehrerliste.GetLehrer(eingabe, false).Kuerzel;
				}
			}
			CmbBox_EditBox.Text = eingabe;
			// List validation runs on the normalised text, and only if it passes are
			// CellContentValidating handlers asked, any of which may still cancel.
			e.Cancel = CmbBox_EditBox.ValidateListOptions();
			if (e.Cancel)
			{
				CmbBox_EditBox.Visible = true;
				return e.Cancel;
			}
			if (CellContentValidating != null)
			{
				CellContentValidating(CmbBox_EditBox, e);
			}
			if (e.Cancel)
			{
				CmbBox_EditBox.Visible = true;
			}
			return e.Cancel;
		}

		private void TxtBox_EditBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            SeperateKeys(sender, e);
		}

		private void TxtBox_EditBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\t')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// The image index rises by one while the button is pressed and falls back on release,
		/// giving a pressed look: 0 and 1 for close-all, 2 and 3 for open-all.
		/// </summary>
		private void But_CloseAll_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			But_CloseAll.ImageIndex++;
		}

		private void But_CloseAll_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			But_CloseAll.ImageIndex--;
		}

		/// <summary>
		/// Closes the teacher column of every class pair (aktion 1 on each even column from 2) and
		/// repaints once at the end instead of after each column.
		/// </summary>
		private void But_CloseAll_Click(object sender, System.EventArgs e)
		{
			for (int i = 2; i < pCols.Count; i += 2)
			{
				UpdateColWidth(i, 1, refresh: false);
			}
			Refresh();
		}

		private void But_OpenAll_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			But_OpenAll.ImageIndex++;
		}

		private void But_OpenAll_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			But_OpenAll.ImageIndex--;
		}

		/// <summary>
		/// Opens every teacher column (aktion 2) the same way, with a single repaint.
		/// </summary>
		private void But_OpenAll_Click(object sender, System.EventArgs e)
		{
			for (int i = 2; i < pCols.Count; i += 2)
			{
				UpdateColWidth(i, 2, refresh: false);
			}
			Refresh();
		}
	}

}
