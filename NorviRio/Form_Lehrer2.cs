/*
 * Edits a teacher list held in a LehrerListe. A grid on the left mirrors the list row by row.
 * Selecting a row loads that teacher into the code and name boxes, the hours panel, the subject
 * checklist and a state-specific detail control. Typing updates the grid and a live hours preview,
 * and the Validated handlers write the values back to the teacher. Checking or unchecking a
 * subject also adjusts that subject's reference count. The caller sets DXC_Bundesland and
 * DXC_Faecherliste before any row is selected. On closing, teachers without a code are removed,
 * and ValueChanged reports whether anything was edited.
 */
using FennoTec;
using LorreTia;
using NorviRio.Controls;
using DorleTix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DraraVio;
using SelneLin;
//
//=============================================================================
//
//      Datei:        Form_Lehrer2.cs
//-----------------------------------------------------------------------------
//      Beschreibung: Formular zur Bearbeitung der Lehrerliste
//=============================================================================

namespace NorviRio
{
  /// <summary>
  /// Formular zum Bearbeiten der Lehrerliste
  /// </summary>
  public class Form_Lehrer2 : System.Windows.Forms.Form
  {
    /// <summary>
    /// bChanged is read through ValueChanged. bSetFocusToKuerzel is set by DXC_Lehrerliste and
    /// consumed once by the Activated handler. bAusfuehrlich mirrors ChkBox_Ausfuehrlich and
    /// decides in UpdateLehrerControl whether the detail control or the picture is shown.
    /// </summary>
    private bool bChanged, bSetFocusToKuerzel, bAusfuehrlich;
    /// <summary>
    /// The grid rows match this list by index, so a grid row number can be passed directly to
    /// GetLehrer, RemoveAt and Insert.
    /// </summary>
    private LehrerListe pItemListe = null; // Lehrerliste aus Datei
    /// <summary>
    /// Every Validated and ItemCheck handler writes into this teacher. disableInfo sets it to null
    /// whenever no valid row is selected.
    /// </summary>
    private Lehrer pSelItem = null; // Aktuelle Lehrkraft
    /// <summary>
    /// Item i of LstV_Faecherliste stands for subject i of this list. enableInfo, disableInfo and
    /// the ItemCheck handler all rely on that shared index.
    /// </summary>
    private FaecherListe pFaecher = null; // Fächerliste aus Datei
    /// <summary>
    /// Points to cntrl_LehrerNRW1 or cntrl_LehrerStandard1, depending on DXC_Bundesland. It stays
    /// null until that property is set.
    /// </summary>
    private Controls.Cntrl_LehrerStandard mLehrerDatenControl = null;
    private System.Windows.Forms.Label Lbl_Titel;
    private LorreTia.DSGridView1 GridV1;
    private System.Windows.Forms.Label Lbl_ItemBearbeiten;
    private System.Windows.Forms.Button But_Hilfe;
    private System.Windows.Forms.Button But_Schliessen;
    private System.Windows.Forms.Button But_Loeschen;
    private System.Windows.Forms.Button But_Runter;
    private System.Windows.Forms.Button But_Hoch;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox PBox_Bild;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button But_Neu;
    private System.Windows.Forms.TextBox Txt_Kuerzel;
    private System.Windows.Forms.Label Lbl_Langname;
    private System.Windows.Forms.Label Lbl_Kuerzel;
    private System.Windows.Forms.TextBox Txt_StundenGesamt;
    private System.Windows.Forms.Label Lbl_StundenGesamt;
    private System.Windows.Forms.Label Lbl_Faecherliste;
    private System.Windows.Forms.ListView LstV_Faecherliste;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.TextBox Txt_StundenAbzug1;
    private System.Windows.Forms.Label Lbl_StundenAbzug1;
    private System.Windows.Forms.TextBox Txt_StundenAbzug2;
    private System.Windows.Forms.Label Lbl_StundenAbzug2;
    private System.Windows.Forms.Label Lbl_StundenUeberschrift;
    private System.Windows.Forms.Label Lbl_StundenVergeben;
    private System.Windows.Forms.TextBox Txt_StundenVergeben;
    private System.Windows.Forms.Label Lbl_StundenZuHalten;
    private System.Windows.Forms.TextBox Txt_StundenZuHalten;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.Label Lbl_StundenAbzug1Erl;
    private System.Windows.Forms.Label Lbl_StundenAbzug2Erl;
    private System.Windows.Forms.TextBox Txt_StundenAbzug1Erl;
    private System.Windows.Forms.TextBox Txt_StundenAbzug2Erl;
    private System.Windows.Forms.Panel Panel_Stunden;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label PF_Kuerzel;
    private System.Windows.Forms.Label PF_StundenGesamt;
    private System.Windows.Forms.Button But_Video;
    private System.Windows.Forms.Label Lbl_StundenAusgleich;
    private System.Windows.Forms.TextBox Txt_StundenAusgleich;
    private System.Windows.Forms.Button But_Abwaehlen;
    private System.Windows.Forms.Button But_Auswaehlen;
    private NorviRio.Controls.Cntrl_LehrerStandard cntrl_LehrerStandard1;
    private System.Windows.Forms.TextBox Txt_Langname;
    private NorviRio.Controls.Cntrl_LehrerNRW cntrl_LehrerNRW1;
    private System.Windows.Forms.Panel pnlWarning;
    private System.Windows.Forms.Label Lbl_Info_1;
    private System.Windows.Forms.Button But_SB_Schliessen;
    private System.Windows.Forms.CheckBox ChkBox_SB_HinweisAnzeigen;
    private System.Windows.Forms.CheckBox ChkBox_Ausfuehrlich;

    public Form_Lehrer2()
    {
      //
      // Erforderlich für die Windows Form-Designerunterstützung
      //
      InitializeComponent();
      // The designer leaves the hint panel at x = −600, mostly outside the form. It covers the
      // list only once moved here.
      pnlWarning.Location = new Point(8, 8);

      // Two columns and no rows until the teacher list is assigned.
      GridV1.GridSize = new Size(2, 0);
      // Together the widths of 60 + 240 are wider than the 176-pixel grid. The grid has a vertical
      // scrollbar only, because ScrollbarH is false.
      GridV1.setColumnWidth(0, 60);
      GridV1.setColumnWidth(1, 240);
      GridV1.setHeader(0, "Kürzel");
      GridV1.setHeader(1, "Langname");
      toolTip1.SetToolTip(LstV_Faecherliste, "Hier werden alle Fächer angezeigt, die Sie\nin der Fächerliste eingetragen haben.");
      toolTip1.SetToolTip(Txt_StundenGesamt, "Das Deputat der jeweiligen Lehrkraft");
      toolTip1.SetToolTip(Txt_StundenAusgleich, "Ausgleich für zu wenig oder zu viel gearbeitete\nStunden im Vorjahr.");
      toolTip1.SetToolTip(Txt_StundenAbzug1, "Ermäßigungen, z.B. für Schwerbeschädigte,\nFunktionsentlastungen, Personalrat usw.");
      toolTip1.SetToolTip(Txt_StundenAbzug2, "Abzüge für Verpflichtungen, die nicht in dieser Unterrichtsverteilung\nerfasst werden, zum Beispiel eine Abordnung an eine andere Schule.");
      toolTip1.SetToolTip(Txt_StundenZuHalten, "Die tatsächlich zu leistenden wöchentlichen Unterrichtsstunden.\nDieser Wert wird vom Programm automtisch ermittelt");
      toolTip1.SetToolTip(Txt_StundenVergeben, "Die bereits verplante Stundenzahl.\nWird vom Programm ermittelt.");
      toolTip1.SetToolTip(Txt_StundenAbzug1Erl, "Stichworte zu den Ermäßigungen der jeweiligen Lehrkraft.");
      toolTip1.SetToolTip(Txt_StundenAbzug2Erl, "Stichworte zu den sonstigen Verpflichtungen.");
      // Only this constructor ever sets bChanged to false, so ValueChanged reports every edit made
      // since the form was created.
      bChanged = false;
      bSetFocusToKuerzel = false;
      // While the entry hint is shown, the detail checkbox stays disabled until the hint is
      // closed.
      if (UZV_Environment.GetNachrichtenAnzeige("TeacherEnterMsg") != UZV_Environment.Anzeige.Nein)
      {
        pnlWarning.Visible = true;
        ChkBox_Ausfuehrlich.Enabled = false;
        bAusfuehrlich = false;
      }
      else
      {
        // With the hint switched off, the saved detail-entry preference decides the starting mode.
        // Any value other than Nein counts as on.
        if (UZV_Environment.GetNachrichtenAnzeige("TeacherDialogComplete") != UZV_Environment.Anzeige.Nein)
        {
          pnlWarning.Visible = false;
          bAusfuehrlich = true;
        }
        else
        {
          pnlWarning.Visible = false;
          bAusfuehrlich = false;
        }
      }
      // CheckedChanged fires only when this changes the value. Its handler runs before
      // DXC_Bundesland has set a detail control, so UpdateLehrerControl must tolerate null.
      ChkBox_Ausfuehrlich.Checked = bAusfuehrlich;
    }

    /// <summary>
    /// Benutzte Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components owns toolTip1, which was created with this container, so disposing it also
      // releases the tooltip.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Besides the layout, this wires every event handler below except ItemChanged, which
    /// DXC_Bundesland attaches. AcceptButton is But_Neu, so Enter adds a teacher. CancelButton is
    /// But_Schliessen, whose DialogResult is OK, so Escape closes the form the same way as the
    /// close button and runs the Closing handler.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Lehrer2));
      this.Lbl_ItemBearbeiten = new System.Windows.Forms.Label();
      this.Lbl_Titel = new System.Windows.Forms.Label();
      this.GridV1 = new LorreTia.DSGridView1();
      this.But_Hilfe = new System.Windows.Forms.Button();
      this.But_Schliessen = new System.Windows.Forms.Button();
      this.But_Loeschen = new System.Windows.Forms.Button();
      this.But_Runter = new System.Windows.Forms.Button();
      this.But_Hoch = new System.Windows.Forms.Button();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.PBox_Bild = new System.Windows.Forms.PictureBox();
      this.But_Neu = new System.Windows.Forms.Button();
      this.Txt_Kuerzel = new System.Windows.Forms.TextBox();
      this.Lbl_Langname = new System.Windows.Forms.Label();
      this.Lbl_Kuerzel = new System.Windows.Forms.Label();
      this.Lbl_StundenVergeben = new System.Windows.Forms.Label();
      this.Txt_StundenGesamt = new System.Windows.Forms.TextBox();
      this.Lbl_StundenGesamt = new System.Windows.Forms.Label();
      this.Lbl_Faecherliste = new System.Windows.Forms.Label();
      this.LstV_Faecherliste = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.But_Abwaehlen = new System.Windows.Forms.Button();
      this.But_Auswaehlen = new System.Windows.Forms.Button();
      this.Txt_StundenAbzug1 = new System.Windows.Forms.TextBox();
      this.Txt_StundenAbzug2 = new System.Windows.Forms.TextBox();
      this.Txt_StundenZuHalten = new System.Windows.Forms.TextBox();
      this.Txt_StundenVergeben = new System.Windows.Forms.TextBox();
      this.Txt_StundenAbzug1Erl = new System.Windows.Forms.TextBox();
      this.Txt_StundenAbzug2Erl = new System.Windows.Forms.TextBox();
      this.Lbl_StundenAbzug1 = new System.Windows.Forms.Label();
      this.Lbl_StundenAbzug2 = new System.Windows.Forms.Label();
      this.Lbl_StundenZuHalten = new System.Windows.Forms.Label();
      this.Lbl_StundenUeberschrift = new System.Windows.Forms.Label();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.Lbl_StundenAbzug1Erl = new System.Windows.Forms.Label();
      this.Lbl_StundenAbzug2Erl = new System.Windows.Forms.Label();
      this.Panel_Stunden = new System.Windows.Forms.Panel();
      this.Txt_StundenAusgleich = new System.Windows.Forms.TextBox();
      this.Lbl_StundenAusgleich = new System.Windows.Forms.Label();
      this.PF_Kuerzel = new System.Windows.Forms.Label();
      this.PF_StundenGesamt = new System.Windows.Forms.Label();
      this.But_Video = new System.Windows.Forms.Button();
      this.ChkBox_Ausfuehrlich = new System.Windows.Forms.CheckBox();
      this.Txt_Langname = new System.Windows.Forms.TextBox();
      this.pnlWarning = new System.Windows.Forms.Panel();
      this.Lbl_Info_1 = new System.Windows.Forms.Label();
      this.But_SB_Schliessen = new System.Windows.Forms.Button();
      this.ChkBox_SB_HinweisAnzeigen = new System.Windows.Forms.CheckBox();
      this.cntrl_LehrerStandard1 = new NorviRio.Controls.Cntrl_LehrerStandard();
      this.cntrl_LehrerNRW1 = new NorviRio.Controls.Cntrl_LehrerNRW();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_Bild)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.Panel_Stunden.SuspendLayout();
      this.pnlWarning.SuspendLayout();
      this.SuspendLayout();
      // 
      // Lbl_ItemBearbeiten
      // 
      this.Lbl_ItemBearbeiten.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_ItemBearbeiten.Location = new System.Drawing.Point(208, 8);
      this.Lbl_ItemBearbeiten.Name = "Lbl_ItemBearbeiten";
      this.Lbl_ItemBearbeiten.Size = new System.Drawing.Size(184, 16);
      this.Lbl_ItemBearbeiten.TabIndex = 4;
      this.Lbl_ItemBearbeiten.Text = "Markierte Lehrkraft bearbeiten";
      // 
      // Lbl_Titel
      // 
      this.Lbl_Titel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_Titel.Location = new System.Drawing.Point(8, 8);
      this.Lbl_Titel.Name = "Lbl_Titel";
      this.Lbl_Titel.Size = new System.Drawing.Size(100, 16);
      this.Lbl_Titel.TabIndex = 3;
      this.Lbl_Titel.Text = "Lehrerliste";
      // 
      // GridV1
      // 
      this.GridV1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
      this.GridV1.BackColor = System.Drawing.SystemColors.Window;
      this.GridV1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.GridV1.FrontCols = 0;
      this.GridV1.FronterBGColor = System.Drawing.SystemColors.Control;
      this.GridV1.FronterLineColor = System.Drawing.SystemColors.Window;
      this.GridV1.FronterTextColor = System.Drawing.SystemColors.ControlText;
      this.GridV1.GridSize = new System.Drawing.Size(0, 0);
      this.GridV1.HeaderBGColor = System.Drawing.SystemColors.Control;
      this.GridV1.HeaderRows = 1;
      this.GridV1.HeaderTextColor = System.Drawing.SystemColors.ControlText;
      this.GridV1.IsEdited = false;
      this.GridV1.Location = new System.Drawing.Point(8, 32);
      this.GridV1.MaxLength = 32767;
      this.GridV1.Name = "GridV1";
      this.GridV1.ResizeColumns = false;
      this.GridV1.RowHeight = 18;
      this.GridV1.ScrollbarH = false;
      this.GridV1.ScrollbarV = true;
      this.GridV1.SelectedColumn = -1;
      this.GridV1.SelectedRow = -1;
      this.GridV1.SelectedRowColor = System.Drawing.SystemColors.Highlight;
      this.GridV1.SelectedRowTextColor = System.Drawing.Color.White;
      this.GridV1.SelectionMode = LorreTia.SelectionModeType.Row;
      this.GridV1.SelectRowEnabled = true;
      this.GridV1.Size = new System.Drawing.Size(176, 544);
      this.GridV1.TabIndex = 0;
      this.GridV1.TextColor1 = System.Drawing.SystemColors.WindowText;
      this.GridV1.TextColor2 = System.Drawing.Color.Red;
      this.GridV1.TextColor3 = System.Drawing.Color.Green;
      this.GridV1.TextColor4 = System.Drawing.Color.Yellow;
      this.toolTip1.SetToolTip(this.GridV1, "Die Liste der vorhandenen Lehrkräfte");
      this.GridV1.SelectedRowChanged += new System.EventHandler(this.GridV1_SelectedRowChanged);
      // 
      // But_Hilfe
      // 
      this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.But_Hilfe.Location = new System.Drawing.Point(856, 552);
      this.But_Hilfe.Name = "But_Hilfe";
      this.But_Hilfe.Size = new System.Drawing.Size(96, 23);
      this.But_Hilfe.TabIndex = 18;
      this.But_Hilfe.Text = "Hilfe";
      this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
      // 
      // But_Schliessen
      // 
      this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.But_Schliessen.Location = new System.Drawing.Point(680, 552);
      this.But_Schliessen.Name = "But_Schliessen";
      this.But_Schliessen.Size = new System.Drawing.Size(144, 23);
      this.But_Schliessen.TabIndex = 17;
      this.But_Schliessen.Text = "Liste schließen";
      this.toolTip1.SetToolTip(this.But_Schliessen, "Schließt das Fenster");
      // 
      // But_Loeschen
      // 
      this.But_Loeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Loeschen.Image = ((System.Drawing.Image)(resources.GetObject("But_Loeschen.Image")));
      this.But_Loeschen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.But_Loeschen.Location = new System.Drawing.Point(208, 552);
      this.But_Loeschen.Name = "But_Loeschen";
      this.But_Loeschen.Size = new System.Drawing.Size(152, 23);
      this.But_Loeschen.TabIndex = 14;
      this.But_Loeschen.Text = "Löschen";
      this.toolTip1.SetToolTip(this.But_Loeschen, "Löscht die markierte Lehrkraft");
      this.But_Loeschen.Click += new System.EventHandler(this.But_Loeschen_Click);
      // 
      // But_Runter
      // 
      this.But_Runter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Runter.Image = ((System.Drawing.Image)(resources.GetObject("But_Runter.Image")));
      this.But_Runter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.But_Runter.Location = new System.Drawing.Point(208, 520);
      this.But_Runter.Name = "But_Runter";
      this.But_Runter.Size = new System.Drawing.Size(152, 23);
      this.But_Runter.TabIndex = 13;
      this.But_Runter.Text = "Nach unten verschieben";
      this.But_Runter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.toolTip1.SetToolTip(this.But_Runter, "Verschiebt die markierte Lehrkraft nach unten");
      this.But_Runter.Click += new System.EventHandler(this.But_Runter_Click);
      // 
      // But_Hoch
      // 
      this.But_Hoch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Hoch.Image = ((System.Drawing.Image)(resources.GetObject("But_Hoch.Image")));
      this.But_Hoch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.But_Hoch.Location = new System.Drawing.Point(208, 488);
      this.But_Hoch.Name = "But_Hoch";
      this.But_Hoch.Size = new System.Drawing.Size(152, 23);
      this.But_Hoch.TabIndex = 12;
      this.But_Hoch.Text = "Nach oben verschieben";
      this.But_Hoch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.toolTip1.SetToolTip(this.But_Hoch, "Verschiebt die markierte Lehrkraft nach oben");
      this.But_Hoch.Click += new System.EventHandler(this.But_Hoch_Click);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(200, 466);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(208, 3);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 15;
      this.pictureBox1.TabStop = false;
      // 
      // PBox_Bild
      // 
      this.PBox_Bild.Image = ((System.Drawing.Image)(resources.GetObject("PBox_Bild.Image")));
      this.PBox_Bild.Location = new System.Drawing.Point(640, 56);
      this.PBox_Bild.Name = "PBox_Bild";
      this.PBox_Bild.Size = new System.Drawing.Size(336, 236);
      this.PBox_Bild.TabIndex = 21;
      this.PBox_Bild.TabStop = false;
      // 
      // But_Neu
      // 
      this.But_Neu.Location = new System.Drawing.Point(208, 424);
      this.But_Neu.Name = "But_Neu";
      this.But_Neu.Size = new System.Drawing.Size(152, 23);
      this.But_Neu.TabIndex = 11;
      this.But_Neu.Text = "Neue Lehrkraft";
      this.toolTip1.SetToolTip(this.But_Neu, "Fügt der Liste eine neue Lehrkraft hinzu");
      this.But_Neu.Click += new System.EventHandler(this.But_Neu_Click);
      // 
      // Txt_Kuerzel
      // 
      this.Txt_Kuerzel.Location = new System.Drawing.Point(208, 48);
      this.Txt_Kuerzel.Name = "Txt_Kuerzel";
      this.Txt_Kuerzel.Size = new System.Drawing.Size(56, 20);
      this.Txt_Kuerzel.TabIndex = 1;
      this.toolTip1.SetToolTip(this.Txt_Kuerzel, "Kürzel der Lehrkraft (Pflichtfeld)");
      this.Txt_Kuerzel.TextChanged += new System.EventHandler(this.Txt_Kuerzel_TextChanged);
      this.Txt_Kuerzel.Validated += new System.EventHandler(this.Txt_Kuerzel_Validated);
      this.Txt_Kuerzel.Enter += new System.EventHandler(this.Txt_Kuerzel_Enter);
      this.Txt_Kuerzel.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_Kuerzel_Validating);
      // 
      // Lbl_Langname
      // 
      this.Lbl_Langname.Location = new System.Drawing.Point(208, 80);
      this.Lbl_Langname.Name = "Lbl_Langname";
      this.Lbl_Langname.Size = new System.Drawing.Size(64, 16);
      this.Lbl_Langname.TabIndex = 24;
      this.Lbl_Langname.Text = "Langname:";
      // 
      // Lbl_Kuerzel
      // 
      this.Lbl_Kuerzel.Location = new System.Drawing.Point(208, 32);
      this.Lbl_Kuerzel.Name = "Lbl_Kuerzel";
      this.Lbl_Kuerzel.Size = new System.Drawing.Size(144, 16);
      this.Lbl_Kuerzel.TabIndex = 23;
      this.Lbl_Kuerzel.Text = "Kürzel (max. 5 Zeichen):";
      // 
      // Lbl_StundenVergeben
      // 
      this.Lbl_StundenVergeben.Location = new System.Drawing.Point(208, 288);
      this.Lbl_StundenVergeben.Name = "Lbl_StundenVergeben";
      this.Lbl_StundenVergeben.Size = new System.Drawing.Size(168, 16);
      this.Lbl_StundenVergeben.TabIndex = 29;
      this.Lbl_StundenVergeben.Text = "Bereits verplante Stunden:";
      // 
      // Txt_StundenGesamt
      // 
      this.Txt_StundenGesamt.Location = new System.Drawing.Point(152, 21);
      this.Txt_StundenGesamt.Name = "Txt_StundenGesamt";
      this.Txt_StundenGesamt.Size = new System.Drawing.Size(48, 20);
      this.Txt_StundenGesamt.TabIndex = 2;
      this.Txt_StundenGesamt.TextChanged += new System.EventHandler(this.Txt_StundenGesamt_TextChanged);
      this.Txt_StundenGesamt.Validated += new System.EventHandler(this.Txt_StundenGesamt_Validated);
      this.Txt_StundenGesamt.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_StundenGesamt_Validating);
      // 
      // Lbl_StundenGesamt
      // 
      this.Lbl_StundenGesamt.BackColor = System.Drawing.Color.LightSteelBlue;
      this.Lbl_StundenGesamt.Location = new System.Drawing.Point(4, 26);
      this.Lbl_StundenGesamt.Name = "Lbl_StundenGesamt";
      this.Lbl_StundenGesamt.Size = new System.Drawing.Size(120, 16);
      this.Lbl_StundenGesamt.TabIndex = 1;
      this.Lbl_StundenGesamt.Text = "Gesamtstundenzahl:";
      // 
      // Lbl_Faecherliste
      // 
      this.Lbl_Faecherliste.Location = new System.Drawing.Point(424, 32);
      this.Lbl_Faecherliste.Name = "Lbl_Faecherliste";
      this.Lbl_Faecherliste.Size = new System.Drawing.Size(176, 16);
      this.Lbl_Faecherliste.TabIndex = 31;
      this.Lbl_Faecherliste.Text = "Unterrichtete Fächer:";
      // 
      // LstV_Faecherliste
      // 
      this.LstV_Faecherliste.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
      this.LstV_Faecherliste.CheckBoxes = true;
      this.LstV_Faecherliste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
      this.LstV_Faecherliste.ForeColor = System.Drawing.SystemColors.WindowText;
      this.LstV_Faecherliste.FullRowSelect = true;
      this.LstV_Faecherliste.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.LstV_Faecherliste.ImeMode = System.Windows.Forms.ImeMode.Off;
      this.LstV_Faecherliste.LabelWrap = false;
      this.LstV_Faecherliste.Location = new System.Drawing.Point(424, 48);
      this.LstV_Faecherliste.MultiSelect = false;
      this.LstV_Faecherliste.Name = "LstV_Faecherliste";
      this.LstV_Faecherliste.Size = new System.Drawing.Size(192, 464);
      this.LstV_Faecherliste.TabIndex = 13;
      this.LstV_Faecherliste.UseCompatibleStateImageBehavior = false;
      this.LstV_Faecherliste.View = System.Windows.Forms.View.Details;
      this.LstV_Faecherliste.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.LstV_Faecherliste_ItemCheck);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "";
      this.columnHeader1.Width = 25;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "";
      // 
      // columnHeader3
      // 
      this.columnHeader3.Width = 83;
      // 
      // But_Abwaehlen
      // 
      this.But_Abwaehlen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Abwaehlen.Location = new System.Drawing.Point(440, 552);
      this.But_Abwaehlen.Name = "But_Abwaehlen";
      this.But_Abwaehlen.Size = new System.Drawing.Size(160, 23);
      this.But_Abwaehlen.TabIndex = 16;
      this.But_Abwaehlen.Text = "Alles abwählen";
      this.toolTip1.SetToolTip(this.But_Abwaehlen, "Hebt für alle Fächer die Markierung auf.");
      this.But_Abwaehlen.Click += new System.EventHandler(this.But_Abwaehlen_Click);
      // 
      // But_Auswaehlen
      // 
      this.But_Auswaehlen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Auswaehlen.Location = new System.Drawing.Point(440, 520);
      this.But_Auswaehlen.Name = "But_Auswaehlen";
      this.But_Auswaehlen.Size = new System.Drawing.Size(160, 23);
      this.But_Auswaehlen.TabIndex = 15;
      this.But_Auswaehlen.Text = "Alles auswählen";
      this.toolTip1.SetToolTip(this.But_Auswaehlen, "Markiert alle Fächer als \'unterrichtetes Fach\'.");
      this.But_Auswaehlen.Click += new System.EventHandler(this.But_Auswaehlen_Click);
      // 
      // Txt_StundenAbzug1
      // 
      this.Txt_StundenAbzug1.Location = new System.Drawing.Point(152, 74);
      this.Txt_StundenAbzug1.Name = "Txt_StundenAbzug1";
      this.Txt_StundenAbzug1.Size = new System.Drawing.Size(48, 20);
      this.Txt_StundenAbzug1.TabIndex = 6;
      this.Txt_StundenAbzug1.TextChanged += new System.EventHandler(this.Txt_StundenAbzug1_TextChanged);
      this.Txt_StundenAbzug1.Validated += new System.EventHandler(this.Txt_StundenAbzug1_Validated);
      this.Txt_StundenAbzug1.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_StundenAbzug1_Validating);
      // 
      // Txt_StundenAbzug2
      // 
      this.Txt_StundenAbzug2.Location = new System.Drawing.Point(152, 99);
      this.Txt_StundenAbzug2.Name = "Txt_StundenAbzug2";
      this.Txt_StundenAbzug2.Size = new System.Drawing.Size(48, 20);
      this.Txt_StundenAbzug2.TabIndex = 8;
      this.Txt_StundenAbzug2.TextChanged += new System.EventHandler(this.Txt_StundenAbzug2_TextChanged);
      this.Txt_StundenAbzug2.Validated += new System.EventHandler(this.Txt_StundenAbzug2_Validated);
      this.Txt_StundenAbzug2.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_StundenAbzug2_Validating);
      // 
      // Txt_StundenZuHalten
      // 
      this.Txt_StundenZuHalten.BackColor = System.Drawing.SystemColors.Info;
      this.Txt_StundenZuHalten.Cursor = System.Windows.Forms.Cursors.Default;
      this.Txt_StundenZuHalten.Location = new System.Drawing.Point(152, 129);
      this.Txt_StundenZuHalten.Name = "Txt_StundenZuHalten";
      this.Txt_StundenZuHalten.ReadOnly = true;
      this.Txt_StundenZuHalten.Size = new System.Drawing.Size(48, 20);
      this.Txt_StundenZuHalten.TabIndex = 10;
      // 
      // Txt_StundenVergeben
      // 
      this.Txt_StundenVergeben.BackColor = System.Drawing.SystemColors.Info;
      this.Txt_StundenVergeben.Cursor = System.Windows.Forms.Cursors.Default;
      this.Txt_StundenVergeben.Location = new System.Drawing.Point(352, 284);
      this.Txt_StundenVergeben.Name = "Txt_StundenVergeben";
      this.Txt_StundenVergeben.ReadOnly = true;
      this.Txt_StundenVergeben.Size = new System.Drawing.Size(48, 20);
      this.Txt_StundenVergeben.TabIndex = 7;
      // 
      // Txt_StundenAbzug1Erl
      // 
      this.Txt_StundenAbzug1Erl.Location = new System.Drawing.Point(208, 336);
      this.Txt_StundenAbzug1Erl.Name = "Txt_StundenAbzug1Erl";
      this.Txt_StundenAbzug1Erl.Size = new System.Drawing.Size(192, 20);
      this.Txt_StundenAbzug1Erl.TabIndex = 8;
      this.Txt_StundenAbzug1Erl.Validated += new System.EventHandler(this.Txt_StundenAbzug1Erl_Validated);
      // 
      // Txt_StundenAbzug2Erl
      // 
      this.Txt_StundenAbzug2Erl.Location = new System.Drawing.Point(208, 392);
      this.Txt_StundenAbzug2Erl.Name = "Txt_StundenAbzug2Erl";
      this.Txt_StundenAbzug2Erl.Size = new System.Drawing.Size(192, 20);
      this.Txt_StundenAbzug2Erl.TabIndex = 9;
      this.Txt_StundenAbzug2Erl.Validated += new System.EventHandler(this.Txt_StundenAbzug2Erl_Validated);
      // 
      // Lbl_StundenAbzug1
      // 
      this.Lbl_StundenAbzug1.BackColor = System.Drawing.Color.LightSteelBlue;
      this.Lbl_StundenAbzug1.Location = new System.Drawing.Point(6, 79);
      this.Lbl_StundenAbzug1.Name = "Lbl_StundenAbzug1";
      this.Lbl_StundenAbzug1.Size = new System.Drawing.Size(120, 16);
      this.Lbl_StundenAbzug1.TabIndex = 5;
      this.Lbl_StundenAbzug1.Text = "abzgl. Ermäßigungen:";
      // 
      // Lbl_StundenAbzug2
      // 
      this.Lbl_StundenAbzug2.BackColor = System.Drawing.Color.LightSteelBlue;
      this.Lbl_StundenAbzug2.Location = new System.Drawing.Point(6, 104);
      this.Lbl_StundenAbzug2.Name = "Lbl_StundenAbzug2";
      this.Lbl_StundenAbzug2.Size = new System.Drawing.Size(152, 14);
      this.Lbl_StundenAbzug2.TabIndex = 7;
      this.Lbl_StundenAbzug2.Text = "abzgl. sonst. Verpflichtungen:";
      // 
      // Lbl_StundenZuHalten
      // 
      this.Lbl_StundenZuHalten.BackColor = System.Drawing.Color.LightSteelBlue;
      this.Lbl_StundenZuHalten.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_StundenZuHalten.Location = new System.Drawing.Point(6, 133);
      this.Lbl_StundenZuHalten.Name = "Lbl_StundenZuHalten";
      this.Lbl_StundenZuHalten.Size = new System.Drawing.Size(136, 16);
      this.Lbl_StundenZuHalten.TabIndex = 9;
      this.Lbl_StundenZuHalten.Text = "=  Zu haltende Stunden:";
      // 
      // Lbl_StundenUeberschrift
      // 
      this.Lbl_StundenUeberschrift.BackColor = System.Drawing.Color.LightSteelBlue;
      this.Lbl_StundenUeberschrift.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_StundenUeberschrift.Location = new System.Drawing.Point(6, 3);
      this.Lbl_StundenUeberschrift.Name = "Lbl_StundenUeberschrift";
      this.Lbl_StundenUeberschrift.Size = new System.Drawing.Size(168, 16);
      this.Lbl_StundenUeberschrift.TabIndex = 0;
      this.Lbl_StundenUeberschrift.Text = "Wöchentliche Stundenzahl:";
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new System.Drawing.Point(208, 247);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(200, 1);
      this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox2.TabIndex = 45;
      this.pictureBox2.TabStop = false;
      // 
      // Lbl_StundenAbzug1Erl
      // 
      this.Lbl_StundenAbzug1Erl.Location = new System.Drawing.Point(208, 320);
      this.Lbl_StundenAbzug1Erl.Name = "Lbl_StundenAbzug1Erl";
      this.Lbl_StundenAbzug1Erl.Size = new System.Drawing.Size(208, 16);
      this.Lbl_StundenAbzug1Erl.TabIndex = 48;
      this.Lbl_StundenAbzug1Erl.Text = "Erläuterungen zu den Ermäßigungen:";
      // 
      // Lbl_StundenAbzug2Erl
      // 
      this.Lbl_StundenAbzug2Erl.Location = new System.Drawing.Point(208, 364);
      this.Lbl_StundenAbzug2Erl.Name = "Lbl_StundenAbzug2Erl";
      this.Lbl_StundenAbzug2Erl.Size = new System.Drawing.Size(208, 32);
      this.Lbl_StundenAbzug2Erl.TabIndex = 49;
      this.Lbl_StundenAbzug2Erl.Text = "Erläuterungen zu den sonstigen Verpflichtungen:";
      // 
      // Panel_Stunden
      // 
      this.Panel_Stunden.BackColor = System.Drawing.Color.LightSteelBlue;
      this.Panel_Stunden.Controls.Add(this.Txt_StundenGesamt);
      this.Panel_Stunden.Controls.Add(this.Lbl_StundenGesamt);
      this.Panel_Stunden.Controls.Add(this.Lbl_StundenUeberschrift);
      this.Panel_Stunden.Controls.Add(this.Txt_StundenZuHalten);
      this.Panel_Stunden.Controls.Add(this.Lbl_StundenZuHalten);
      this.Panel_Stunden.Controls.Add(this.Txt_StundenAbzug2);
      this.Panel_Stunden.Controls.Add(this.Lbl_StundenAbzug2);
      this.Panel_Stunden.Controls.Add(this.Txt_StundenAbzug1);
      this.Panel_Stunden.Controls.Add(this.Lbl_StundenAbzug1);
      this.Panel_Stunden.Controls.Add(this.Txt_StundenAusgleich);
      this.Panel_Stunden.Controls.Add(this.Lbl_StundenAusgleich);
      this.Panel_Stunden.Location = new System.Drawing.Point(200, 123);
      this.Panel_Stunden.Name = "Panel_Stunden";
      this.Panel_Stunden.Size = new System.Drawing.Size(208, 157);
      this.Panel_Stunden.TabIndex = 4;
      // 
      // Txt_StundenAusgleich
      // 
      this.Txt_StundenAusgleich.Location = new System.Drawing.Point(152, 49);
      this.Txt_StundenAusgleich.Name = "Txt_StundenAusgleich";
      this.Txt_StundenAusgleich.Size = new System.Drawing.Size(48, 20);
      this.Txt_StundenAusgleich.TabIndex = 4;
      this.Txt_StundenAusgleich.TextChanged += new System.EventHandler(this.Txt_StundenAusgleich_TextChanged);
      this.Txt_StundenAusgleich.Validated += new System.EventHandler(this.Txt_StundenAusgleich_Validated);
      this.Txt_StundenAusgleich.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_StundenAusgleich_Validating);
      // 
      // Lbl_StundenAusgleich
      // 
      this.Lbl_StundenAusgleich.BackColor = System.Drawing.Color.LightSteelBlue;
      this.Lbl_StundenAusgleich.Location = new System.Drawing.Point(6, 54);
      this.Lbl_StundenAusgleich.Name = "Lbl_StundenAusgleich";
      this.Lbl_StundenAusgleich.Size = new System.Drawing.Size(152, 16);
      this.Lbl_StundenAusgleich.TabIndex = 3;
      this.Lbl_StundenAusgleich.Text = "+/- Ausgleichsstunden Vorj.:";
      // 
      // PF_Kuerzel
      // 
      this.PF_Kuerzel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.PF_Kuerzel.ForeColor = System.Drawing.Color.Red;
      this.PF_Kuerzel.Location = new System.Drawing.Point(264, 48);
      this.PF_Kuerzel.Name = "PF_Kuerzel";
      this.PF_Kuerzel.Size = new System.Drawing.Size(16, 23);
      this.PF_Kuerzel.TabIndex = 55;
      this.PF_Kuerzel.Text = "!";
      // 
      // PF_StundenGesamt
      // 
      this.PF_StundenGesamt.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.PF_StundenGesamt.ForeColor = System.Drawing.Color.Red;
      this.PF_StundenGesamt.Location = new System.Drawing.Point(408, 146);
      this.PF_StundenGesamt.Name = "PF_StundenGesamt";
      this.PF_StundenGesamt.Size = new System.Drawing.Size(16, 23);
      this.PF_StundenGesamt.TabIndex = 56;
      this.PF_StundenGesamt.Text = "!";
      // 
      // But_Video
      // 
      this.But_Video.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.But_Video.Image = ((System.Drawing.Image)(resources.GetObject("But_Video.Image")));
      this.But_Video.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.But_Video.Location = new System.Drawing.Point(856, 432);
      this.But_Video.Name = "But_Video";
      this.But_Video.Size = new System.Drawing.Size(96, 96);
      this.But_Video.TabIndex = 19;
      this.But_Video.Text = "Videotutorial ansehen...";
      this.But_Video.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.But_Video.Click += new System.EventHandler(this.But_Video_Click);
      // 
      // ChkBox_Ausfuehrlich
      // 
      this.ChkBox_Ausfuehrlich.Location = new System.Drawing.Point(648, 28);
      this.ChkBox_Ausfuehrlich.Name = "ChkBox_Ausfuehrlich";
      this.ChkBox_Ausfuehrlich.Size = new System.Drawing.Size(328, 24);
      this.ChkBox_Ausfuehrlich.TabIndex = 20;
      this.ChkBox_Ausfuehrlich.Text = "Ausführliche Eingabe personenbezogener Daten";
      this.ChkBox_Ausfuehrlich.CheckedChanged += new System.EventHandler(this.ChkBox_Ausfuehrlich_CheckedChanged);
      // 
      // Txt_Langname
      // 
      this.Txt_Langname.Location = new System.Drawing.Point(208, 96);
      this.Txt_Langname.Name = "Txt_Langname";
      this.Txt_Langname.Size = new System.Drawing.Size(192, 20);
      this.Txt_Langname.TabIndex = 2;
      this.Txt_Langname.TextChanged += new System.EventHandler(this.Txt_Langname_TextChanged);
      this.Txt_Langname.Validated += new System.EventHandler(this.Txt_Langname_Validated);
      // 
      // pnlWarning
      // 
      this.pnlWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
      this.pnlWarning.BackColor = System.Drawing.Color.White;
      this.pnlWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlWarning.Controls.Add(this.Lbl_Info_1);
      this.pnlWarning.Controls.Add(this.But_SB_Schliessen);
      this.pnlWarning.Controls.Add(this.ChkBox_SB_HinweisAnzeigen);
      this.pnlWarning.Location = new System.Drawing.Point(-600, 8);
      this.pnlWarning.Name = "pnlWarning";
      this.pnlWarning.Size = new System.Drawing.Size(617, 569);
      this.pnlWarning.TabIndex = 58;
      // 
      // Lbl_Info_1
      // 
      this.Lbl_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_Info_1.Location = new System.Drawing.Point(15, 12);
      this.Lbl_Info_1.Name = "Lbl_Info_1";
      this.Lbl_Info_1.Size = new System.Drawing.Size(590, 143);
      this.Lbl_Info_1.TabIndex = 17;
      this.Lbl_Info_1.Text = resources.GetString("Lbl_Info_1.Text");
      // 
      // But_SB_Schliessen
      // 
      this.But_SB_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.But_SB_Schliessen.BackColor = System.Drawing.SystemColors.Control;
      this.But_SB_Schliessen.Location = new System.Drawing.Point(470, 530);
      this.But_SB_Schliessen.Name = "But_SB_Schliessen";
      this.But_SB_Schliessen.Size = new System.Drawing.Size(119, 23);
      this.But_SB_Schliessen.TabIndex = 16;
      this.But_SB_Schliessen.Text = "Hinweis schließen";
      this.But_SB_Schliessen.UseVisualStyleBackColor = false;
      this.But_SB_Schliessen.Click += new System.EventHandler(this.But_SB_Schliessen_Click);
      // 
      // ChkBox_SB_HinweisAnzeigen
      // 
      this.ChkBox_SB_HinweisAnzeigen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.ChkBox_SB_HinweisAnzeigen.BackColor = System.Drawing.Color.Transparent;
      this.ChkBox_SB_HinweisAnzeigen.Checked = true;
      this.ChkBox_SB_HinweisAnzeigen.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ChkBox_SB_HinweisAnzeigen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ChkBox_SB_HinweisAnzeigen.Location = new System.Drawing.Point(11, 521);
      this.ChkBox_SB_HinweisAnzeigen.Name = "ChkBox_SB_HinweisAnzeigen";
      this.ChkBox_SB_HinweisAnzeigen.Size = new System.Drawing.Size(205, 41);
      this.ChkBox_SB_HinweisAnzeigen.TabIndex = 15;
      this.ChkBox_SB_HinweisAnzeigen.Text = "Diesen Hinweis beim nächsten Mal wieder anzeigen.";
      this.ChkBox_SB_HinweisAnzeigen.UseVisualStyleBackColor = false;
      // 
      // cntrl_LehrerStandard1
      // 
      this.cntrl_LehrerStandard1.Location = new System.Drawing.Point(640, 56);
      this.cntrl_LehrerStandard1.Name = "cntrl_LehrerStandard1";
      this.cntrl_LehrerStandard1.Size = new System.Drawing.Size(200, 384);
      this.cntrl_LehrerStandard1.TabIndex = 10;
      this.cntrl_LehrerStandard1.Visible = false;
      this.cntrl_LehrerStandard1.FamiliennameValidated += new System.EventHandler(this.cntrl_LehrerStandard1_FamiliennameValidated);
      this.cntrl_LehrerStandard1.FamiliennameChanged += new System.EventHandler(this.cntrl_LehrerStandard1_FamiliennameChanged);
      // 
      // cntrl_LehrerNRW1
      // 
      this.cntrl_LehrerNRW1.Location = new System.Drawing.Point(640, 56);
      this.cntrl_LehrerNRW1.Name = "cntrl_LehrerNRW1";
      this.cntrl_LehrerNRW1.Size = new System.Drawing.Size(344, 376);
      this.cntrl_LehrerNRW1.TabIndex = 57;
      this.cntrl_LehrerNRW1.Visible = false;
      // 
      // Form_Lehrer2
      // 
      this.AcceptButton = this.But_Neu;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.CancelButton = this.But_Schliessen;
      this.ClientSize = new System.Drawing.Size(992, 589);
      this.Controls.Add(this.pnlWarning);
      this.Controls.Add(this.Txt_Langname);
      this.Controls.Add(this.cntrl_LehrerStandard1);
      this.Controls.Add(this.ChkBox_Ausfuehrlich);
      this.Controls.Add(this.But_Abwaehlen);
      this.Controls.Add(this.But_Auswaehlen);
      this.Controls.Add(this.But_Video);
      this.Controls.Add(this.Txt_StundenAbzug2Erl);
      this.Controls.Add(this.Txt_StundenAbzug1Erl);
      this.Controls.Add(this.Lbl_StundenAbzug2Erl);
      this.Controls.Add(this.Lbl_StundenAbzug1Erl);
      this.Controls.Add(this.Txt_StundenVergeben);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.Lbl_Faecherliste);
      this.Controls.Add(this.LstV_Faecherliste);
      this.Controls.Add(this.Lbl_StundenVergeben);
      this.Controls.Add(this.Txt_Kuerzel);
      this.Controls.Add(this.Lbl_Langname);
      this.Controls.Add(this.Lbl_Kuerzel);
      this.Controls.Add(this.But_Neu);
      this.Controls.Add(this.But_Hilfe);
      this.Controls.Add(this.But_Schliessen);
      this.Controls.Add(this.But_Loeschen);
      this.Controls.Add(this.But_Runter);
      this.Controls.Add(this.But_Hoch);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.GridV1);
      this.Controls.Add(this.Lbl_ItemBearbeiten);
      this.Controls.Add(this.Lbl_Titel);
      this.Controls.Add(this.Panel_Stunden);
      this.Controls.Add(this.PF_Kuerzel);
      this.Controls.Add(this.PF_StundenGesamt);
      this.Controls.Add(this.cntrl_LehrerNRW1);
      this.Controls.Add(this.PBox_Bild);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(1008, 1000);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(1008, 616);
      this.Name = "Form_Lehrer2";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Lehrerliste bearbeiten";
      this.Activated += new System.EventHandler(this.Form_Lehrer2_Activated);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Lehrer2_Closing);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_Bild)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.Panel_Stunden.ResumeLayout(false);
      this.Panel_Stunden.PerformLayout();
      this.pnlWarning.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    /// <summary>
    /// Saves whether the hint should appear next time, then restores the saved detailed-entry
    /// choice.
    /// </summary>
    private void But_SB_Schliessen_Click(object sender, EventArgs e)
    {
      // The checkbox state is saved whether it is checked or not. Unchecking it stores the choice
      // that suppresses the hint the next time the form is constructed.
      UZV_Environment.SetNachrichtenAnzeige("TeacherEnterMsg", ChkBox_SB_HinweisAnzeigen.Checked);
      pnlWarning.Visible = false;
      ChkBox_Ausfuehrlich.Enabled = true;
      // The same rule the constructor uses when no hint is shown, so the detail mode shown after
      // the hint matches the saved preference.
      if (UZV_Environment.GetNachrichtenAnzeige("TeacherDialogComplete") != UZV_Environment.Anzeige.Nein)
      {
        bAusfuehrlich = true;
      }
      else
      {
        bAusfuehrlich = false;
      }
      // CheckedChanged fires only if this differs from the current value. It then saves the
      // preference again and switches between the detail control and the picture.
      ChkBox_Ausfuehrlich.Checked = bAusfuehrlich;
    }

    /// <summary>
    /// Runs on every activation, including the first one after the form is shown, which is when
    /// DXC_Lehrerliste asks for focus on the code box.
    /// </summary>
    private void Form_Lehrer2_Activated(object sender, EventArgs e)
    {
      // The flag is cleared first so later activations do not pull focus back.
      if (bSetFocusToKuerzel)
      {
        bSetFocusToKuerzel = false;
        Txt_Kuerzel.Focus();
      }
    }

    /// <summary>
    /// Teachers without a code are removed before closing. The loop runs backwards because RemoveAt
    /// shifts every later index down by one. A blank entry is dropped silently. If it still has a
    /// name, subjects or hours, the user is asked first, and refusing cancels the close.
    /// </summary>
    private void Form_Lehrer2_Closing(object sender, CancelEventArgs e)
    {
      // pItemListe must already be assigned. The scan continues after a refusal, so several
      // unnamed teachers can each trigger their own prompt.
      for (int i = pItemListe.Count - 1; i >= 0; i--)
      {
        Lehrer item = pItemListe.GetLehrer(i);
        String s = item.Kuerzel.Trim();
        if (s == "")
        {
          // An entry counts as holding data if it has a non-blank name, at least one subject, or
          // non-zero total or scheduled hours. Reductions and carry-over hours are not checked.
          if ((item.Name.Trim() != "") || (item.Faecher.Count != 0) || (item.StundenGesamt != 0f) || (item.StundenVergeben != 0f))
          {
            Form_LehrerLeaveMag dlg = new Form_LehrerLeaveMag();
            dlg.ShowDialog();
            if (dlg.DialogResult == DialogResult.OK)
            {
              pItemListe.RemoveAt(i);
            }
            else
            {
              // Setting Cancel keeps the form open, and the teacher stays in the list. It is not
              // undone if a later prompt in the same scan is confirmed.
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

    /// <summary>
    /// Also fires when the constructor or the hint-close handler sets Checked from code, so loading
    /// the preference saves it again.
    /// </summary>
    private void ChkBox_Ausfuehrlich_CheckedChanged(object sender, EventArgs e)
    {
      bAusfuehrlich = ChkBox_Ausfuehrlich.Checked;
      // The choice is saved and applies the next time the dialog opens.
      UZV_Environment.SetNachrichtenAnzeige("TeacherDialogComplete", bAusfuehrlich);
      UpdateLehrerControl();
    }

    /// <summary>
    /// A new teacher goes below the selected row, or at the end if none is selected. Example: row 2
    /// selected inserts at 3. Only one teacher without a code may exist. If there is one already,
    /// it is selected instead of adding another.
    /// </summary>
    private void But_Neu_Click(object sender, EventArgs e)
    {
      int n;
      // SelectedRow is −1 when nothing is selected, which gives 0 here. The check below treats 0
      // and below as "append", so with no selection the new teacher goes to the end.
      int i = GridV1.SelectedRow + 1;
      if (i <= 0)
      {
        i = pItemListe.Count;
      }
      // Any teacher whose trimmed code is empty counts, including one holding only spaces. It is
      // selected in place of a second blank one.
      for (n = 0; n < pItemListe.Count; n++)
      {
        Lehrer it;
        String s;
        it = (Lehrer)pItemListe.GetLehrer(n);
        s = it.Kuerzel.Trim();
        if (s == "")
        {
          GridV1.SelectedRow = n;
          aktualisiereTabelle();
          GridV1.Refresh();
          UpdateContols();
          Txt_Kuerzel.Focus();
          return;
        }
      }
      // Both strings are empty, so the new teacher is exactly the kind of blank entry the scan
      // above looks for and the Closing handler removes.
      Lehrer l = new Lehrer("", "");
      pItemListe.Insert(i, l, false);
      bChanged = true;
      // The selection is set before the grid is rebuilt so the new row is highlighted.
      // UpdateContols then reads the new row count for the Down button.
      GridV1.SelectedRow = i;
      aktualisiereTabelle();
      GridV1.Refresh();
      UpdateContols();
      Txt_Kuerzel.Focus();
    }

    /// <summary>
    /// UpdateContols runs after the move so that Up and Down reflect the new position, for example
    /// disabling Up once the teacher reaches row 0.
    /// </summary>
    private void But_Hoch_Click(object sender, EventArgs e)
    {
      bewegeItem(-1);
      UpdateContols();
    }

    private void But_Runter_Click(object sender, EventArgs e)
    {
      bewegeItem(+1);
      UpdateContols();
    }

    /// <summary>
    /// Afterwards the row above is selected. GridSize still holds the old row count here, because
    /// aktualisiereTabelle runs later. Example: deleting row 0 of 3 gives Height − 1 = 2, so row 0
    /// is selected. Deleting the only row leaves −1, which clears the editor.
    /// </summary>
    private void But_Loeschen_Click(object sender, EventArgs e)
    {
      // The row to select next is worked out from the selection before removal. RemoveAt needs a
      // valid selected row, and UpdateContols disables this button when the row is −1.
      int n = GridV1.SelectedRow - 1;
      pItemListe.RemoveAt(GridV1.SelectedRow);
      bChanged = true;
      if (n == -1)
      {
        if (GridV1.GridSize.Height - 1 > 0)
        {
          n = 0;
        }
      }
      GridV1.SelectedRow = n;
      aktualisiereTabelle();
      GridV1.Refresh();
      UpdateContols();
    }

    private void But_Video_Click(object sender, EventArgs e)
    {
      UZV_Environment.StartTutorial("lehrerliste");
    }

    private void But_Hilfe_Click(object sender, EventArgs e)
    {
      // The help file is the help path and file name joined without a separator, opened at the
      // teacher dialog topic.
      Help.ShowHelp(this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), @"05-programm-hilfe/Dialoge/Lehrer.htm");
    }

    /// <summary>
    /// A row that is −1 or past the end of the list clears and disables the editor.
    /// </summary>
    private void GridV1_SelectedRowChanged(object sender, EventArgs e)
    {
      int row;
      row = GridV1.SelectedRow;
      if (row >= 0 && row < pItemListe.Count)
      {
        enableInfo(row);
      }
      else
      {
        disableInfo();
      }
      // Button states are refreshed for every selection change, including changes to −1, which
      // disable delete and both move buttons.
      UpdateContols();
    }

    /// <summary>
    /// Row selection is locked while the code is edited, so the grid cannot switch teachers before
    /// the code is validated. Validated unlocks it.
    /// </summary>
    private void Txt_Kuerzel_Enter(object sender, EventArgs e)
    {
      GridV1.SelectRowEnabled = false;
    }

    /// <summary>
    /// Codes hold at most 5 characters. The character at index 5 is removed, so "ABCDEF" typed at
    /// the end becomes "ABCDE" with the caret at the end. This cut also applies to text set from
    /// code.
    /// </summary>
    private void Txt_Kuerzel_TextChanged(object sender, EventArgs e)
    {
      if (Txt_Kuerzel.Text.Length > 5)
      {
        Txt_Kuerzel.Text = Txt_Kuerzel.Text.Remove(5, 1);
        Txt_Kuerzel.Select(5, 1);
      }
      // Text set from code while the box is not focused does not count as an edit.
      if (Txt_Kuerzel.Focused)
      {
        // The grid cell is updated on every keystroke, but the teacher object keeps its old code
        // until Validated.
        if (GridV1.SelectedRow > -1)
        {
          GridV1.setValue(0, GridV1.SelectedRow, Txt_Kuerzel.Text);
        }
        bChanged = true;
        GridV1.Refresh();
      }
    }

    /// <summary>
    /// Runs when focus leaves the code box. Both lookups use the trimmed text, and an empty code is
    /// never reported as a duplicate.
    /// </summary>
    private void Txt_Kuerzel_Validating(object sender, CancelEventArgs e)
    {
      int Old_SelectedRow;
      Old_SelectedRow = GridV1.SelectedRow;
      // The code is cleared before the lookups so they cannot find the teacher being edited. It
      // stays empty on the item until Validated writes the accepted text.
      pSelItem.Kuerzel = "";
      // When only the second lookup finds a match, its message tells the user that codes differing
      // only in letter case count as the same code.
      if (pItemListe.GetLehrer(Txt_Kuerzel.Text.Trim(), true) != null && Txt_Kuerzel.Text.Trim() != "")
      {
        MessageBox.Show("Eine Lehrkraft mit diesem Kürzel existiert bereits.\nBitte geben Sie eine andere Bezeichnung ein.", "Doppelte Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        // Cancelling keeps focus in the box, and row selection stays locked until a code passes.
        e.Cancel = true;
        // Restores the row that was selected before the message box.
        GridV1.SelectedRow = Old_SelectedRow;
        return;
      }
      else if (pItemListe.GetLehrer(Txt_Kuerzel.Text.Trim(), false) != null && Txt_Kuerzel.Text.Trim() != "")
      {
        MessageBox.Show("Eine Lehrkraft mit diesem Kürzel existiert bereits (EasyTime Unterrichtsverteilung\nunterscheidet bei Lehrkräften nicht zwischen Groß- und Kleinschreung)." +
                         "\nBitte geben Sie eine andere Bezeichnung ein.", "Doppelte Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        e.Cancel = true;
        GridV1.SelectedRow = Old_SelectedRow;
        return;
      }
    }

    /// <summary>
    /// The item stores the trimmed code, but the grid shows the text as typed.
    /// </summary>
    private void Txt_Kuerzel_Validated(object sender, EventArgs e)
    {
      pSelItem.Kuerzel = Txt_Kuerzel.Text.Trim();
      // This unlocks row selection, which Txt_Kuerzel_Enter locked. It is reached only when
      // Validating did not cancel.
      GridV1.SelectRowEnabled = true;
      GridV1.setValue(0, GridV1.SelectedRow, Txt_Kuerzel.Text);
      GridV1.Refresh();
    }

    /// <summary>
    /// Only the grid is updated while typing. The teacher's Name and bChanged change in Validated,
    /// so a name typed but never validated is not stored.
    /// </summary>
    private void Txt_Langname_TextChanged(object sender, EventArgs e)
    {
      if (Txt_Langname.Focused)
      {
        if (GridV1.SelectedRow > -1)
        {
          GridV1.setValue(1, GridV1.SelectedRow, Txt_Langname.Text);
        }
        GridV1.Refresh();
      }
    }

    private void Txt_Langname_Validated(object sender, EventArgs e)
    {
      // The name is stored untrimmed, unlike the code.
      pSelItem.Name = Txt_Langname.Text;
      GridV1.setValue(1, GridV1.SelectedRow, Txt_Langname.Text);
      GridV1.Refresh();
      bChanged = true;
    }

    /// <summary>
    /// This is a live preview only. The value is stored in Validated. To-teach hours = total +
    /// carry-over − reductions − other duties, using the typed total and the stored others.
    /// Example: 25.5 + 1 − 2 − 0.5 = 24.
    /// </summary>
    private void Txt_StundenGesamt_TextChanged(object sender, EventArgs e)
    {
      if (Txt_StundenGesamt.Focused)
      {
        int pos = Txt_StundenGesamt.SelectionStart;
        string s;
        Single f;
        s = Txt_StundenGesamt.Text;
        // PassFloat may rewrite s, and the caret position is adjusted afterwards so typing
        // continues where the user was.
        if (SelneLin.Validating.PassFloat(ref s))
        {
          Txt_StundenGesamt.Text = s;
          // When PassFloat has changed the text, the caret moves back one place. It is clamped at
          // 0.
          pos--;
        }
        if (pos < 0)
        {
          pos = 0;
        }
        Txt_StundenGesamt.SelectionStart = pos;
        bChanged = true;
        if (s == "")
        {
          s = "0";
        }
        else
        {
          if (s == "-")
          {
            s = "-0";
          }
        }
        f = (float)Convert.ToDouble(s);
        f += pSelItem.StundenAusgleich;
        f -= pSelItem.StundenAbzug1;
        f -= pSelItem.StundenAbzug2;
        // The "0.##" format keeps at most two decimals. For example, 24.333 is shown as "24.33",
        // and a whole number such as 24 shows no decimal part.
        Txt_StundenZuHalten.Text = f.ToString("0.##");
      }
    }

    /// <summary>
    /// An empty field or a lone minus sign becomes "0" so Validated always has a number to parse.
    /// </summary>
    private void Txt_StundenGesamt_Validating(object sender, CancelEventArgs e)
    {
      if (Txt_StundenGesamt.Text == "" || Txt_StundenGesamt.Text == "-")
      {
        Txt_StundenGesamt.Text = "0";
      }
    }

    private void Txt_StundenGesamt_Validated(object sender, EventArgs e)
    {
      // Validating has already replaced an empty field or a lone "-" with "0", so there is always
      // a number to parse here.
      pSelItem.StundenGesamt = (float)Convert.ToDouble(Txt_StundenGesamt.Text);
      // After storing, the display is refreshed from the item's own computed value.
      Txt_StundenZuHalten.Text = pSelItem.StundenZuHalten.ToString();
    }

    private void Txt_StundenAusgleich_TextChanged(object sender, EventArgs e)
    {
      // Same steps as for the total hours: filter the text, restore the caret, then show a preview
      // built from this box plus the stored other fields.
      if (Txt_StundenAusgleich.Focused)
      {
        Single f;
        int pos = Txt_StundenAusgleich.SelectionStart;
        string s = Txt_StundenAusgleich.Text;
        if (SelneLin.Validating.PassFloat(ref s))
        {
          Txt_StundenAusgleich.Text = s;
          pos--;
        }
        if (pos < 0)
        {
          pos = 0;
        }
        Txt_StundenAusgleich.SelectionStart = pos;
        bChanged = true;
        // As with the total, empty and "-" are parsed as zero for the preview only. The stored
        // value changes in Validated.
        if (s == "")
        {
          s = "0";
        }
        else
        {
          if (s == "-")
          {
            s = "-0";
          }
        }
        f = (float)Convert.ToDouble(s);
        // Same formula as for the total, with the typed carry-over in place of the stored one.
        f = pSelItem.StundenGesamt + f - pSelItem.StundenAbzug1 - pSelItem.StundenAbzug2;
        Txt_StundenZuHalten.Text = f.ToString("0.##");
      }
    }

    /// <summary>
    /// The field is normalised so Validated can parse it. Validation is never cancelled here.
    /// </summary>
    private void Txt_StundenAusgleich_Validating(object sender, CancelEventArgs e)
    {
      if (Txt_StundenAusgleich.Text == "" || Txt_StundenAusgleich.Text == "-")
      {
        Txt_StundenAusgleich.Text = "0";
      }
    }

    private void Txt_StundenAusgleich_Validated(object sender, EventArgs e)
    {
      // Stores the carry-over hours, which may be negative, and then shows the teacher's own
      // recomputed hours to teach.
      pSelItem.StundenAusgleich = (float)Convert.ToDouble(Txt_StundenAusgleich.Text);
      Txt_StundenZuHalten.Text = pSelItem.StundenZuHalten.ToString();
    }

    private void Txt_StundenAbzug1_TextChanged(object sender, EventArgs e)
    {
      // Same preview pattern as the other hour fields, with the typed reduction subtracted in
      // place of the stored one.
      if (Txt_StundenAbzug1.Focused)
      {
        Single f;
        int pos = Txt_StundenAbzug1.SelectionStart;
        string s = Txt_StundenAbzug1.Text;
        if (SelneLin.Validating.PassFloat(ref s))
        {
          Txt_StundenAbzug1.Text = s;
          pos--;
        }
        if (pos < 0)
        {
          pos = 0;
        }
        Txt_StundenAbzug1.SelectionStart = pos;
        bChanged = true;
        if (s == "")
        {
          s = "0";
        }
        else
        {
          if (s == "-")
          {
            s = "-0";
          }
        }
        f = (float)Convert.ToDouble(s);
        // Same formula, with the typed reductions in place of the stored ones.
        f = pSelItem.StundenGesamt + pSelItem.StundenAusgleich - f - pSelItem.StundenAbzug2;
        Txt_StundenZuHalten.Text = f.ToString("0.##");
      }
    }

    /// <summary>
    /// Empty or a lone minus sign becomes "0" before Validated parses the text.
    /// </summary>
    private void Txt_StundenAbzug1_Validating(object sender, CancelEventArgs e)
    {
      if (Txt_StundenAbzug1.Text == "" || Txt_StundenAbzug1.Text == "-")
      {
        Txt_StundenAbzug1.Text = "0";
      }
    }

    private void Txt_StundenAbzug1_Validated(object sender, EventArgs e)
    {
      // Stores the reductions. The display then takes the value the teacher object computes, not
      // the preview formula.
      pSelItem.StundenAbzug1 = (float)Convert.ToDouble(Txt_StundenAbzug1.Text);
      Txt_StundenZuHalten.Text = pSelItem.StundenZuHalten.ToString();
    }

    private void Txt_StundenAbzug2_TextChanged(object sender, EventArgs e)
    {
      // Same preview pattern as the other hour fields, with the typed other duties subtracted in
      // place of the stored value.
      if (Txt_StundenAbzug2.Focused)
      {
        Single f;
        int pos = Txt_StundenAbzug2.SelectionStart;
        string s = Txt_StundenAbzug2.Text;
        if (SelneLin.Validating.PassFloat(ref s))
        {
          Txt_StundenAbzug2.Text = s;
          pos--;
        }
        if (pos < 0)
        {
          pos = 0;
        }
        Txt_StundenAbzug2.SelectionStart = pos;
        bChanged = true;
        if (s == "")
        {
          s = "0";
        }
        else
        {
          if (s == "-")
          {
            s = "-0";
          }
        }
        f = (float)Convert.ToDouble(s);
        // Same formula, with the typed other duties in place of the stored ones.
        f = pSelItem.StundenGesamt + pSelItem.StundenAusgleich - pSelItem.StundenAbzug1 - f;
        Txt_StundenZuHalten.Text = f.ToString("0.##");
      }
    }

    /// <summary>
    /// Empty or a lone minus sign becomes "0" before Validated parses the text.
    /// </summary>
    private void Txt_StundenAbzug2_Validating(object sender, CancelEventArgs e)
    {
      if (Txt_StundenAbzug2.Text == "" || Txt_StundenAbzug2.Text == "-")
      {
        Txt_StundenAbzug2.Text = "0";
      }
    }

    private void Txt_StundenAbzug2_Validated(object sender, EventArgs e)
    {
      // Stores the other duties and refreshes the hours to teach from the teacher object.
      pSelItem.StundenAbzug2 = (float)Convert.ToDouble(Txt_StundenAbzug2.Text);
      Txt_StundenZuHalten.Text = pSelItem.StundenZuHalten.ToString();
    }

    /// <summary>
    /// The explanation text has no TextChanged handler. It reaches the teacher only when the box is
    /// validated, and it is stored as typed.
    /// </summary>
    private void Txt_StundenAbzug1Erl_Validated(object sender, EventArgs e)
    {
      pSelItem.StundenAbzug1Erl = Txt_StundenAbzug1Erl.Text;
      bChanged = true;
    }

    private void Txt_StundenAbzug2Erl_Validated(object sender, EventArgs e)
    {
      // As with the reductions text, the explanation of other duties is stored untrimmed on
      // validation.
      pSelItem.StundenAbzug2Erl = Txt_StundenAbzug2Erl.Text;
      bChanged = true;
    }

    private void cntrl_LehrerStandard1_FamiliennameChanged(object sender, EventArgs e)
    {
      // The event sender must be a TextBox. Changes made while it is unfocused come from code and
      // are ignored.
      TextBox txt = (TextBox)sender;
      if (txt.Focused == false)
      {
        return;
      }
      // The family name is copied into the long name only while the long name is empty or still
      // equals the family name. A long name entered separately is never overwritten.
      if (pSelItem.Name == "" || pSelItem.Name == pSelItem.Familienname)
      {
        // Copying into Txt_Langname from code does not count as a long-name edit, because that box
        // is not focused. The grid and bChanged are therefore updated here directly.
        Txt_Langname.Text = txt.Text;
        if (GridV1.SelectedRow > -1)
        {
          GridV1.setValue(1, GridV1.SelectedRow, txt.Text);
        }
        GridV1.Refresh();
        bChanged = true;
      }
    }

    /// <summary>
    /// The condition is checked again on validation, so the family name becomes the long name only
    /// while the long name is empty or still equal to the family name.
    /// </summary>
    private void cntrl_LehrerStandard1_FamiliennameValidated(object sender, EventArgs e)
    {
      TextBox txt = (TextBox)sender;
      if (pSelItem.Name == "" || pSelItem.Name == pSelItem.Familienname)
      {
        pSelItem.Name = txt.Text;
        GridV1.setValue(1, GridV1.SelectedRow, txt.Text);
        GridV1.Refresh();
      }
    }

    /// <summary>
    /// Attached by DXC_Bundesland to whichever detail control is active, so edits in the detail
    /// panel also mark the list as changed.
    /// </summary>
    private void LehrerDatenControl_ItemChanged(object sender, EventArgs e)
    {
      bChanged = true;
    }

    #region Private Methoden

    /// <summary>
    /// Only changes made while the list has focus are recorded. Checkmarks set from code
    /// (enableInfo, disableInfo, the select buttons) arrive while the list is not focused, so they
    /// skip the bookkeeping here. Each item index equals the subject index because DXC_Faecherliste
    /// adds items in subject order.
    /// </summary>
    private void LstV_Faecherliste_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      // ItemCheck fires before the checkmark changes, so NewValue is the state being applied and
      // not the current one.
      if (e.NewValue == CheckState.Checked)
      {
        if (LstV_Faecherliste.Focused)
        {
          // Intern aktualisieren
          pSelItem.Faecher.Add(pFaecher.GetFach(e.Index).Kuerzel);
          bChanged = true;
          // The subject's reference count follows every add to and removal from the teacher's
          // Faecher.
          pFaecher.GetFach(e.Index).AktualisiereReferenz(+1);
        }
      }
      else
      {
        if (LstV_Faecherliste.Focused)
        {
          // Intern aktualisieren
          pSelItem.Faecher.Remove(pFaecher.GetFach(e.Index).Kuerzel);
          // Remove deletes the first matching code from the teacher's subjects.
          bChanged = true;
          pFaecher.GetFach(e.Index).AktualisiereReferenz(-1);
        }
      }
    }

    /// <summary>
    /// The current subjects are released first so no count is raised twice. Example: a teacher with
    /// 2 of 5 subjects gets −1 on those 2, then +1 on all 5, so each subject ends up counting this
    /// teacher once.
    /// </summary>
    private void But_Auswaehlen_Click(object sender, EventArgs e)
    {
      // These checkmarks are set while the button has focus, so the ItemCheck handler skips them.
      // The teacher's subjects and the reference counts are updated explicitly below.
      foreach (ListViewItem item1 in LstV_Faecherliste.Items)
      {
        item1.Checked = true;
      }
      // Runs backwards because RemoveAt shifts later entries.
      for (int i1 = pSelItem.Faecher.Count - 1; i1 >= 0; i1--)
      {
        // The subject is looked up by its code here, not by index, because the teacher's Faecher
        // holds codes.
        pFaecher.GetFach(pSelItem.Faecher[i1].ToString(), true).AktualisiereReferenz(-1);
        pSelItem.Faecher.RemoveAt(i1);
      }
      // After the loop, the teacher holds every subject code in subject-list order, each once.
      foreach (Fach f in pFaecher)
      {
        pSelItem.Faecher.Add(f.Kuerzel);
        f.AktualisiereReferenz(+1);
      }
      bChanged = true;
    }

    /// <summary>
    /// Unchecks every item and releases every subject the teacher held, so each of those subjects'
    /// counts drops by one.
    /// </summary>
    private void But_Abwaehlen_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem item1 in LstV_Faecherliste.Items)
      {
        item1.Checked = false;
      }
      // The teacher's subject list is emptied backwards, with each reference released before its
      // entry is removed.
      for (int i1 = pSelItem.Faecher.Count - 1; i1 >= 0; i1--)
      {
        pFaecher.GetFach(pSelItem.Faecher[i1].ToString(), true).AktualisiereReferenz(-1);
        pSelItem.Faecher.RemoveAt(i1);
      }
      bChanged = true;
    }

    /// <summary>
    /// The move is ignored at either end. The grid is rebuilt before reselecting so that row i2
    /// exists.
    /// </summary>
    private void bewegeItem(int aenderung)
    {
      int i1, i2;
      i1 = GridV1.SelectedRow;
      i2 = i1 + aenderung;
      // The bound is the grid's row count, which aktualisiereTabelle keeps equal to the list
      // count.
      if (i2 < 0 || i2 >= (int)GridV1.GridSize.Height)
      {
        return;
      }
      // Reached only when aenderung is 0.
      if (i1 == i2)
      {
        return;
      }
      // Objekt von alter Position entfernen
      Lehrer item = pItemListe.GetLehrer(i1);
      // Removing before inserting makes i2 land correctly for both directions. For example, moving
      // B down in [A,B,C,D]: removal gives [A,C,D], and inserting at 2 gives [A,C,B,D].
      pItemListe.RemoveAt(i1);
      // Objekt an neuer Position einordnen
      pItemListe.Insert(i2, item);
      bChanged = true;
      aktualisiereTabelle();
      // Ausgewähltes Item markieren
      GridV1.SelectedRow = i2;
      GridV1.Refresh();
    }

    /// <summary>
    /// Rebuilds the grid from the list, one row per teacher, so it always holds Count rows.
    /// </summary>
    private void aktualisiereTabelle()
    {
      // Called after each insert, delete or move so the grid's row numbers match the list's
      // indices again.
      int n = pItemListe.Count;
      Lehrer item;
      GridV1.GridSize = new Size(2, n);
      for (int i1 = 0; i1 < n; i1++)
      {
        item = pItemListe.GetLehrer(i1);
        GridV1.setValue(0, i1, item.Kuerzel);
        GridV1.setValue(1, i1, item.Name);
      }
    }

    /// <summary>
    /// Delete needs a selection. Up is disabled on the first row and Down on the last.
    /// </summary>
    private void UpdateContols()
    {
      // −1 is the grid's "no selection" value, also set by But_Loeschen_Click when the last
      // teacher is deleted.
      if (GridV1.SelectedRow == -1)
      {
        But_Loeschen.Enabled = false;
        But_Hoch.Enabled = false;
        But_Runter.Enabled = false;
        return;
      }
      But_Loeschen.Enabled = true;
      if (GridV1.SelectedRow == 0)
      {
        But_Hoch.Enabled = false;
      }
      else
      {
        But_Hoch.Enabled = true;
      }
      // GridSize.Height is the current row count. For example, with 4 rows, row 3 disables the
      // Down button.
      if (GridV1.SelectedRow == GridV1.GridSize.Height - 1)
      {
        But_Runter.Enabled = false;
      }
      else
      {
        But_Runter.Enabled = true;
      }
    }

    /// <summary>
    /// The detail control and the picture share one spot, so exactly one of them is visible.
    /// </summary>
    private void UpdateLehrerControl()
    {
      // The constructor calls this, through CheckedChanged, before DXC_Bundesland has chosen a
      // control, so the null check is needed there. The picture is still toggled.
      if (mLehrerDatenControl != null)
      {
        mLehrerDatenControl.Visible = bAusfuehrlich;
      }
      PBox_Bild.Visible = !bAusfuehrlich;
    }

    /// <summary>
    /// pSelItem becomes null here. Handlers that write to pSelItem rely on the inputs being
    /// disabled.
    /// </summary>
    private void disableInfo()
    {
      // pSelItem is cleared before its value is passed on, so the detail control also receives
      // null.
      pSelItem = null;
      mLehrerDatenControl.SelectedLehrer = pSelItem;
      mLehrerDatenControl.disableInfo();
      // The boxes are emptied while still enabled and unfocused, so their TextChanged handlers
      // change nothing. The read-only hours-to-teach box is not cleared here.
      Txt_Kuerzel.Text = "";
      Txt_Langname.Text = "";
      Txt_StundenGesamt.Text = "";
      Txt_StundenAusgleich.Text = "";
      Txt_StundenAbzug1.Text = "";
      Txt_StundenAbzug1Erl.Text = "";
      Txt_StundenAbzug2.Text = "";
      Txt_StundenAbzug2Erl.Text = "";
      Txt_StundenVergeben.Text = "";
      Txt_Kuerzel.Enabled = false;
      Txt_Langname.Enabled = false;
      Txt_StundenGesamt.Enabled = false;
      Txt_StundenAusgleich.Enabled = false;
      Txt_StundenAbzug1.Enabled = false;
      Txt_StundenAbzug1Erl.Enabled = false;
      Txt_StundenAbzug2.Enabled = false;
      Txt_StundenAbzug2Erl.Enabled = false;
      LstV_Faecherliste.Enabled = false;
      LstV_Faecherliste.ForeColor = SystemColors.GrayText;
      // Items are addressed by subject index, which requires DXC_Faecherliste to have added
      // exactly one item per subject.
      for (int i = 0; i < pFaecher.Count; i++)
      {
        LstV_Faecherliste.Items[i].Checked = false;
        LstV_Faecherliste.Items[i].BackColor = SystemColors.Control;
      }
    }

    /// <summary>
    /// Filling the fields triggers their TextChanged handlers, but those ignore unfocused boxes, so
    /// no edit is recorded.
    /// </summary>
    private void enableInfo(int row)
    {
      // Lehreritem finden
      pSelItem = pItemListe.GetLehrer(row);
      // The detail control receives the same teacher object, so its edits land on the same item
      // the Validated handlers write to.
      mLehrerDatenControl.SelectedLehrer = pSelItem;
      mLehrerDatenControl.enableInfo();
      Txt_Kuerzel.Text = pSelItem.Kuerzel;
      Txt_Langname.Text = pSelItem.Name;
      Txt_StundenGesamt.Text = pSelItem.StundenGesamt.ToString();
      // Carry-over hours use "0.##", while the other hour fields use the default float formatting.
      Txt_StundenAusgleich.Text = pSelItem.StundenAusgleich.ToString("0.##");
      Txt_StundenAbzug1.Text = pSelItem.StundenAbzug1.ToString();
      Txt_StundenAbzug1Erl.Text = pSelItem.StundenAbzug1Erl;
      Txt_StundenAbzug2.Text = pSelItem.StundenAbzug2.ToString();
      Txt_StundenAbzug2Erl.Text = pSelItem.StundenAbzug2Erl;
      Txt_StundenZuHalten.Text = pSelItem.StundenZuHalten.ToString();
      Txt_StundenVergeben.Text = pSelItem.StundenVergeben.ToString();
      Txt_Kuerzel.Enabled = true;
      Txt_Langname.Enabled = true;
      Txt_StundenGesamt.Enabled = true;
      Txt_StundenAusgleich.Enabled = true;
      Txt_StundenAbzug1.Enabled = true;
      Txt_StundenAbzug1Erl.Enabled = true;
      Txt_StundenAbzug2.Enabled = true;
      Txt_StundenAbzug2Erl.Enabled = true;
      LstV_Faecherliste.Enabled = true;
      LstV_Faecherliste.ForeColor = SystemColors.WindowText;
      int i, j;
      for (i = 0; i < pFaecher.Count; i++)
      {
        // Each checkmark is first cleared and then set only on a match, so checks left over from
        // the previous teacher do not carry over.
        LstV_Faecherliste.Items[i].Checked = false;
        LstV_Faecherliste.Items[i].BackColor = SystemColors.Window;
        // A subject is checked when its code is among the teacher's subjects.
        for (j = 0; j < pSelItem.Faecher.Count; j++)
        {
          // Exact, case-sensitive string comparison between the subject code and the stored code.
          if (pFaecher.GetFach(i).Kuerzel == pSelItem.Faecher[j].ToString())
          {
            LstV_Faecherliste.Items[i].Checked = true;
            break;
          }
        }
      }
    }
    #endregion
    #region Eigenschaften

    /// <summary>
    /// The detail control is chosen by state name. enableInfo and disableInfo dereference
    /// mLehrerDatenControl, so this must be set before any row is selected.
    /// </summary>
    public string DXC_Bundesland
    {
      // Any value other than the exact string "Nordrhein-Westfalen", including null, selects the
      // standard control.
      set
      {
        string st;
        st = value;
        switch (st)
        {
          case "Nordrhein-Westfalen":
            mLehrerDatenControl = cntrl_LehrerNRW1;
            break;
          default:
            mLehrerDatenControl = cntrl_LehrerStandard1;
            break;
        }
        // The chosen control takes over the current detail mode at once. The other control keeps
        // the designer's Visible = false.
        mLehrerDatenControl.Visible = bAusfuehrlich;
        mLehrerDatenControl.ItemChanged += new System.EventHandler(LehrerDatenControl_ItemChanged);
      }
    }

    /// <summary>
    /// An empty list gets one blank teacher, already selected. Focus can only move once the form is
    /// active, so Activated does it later.
    /// </summary>
    public LehrerListe DXC_Lehrerliste
    {
      get { return pItemListe; }
      // The list object itself is kept, not a copy, so every edit in this form changes the
      // caller's list.
      set
      {
        Lehrer l;
        pItemListe = value;
        // For an empty list, the new blank teacher ends up at index 0. Selecting Count − 1
        // therefore selects it, and focus goes to its code box on activation.
        if (pItemListe.Count == 0)
        {
          l = new Lehrer("", "");
          pItemListe.Insert(pItemListe.Count, l, false);
          aktualisiereTabelle();
          GridV1.SelectedRow = pItemListe.Count - 1;
          GridV1.SelectedColumn = 0;
          bSetFocusToKuerzel = true;
        }
        else
        {
          aktualisiereTabelle();
          // A non-empty list always starts with the first teacher selected and no focus request.
          GridV1.SelectedRow = 0;
          GridV1.SelectedColumn = 0;
        }
      }
    }

    /// <summary>
    /// Adds one list item per subject in subject order: a blank first cell for the checkbox, then
    /// code, then name. enableInfo and disableInfo index Items by subject index, so this must run
    /// before any row is selected.
    /// </summary>
    public FaecherListe DXC_Faecherliste
    {
      get { return pFaecher; }
      set
      {
        pFaecher = value;
        // With null, no items are added, and pFaecher stays null.
        if (pFaecher != null)
        {
          for (int i = 0; i < pFaecher.Count; i++)
          {
            ListViewItem item;
            Fach fach = pFaecher.GetFach(i);
            // The first cell holds a single space and sits under the 25-pixel column, so code and
            // name appear in the next two columns beside the checkbox.
            item = new System.Windows.Forms.ListViewItem(" ");
            LstV_Faecherliste.Items.Add(item);
            item.SubItems.Add(fach.Kuerzel);
            item.SubItems.Add(fach.Name);
          }
        }
      }
    }

    /// <summary>
    /// True once any edit has been recorded, such as a typed value, a moved, added or deleted
    /// teacher, a subject change or a detail-control change. Only the constructor sets it false.
    /// </summary>
    public bool ValueChanged
    {
      get { return bChanged; }
    }

    #endregion
  }
}
