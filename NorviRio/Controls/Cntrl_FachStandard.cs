/*
 * A Windows Forms user control edits the short code and long name of one Fach object. UpdateInfo
 * loads an item, or null, into the two text boxes and turns them on or off. Edits go back into the
 * held object only when a box's Validated event fires, and the text is trimmed first. Each
 * text-box event is passed outward through the control's own events, with the text box as sender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DorleTix;
using SelneLin;

namespace NorviRio.Controls
{
	/// <summary>
	/// Zusammenfassung für Cntrl_FachStandard.
	/// </summary>
	public class Cntrl_FachStandard : UserControl
	{
		#region EVENTS
		[Category("Focus")]
		[Description("Tritt auf, wenn die Kürzel-Textbox den Fokus erhält.")]
		public event System.EventHandler KuerzelEnter;
		[Category("Data")]
		[Description("Tritt auf, wenn sich der Text der Kürzel-Textbox ändert.")]
		public event System.EventHandler KuerzelChanged;
		[Category("Data")]
		[Description("Tritt auf, wenn der Text der Kürzel-Textbox geprüft wird.")]
		public event System.ComponentModel.CancelEventHandler KuerzelValidating;
		[Category("Data")]
		[Description("Tritt auf, wenn der Text der Kürzel-Textbox validiert wurde und gültig ist.")]
		public event System.EventHandler KuerzelValidated;
		[Category("Data")]
		[Description("Tritt auf, wenn sich der Text der Langname-Textbox ändert.")]
		public event System.EventHandler LangnameChanged;
		[Category("Data")]
		[Description("Tritt auf, wenn der Text der Langname-Textbox validiert wurde und gültig ist.")]
		public event System.EventHandler LangnameValidated;
		[Category("Data")]
		[Description("Tritt auf, wenn sich eines der Attribute des Items ändert.")]
		public event System.EventHandler ItemChanged;
		#endregion EVENTS

		#region LOKALE VARIABLEN
		/// <summary>
		/// The item being edited. Null means nothing is selected, and then both boxes are empty and
		/// disabled. It is protected so that overrides of UpdateInfo can reach it.
		/// </summary>
		protected Fach mSelItem=null;
		private System.Windows.Forms.TextBox Txt_Langname;
		private System.Windows.Forms.TextBox Txt_Kuerzel;
		private System.Windows.Forms.Label Lbl_Langname;
		private System.Windows.Forms.Label Lbl_Kuerzel;
		private System.Windows.Forms.Label PF_Kuerzel;
		private System.ComponentModel.Container components = null;
		#endregion LOKALE VARIABLEN

		#region KONSTRUKTOR/DESTRUKTOR

		public Cntrl_FachStandard()
		{
			// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();
			// Both boxes start disabled, the same state UpdateInfo(null) produces, because no item
			// is loaded yet.
			Txt_Kuerzel.Enabled=false;
			Txt_Langname.Enabled=false;
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.Txt_Langname = new System.Windows.Forms.TextBox();
			this.Txt_Kuerzel = new System.Windows.Forms.TextBox();
			this.Lbl_Langname = new System.Windows.Forms.Label();
			this.Lbl_Kuerzel = new System.Windows.Forms.Label();
			this.PF_Kuerzel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Txt_Langname
			// 
			this.Txt_Langname.Location = new System.Drawing.Point(8, 64);
			this.Txt_Langname.Name = "Txt_Langname";
			this.Txt_Langname.Size = new System.Drawing.Size(152, 20);
			this.Txt_Langname.TabIndex = 1;
			this.Txt_Langname.Text = "";
			this.Txt_Langname.Validated += new System.EventHandler(this.Txt_Langname_Validated);
			this.Txt_Langname.TextChanged += new System.EventHandler(this.Txt_Langname_TextChanged);
			// 
			// Txt_Kuerzel
			// 
			this.Txt_Kuerzel.Location = new System.Drawing.Point(8, 24);
			this.Txt_Kuerzel.MaxLength = 5;
			this.Txt_Kuerzel.Name = "Txt_Kuerzel";
			this.Txt_Kuerzel.Size = new System.Drawing.Size(72, 20);
			this.Txt_Kuerzel.TabIndex = 0;
			this.Txt_Kuerzel.Text = "";
			this.Txt_Kuerzel.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_Kuerzel_Validating);
			this.Txt_Kuerzel.Validated += new System.EventHandler(this.Txt_Kuerzel_Validated);
			this.Txt_Kuerzel.TextChanged += new System.EventHandler(this.Txt_Kuerzel_TextChanged);
			this.Txt_Kuerzel.Enter += new System.EventHandler(this.Txt_Kuerzel_Enter);
			// 
			// Lbl_Langname
			// 
			this.Lbl_Langname.Location = new System.Drawing.Point(8, 48);
			this.Lbl_Langname.Name = "Lbl_Langname";
			this.Lbl_Langname.Size = new System.Drawing.Size(64, 16);
			this.Lbl_Langname.TabIndex = 8;
			this.Lbl_Langname.Text = "Langname:";
			// 
			// Lbl_Kuerzel
			// 
			this.Lbl_Kuerzel.Location = new System.Drawing.Point(8, 8);
			this.Lbl_Kuerzel.Name = "Lbl_Kuerzel";
			this.Lbl_Kuerzel.Size = new System.Drawing.Size(144, 16);
			this.Lbl_Kuerzel.TabIndex = 7;
			this.Lbl_Kuerzel.Text = "Kürzel (max. 5 Zeichen):";
			// 
			// PF_Kuerzel
			// 
			this.PF_Kuerzel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PF_Kuerzel.ForeColor = System.Drawing.Color.Red;
			this.PF_Kuerzel.Location = new System.Drawing.Point(92, 24);
			this.PF_Kuerzel.Name = "PF_Kuerzel";
			this.PF_Kuerzel.Size = new System.Drawing.Size(16, 23);
			this.PF_Kuerzel.TabIndex = 45;
			this.PF_Kuerzel.Text = "!";
			// 
			// Cntrl_FachStandard
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.PF_Kuerzel,
																		  this.Txt_Langname,
																		  this.Txt_Kuerzel,
																		  this.Lbl_Langname,
																		  this.Lbl_Kuerzel});
			this.Name = "Cntrl_FachStandard";
			this.Size = new System.Drawing.Size(200, 96);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion KONSTRUKTOR/DESTRUKTOR

		#region PROPERTIES
		/// <summary>
		/// Liefert Referenz auf das im Steuerelemente-Ansichtsobjekt aktuell selektierte 
		/// Fach-Objekt.
		/// </summary>
		public Fach SelectedItem
		{
			get
			{
				return mSelItem;
			}
		}
		#endregion PROPERTIES

		#region EVENT-HANDLING
		private void Txt_Kuerzel_Enter(object sender, System.EventArgs e)
		{
			// The text box, not this control, is passed as sender, as in all the forwarding
			// handlers below.
			if (KuerzelEnter!=null) KuerzelEnter(this.Txt_Kuerzel,e);
		}
		private void Txt_Kuerzel_TextChanged(object sender, System.EventArgs e)
		{
			// The Focused check means only typing in the box is forwarded, so text set by code
			// while focus is elsewhere, as in UpdateInfo, raises no KuerzelChanged.
			if (Txt_Kuerzel.Focused && KuerzelChanged!=null) KuerzelChanged(this.Txt_Kuerzel,e);
		}
		
		private void Txt_Kuerzel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The item's code is cleared before subscribers check it. If a subscriber cancels,
			// Validated does not fire and the item keeps the empty code until a later successful
			// validation.
			mSelItem.Kuerzel="";
			if (KuerzelValidating!=null) KuerzelValidating(this.Txt_Kuerzel,e);
		}

		private void Txt_Kuerzel_Validated(object sender, System.EventArgs e)
		{
			// Example: typing " ab " stores "ab". MaxLength 5 caps the typed length.
			mSelItem.Kuerzel=Txt_Kuerzel.Text.Trim();
			if (KuerzelValidated!=null) KuerzelValidated(this.Txt_Kuerzel,e);
		}

		private void Txt_Langname_TextChanged(object sender, System.EventArgs e)
		{
			if (Txt_Langname.Focused && LangnameChanged!=null) LangnameChanged(this.Txt_Langname,e);
		}
		
		private void Txt_Langname_Validated(object sender, System.EventArgs e)
		{
			// The long name has no Validating step of its own, so every Validated writes the
			// trimmed text back.
			mSelItem.Name=Txt_Langname.Text.Trim();
			if (LangnameValidated!=null) LangnameValidated (this.Txt_Langname,e);
		}
		#endregion EVENT-HANDLING

		#region METHODEN
		/// <summary>
		/// Legt den Fokus auf die Kürzel-TextBox des Fachsteuerelements
		/// </summary>
		public void FocusKuerzel()
		{
			Txt_Kuerzel.Focus();
		}
		/// <summary>
		/// Verwaltet das Selektieren eines Faches - damit aktuell selektiertes Fach JEDERZEIT
		/// erfragbar ist. Anzuzeigende Daten werden entsprechend selektiertem Fach in Ansichts-
		/// objekt geladen.
		/// </summary>
		/// <param name="selitem">Referenz auf das zu ladende Fach-Item vom Typ Fach.</param>
		public virtual void UpdateInfo(Fach selitem)
		{
			// The item is stored before the null check, so SelectedItem also reports null after
			// clearing.
			mSelItem=selitem;
			if (mSelItem==null)
			{
				Txt_Kuerzel.Text="";
				Txt_Langname.Text="";
				Txt_Kuerzel.Enabled=false;
				Txt_Langname.Enabled=false;
				return;
			}
			// Setting Text here raises TextChanged, but the focus check above usually keeps it
			// from being forwarded.
			Txt_Kuerzel.Text=mSelItem.Kuerzel;
			Txt_Langname.Text=mSelItem.Name;
			Txt_Kuerzel.Enabled=true;
			Txt_Langname.Enabled=true;
		}
		/// <summary>
		/// Leitet das aufgetretene Ereignis nach außen weiter.
		/// </summary>
		/// <param name="sender">Ausloesendes Steuerelement.</param>
		/// <param name="e">An weitergeleitetes EventArgs-Objekt</param>
		protected void OnItemChanged(object sender, System.EventArgs e)
		{
			// The sender is passed through unchanged, so subscribers see whichever control raised
			// the original change.
			if (ItemChanged!=null) ItemChanged (sender,e);
		}
		#endregion METHODEN
	}
}
