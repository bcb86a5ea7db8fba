/*
 * A WinForms user control that edits the basic personal data of one Lehrer object held in
 * SelectedLehrer. Each input's Validated handler copies its value into the matching property and
 * then raises ItemChanged. The family name instead raises FamiliennameValidated, and its
 * TextChanged raises FamiliennameChanged. The birth date is checked in Validating and parsed again
 * in Validated. Callers set SelectedLehrer before enableInfo fills and enables the inputs;
 * disableInfo clears and disables them.
 */
using System; 
using System.ComponentModel;
using System.Drawing; 
using System.Windows.Forms;
using DorleTix;

namespace NorviRio.Controls
{
 public class Cntrl_LehrerStandard : System.Windows.Forms.UserControl
 {
  private Container components;

  /// <summary>
  /// Must be non-null whenever enableInfo runs or any input is validated, because every handler
  /// writes into it directly.
  /// </summary>
  public Lehrer SelectedLehrer;

  private System.Windows.Forms.Label Lbl_Vorname;
  private System.Windows.Forms.Label Lbl_Familienname;
  private System.Windows.Forms.TextBox Txt_Vorname;
  private System.Windows.Forms.TextBox Txt_Familienname;
  private System.Windows.Forms.Label Lbl_Titel;
  private System.Windows.Forms.Label Lbl_Anrede;
  private System.Windows.Forms.Label Lbl_Amtsbezeichnung;
  private System.Windows.Forms.Label Lbl_Geschlecht;
  private System.Windows.Forms.Label Lbl_Geburtsdatum;
  private System.Windows.Forms.TextBox Txt_Amtsbezeichnung;
  private System.Windows.Forms.ComboBox CmbBox_Geschlecht;
  private System.Windows.Forms.TextBox Txt_Titel;
  private System.Windows.Forms.ComboBox CmbBox_Anrede;
  private System.Windows.Forms.TextBox Txt_GebdatNatuerlich;
  private Label Lbl_GeburtsdatumInfo;
  private TextBox Txt_Personalnummer;
  private Label Lbl_Personalnummer;


  public Cntrl_LehrerStandard()
  {
   InitializeComponent();
  }

  protected override void Dispose( bool disposing )
  {
   if( disposing )
   {
    if(components != null)
    {
     components.Dispose();
    }
   }
   base.Dispose( disposing );
  }

  private void InitializeComponent()
  {
   this.Lbl_Vorname = new System.Windows.Forms.Label();
   this.Lbl_Familienname = new System.Windows.Forms.Label();
   this.Txt_Vorname = new System.Windows.Forms.TextBox();
   this.Txt_Familienname = new System.Windows.Forms.TextBox();
   this.Txt_Titel = new System.Windows.Forms.TextBox();
   this.Lbl_Titel = new System.Windows.Forms.Label();
   this.Lbl_Anrede = new System.Windows.Forms.Label();
   this.CmbBox_Anrede = new System.Windows.Forms.ComboBox();
   this.Lbl_Amtsbezeichnung = new System.Windows.Forms.Label();
   this.Lbl_Geschlecht = new System.Windows.Forms.Label();
   this.Lbl_Geburtsdatum = new System.Windows.Forms.Label();
   this.Txt_Amtsbezeichnung = new System.Windows.Forms.TextBox();
   this.CmbBox_Geschlecht = new System.Windows.Forms.ComboBox();
   this.Txt_GebdatNatuerlich = new System.Windows.Forms.TextBox();
   this.Lbl_GeburtsdatumInfo = new System.Windows.Forms.Label();
   this.Txt_Personalnummer = new System.Windows.Forms.TextBox();
   this.Lbl_Personalnummer = new System.Windows.Forms.Label();
   this.SuspendLayout();
   // 
   // Lbl_Vorname
   // 
   this.Lbl_Vorname.Location = new System.Drawing.Point(8, 0);
   this.Lbl_Vorname.Name = "Lbl_Vorname";
   this.Lbl_Vorname.Size = new System.Drawing.Size(144, 16);
   this.Lbl_Vorname.TabIndex = 0;
   this.Lbl_Vorname.Text = "Vorname:";
   // 
   // Lbl_Familienname
   // 
   this.Lbl_Familienname.Location = new System.Drawing.Point(8, 44);
   this.Lbl_Familienname.Name = "Lbl_Familienname";
   this.Lbl_Familienname.Size = new System.Drawing.Size(136, 16);
   this.Lbl_Familienname.TabIndex = 1;
   this.Lbl_Familienname.Text = "Familienname:";
   // 
   // Txt_Vorname
   // 
   this.Txt_Vorname.Location = new System.Drawing.Point(8, 16);
   this.Txt_Vorname.Name = "Txt_Vorname";
   this.Txt_Vorname.Size = new System.Drawing.Size(160, 20);
   this.Txt_Vorname.TabIndex = 0;
   this.Txt_Vorname.Text = "";
   this.Txt_Vorname.Validated += new System.EventHandler(this.Txt_Vorname_Validated);
   // 
   // Txt_Familienname
   // 
   this.Txt_Familienname.Location = new System.Drawing.Point(8, 60);
   this.Txt_Familienname.Name = "Txt_Familienname";
   this.Txt_Familienname.Size = new System.Drawing.Size(160, 20);
   this.Txt_Familienname.TabIndex = 1;
   this.Txt_Familienname.Text = "";
   this.Txt_Familienname.Validated += new System.EventHandler(this.Txt_Familienname_Validated);
   this.Txt_Familienname.TextChanged += new System.EventHandler(this.Txt_Familienname_TextChanged);
   // 
   // Txt_Titel
   // 
   this.Txt_Titel.Location = new System.Drawing.Point(8, 104);
   this.Txt_Titel.Name = "Txt_Titel";
   this.Txt_Titel.Size = new System.Drawing.Size(112, 20);
   this.Txt_Titel.TabIndex = 2;
   this.Txt_Titel.Text = "";
   this.Txt_Titel.Validated += new System.EventHandler(this.Txt_Titel_Validated);
   // 
   // Lbl_Titel
   // 
   this.Lbl_Titel.Location = new System.Drawing.Point(8, 88);
   this.Lbl_Titel.Name = "Lbl_Titel";
   this.Lbl_Titel.Size = new System.Drawing.Size(136, 16);
   this.Lbl_Titel.TabIndex = 5;
   this.Lbl_Titel.Text = "Titel oder Namensvorsatz:";
   // 
   // Lbl_Anrede
   // 
   this.Lbl_Anrede.Location = new System.Drawing.Point(8, 132);
   this.Lbl_Anrede.Name = "Lbl_Anrede";
   this.Lbl_Anrede.Size = new System.Drawing.Size(112, 16);
   this.Lbl_Anrede.TabIndex = 7;
   this.Lbl_Anrede.Text = "Anrede:";
   // 
   // CmbBox_Anrede
   // 
   this.CmbBox_Anrede.ForeColor = System.Drawing.SystemColors.WindowText;
   this.CmbBox_Anrede.Items.AddRange(new object[] {
                                                   "- keine -",
                                                   "Herr",
                                                   "Frau"});
   this.CmbBox_Anrede.Location = new System.Drawing.Point(8, 148);
   this.CmbBox_Anrede.Name = "CmbBox_Anrede";
   this.CmbBox_Anrede.Size = new System.Drawing.Size(112, 21);
   this.CmbBox_Anrede.TabIndex = 3;
   this.CmbBox_Anrede.Text = "- keine -";
   this.CmbBox_Anrede.Validated += new System.EventHandler(this.CmbBox_Anrede_Validated);
   // 
   // Lbl_Amtsbezeichnung
   // 
   this.Lbl_Amtsbezeichnung.Location = new System.Drawing.Point(8, 176);
   this.Lbl_Amtsbezeichnung.Name = "Lbl_Amtsbezeichnung";
   this.Lbl_Amtsbezeichnung.Size = new System.Drawing.Size(100, 16);
   this.Lbl_Amtsbezeichnung.TabIndex = 9;
   this.Lbl_Amtsbezeichnung.Text = "Amtsbezeichnung:";
   // 
   // Lbl_Geschlecht
   // 
   this.Lbl_Geschlecht.Location = new System.Drawing.Point(8, 220);
   this.Lbl_Geschlecht.Name = "Lbl_Geschlecht";
   this.Lbl_Geschlecht.Size = new System.Drawing.Size(100, 16);
   this.Lbl_Geschlecht.TabIndex = 10;
   this.Lbl_Geschlecht.Text = "Geschlecht:";
   // 
   // Lbl_Geburtsdatum
   // 
   this.Lbl_Geburtsdatum.Location = new System.Drawing.Point(8, 264);
   this.Lbl_Geburtsdatum.Name = "Lbl_Geburtsdatum";
   this.Lbl_Geburtsdatum.Size = new System.Drawing.Size(192, 16);
   this.Lbl_Geburtsdatum.TabIndex = 11;
   this.Lbl_Geburtsdatum.Text = "Geburtsdatum:";
   // 
   // Txt_Amtsbezeichnung
   // 
   this.Txt_Amtsbezeichnung.Location = new System.Drawing.Point(8, 192);
   this.Txt_Amtsbezeichnung.Name = "Txt_Amtsbezeichnung";
   this.Txt_Amtsbezeichnung.Size = new System.Drawing.Size(112, 20);
   this.Txt_Amtsbezeichnung.TabIndex = 4;
   this.Txt_Amtsbezeichnung.Text = "";
   this.Txt_Amtsbezeichnung.Validated += new System.EventHandler(this.Txt_Amtsbezeichnung_Validated);
   // 
   // CmbBox_Geschlecht
   // 
   this.CmbBox_Geschlecht.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.CmbBox_Geschlecht.ForeColor = System.Drawing.SystemColors.WindowText;
   this.CmbBox_Geschlecht.Items.AddRange(new object[] {
                                                      "männlich",
                                                      "weiblich"});
   this.CmbBox_Geschlecht.Location = new System.Drawing.Point(8, 236);
   this.CmbBox_Geschlecht.Name = "CmbBox_Geschlecht";
   this.CmbBox_Geschlecht.Size = new System.Drawing.Size(112, 21);
   this.CmbBox_Geschlecht.TabIndex = 5;
   this.CmbBox_Geschlecht.Validated += new System.EventHandler(this.CmbBox_Geschlecht_Validated);
   // 
   // Txt_GebdatNatuerlich
   // 
   this.Txt_GebdatNatuerlich.Location = new System.Drawing.Point(8, 280);
   this.Txt_GebdatNatuerlich.MaxLength = 10;
   this.Txt_GebdatNatuerlich.Name = "Txt_GebdatNatuerlich";
   this.Txt_GebdatNatuerlich.Size = new System.Drawing.Size(112, 20);
   this.Txt_GebdatNatuerlich.TabIndex = 6;
   this.Txt_GebdatNatuerlich.Text = "";
   this.Txt_GebdatNatuerlich.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_GebdatNatuerlich_Validating);
   this.Txt_GebdatNatuerlich.Validated += new System.EventHandler(this.Txt_GebdatNatuerlich_Validated);
   // 
   // Lbl_GeburtsdatumInfo
   // 
   this.Lbl_GeburtsdatumInfo.Location = new System.Drawing.Point(8, 304);
   this.Lbl_GeburtsdatumInfo.Name = "Lbl_GeburtsdatumInfo";
   this.Lbl_GeburtsdatumInfo.Size = new System.Drawing.Size(192, 32);
   this.Lbl_GeburtsdatumInfo.TabIndex = 18;
   this.Lbl_GeburtsdatumInfo.Text = "Geben Sie das Datum in der Form tt.mm.jjjj ein (z.B. 30.10.1966).";
   // 
   // Txt_Personalnummer
   // 
   this.Txt_Personalnummer.Location = new System.Drawing.Point(8, 352);
   this.Txt_Personalnummer.MaxLength = 20;
   this.Txt_Personalnummer.Name = "Txt_Personalnummer";
   this.Txt_Personalnummer.Size = new System.Drawing.Size(112, 20);
   this.Txt_Personalnummer.TabIndex = 7;
   this.Txt_Personalnummer.Text = "";
   this.Txt_Personalnummer.Validated += new System.EventHandler(this.Txt_Personalnummer_Validated);
   // 
   // Lbl_Personalnummer
   // 
   this.Lbl_Personalnummer.Location = new System.Drawing.Point(8, 336);
   this.Lbl_Personalnummer.Name = "Lbl_Personalnummer";
   this.Lbl_Personalnummer.Size = new System.Drawing.Size(136, 16);
   this.Lbl_Personalnummer.TabIndex = 19;
   this.Lbl_Personalnummer.Text = "Personalnummer:";
   // 
   // Cntrl_LehrerStandard
   // 
   this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                              this.Txt_Personalnummer,
                                                              this.Lbl_Personalnummer,
                                                              this.Lbl_GeburtsdatumInfo,
                                                              this.Txt_GebdatNatuerlich,
                                                              this.CmbBox_Geschlecht,
                                                              this.Txt_Amtsbezeichnung,
                                                              this.Lbl_Geburtsdatum,
                                                              this.Lbl_Geschlecht,
                                                              this.Lbl_Amtsbezeichnung,
                                                              this.CmbBox_Anrede,
                                                              this.Lbl_Anrede,
                                                              this.Txt_Titel,
                                                              this.Lbl_Titel,
                                                              this.Txt_Familienname,
                                                              this.Txt_Vorname,
                                                              this.Lbl_Familienname,
                                                              this.Lbl_Vorname});
   this.Name = "Cntrl_LehrerStandard";
   this.Size = new System.Drawing.Size(216, 376);
   this.ResumeLayout(false);

  }

  private void Txt_Vorname_Validated(object sender, System.EventArgs e)
  {
   // The text is stored as typed, and an empty box stores an empty string.
   SelectedLehrer.Vorname = Txt_Vorname.Text;
   OnItemChanged(sender,e);
  }

  #region Betreiben des Events FamiliennameChanged
  [Category("Data")]
  [Description("Tritt auf, wenn sich der Familienname des Lehrers ändert.")]
  public event EventHandler FamiliennameChanged;

  private void Txt_Familienname_TextChanged(object sender, System.EventArgs e)
  {
   // This also fires when enableInfo or disableInfo set the text in code, not only when the user
   // types.
   OnFamiliennameChanged(EventArgs.Empty);
  }

  protected virtual void OnFamiliennameChanged(EventArgs e)
  {
   if (this.FamiliennameChanged != null)
    FamiliennameChanged(Txt_Familienname, e);
  }
  #endregion
  #region Betreiben des Events FamiliennameValidated.
  [Category("Data")]
  [Description("Tritt auf, wenn der Familienname des Lehrers geprüft wurde und gültig ist.")]
  public event EventHandler FamiliennameValidated;

  private void Txt_Familienname_Validated(object sender, System.EventArgs e)
  {
   // Listeners run before the assignment below, so SelectedLehrer still holds the previous family
   // name for them. Unlike the other fields, ItemChanged is not raised here.
   OnFamiliennameValidated(EventArgs.Empty);
   SelectedLehrer.Familienname = Txt_Familienname.Text;
  }

  protected virtual void OnFamiliennameValidated(EventArgs e)
  {
   if (this.FamiliennameValidated != null)
    FamiliennameValidated(Txt_Familienname,e);
  }
  #endregion

  private void Txt_Titel_Validated(object sender, System.EventArgs e)
  {
   SelectedLehrer.Titel = Txt_Titel.Text;
   OnItemChanged(sender,e);
  }

  private void CmbBox_Anrede_Validated(object sender, System.EventArgs e)
  {
   // The Anrede box is editable, so Text can be a value that is not in the list. Choosing "- keine
   // -" stores that literal text, not an empty string.
   SelectedLehrer.Anrede = CmbBox_Anrede.Text;
   OnItemChanged(sender,e);
  }

  private void Txt_Amtsbezeichnung_Validated(object sender, System.EventArgs e)
  {
   SelectedLehrer.Amtsbezeichnung = Txt_Amtsbezeichnung.Text;
   OnItemChanged(sender,e);
  }

  private void CmbBox_Geschlecht_Validated(object sender, System.EventArgs e)
  {
   // The box is a DropDownList, so Text is either "männlich" or "weiblich", or empty while nothing
   // is selected.
   SelectedLehrer.Geschlecht = CmbBox_Geschlecht.Text;
   OnItemChanged(sender,e);
  }

  #region Betreiben des Events ItemChanged
  [Category("Data")]
  [Description("Tritt auf, wenn sich eines der Attribute des Items geändert hat.")]
  public event EventHandler ItemChanged;

  /// <summary>
  /// Passes on the originating input control as sender, so listeners can tell which field changed.
  /// </summary>
  protected void OnItemChanged(object sender, EventArgs e)
  {
   if (ItemChanged != null)
    ItemChanged(sender,e);
  }
  #endregion

  private void Txt_GebdatNatuerlich_Validating(object sender, System.ComponentModel.CancelEventArgs e)
  {
   try
   {
    // This parse is only a test and its result is dropped. It uses the current culture, so
    // "30.10.1966" passes under German settings. Empty or unparsable text throws and lands in the
    // catch.
    DateTime.Parse(Txt_GebdatNatuerlich.Text);
   }
   catch
   {
    MessageBox.Show("Bitte geben Sie ein gültiges Datum ein.","Fehlerhafte Eingabe",MessageBoxButtons.OK,MessageBoxIcon.Warning);
    // Cancelling keeps the focus in the date box and suppresses Validated, so the value cannot be
    // left until it parses.
    e.Cancel = true;
   }
  }

  private void Txt_GebdatNatuerlich_Validated(object sender, System.EventArgs e)
  {
   // This runs only after Validating accepted the same text, so this second parse succeeds.
   SelectedLehrer.GebdatNatuerlich = DateTime.Parse(Txt_GebdatNatuerlich.Text);
   OnItemChanged(sender,e);
  }

  private void Txt_Personalnummer_Validated(object sender, System.EventArgs e)
  {
   SelectedLehrer.Personalnummer = Txt_Personalnummer.Text;
   OnItemChanged(sender,e);
  }

  public virtual void enableInfo()
  {
   Txt_Vorname.Enabled = true;
   Txt_Vorname.Text = SelectedLehrer.Vorname;

   Txt_Familienname.Enabled = true;
   Txt_Familienname.Text = SelectedLehrer.Familienname;

   Txt_Titel.Enabled = true;
   Txt_Titel.Text = SelectedLehrer.Titel;

   CmbBox_Anrede.Enabled = true;
   // An empty Anrede shows index 0, "- keine -".
   if (SelectedLehrer.Anrede=="")
    CmbBox_Anrede.SelectedIndex = 0;
   else
    CmbBox_Anrede.Text = SelectedLehrer.Anrede;

   Txt_Amtsbezeichnung.Enabled = true;
   Txt_Amtsbezeichnung.Text = SelectedLehrer.Amtsbezeichnung;

   CmbBox_Geschlecht.Enabled = true;
   // An empty Geschlecht falls back to index 0, which shows "männlich".
   if (SelectedLehrer.Geschlecht == "")
    CmbBox_Geschlecht.SelectedIndex = 0;
   else
    CmbBox_Geschlecht.Text = SelectedLehrer.Geschlecht;

   Txt_GebdatNatuerlich.Enabled = true;
   // The date is written in the current culture's short format, which Validating's parse reads
   // back.
   Txt_GebdatNatuerlich.Text = SelectedLehrer.GebdatNatuerlich.ToShortDateString();

   Txt_Personalnummer.Enabled = true;
   Txt_Personalnummer.Text = SelectedLehrer.Personalnummer;
  }

  public virtual void disableInfo()
  {
   Txt_Vorname.Enabled = false;
   Txt_Vorname.Text = "";

   Txt_Familienname.Enabled = false;
   Txt_Familienname.Text = "";

   Txt_Titel.Enabled = false;
   Txt_Titel.Text = "";

   CmbBox_Anrede.Enabled = false;
   // The combo boxes are reset to their first item rather than left blank.
   CmbBox_Anrede.SelectedIndex = 0;

   Txt_Amtsbezeichnung.Enabled = false;
   Txt_Amtsbezeichnung.Text = "";

   CmbBox_Geschlecht.Enabled = false;
   CmbBox_Geschlecht.SelectedIndex = 0;

   Txt_GebdatNatuerlich.Enabled = false;
   Txt_GebdatNatuerlich.Text = "";

   Txt_Personalnummer.Enabled = false;
   Txt_Personalnummer.Text = "";
  }
 }
}
