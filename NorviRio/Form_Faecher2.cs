/*
 * Provides a dialog for editing a list of subjects, each with a code and a long name, shown in a
 * two-column grid next to a detail control. The detail control depends on the region.
 * DXC_Bundesland picks it and wires its events, and DXC_Faecherliste hands in the list and fills
 * the grid. Both must be set before the form is shown, because the Activated handler, UpdateInfo
 * and the New button all dereference the detail control. The buttons insert, move or delete
 * entries in pItemListe, and the grid is then rebuilt from the list by aktualisiereTabelle and the
 * buttons are re-enabled by UpdateContols. Text typed in the detail control is copied into the
 * grid cells and sets bChanged, which callers read through ValueChanged.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorreTia;
using FennoTec;
using DorleTix;
using NorviRio.Controls;

#endregion

namespace NorviRio
{
    /// <summary>
    ///     Zusammenfassung für Form_Fächer.
    /// </summary>
    public class Form_Faecher2 : Form
    {
        /// <summary>
        /// Set by every insert, move, delete and text edit. Only the constructor sets it back to
        /// false.
        /// </summary>
        private bool bChanged;

        /// <summary>
        /// Set by DXC_Faecherliste when it had to add a blank entry, and used once by the Activated
        /// handler.
        /// </summary>
        private bool bSetFocusToKuerzel;
        /// <summary>
        /// The list object the caller assigned. Entries are inserted, moved and removed on this
        /// same object, and the getter returns it.
        /// </summary>
        private FaecherListe pItemListe;
        private Fach pSelItem;
        /// <summary>
        /// One of the three region controls, chosen by DXC_Bundesland. It is null until that setter
        /// runs.
        /// </summary>
        private Cntrl_FachStandard mFachDatenControl;

        private DSGridView1 GridV1;
        private Label Lbl_Titel;
        private Label Lbl_FachBearbeiten;
        private Button But_Neu;
        private PictureBox pictureBox1;
        private PictureBox PBox_Bild;
        private Button But_Schliessen;
        private Button But_Hilfe;
        private ToolTip toolTip1;
        private Button But_Loeschen;
        private Button But_Runter;
        private Button But_Hoch;
        private Button But_Video;
        /// <summary>
        /// The three region controls share the location (216, 32) and start hidden, and only the
        /// chosen one is made visible.
        /// </summary>
        private Cntrl_FachStandard Cntrl_FachStandard1;
        private Cntrl_FachNRW cntrl_FachNRW1;
        private Cntrl_FachBayern cntrl_FachBayern1;
        private Panel pnlWarning;
        private Button But_SB_Schliessen;
        private CheckBox ChkBox_SB_HinweisAnzeigen;
        private Label Lbl_Info_1;
        private IContainer components;

        public Form_Faecher2()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            // The designer leaves the hint panel at x = -380. It is moved over the left part of
            // the form here and hidden if the stored preference says Nein.
            pnlWarning.Location = new Point(8, 8);
            if (UZV_Environment.GetNachrichtenAnzeige("LessonsEnterMsg") == UZV_Environment.Anzeige.Nein)
            {
                pnlWarning.Visible = false;
            }

            // The grid has two columns and no rows until the list is assigned.
            GridV1.GridSize = new Size(2, 0);
            GridV1.setColumnWidth(0, 70);
            GridV1.setColumnWidth(1, 240);
            GridV1.setHeader(0, "Kürzel");
            GridV1.setHeader(1, "Langname");

            bChanged = false;
            bSetFocusToKuerzel = false;
        }

        /// <summary>
        ///     Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child controls are disposed by base.Dispose through the Controls collection, while
            // components holds the tooltip.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. But_Schliessen carries DialogResult.OK and is also the CancelButton,
        /// so Escape closes the form with OK, and Enter triggers But_Neu as the AcceptButton. The
        /// minimum and maximum widths are both 784, so only the height can be changed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(Form_Faecher2));
            Lbl_Titel = new Label();
            GridV1 = new DSGridView1();
            Lbl_FachBearbeiten = new Label();
            But_Neu = new Button();
            pictureBox1 = new PictureBox();
            PBox_Bild = new PictureBox();
            But_Schliessen = new Button();
            But_Hilfe = new Button();
            toolTip1 = new ToolTip(components);
            But_Loeschen = new Button();
            But_Runter = new Button();
            But_Hoch = new Button();
            But_Video = new Button();
            pnlWarning = new Panel();
            Lbl_Info_1 = new Label();
            But_SB_Schliessen = new Button();
            ChkBox_SB_HinweisAnzeigen = new CheckBox();
            Cntrl_FachStandard1 = new Cntrl_FachStandard();
            cntrl_FachBayern1 = new Cntrl_FachBayern();
            cntrl_FachNRW1 = new Cntrl_FachNRW();
            ((ISupportInitialize) pictureBox1).BeginInit();
            ((ISupportInitialize) PBox_Bild).BeginInit();
            pnlWarning.SuspendLayout();
            SuspendLayout();
            //
            // Lbl_Titel
            //
            Lbl_Titel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Lbl_Titel.Location = new Point(8, 8);
            Lbl_Titel.Name = "Lbl_Titel";
            Lbl_Titel.Size = new Size(100, 16);
            Lbl_Titel.TabIndex = 0;
            Lbl_Titel.Text = "Fächerliste";
            //
            // GridV1
            //
            GridV1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            GridV1.BackColor = SystemColors.Window;
            GridV1.BorderStyle = BorderStyle.Fixed3D;
            GridV1.FrontCols = 0;
            GridV1.FronterBGColor = SystemColors.Control;
            GridV1.FronterLineColor = SystemColors.Window;
            GridV1.FronterTextColor = SystemColors.ControlText;
            GridV1.GridSize = new Size(0, 0);
            GridV1.HeaderBGColor = SystemColors.Control;
            GridV1.HeaderRows = 1;
            GridV1.HeaderTextColor = SystemColors.ControlText;
            GridV1.IsEdited = false;
            GridV1.Location = new Point(8, 32);
            GridV1.MaxLength = 32767;
            GridV1.Name = "GridV1";
            GridV1.ResizeColumns = false;
            GridV1.RowHeight = 18;
            GridV1.ScrollbarH = false;
            GridV1.ScrollbarV = true;
            GridV1.SelectedColumn = -1;
            GridV1.SelectedRow = -1;
            GridV1.SelectedRowColor = SystemColors.Highlight;
            GridV1.SelectedRowTextColor = Color.White;
            GridV1.SelectionMode = SelectionModeType.RowSelect;
            GridV1.SelectRowEnabled = true;
            GridV1.Size = new Size(192, 372);
            GridV1.TabIndex = 0;
            GridV1.TextColor1 = SystemColors.WindowText;
            GridV1.TextColor2 = Color.Red;
            GridV1.TextColor3 = Color.Green;
            GridV1.TextColor4 = Color.Yellow;
            toolTip1.SetToolTip(GridV1, "Die Liste der vorhandenen Fächer");
            GridV1.SelectedRowChanged += GridV1_SelectedRowChanged;
            //
            // Lbl_FachBearbeiten
            //
            Lbl_FachBearbeiten.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Lbl_FachBearbeiten.Location = new Point(224, 8);
            Lbl_FachBearbeiten.Name = "Lbl_FachBearbeiten";
            Lbl_FachBearbeiten.Size = new Size(168, 16);
            Lbl_FachBearbeiten.TabIndex = 2;
            Lbl_FachBearbeiten.Text = "Markiertes Fach bearbeiten";
            //
            // But_Neu
            //
            But_Neu.Location = new Point(224, 248);
            But_Neu.Name = "But_Neu";
            But_Neu.Size = new Size(152, 23);
            But_Neu.TabIndex = 3;
            But_Neu.Text = "Neues Fach";
            toolTip1.SetToolTip(But_Neu, "Fügt der Liste ein neues Fach hinzu");
            But_Neu.Click += But_Neu_Click;
            //
            // pictureBox1
            //
            pictureBox1.BackColor = SystemColors.Control;
            pictureBox1.Image = (Image) resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(216, 288);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(184, 3);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            //
            // PBox_Bild
            //
            PBox_Bild.Image = (Image) resources.GetObject("PBox_Bild.Image");
            PBox_Bild.Location = new Point(416, 12);
            PBox_Bild.Name = "PBox_Bild";
            PBox_Bild.Size = new Size(336, 236);
            PBox_Bild.TabIndex = 12;
            PBox_Bild.TabStop = false;
            //
            // But_Schliessen
            //
            But_Schliessen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            But_Schliessen.DialogResult = DialogResult.OK;
            But_Schliessen.Location = new Point(432, 376);
            But_Schliessen.Name = "But_Schliessen";
            But_Schliessen.Size = new Size(144, 23);
            But_Schliessen.TabIndex = 7;
            But_Schliessen.Text = "Liste schließen";
            toolTip1.SetToolTip(But_Schliessen, "Schließt das Fenster");
            //
            // But_Hilfe
            //
            But_Hilfe.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            But_Hilfe.Location = new Point(624, 376);
            But_Hilfe.Name = "But_Hilfe";
            But_Hilfe.Size = new Size(96, 23);
            But_Hilfe.TabIndex = 8;
            But_Hilfe.Text = "Hilfe";
            But_Hilfe.Click += But_Hilfe_Click;
            //
            // But_Loeschen
            //
            But_Loeschen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            But_Loeschen.Image = (Image) resources.GetObject("But_Loeschen.Image");
            But_Loeschen.ImageAlign = ContentAlignment.MiddleLeft;
            But_Loeschen.Location = new Point(224, 376);
            But_Loeschen.Name = "But_Loeschen";
            But_Loeschen.Size = new Size(152, 23);
            But_Loeschen.TabIndex = 6;
            But_Loeschen.Text = "Löschen";
            toolTip1.SetToolTip(But_Loeschen, "Löscht das markierte Fach");
            But_Loeschen.Click += But_Loeschen_Click;
            //
            // But_Runter
            //
            But_Runter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            But_Runter.Image = (Image) resources.GetObject("But_Runter.Image");
            But_Runter.ImageAlign = ContentAlignment.MiddleLeft;
            But_Runter.Location = new Point(224, 344);
            But_Runter.Name = "But_Runter";
            But_Runter.Size = new Size(152, 23);
            But_Runter.TabIndex = 5;
            But_Runter.Text = "Nach unten verschieben";
            But_Runter.TextAlign = ContentAlignment.MiddleRight;
            toolTip1.SetToolTip(But_Runter, "Verschiebt das markierte Fach nach unten");
            But_Runter.Click += But_Runter_Click;
            //
            // But_Hoch
            //
            But_Hoch.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            But_Hoch.Image = (Image) resources.GetObject("But_Hoch.Image");
            But_Hoch.ImageAlign = ContentAlignment.MiddleLeft;
            But_Hoch.Location = new Point(224, 312);
            But_Hoch.Name = "But_Hoch";
            But_Hoch.Size = new Size(152, 23);
            But_Hoch.TabIndex = 4;
            But_Hoch.Text = "Nach oben verschieben";
            But_Hoch.TextAlign = ContentAlignment.MiddleRight;
            toolTip1.SetToolTip(But_Hoch, "Verschiebt das markierte Fach nach oben");
            But_Hoch.Click += But_Hoch_Click;
            //
            // But_Video
            //
            But_Video.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            But_Video.Image = (Image) resources.GetObject("But_Video.Image");
            But_Video.ImageAlign = ContentAlignment.TopCenter;
            But_Video.Location = new Point(624, 264);
            But_Video.Name = "But_Video";
            But_Video.Size = new Size(96, 96);
            But_Video.TabIndex = 51;
            But_Video.Text = "Videotutorial ansehen...";
            But_Video.TextAlign = ContentAlignment.BottomCenter;
            But_Video.Click += But_Video_Click;
            //
            // pnlWarning
            //
            pnlWarning.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            pnlWarning.BackColor = Color.White;
            pnlWarning.BorderStyle = BorderStyle.FixedSingle;
            pnlWarning.Controls.Add(Lbl_Info_1);
            pnlWarning.Controls.Add(But_SB_Schliessen);
            pnlWarning.Controls.Add(ChkBox_SB_HinweisAnzeigen);
            pnlWarning.Location = new Point(-380, 8);
            pnlWarning.Name = "pnlWarning";
            pnlWarning.Size = new Size(400, 396);
            pnlWarning.TabIndex = 55;
            //
            // Lbl_Info_1
            //
            Lbl_Info_1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Lbl_Info_1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Lbl_Info_1.Location = new Point(15, 12);
            Lbl_Info_1.Name = "Lbl_Info_1";
            Lbl_Info_1.Size = new Size(373, 174);
            Lbl_Info_1.TabIndex = 17;
            Lbl_Info_1.Text = resources.GetString("Lbl_Info_1.Text");
            //
            // But_SB_Schliessen
            //
            But_SB_Schliessen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            But_SB_Schliessen.BackColor = SystemColors.Control;
            But_SB_Schliessen.Location = new Point(253, 357);
            But_SB_Schliessen.Name = "But_SB_Schliessen";
            But_SB_Schliessen.Size = new Size(119, 23);
            But_SB_Schliessen.TabIndex = 16;
            But_SB_Schliessen.Text = "Hinweis schließen";
            But_SB_Schliessen.UseVisualStyleBackColor = false;
            But_SB_Schliessen.Click += But_SB_Schliessen_Click;
            //
            // ChkBox_SB_HinweisAnzeigen
            //
            ChkBox_SB_HinweisAnzeigen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ChkBox_SB_HinweisAnzeigen.BackColor = Color.Transparent;
            ChkBox_SB_HinweisAnzeigen.Checked = true;
            ChkBox_SB_HinweisAnzeigen.CheckState = CheckState.Checked;
            ChkBox_SB_HinweisAnzeigen.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ChkBox_SB_HinweisAnzeigen.Location = new Point(11, 348);
            ChkBox_SB_HinweisAnzeigen.Name = "ChkBox_SB_HinweisAnzeigen";
            ChkBox_SB_HinweisAnzeigen.Size = new Size(205, 41);
            ChkBox_SB_HinweisAnzeigen.TabIndex = 15;
            ChkBox_SB_HinweisAnzeigen.Text = "Diesen Hinweis beim nächsten Mal wieder anzeigen.";
            ChkBox_SB_HinweisAnzeigen.UseVisualStyleBackColor = false;
            //
            // Cntrl_FachStandard1
            //
            Cntrl_FachStandard1.Location = new Point(216, 32);
            Cntrl_FachStandard1.Name = "Cntrl_FachStandard1";
            Cntrl_FachStandard1.Size = new Size(192, 88);
            Cntrl_FachStandard1.TabIndex = 52;
            Cntrl_FachStandard1.Visible = false;
            //
            // cntrl_FachBayern1
            //
            cntrl_FachBayern1.Location = new Point(216, 32);
            cntrl_FachBayern1.Name = "cntrl_FachBayern1";
            cntrl_FachBayern1.Size = new Size(192, 136);
            cntrl_FachBayern1.TabIndex = 54;
            cntrl_FachBayern1.Visible = false;
            //
            // cntrl_FachNRW1
            //
            cntrl_FachNRW1.Location = new Point(216, 32);
            cntrl_FachNRW1.Name = "cntrl_FachNRW1";
            cntrl_FachNRW1.Size = new Size(192, 192);
            cntrl_FachNRW1.TabIndex = 53;
            cntrl_FachNRW1.Visible = false;
            //
            // Form_Faecher2
            //
            AcceptButton = But_Neu;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = But_Schliessen;
            ClientSize = new Size(768, 413);
            Controls.Add(pnlWarning);
            Controls.Add(Cntrl_FachStandard1);
            Controls.Add(But_Video);
            Controls.Add(But_Loeschen);
            Controls.Add(But_Runter);
            Controls.Add(But_Hoch);
            Controls.Add(But_Hilfe);
            Controls.Add(But_Schliessen);
            Controls.Add(PBox_Bild);
            Controls.Add(pictureBox1);
            Controls.Add(But_Neu);
            Controls.Add(Lbl_FachBearbeiten);
            Controls.Add(GridV1);
            Controls.Add(Lbl_Titel);
            Controls.Add(cntrl_FachBayern1);
            Controls.Add(cntrl_FachNRW1);
            Icon = (Icon) resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(784, 1000);
            MinimizeBox = false;
            MinimumSize = new Size(784, 440);
            Name = "Form_Faecher2";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Fächerliste bearbeiten";
            Activated += Form_Faecher2_Activated;
            Closing += Form_Faecher2_Closing;
            ((ISupportInitialize) pictureBox1).EndInit();
            ((ISupportInitialize) PBox_Bild).EndInit();
            pnlWarning.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void But_SB_Schliessen_Click(object sender, EventArgs e)
        {
            // The checkbox state is stored, and that decides whether the panel shows the next time
            // the form opens.
            UZV_Environment.SetNachrichtenAnzeige("LessonsEnterMsg", ChkBox_SB_HinweisAnzeigen.Checked);
            // The panel is only hidden. Nothing else on the form depends on it.
            pnlWarning.Visible = false;
        }

        private void Form_Faecher2_Activated(object sender, EventArgs e)
        {
            // The flag is set only when an empty list was assigned. Focus is moved on the first
            // activation, and the flag is reset so later activations leave focus alone.
            if (bSetFocusToKuerzel)
            {
                bSetFocusToKuerzel = false;
                // This requires mFachDatenControl, so DXC_Bundesland must already have been set.
                mFachDatenControl.FocusKuerzel();
            }
        }

        private void Form_Faecher2_Closing(object sender, CancelEventArgs e)
        {
            // Walk backwards so that RemoveAt(i) only shifts entries already checked. An entry
            // with an empty code but a name asks the user: OK drops it, anything else cancels
            // closing. An entry with both fields empty is dropped silently. None of these removals
            // set bChanged.
            for (int i = pItemListe.Count - 1; i >= 0; i--)
            {
                string strKuerzel = pItemListe.GetFach(i).Kuerzel.Trim();

                if (strKuerzel == "")
                {
                    if (pItemListe.GetFach(i).Name.Trim() != "")
                    {
                        // The dialog is shown once for each such entry. With two of them, the user
                        // can be asked twice in one closing attempt.
                        var dlg = new Form_FaecherLeaveMag();
                        dlg.ShowDialog();
                        if (dlg.DialogResult == DialogResult.OK)
                        {
                            pItemListe.RemoveAt(i);
                        }
                        else
                        {
                            // The loop goes on after a cancel, and entries already removed in this
                            // pass stay removed even though the form stays open.
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        pItemListe.RemoveAt(i);
                    }
                }
            }
        }

        private void But_Neu_Click(object sender, EventArgs e)
        {
            //Neues Item erzeugen und hinten anhaengen
            int index = GridV1.SelectedRow + 1;
            // SelectedRow is -1 when nothing is selected, giving 0, so the new entry is appended.
            // With row 3 selected it is inserted at 4.
            if (index <= 0)
            {
                index = pItemListe.Count;
            }

            // At most one entry with an empty code is created this way. If one already exists, it
            // is selected for editing instead of adding another.
            for (int i = 0; i < pItemListe.Count; i++)
            {
                string strKuerzel = pItemListe.GetFach(i).Kuerzel.Trim();
                if (strKuerzel == "")
                {
                    // An existing blank entry is selected again without setting bChanged.
                    GridV1.SelectedRow = i;
                    aktualisiereTabelle();
                    GridV1.Refresh();
                    UpdateContols();
                    mFachDatenControl.FocusKuerzel();

                    return;
                }
            }
            var neu = new Fach("", "");
            // The third argument is passed as false here, while bewegeItem uses the two-argument
            // Insert.
            pItemListe.Insert(index, neu, false);
            bChanged = true;
            // The table is rebuilt first so the grid has the new row count before the selection is
            // set to it.
            aktualisiereTabelle();
            GridV1.SelectedRow = index;
            aktualisiereTabelle();
            GridV1.Refresh();
            UpdateContols();
            // Focus goes to the code box so the new code can be typed at once. This dereferences
            // the region control.
            mFachDatenControl.FocusKuerzel();
        }

        private void But_Hoch_Click(object sender, EventArgs e)
        {
            //Aktuelles Item ein Feld nach vorne schieben
            bewegeItem(-1);

            // bewegeItem has moved the selection, so Up and Down are re-evaluated for the new row.
            UpdateContols();
        }

        private void But_Runter_Click(object sender, EventArgs e)
        {
            //Aktuelles Item ein Feld nach hinten schieben
            bewegeItem(+1);
            // At the last row bewegeItem returns without moving, and UpdateContols keeps Down
            // disabled there.
            UpdateContols();
        }

        private void But_Loeschen_Click(object sender, EventArgs e)
        {
            //Aktuelles Item loeschen
            pItemListe.RemoveAt(GridV1.SelectedRow);
            bChanged = true;
            // GridSize still holds the old row count here. Deleting row 0 of 3 gives Height 3 and
            // 2 > 0, so row 0 is selected. Deleting the only row leaves the selection at -1.
            int item = GridV1.SelectedRow - 1;
            if (item == -1)
            {
                if (GridV1.GridSize.Height - 1 > 0)
                {
                    item = 0;
                }
            }
            // Deleting row 2 of 3 gives item 1, so the previous entry becomes selected.
            GridV1.SelectedRow = item;
            aktualisiereTabelle();
            GridV1.Refresh();
            UpdateContols();
        }


        private void But_Video_Click(object sender, EventArgs e)
        {
            // The tutorial is chosen by the key passed here.
            UZV_Environment.StartTutorial("faecherliste");
        }

        private void But_Hilfe_Click(object sender, EventArgs e)
        {
            // The topic path is looked up inside the help file, which is built from the
            // environment's help directory and file name.
            Help.ShowHelp(this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(),
                          @"05-programm-hilfe/Dialoge/Faecher.htm");
        }

        private void GridV1_SelectedRowChanged(object sender, EventArgs e)
        {
            // Loads the entry at the new row into the detail control before the buttons are
            // updated.
            UpdateInfo(GridV1.SelectedRow);
            UpdateContols();
        }

        private void FachDatenControl_KuerzelEnter(object sender, EventArgs e)
        {
            //Wenn das Kürzeltextfeld erhält den Focus, dann ist die Individuelle Navigation möglich
            GridV1.SelectRowEnabled = false;
        }

        private void FachDatenControl_KuerzelChanged(object sender, EventArgs e)
        {
            // Typed text is mirrored into the grid row at once, before validation.
            GridV1.setValue(0, GridV1.SelectedRow, ((TextBox) sender).Text.Trim());
            GridV1.Refresh();
            bChanged = true;
        }

        private void FachDatenControl_KuerzelValidating(object sender, CancelEventArgs e)
        {
            // An empty code skips the duplicate check. Cancelling keeps the focus in the code box,
            // and Validated does not run then.
            string strKuerzel = ((TextBox) sender).Text.Trim();

            // An empty code is left to the Closing handler, which removes such entries or asks
            // about them.
            if (strKuerzel != "")
            {
                // Any entry returned for this code counts as a duplicate and stops the focus from
                // leaving the code box.
                if (pItemListe.GetFach(strKuerzel, true) != null)
                {
                    MessageBox.Show(
                        "Ein Fach mit diesem Kürzel existiert bereits.\nBitte geben Sie eine andere Bezeichnung ein.",
                        "Doppelte Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// This runs only when Validating did not cancel. It turns row selection back on and writes
        /// the final code into the grid.
        /// </summary>
        private void FachDatenControl_KuerzelValidated(object sender, EventArgs e)
        {
            //Wenn das Kürzeltextfeld verliert den Focus, dann die Individuelle Navigation wieder ausschalten
            GridV1.SelectRowEnabled = true;

            GridV1.setValue(0, GridV1.SelectedRow, ((TextBox)sender).Text.Trim());
            GridV1.Refresh();
        }

        private void FachDatenControl_LangnameChanged(object sender, EventArgs e)
        {
            // Long names are mirrored like codes but never checked for duplicates.
            GridV1.setValue(1, GridV1.SelectedRow, ((TextBox) sender).Text.Trim());
            GridV1.Refresh();
            bChanged = true;
        }

        private void FachDatenControl_LangnameValidated(object sender, EventArgs e)
        {
            // Writes the trimmed final name into the grid again, in the same way as the code is
            // written on validation.
            GridV1.setValue(1, GridV1.SelectedRow, ((TextBox)sender).Text.Trim());
            GridV1.Refresh();
        }

        private void FachDatenControl_ItemChanged(object sender, EventArgs e)
        {
            // Fired by the region control for its other fields. Only the change flag is set, and
            // the grid shows nothing from them.
            bChanged = true;
        }

        /// <summary>
        ///     Interne Funktionen
        /// </summary>
        private void bewegeItem(int aenderung)
        {
            //Aktuelles Item suchen
            int index = GridV1.SelectedRow;
            int nextPos = index + aenderung;
            // The target row must lie within 0 to Height-1. Otherwise nothing moves.
            if (nextPos < 0 || nextPos >= GridV1.GridSize.Height)
            {
                return;
            }

            // With a step of -1 or +1 the two never match, so this only returns when the step is
            // 0.
            if (index == nextPos) //Gleiche Position
            {
                return;
            }

            Fach Item = pItemListe.GetFach(index);
            // The item is removed before it is reinserted, so nextPos in the shortened list lands
            // it exactly one step away. Index 2 with +1 goes back in at 3, after the entry that
            // was at 3.
            pItemListe.RemoveAt(index);
            pItemListe.Insert(nextPos, Item);
            bChanged = true;
            // The grid is rebuilt before the selection is set, so the target row exists in the
            // grid.
            aktualisiereTabelle();
            GridV1.SelectedRow = nextPos;
            GridV1.Refresh();
        }

        /// <summary>
        /// Rebuilds the whole grid from pItemListe: the row count is set to the list's count, and
        /// the code and name of each entry are copied into columns 0 and 1.
        /// </summary>
        private void aktualisiereTabelle()
        {
            int numitems = pItemListe.Count;
            GridV1.GridSize = new Size(2, numitems);
            for (int i = 0; i < numitems; i++)
            {
                Fach fach = pItemListe.GetFach(i);
                GridV1.setValue(0, i, fach.Kuerzel);
                GridV1.setValue(1, i, fach.Name);
            }
        }

        /// <summary>
        ///     Zugriffsdefinition
        /// </summary>
        private void UpdateContols()
        {
            // Delete, Up and Down are all off with no selection. Up is off on the first row and
            // Down on the last.
            if (GridV1.SelectedRow == -1)
            {
                But_Loeschen.Enabled = false;
                But_Hoch.Enabled = false;
                But_Runter.Enabled = false;
            }
            else
            {
                But_Loeschen.Enabled = true;
                if (GridV1.SelectedRow == 0)
                {
                    But_Hoch.Enabled = false;
                }
                else
                {
                    But_Hoch.Enabled = true;
                }
                // With a single row, row 0 is both first and last, so only Delete stays enabled.
                if (GridV1.SelectedRow == (GridV1.GridSize.Height - 1))
                {
                    But_Runter.Enabled = false;
                }
                else
                {
                    But_Runter.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Hands the entry at the given row to the region control, which displays it.
        /// </summary>
        private void UpdateInfo(int row)
        {
            Fach Item = pItemListe.GetFach(row);
            mFachDatenControl.UpdateInfo(Item);
        }


        /// <summary>
        ///     Eigenschaften
        /// </summary>
        public string DXC_Bundesland
        {
            // mFachDatenControl stays null until this setter runs, and UpdateInfo dereferences it.
            // Every assignment subscribes the handlers again, so set it once.
            set
            {
                switch (value)
                {
                    // Only these exact strings choose a region control. Any other value, including
                    // null, falls to the standard control.
                    case "Nordrhein-Westfalen":
                        mFachDatenControl = cntrl_FachNRW1;
                        break;
                    case "Bayern":
                        mFachDatenControl = cntrl_FachBayern1;
                        break;
                    default:
                        mFachDatenControl = Cntrl_FachStandard1;
                        break;
                }

                // This places the New button and the separator below whichever panel is shown. Top
                // 32 and Height 88 give But_Neu.Top 136 and separator top 136+23+16 = 175.
                But_Neu.Top = mFachDatenControl.Top + mFachDatenControl.Height + 16;
                pictureBox1.Top = But_Neu.Top + But_Neu.Height + 16;
                // The other two region controls keep the hidden state the designer gave them.
                mFachDatenControl.Visible = true;
                mFachDatenControl.KuerzelValidated += FachDatenControl_KuerzelValidated;
                mFachDatenControl.ItemChanged += FachDatenControl_ItemChanged;
                mFachDatenControl.LangnameChanged += FachDatenControl_LangnameChanged;
                mFachDatenControl.KuerzelChanged += FachDatenControl_KuerzelChanged;
                mFachDatenControl.KuerzelEnter += FachDatenControl_KuerzelEnter;
                mFachDatenControl.LangnameValidated += FachDatenControl_LangnameValidated;
                mFachDatenControl.KuerzelValidating += FachDatenControl_KuerzelValidating;
            }
        }

        public FaecherListe DXC_Faecherliste
        {
            set
            {
                pItemListe = value;

                // An empty list gets one blank entry, already selected, so the user can start
                // typing a code at once.
                if (pItemListe.Count == 0)
                {
                    var neu = new Fach("", "");
                    pItemListe.Insert(pItemListe.Count, neu, false);
                    aktualisiereTabelle();
                    // After the insert, Count - 1 is 0, so the blank entry in row 0 is selected.
                    GridV1.SelectedRow = pItemListe.Count - 1;
                    GridV1.SelectedColumn = 0;
                    bSetFocusToKuerzel = true;
                }
                else
                {
                    aktualisiereTabelle();
                    // A non-empty list opens with its first row selected and no blank entry added.
                    GridV1.SelectedRow = 0;
                    GridV1.SelectedColumn = 0;
                }
            }
            get
            {
                // Returns the same list object, including any blank entry added here and every
                // insert, move and removal made in the dialog.
                return pItemListe;
            }
        }

        public bool ValueChanged
        {
            get
            {
                // True after any structural change or text edit since the form was created.
                // Removals made while closing do not count.
                return bChanged;
            }
        }
    }
}
