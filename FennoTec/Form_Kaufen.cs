/*
 * Ordering dialog that explains how to buy online or by letter or fax. Its constructor fills two
 * rich text boxes from files beside the executable, and the order button opens a fixed web address
 * with the system's default handler. A paint handler draws a divider between the two ordering
 * columns.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;


namespace FennoTec
{
	/// <summary>
	/// Summary description for Form_Kaufen.
	/// </summary>
	public class Form_Kaufen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button But_Homepage;
		private System.Windows.Forms.Button But_Schliessen;
		private System.Windows.Forms.RichTextBox RTxt_Info_1;
		private System.Windows.Forms.Label Lbl_SubTitel_3;
		private System.Windows.Forms.Label Lbl_SubTitel_2;
		private System.Windows.Forms.Label Lbl_SubTitel_1;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.RichTextBox RTxt_Info_2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Kaufen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must run after InitializeComponent, because the boxes exist only from then on.
			// LoadFile expects rich text and throws if either file is missing or in another
			// format, so the dialog cannot be built without both files.
			RTxt_Info_1.LoadFile(Application.StartupPath +  "\\kondlg03a.txr");
			RTxt_Info_2.LoadFile(Application.StartupPath +  "\\kondlg03b.txr");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Kaufen));
			this.RTxt_Info_1 = new System.Windows.Forms.RichTextBox();
			this.But_Homepage = new System.Windows.Forms.Button();
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.Lbl_SubTitel_3 = new System.Windows.Forms.Label();
			this.Lbl_SubTitel_2 = new System.Windows.Forms.Label();
			this.Lbl_SubTitel_1 = new System.Windows.Forms.Label();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.RTxt_Info_2 = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// RTxt_Info_1
			// 
			this.RTxt_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.RTxt_Info_1.BackColor = System.Drawing.SystemColors.Window;
			this.RTxt_Info_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.RTxt_Info_1.Cursor = System.Windows.Forms.Cursors.Default;
			this.RTxt_Info_1.Location = new System.Drawing.Point(16, 64);
			this.RTxt_Info_1.Name = "RTxt_Info_1";
			this.RTxt_Info_1.ReadOnly = true;
			this.RTxt_Info_1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.RTxt_Info_1.Size = new System.Drawing.Size(634, 40);
			this.RTxt_Info_1.TabIndex = 0;
			this.RTxt_Info_1.Text = "";
			// 
			// But_Homepage
			// 
			this.But_Homepage.BackColor = System.Drawing.SystemColors.Control;
			this.But_Homepage.Location = new System.Drawing.Point(88, 208);
			this.But_Homepage.Name = "But_Homepage";
			this.But_Homepage.Size = new System.Drawing.Size(112, 23);
			this.But_Homepage.TabIndex = 1;
			this.But_Homepage.Text = "Online bestellen";
			this.But_Homepage.UseVisualStyleBackColor = false;
			this.But_Homepage.Click += new System.EventHandler(this.But_Homepage_Click);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Schliessen.Location = new System.Drawing.Point(224, 435);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(168, 23);
			this.But_Schliessen.TabIndex = 2;
			this.But_Schliessen.Text = "Fenster schließen";
			this.But_Schliessen.UseVisualStyleBackColor = false;
			// 
			// Lbl_SubTitel_3
			// 
			this.Lbl_SubTitel_3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_SubTitel_3.Location = new System.Drawing.Point(264, 112);
			this.Lbl_SubTitel_3.Name = "Lbl_SubTitel_3";
			this.Lbl_SubTitel_3.Size = new System.Drawing.Size(47, 24);
			this.Lbl_SubTitel_3.TabIndex = 51;
			this.Lbl_SubTitel_3.Text = "oder";
			// 
			// Lbl_SubTitel_2
			// 
			this.Lbl_SubTitel_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_SubTitel_2.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_SubTitel_2.Location = new System.Drawing.Point(312, 112);
			this.Lbl_SubTitel_2.Name = "Lbl_SubTitel_2";
			this.Lbl_SubTitel_2.Size = new System.Drawing.Size(312, 24);
			this.Lbl_SubTitel_2.TabIndex = 50;
			this.Lbl_SubTitel_2.Text = "Kaufen per Brief oder Fax";
			// 
			// Lbl_SubTitel_1
			// 
			this.Lbl_SubTitel_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_SubTitel_1.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_SubTitel_1.Location = new System.Drawing.Point(16, 112);
			this.Lbl_SubTitel_1.Name = "Lbl_SubTitel_1";
			this.Lbl_SubTitel_1.Size = new System.Drawing.Size(272, 24);
			this.Lbl_SubTitel_1.TabIndex = 49;
			this.Lbl_SubTitel_1.Text = "Schnell und bequem: Online kaufen";
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 136);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(264, 72);
			this.Lbl_Info_1.TabIndex = 48;
			this.Lbl_Info_1.Text = "Wenn Sie über einen Online-Zugang verfügen, können Sie jetzt online bestellen. Dr" +
				"ücken Sie dazu auf den Knopf \'Online bestellen\'.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 47;
			this.pictureBox1.TabStop = false;
			// 
			// Lbl_Titel
			// 
			this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Titel.Location = new System.Drawing.Point(56, 24);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(272, 24);
			this.Lbl_Titel.TabIndex = 46;
			this.Lbl_Titel.Text = "Kaufen leicht gemacht";
			// 
			// RTxt_Info_2
			// 
			this.RTxt_Info_2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.RTxt_Info_2.Cursor = System.Windows.Forms.Cursors.Default;
			this.RTxt_Info_2.Location = new System.Drawing.Point(312, 136);
			this.RTxt_Info_2.Name = "RTxt_Info_2";
			this.RTxt_Info_2.Size = new System.Drawing.Size(352, 288);
			this.RTxt_Info_2.TabIndex = 52;
			this.RTxt_Info_2.Text = "";
			// 
			// Form_Kaufen
			// 
			this.AcceptButton = this.But_Schliessen;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(666, 472);
			this.Controls.Add(this.Lbl_SubTitel_3);
			this.Controls.Add(this.Lbl_SubTitel_2);
			this.Controls.Add(this.Lbl_SubTitel_1);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Lbl_Titel);
			this.Controls.Add(this.But_Schliessen);
			this.Controls.Add(this.But_Homepage);
			this.Controls.Add(this.RTxt_Info_1);
			this.Controls.Add(this.RTxt_Info_2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Kaufen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EasyTime Unterrichtsverteilung bestellen";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Kaufen_Paint);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void But_Homepage_Click(object sender, System.EventArgs e)
		{
			Process.Start("http://www.lessonplanner.example/index-software.php?aktion=kaufen");
		}



		#region Eigene Bilder einfügen
		private void Form_Kaufen_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Zeichnen bzw. anhängen des Vektors in der Mitte
			Graphics g = e.Graphics;
			Pen MeinStift = new Pen(Color.DarkBlue, 1);
			Pen MeinStift2 = new Pen(Color.LightSteelBlue, 1);
			Pen MeinStift3 = new Pen(Color.LightSteelBlue, 1);
			float mitte_h;
			float mitte_v;
			float unten;
			// The divider's x is half the outer form width minus 56; a form 680 wide gives 284. It
			// runs from y 120 down to 80 above the bottom edge.
			mitte_h = Width / 2f - 56;
			mitte_v = 120;
			unten = Height - 80;

			// Three adjacent one-pixel lines, one dark and two light, give a shaded three-pixel
			// divider.
			g.DrawLine(MeinStift, mitte_h, mitte_v, mitte_h, unten);
			g.DrawLine(MeinStift2, mitte_h + 1, mitte_v, mitte_h + 1, unten);
			g.DrawLine(MeinStift3, mitte_h + 2, mitte_v, mitte_h + 2, unten);
		}
		#endregion
	}
}
