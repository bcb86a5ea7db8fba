/*
 * Runs as a one-shot installer helper that does all its work when its form loads. It grants the
 * built-in Users group read, write and delete rights on two files in the common application data
 * folder, first the license file and then Uninstall.info. After each file it appends that file's
 * security description to the form's label. If any step throws, a message asks the user to log on
 * as administrator, and the form closes either way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32.Security;

namespace InstFA
{
	/// <summary>
	/// Zusammenfassung für Form_Main.
	/// </summary>
	public class Form_Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the text from DumpObject; it is never cleared, so the descriptions of both
		/// files pile up in it.
		/// </summary>
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Main()
		{
			//
			// UnterstÃ¼tzung fÃ¼r Windows Form-Designer anfordern
			//
			InitializeComponent();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode fÃ¼r die Designerunterstutzung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geÃ¤ndert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(392, 184);
			this.label1.TabIndex = 0;
			// 
			// Form_Main
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 207);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Form_Main";
			this.Text = "DralaRex Unterrichtsverteilung - Installationskomponente";
			this.Load += new System.EventHandler(this.Form_Main_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Der Haupteinstiegspunkt fÃ¼r die Anwendung.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The form closes itself at the end of its Load handler, so Run returns as soon as the
			// work is done.
			Application.Run(new Form_Main());
		}

		/// <summary>
		/// The two files are handled strictly in order: an exception on the license file means
		/// Uninstall.info is never touched.
		/// </summary>
		private void Form_Main_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Both file paths are built from this folder under the machine-wide application
				// data folder, not a per-user one.
				string DSPath=
					Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+
					@"\EasyTime\Unterrichtsverteilung 5.0\";

				// DS_Uzv.lic, Lizenzdatei
				SecuredObject so1 = new SecuredObject(DSPath+"\\DS_Uzv.lic",SecuredObjectType.SE_FILE_OBJECT);
				// The first of three grants for the same identity: read access only.
				so1.Permissions.GrantAccess(
				WindowsUser.WellKnownIdentities.Users, 
				AccessRights.STANDARD_RIGHTS_READ | 
				AccessRights.FILE_READ_ATTRIBUTES | 
				AccessRights.FILE_READ_DATA | 
				AccessRights.FILE_READ_EA |
				AccessRights.SYNCHRONIZE,
				AceInheritanceFlags.ObjectInheritAce | AceInheritanceFlags.ContainerInheritAce); 
				// The second grant adds the write and append rights.
				so1.Permissions.GrantAccess(                    
					WindowsUser.WellKnownIdentities.Users,                     
					AccessRights.STANDARD_RIGHTS_WRITE |                     
					AccessRights.FILE_WRITE_DATA |                     
					AccessRights.FILE_APPEND_DATA |                     
					AccessRights.FILE_WRITE_EA |                     
					AccessRights.FILE_WRITE_ATTRIBUTES |
					AccessRights.SYNCHRONIZE,                     
					AceInheritanceFlags.ObjectInheritAce | AceInheritanceFlags.ContainerInheritAce);                 
				// The third grant is a superset that also carries DELETE and FILE_EXECUTE, so
				// together with the first two the Users group can read, change and remove the
				// file.
				so1.Permissions.GrantAccess(                    
					WindowsUser.WellKnownIdentities.Users,                    
					AccessRights.DELETE |                     
					AccessRights.STANDARD_RIGHTS_READ |                     
					AccessRights.SYNCHRONIZE |                     
					AccessRights.FILE_READ_ATTRIBUTES |                     
					AccessRights.FILE_READ_DATA |                     
					AccessRights.FILE_READ_EA |                     
					AccessRights.FILE_WRITE_ATTRIBUTES |                     
					AccessRights.FILE_WRITE_EA |                     
					AccessRights.FILE_EXECUTE |                     
					AccessRights.FILE_APPEND_DATA |                     
					AccessRights.FILE_WRITE_DATA,                     
					AceInheritanceFlags.ObjectInheritAce | AceInheritanceFlags.ContainerInheritAce);
				// Shows the security state of the file after all three grants.
				DumpObject(so1);

				// Uninstall.info
				SecuredObject so2 = new SecuredObject(DSPath+"\\Uninstall.info",SecuredObjectType.SE_FILE_OBJECT);
				// Repeats the same three grants for Uninstall.info, in the same order as for the
				// license file.
				so2.Permissions.GrantAccess(
				WindowsUser.WellKnownIdentities.Users, 
				AccessRights.STANDARD_RIGHTS_READ | 
				AccessRights.FILE_READ_ATTRIBUTES | 
				AccessRights.FILE_READ_DATA | 
				AccessRights.FILE_READ_EA |
				AccessRights.SYNCHRONIZE,
				AceInheritanceFlags.ObjectInheritAce | AceInheritanceFlags.ContainerInheritAce); 
				so2.Permissions.GrantAccess(                    
					WindowsUser.WellKnownIdentities.Users,                     
					AccessRights.STANDARD_RIGHTS_WRITE |                     
					AccessRights.FILE_WRITE_DATA |                     
					AccessRights.FILE_APPEND_DATA |                     
					AccessRights.FILE_WRITE_EA |                     
					AccessRights.FILE_WRITE_ATTRIBUTES |
					AccessRights.SYNCHRONIZE,                     
					AceInheritanceFlags.ObjectInheritAce | AceInheritanceFlags.ContainerInheritAce);                 
				so2.Permissions.GrantAccess(                    
					WindowsUser.WellKnownIdentities.Users,                    
					AccessRights.DELETE |                     
					AccessRights.STANDARD_RIGHTS_READ |                     
					AccessRights.SYNCHRONIZE |                     
					AccessRights.FILE_READ_ATTRIBUTES |                     
					AccessRights.FILE_READ_DATA |                     
					AccessRights.FILE_READ_EA |                     
					AccessRights.FILE_WRITE_ATTRIBUTES |                     
					AccessRights.FILE_WRITE_EA |                     
					AccessRights.FILE_EXECUTE |                     
					AccessRights.FILE_APPEND_DATA |                     
					AccessRights.FILE_WRITE_DATA,                     
					AceInheritanceFlags.ObjectInheritAce | AceInheritanceFlags.ContainerInheritAce);
				DumpObject(so2);
			}
			catch(Exception exc)
			{
				// Every exception type ends in this same message. The exception's type and text
				// are shown under it so the real cause can still be read.
				MessageBox.Show(
					"Sie haben leider nicht die nötigen Nutzerrechte, um diese Aktion durchführen "+
					"zu können. Bitte melden Sie sich als Administrator an.\n\n"+
					"Fehlermeldung:\n"+
					exc.GetType().ToString()+"\n"+exc.Message,
					"DralaRex-Installation: Fehlende Nutzerrechte",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}

			// Runs after success and after the message alike, so the window never waits for user
			// input.
			this.Close();
		}

		/// <summary>
		/// Builds a text block with the object's name, type, owner and group, then one line for
		/// each access entry.
		/// </summary>
		private void DumpObject(SecuredObject sec) 
		{
            string ret = "Security description:\n";                      
			ret += "=====================\n";                  
			ret += sec.ObjectName + " - " + sec.ObjectType.ToString() + "\n";                  
			ret += "Owner: " + sec.Owner.FullName + "\nGroup: " + sec.Group.FullName + "\n";                  
			ret += "Permissions:\n";                  
			foreach (AccessEntry entry in sec.Permissions)                  
			{                      
				// Each entry is shown as trustee : inheritance : rights, using the enum names of
				// the flags.
				ret += "   " + entry.Trustee.FullName + " : " + entry.Inheritance.ToString() + " : " + entry.Rights.ToString() + "\n";                                        
			}                                                 
			// Appends rather than replaces, so the second call adds to the first file's block.
			label1.Text = label1.Text + ret;
        }      
	}
}
