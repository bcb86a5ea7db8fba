/*
 * Tests the grid and combo box of LorreTia on a bare form. KlickGrid reaches the protected
 * OnMouseDown to click at pixel positions. NeuesGrid builds a small grid whose event handlers add
 * entries to a shared log in the order the events fire. The grid tests check the logged events,
 * whether the edit box shows and what value is stored. The combo test closes each message box from
 * a timer and records its text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorreTia;
using Xunit;

namespace Tests
{
	[Collection("WinForms")]
	public class LorreTiaTests
	{
		/// <summary>Klickt wie die Maus in das Gitter (OnMouseDown der Basis).</summary>
		class KlickGrid : DSGridView1
		{
			/// <summary>
			/// A left-button press at pixel x, y. With 50-pixel columns and 20-pixel rows below one
			/// header row, (75, 25) hits column 1, row 0 and (25, 45) hits column 0, row 1.
			/// </summary>
			public void Klick(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
			/// <summary>
			/// Single throws unless the grid holds exactly one TextBox, so the editor must exist as
			/// a child even while hidden.
			/// </summary>
			public TextBox Editor { get { return Controls.OfType<TextBox>().Single(); } }
		}

		/// <summary>2x2-Gitter, Zeilenhöhe 20, eine Kopfzeile; nur Zelle (1,0) mit "4" ist beschreibbar.</summary>
		static KlickGrid NeuesGrid(Form form, List<string> log)
		{
			KlickGrid grid = new KlickGrid();
			grid.GridSize = new System.Drawing.Size(2, 2);
			grid.setColumnWidth(0, 50);
			grid.setColumnWidth(1, 50);
			// Only cell (1,0) is made writable; the others stay read-only.
			grid.setReadOnly(1, 0, false);
			grid.setValue(1, 0, "4");
			grid.CellEnter += (s, e) => log.Add("Enter " + grid.SelectedColumn);
			grid.CellContentValidating += (s, e) => log.Add("Validating " + ((TextBox)s).Text);
			// Logs the position still selected when the event fires, together with the value
			// passed with it.
			grid.CellContentValidated += (s, e, wert) => log.Add("Validated " + grid.SelectedColumn + "," + grid.SelectedRow + " " + wert);
			form.Controls.Add(grid);
			form.Show();
			return grid;
		}

		[Fact]
		public void GridEditRaisesEventsInOrderAndStoresValue()
		{
			List<string> log = new List<string>();
			using (Form form = new Form())
			{
				KlickGrid grid = NeuesGrid(form, log);
				grid.Klick(75, 25);
				Assert.True(grid.Editor.Visible);
				Assert.Equal("4", grid.Editor.Text);
				grid.Editor.Text = "5";
				// Clicking another cell ends the edit: Validating sees the new text, Validated
				// reports cell 1,0 with 5, and the value is stored.
				grid.Klick(25, 45);
				Assert.Equal(new[] { "Enter 1", "Validating 5", "Validated 1,0 5" }, log);
				Assert.Equal("5", grid.getValue(1, 0));
				Assert.False(grid.Editor.Visible);
			}
		}

		[Fact]
		public void GridReadOnlyCellOpensNoEditor()
		{
			List<string> log = new List<string>();
			using (Form form = new Form())
			{
				KlickGrid grid = NeuesGrid(form, log);
				// Column 0, row 0 is read-only: no editor, no edit state, and not even Enter is
				// logged.
				grid.Klick(25, 25);
				Assert.False(grid.Editor.Visible);
				Assert.False(grid.IsEdited);
				Assert.Empty(log);
			}
		}

		[Fact]
		public void GridCancelledValidationKeepsOldValue()
		{
			List<string> log = new List<string>();
			using (Form form = new Form())
			{
				KlickGrid grid = NeuesGrid(form, log);
				// A second handler cancels, so the value stays 4, the editor stays open and the
				// selection stays on row 0.
				grid.CellContentValidating += (s, e) => e.Cancel = true;
				grid.Klick(75, 25);
				grid.Editor.Text = "9";
				grid.Klick(25, 45);
				Assert.Equal("4", grid.getValue(1, 0));
				Assert.True(grid.Editor.Visible);
				Assert.Equal(0, grid.SelectedRow);
				Assert.DoesNotContain(log, l => l.StartsWith("Validated"));
			}
		}

		[Fact]
		public void ComboItemsOnlyRefusesTextNotInListWithItsMessage()
		{
			List<string> meldungen = new List<string>();
			using (Form form = new Form())
			using (Timer timer = new Timer())
			{
				DSComboBox1 box = new DSComboBox1();
				box.Items.AddRange(new object[] { "keiner", "MÜL" });
				box.ItemsOnly = true;
				box.CaseSensitive = CaseCheckType.NoAdaption;
				box.ErrMsg_NoListMember = "Kürzel nicht in der Lehrerliste.";
				form.Controls.Add(box);
				form.Show();
				// Schließt die Meldung, sobald sie offen ist, und merkt sich ihren Text.
				timer.Interval = 50;
				// The message box is modal and blocks ValidateChildren. This Windows Forms timer
				// still ticks inside the box's message loop and closes every other open form after
				// reading its private msgbox_text field, or its title when that field is absent.
				timer.Tick += (s, e) =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
					{
						FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						meldungen.Add(text == null ? f.Text : (string)text.GetValue(f));
						f.Close();
					}
				};
				timer.Start();

				box.Text = "XYZ";
				// XYZ is not in the list, so validation fails with the configured message.
				Assert.False(form.ValidateChildren());
				Assert.Equal(new[] { "Kürzel nicht in der Lehrerliste." }, meldungen);

				box.Text = "MÜL";
				// MÜL matches a list entry, passes, and adds no message.
				Assert.True(form.ValidateChildren());
				Assert.Single(meldungen);
			}
		}
	}
}
