using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorreTia
{
	/// <summary>
	/// Meldet nach dem Prüfen einer Zelle den übernommenen Wert (Ereignis CellContentValidated).
	/// </summary>
	public delegate void ValidatedEventHandler(object sender, EventArgs e, string wert);

	/// <summary>
	/// DSGridViewBase mit Eingabe in die Zellen: eine nicht schreibgeschützte Zelle wird beim
	/// Anklicken oder mit Tab, Umschalt+Tab, Pfeil hoch und Pfeil runter in einer Textbox bearbeitet.
	/// Beim Verlassen der Zelle wird der Wert geprüft (CellContentValidating, abbrechbar),
	/// übernommen und gemeldet (CellContentValidated).
	/// </summary>
	public class DSGridView1 : DSGridViewBase
	{
		private TextBox Txt_EditBox;

		/// <summary>
		/// Eine Zelle wird zur Bearbeitung betreten; SelectedColumn und SelectedRow zeigen schon auf sie.
		/// </summary>
		public event EventHandler CellEnter;
		/// <summary>
		/// Der eingegebene Wert wird geprüft; sender ist die Textbox, deren Text geändert werden darf.
		/// </summary>
		public event CancelEventHandler CellContentValidating;
		/// <summary>
		/// Der geprüfte Wert wurde in die Zelle übernommen; die Auswahl zeigt noch auf die Zelle.
		/// </summary>
		public event ValidatedEventHandler CellContentValidated;

		#region Konstruktor
		public DSGridView1()
		{
			Txt_EditBox = new TextBox();
			Txt_EditBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Txt_EditBox.Visible = false;
			Txt_EditBox.PreviewKeyDown += new PreviewKeyDownEventHandler(Txt_EditBox_PreviewKeyDown);
			Txt_EditBox.KeyDown += new KeyEventHandler(Txt_EditBox_KeyDown);
			Txt_EditBox.KeyPress += new KeyPressEventHandler(Txt_EditBox_KeyPress);
			Controls.Add(Txt_EditBox);
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// Höchstzahl der Zeichen, die in die bearbeitete Zelle eingegeben werden können.
		/// </summary>
		[Category("Behavior")]
		public int MaxLength
		{
			get { return Txt_EditBox.MaxLength; }
			set { Txt_EditBox.MaxLength = value; }
		}

		/// <summary>
		/// Die Auswahl bleibt farbig, solange die Textbox der Zelle den Fokus hat.
		/// </summary>
		[Browsable(false)]
		public override bool FocusedCell
		{
			get { return base.FocusedCell || Txt_EditBox.Focused; }
		}
		#endregion

		#region Bearbeiten
		/// <summary>
		/// Übernimmt den Text einer beschreibbaren Zelle in die Textbox; schreibgeschützte Zellen
		/// und Zellen außerhalb des Gitters werden abgelehnt.
		/// </summary>
		protected override bool beginEdit(int column, int row)
		{
			if (getReadOnly(column, row))
			{
				return false;
			}
			Txt_EditBox.Text = getValue(column, row);
			IsEdited = true;
			return true;
		}

		/// <summary>
		/// Prüft den Wert, übernimmt und meldet ihn und schließt die Textbox. Bricht die Prüfung ab,
		/// bleibt die Textbox offen und der alte Wert in der Zelle.
		/// </summary>
		protected override bool endEdit(int column, int row)
		{
			if (!IsEdited)
			{
				return true;
			}
			if (OnEditBoxValidating())
			{
				Txt_EditBox.Focus();
				return false;
			}
			setValue(column, row, Txt_EditBox.Text);
			OnEditBoxValidated();
			IsEdited = false;
			Txt_EditBox.Visible = false;
			return true;
		}

		/// <summary>
		/// Meldet das Betreten der Zelle, wenn die Auswahl auf ihr steht, und gibt der Textbox den Fokus.
		/// </summary>
		protected override void focusEditCell()
		{
			if (!IsEdited)
			{
				return;
			}
			if (CellEnter != null)
			{
				CellEnter(this, EventArgs.Empty);
			}
			Txt_EditBox.Focus();
			Txt_EditBox.SelectAll();
		}

		protected override void placeEditCell(int posx, int posy, int width, int height)
		{
			Txt_EditBox.SetBounds(posx, posy, width, height);
			Txt_EditBox.Visible = true;
		}

		protected override bool OnEditBoxValidating()
		{
			CancelEventArgs e = new CancelEventArgs(false);
			if (CellContentValidating != null)
			{
				CellContentValidating(Txt_EditBox, e);
			}
			return e.Cancel;
		}

		protected override void OnEditBoxValidated()
		{
			if (CellContentValidated != null)
			{
				CellContentValidated(this, EventArgs.Empty, Txt_EditBox.Text);
			}
		}

		/// <summary>
		/// Tab und Umschalt+Tab gehen an die Textbox, damit sie die Zelle wechseln statt das Steuerelement.
		/// </summary>
		private void Txt_EditBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Tab)
			{
				e.IsInputKey = true;
			}
		}
		#endregion
	}
}
