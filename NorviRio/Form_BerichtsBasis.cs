/*
 * Base dialog for reports, with a bordered panel, a vertical scroll bar and Print, Save and Close
 * buttons; subclasses supply the content. A subclass overrides ErstelleAusgabe to receive the
 * school data, can store it via SetDaten and sets the scroll range with SetScrollbar once it knows
 * the content height. The mouse wheel and the scroll bar both end in a panel repaint. Saving opens
 * a file dialog, asks the virtual GetDatenFuerSpeichern for lines and writes only when it returns
 * non-null. Printing is left to an override of But_Drucken_Click, which can use CalculatePrintArea
 * to get the page area in millimetres.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DorleTix;
using FennoTec;
using LorreTia;


namespace NorviRio
{
	/// <summary>
	/// Stellt die Basisformularklasse für die Ausgabe von Berichten bereit. Soll also von konkreten Implementierungen von
	/// Berichten geerbt werden.
	/// </summary>
	public class Form_BerichtsBasis : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so every report form shares the same colour, fonts, pen and brush objects.
		/// </summary>
		protected static System.Drawing.Color		    sTextColor   = System.Drawing.SystemColors.WindowText;
		protected static System.Drawing.Font		    sFontRegular = new System.Drawing.Font( "Microsoft Sans Serif", 9, System.Drawing.FontStyle.Regular );
		protected static System.Drawing.Font		    sFontBold    = new System.Drawing.Font( "Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold );
		protected static System.Drawing.Pen			    sLinePen     = new System.Drawing.Pen( sTextColor, 1 );
		protected static System.Drawing.Brush			sTextBrush   = new System.Drawing.SolidBrush( sTextColor );
		private         bool                            mShowSaveButton = true;
		private         BerichtsTypen                   mBerichtstyp;	
		private         System.Windows.Forms.Button     But_Drucken;
        private         System.Windows.Forms.Button     But_Speichern;
		private         System.Windows.Forms.Button     But_OK;
        protected       System.Windows.Forms.Panel      Panel_Info;
		protected       System.Windows.Forms.VScrollBar VScrollBar;
        protected       System.Windows.Forms.Label 		Lbl_Info;
        private         System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private         System.ComponentModel.Container components = null;

		/// <summary>
		/// Aktuelle Schuldaten
		/// </summary>
		protected DorleTix.Schuljahr                mSchuljahr;
        /// <summary>
        /// Filled only by SetDaten; they stay null until a subclass calls it.
        /// </summary>
        protected DorleTix.SchuljahrListe           mSchuljahre;
        protected DorleTix.Schule					mSchuldaten;
        /// <summary>
        /// Printable area in millimetres, set by CalculatePrintArea.
        /// </summary>
        protected RectangleF                            Prt_mmPrintArea;
		protected Graphics                              Prt_G;
		public    System.Drawing.Printing.PrintDocument PrintDoc;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public Form_BerichtsBasis()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Uses the designer height of the panel (408), giving a page step of 204 and a line
			// step of 20 by integer division.
			VScrollBar.LargeChange  = Panel_Info.Height  /  2;
            VScrollBar.SmallChange  = Panel_Info.Height  / 20;

			// Runs after InitializeComponent, so these settings replace the designer values,
			// including the file name "doc1".
			saveFileDialog1.Filter         = "Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
			saveFileDialog1.AddExtension   = true;
			saveFileDialog1.DefaultExt     = ".txt";
			saveFileDialog1.FileName       = "EasyTime-Bericht";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; the static drawing objects are left
			// alone because all instances share them.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_BerichtsBasis));
            this.But_Drucken               = new System.Windows.Forms.Button();
            this.Panel_Info                = new System.Windows.Forms.Panel();
            this.VScrollBar                = new System.Windows.Forms.VScrollBar();
            this.But_OK                    = new System.Windows.Forms.Button();
            this.Lbl_Info                  = new System.Windows.Forms.Label();
            this.PrintDoc                  = new System.Drawing.Printing.PrintDocument();
            this.But_Speichern             = new System.Windows.Forms.Button();
            this.saveFileDialog1           = new System.Windows.Forms.SaveFileDialog();

            this.Panel_Info.SuspendLayout();
            this.SuspendLayout();

            this.But_Drucken.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.But_Drucken.Image = ((System.Drawing.Image)(resources.GetObject("But_Drucken.Image")));
            this.But_Drucken.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.But_Drucken.Location = new System.Drawing.Point(24, 463);
            this.But_Drucken.Name = "But_Drucken";
            this.But_Drucken.Size = new System.Drawing.Size(96, 23);
            this.But_Drucken.TabIndex = 1;
            this.But_Drucken.Text = "Drucken...";
            this.But_Drucken.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.But_Drucken.Click += new System.EventHandler(this.But_Drucken_Click);

            this.Panel_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel_Info.BackColor = System.Drawing.SystemColors.Window;
            this.Panel_Info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel_Info.Controls.Add(this.VScrollBar);
            this.Panel_Info.Location = new System.Drawing.Point(8, 40);
            this.Panel_Info.Name = "Panel_Info";
            this.Panel_Info.Size = new System.Drawing.Size(600, 408);
            this.Panel_Info.TabIndex = 0;
            this.Panel_Info.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Panel_Info_MouseWheel);
            this.Panel_Info.Click += new System.EventHandler(this.Panel_Info_Click);
            this.Panel_Info.MouseEnter += new System.EventHandler(this.Panel_Info_MouseEnter);

            this.VScrollBar.BackColor = System.Drawing.SystemColors.Window;
            this.VScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.VScrollBar.Location = new System.Drawing.Point(580, 0);
            this.VScrollBar.Name = "VScrollBar";
            this.VScrollBar.Size = new System.Drawing.Size(16, 404);
            this.VScrollBar.TabIndex = 0;
            this.VScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VScrollBar_Scroll);

            this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.But_OK.Location = new System.Drawing.Point(528, 463);
            this.But_OK.Name = "But_OK";
            this.But_OK.Size = new System.Drawing.Size(75, 23);
            this.But_OK.TabIndex = 3;
            this.But_OK.Text = "Schließen";

            this.Lbl_Info.Location = new System.Drawing.Point(8, 8);
            this.Lbl_Info.Name = "Lbl_Info";
            this.Lbl_Info.Size = new System.Drawing.Size(360, 32);
            this.Lbl_Info.TabIndex = 7;
            this.Lbl_Info.Text = "Infotext zum Bericht";

            this.PrintDoc.DocumentName = "EasyTime-Bericht";

            this.But_Speichern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_Speichern.Image = ((System.Drawing.Image)(resources.GetObject("But_Speichern.Image")));
            this.But_Speichern.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.But_Speichern.Location = new System.Drawing.Point(152, 463);
            this.But_Speichern.Name = "But_Speichern";
            this.But_Speichern.Size = new System.Drawing.Size(96, 23);
            this.But_Speichern.TabIndex = 2;
            this.But_Speichern.Text = "Speichern...";
            this.But_Speichern.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.But_Speichern.Click += new System.EventHandler(this.But_Speichern_Click);

            this.saveFileDialog1.FileName = "doc1";

            this.AcceptButton = this.But_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.But_OK;
            this.ClientSize = new System.Drawing.Size(616, 501);
            this.ControlBox = false;
            this.Controls.Add(this.But_Speichern);
            this.Controls.Add(this.Lbl_Info);
            this.Controls.Add(this.But_Drucken);
            this.Controls.Add(this.But_OK);
            this.Controls.Add(this.Panel_Info);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "Form_BerichtsBasis";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Berichtstitel";
            this.Panel_Info.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        [Description("Zeigt an oder legt fest, ob der Speichern-Knopf angezeigt wird.")]
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool ShowSaveButton
        {
            get
            {
                return mShowSaveButton;
            }
            set
            {
                this.mShowSaveButton = value;
                // Also hides or shows the button, so the flag and the visibility stay in step.
                this.But_Speichern.Visible = value;
            }
        }

        [Category("Daten")]
        public BerichtsTypen Berichtstyp
        {
            get
            {
                return mBerichtstyp;
            }
            set
            {
                mBerichtstyp = value;
            }
        }

        /// <summary>
        /// Reads and writes the save dialog's file name directly, so a value set here is the one
        /// the dialog proposes.
        /// </summary>
        [Description("Standardname für die Exportdatei, wenn der Bericht gespeichert werden soll.")]
        [Category("Daten")]
        public string ExportDateiName
        {
            get
            {
                return saveFileDialog1.FileName;
            }
            set
            {
                saveFileDialog1.FileName = value;
            }
        }

 
        /// <summary>
        /// Must be overridden by any report that offers printing; the base version throws.
        /// </summary>
        protected virtual void But_Drucken_Click(object sender, System.EventArgs e)
        {
            throw new NotImplementedException("Die Methode But_Drucken_Click() wurde in dieser Berichtsklasse nicht implementiert.");
        }
      
		/// <summary>
		/// If the dialog is cancelled, nothing is written.
		/// </summary>
		private void But_Speichern_Click(object sender, System.EventArgs e)
		{
			if(saveFileDialog1.ShowDialog()==DialogResult.OK)
                SpeichereTextDatei();
		}

		/// <summary>
		/// Repaints the panel after each scroll, so content drawn from the scroll value follows the
		/// bar.
		/// </summary>
		private void VScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			Panel_Info.Refresh();
		}

		/// <summary>
		/// Clicking gives the panel focus so it can receive the wheel events handled below.
		/// </summary>
		private void Panel_Info_Click(object sender, System.EventArgs e)
		{
			Panel_Info.Focus();
		}

		private void Panel_Info_MouseEnter(object sender, System.EventArgs e)
		{
			Panel_Info.Focus();
		}

		private void Panel_Info_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (VScrollBar.Enabled)
			{
				// Wheel up gives a positive Delta, so the sign is flipped. Example: Delta 120 and
				// 3 lines gives -120*3/20 = -18, i.e. 18 units upward.
				int iNewVal = -e.Delta * SystemInformation.MouseWheelScrollLines / 20;
				iNewVal += VScrollBar.Value;

				// Clamps to Maximum-LargeChange, the highest value a user can reach by dragging
				// the bar. Values below Minimum are also clamped.
				if (iNewVal > (VScrollBar.Maximum-VScrollBar.LargeChange))
				{
					VScrollBar.Value = VScrollBar.Maximum-VScrollBar.LargeChange;
				}
				else 
				{
					if (iNewVal < VScrollBar.Minimum)
					{
						VScrollBar.Value = VScrollBar.Minimum;
					}
					else
					{
						VScrollBar.Value = iNewVal;
					}
				}

				this.Panel_Info.Refresh();
			}
		}


        /// <summary>
        /// Entry point for building the report from the school years, the current year and the
        /// school data; the base version throws.
        /// </summary>
        public virtual void ErstelleAusgabe(
                DorleTix.SchuljahrListe schuljahre, DorleTix.Schuljahr schuljahr, 
                DorleTix.Schule       schuldaten,
                LorreTia.DSProgressInfo progbar)
        {
            throw new NotImplementedException("Die Methode ErstelleAusgabe() wurde in dieser Berichtsklasse nicht implementiert.");
        }

        protected void SetDaten(DorleTix.SchuljahrListe schuljahre, DorleTix.Schuljahr schuljahr, DorleTix.Schule schuldaten)
        {
            mSchuljahre = schuljahre;
            mSchuljahr = schuljahr;
            mSchuldaten = schuldaten;
        }

        /// <summary>
        /// The height is in the same units as the panel height. Content shorter than the panel
        /// turns scrolling off.
        /// </summary>
        protected void SetScrollbar(float hoehe)
        {
            if (hoehe < Panel_Info.Height)
            {
                VScrollBar.Enabled = false;
                return;
            }
            else
            {
                VScrollBar.Enabled = true;
                // Example: height 1000 and panel 408 gives 1000-183.6 = 816.4, which
                // Convert.ToInt32 rounds to 816. The reachable top value is then 816-204 = 612.
                VScrollBar.Maximum = Convert.ToInt32(hoehe - Panel_Info.Height * .45);
            }
        }

        /// <summary>
        /// Page margins and bounds are in hundredths of an inch, and 0.254 converts them to
        /// millimetres, so 100 becomes 25.4 mm. The offset from Drucken.CalculatePrintAreaPosition
        /// is subtracted from the origin.
        /// </summary>
        protected void CalculatePrintArea()
        {
            PointF poUpperLeft = Drucken.CalculatePrintAreaPosition();

            // In landscape, the X origin comes from the top margin and the Y origin from the left
            // margin. The width subtracts the top and bottom margins, and the height subtracts the
            // left and right margins.
            if (PrintDoc.DefaultPageSettings.Landscape)
            {
                Prt_mmPrintArea = new RectangleF(
                    PrintDoc.DefaultPageSettings.Margins.Top  * 0.254F - poUpperLeft.Y, 
                    PrintDoc.DefaultPageSettings.Margins.Left * 0.254F - poUpperLeft.X, 
                    (PrintDoc.DefaultPageSettings.Bounds.Width  - PrintDoc.DefaultPageSettings.Margins.Top  - PrintDoc.DefaultPageSettings.Margins.Bottom) * 0.254F,
                    (PrintDoc.DefaultPageSettings.Bounds.Height - PrintDoc.DefaultPageSettings.Margins.Left - PrintDoc.DefaultPageSettings.Margins.Right ) * 0.254F);
            }
            else
            {
                Prt_mmPrintArea = new RectangleF(
                    PrintDoc.DefaultPageSettings.Margins.Left * 0.254F - poUpperLeft.X, 
                    PrintDoc.DefaultPageSettings.Margins.Top  * 0.254F - poUpperLeft.Y, 
                    (PrintDoc.DefaultPageSettings.Bounds.Width  - PrintDoc.DefaultPageSettings.Margins.Left - PrintDoc.DefaultPageSettings.Margins.Right ) * 0.254F,
                    (PrintDoc.DefaultPageSettings.Bounds.Height - PrintDoc.DefaultPageSettings.Margins.Top  - PrintDoc.DefaultPageSettings.Margins.Bottom) * 0.254F);
            }
        }

        private void SpeichereTextDatei()
        {
            System.Collections.Specialized.StringCollection strData = GetDatenFuerSpeichern(saveFileDialog1.FileName);
            // A null result, as from the base method, means nothing is written.
            if (strData != null)
            {
                FennoTec.DataIO.SaveFileText(saveFileDialog1.FileName, strData, true);
            }
        }

        /// <summary>
        /// Subclasses return the lines to save for the given file name. The base version shows a
        /// notice and returns null.
        /// </summary>
        protected virtual System.Collections.Specialized.StringCollection GetDatenFuerSpeichern(string dateiname)
        {
            System.Windows.Forms.MessageBox.Show("Das Speichern des Berichts als Textdatei ist für diese Berichtsart noch nicht implementiert.", 
                "Funktion nicht implementiert.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            return null;
        }

        /// <summary>
        /// Builds three header lines for exported files: program name and version, then the current
        /// date and time.
        /// </summary>
        protected static string[] DateiKopf()
        {
            string[] strKopfZeilen;
            strKopfZeilen    = new System.String[3];
            strKopfZeilen[0] = "EasyTime Unterrichtsverteilung " + UZV_Environment.ProgrammVersion;
            strKopfZeilen[1] = DateTime.Now.ToLongDateString()  + " " + DateTime.Now.ToLongTimeString();
            // An empty third line separates the header from the report data.
            strKopfZeilen[2] = "";
            return strKopfZeilen;
        }
    }
}
