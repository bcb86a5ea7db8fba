using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using DorleTix;
using FennoTec;

namespace NorviRio
{
	/// <summary>
	/// With the ApplicationContext you can have applications with more than one window
	/// It is an improvement in tha fact that instead of using the application message loop saved in the
	/// thread-local-storage you can specify the ApplicationContext used to store the context and the FormClosed-event that will exit the message loop.
	/// The application message loop is a particular message loop that is stored in the thread-local-storage under a
	/// special slot. It's initialized by Application.Run and destroyed by Application.ExitThread. Only one message loop
	/// is allowed for each thread. This message loop is implicit as you can check in the Run method: you can only pass
	/// a Form as a parameter but internally a new ApplicationContext object is created. 
	/// </summary>
	class ProgramMainFrame : ApplicationContext
	{
		private delegate void StartbildschirmDelegate();

		Form_Startbildschirm mStartBildschirm = null;
		System.Threading.Thread startBildschirmThread;
		StartbildschirmDelegate mBeendeStartbildschirm;

		[STAThread]
		static void Main()
		{
			bool 		StartEtime 	   = false;
			ProgramMainFrame 	context = new ProgramMainFrame(); 
						
			StartEtime = context.Start();
			if (StartEtime)
			{
				Application.Run(context);	
			}
		}

		ProgramMainFrame() : base()
		{
			System.Threading.Thread.CurrentThread.Name = "ET Main Thread";
			InitProgram();

			// The splash screen runs its own message loop on a separate thread, so it keeps
			// redrawing while Start blocks the main thread.
			startBildschirmThread = new System.Threading.Thread(new System.Threading.ThreadStart(ZeigeStartbildschirm));
			startBildschirmThread.Priority = System.Threading.ThreadPriority.Highest;
			startBildschirmThread.Name = "ET StartUpScreen Thread";
			startBildschirmThread.Start();
		}


		void ZeigeStartbildschirm()
		{
			mStartBildschirm = new Form_Startbildschirm();
			Application.Run(mStartBildschirm);
		}

		private void BeendeStartbildschirm()
		{
			if (mStartBildschirm != null)
			{
				mStartBildschirm.Close();
				mStartBildschirm = null;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>true when the program shall be started; false when it shall be stopped</returns>
		bool Start()
		{
            List<StartErrorInformation> errorInformation = new List<StartErrorInformation>();
			string [] licenceError;
			Form_Main mainForm = null;
			bool result;

			mBeendeStartbildschirm = new StartbildschirmDelegate(BeendeStartbildschirm);
            
            // The splash thread assigns mStartBildschirm only after it starts running, so this
            // polls until the form and its handle exist; Invoke on it later needs a live form whose handle
            // belongs to that thread.
            while (mStartBildschirm == null || !mStartBildschirm.IsHandleCreated)
            {
                System.Threading.Thread.Sleep(200);
            }

			try
			{
				VorlagenListe tempPreset = null;
				if (mStartBildschirm != null)
				{
					mStartBildschirm.SetActionInformation("Lizenzdatei wird geprüft.");
				}
				LicProtector.LicProtectorDLL310 licObj = new LicProtector.LicProtectorDLL310Class();
				// PruefeLizenzDatei returns true on error, so the result is negated here: result
				// is true only when the licence is valid.
				result = !PruefeLizenzDatei(licObj, out licenceError);
				if (result)
				{
					if (mStartBildschirm != null)
					{
						mStartBildschirm.SetActionInformation("Vorlagedateien werden geladen.");
					}
					LadeKonfiguration(errorInformation);
					tempPreset = LadeVorlagen(errorInformation);
				}

				// The main form is created and shown even when the licence check fails, so the
				// error box below has an owner window; it is then closed at once, which ends the
				// message loop through OnFormMainClosed.
				mainForm = new Form_Main();
				mainForm.Closed += new EventHandler(OnFormMainClosed); 
				mainForm.Show();
				if (mStartBildschirm != null)
				{
					// The splash form belongs to its own thread and message loop, so it has to be
					// closed through Invoke on that thread; closing it ends that thread's
					// Application.Run.
					mStartBildschirm.Invoke(mBeendeStartbildschirm);
				}

				if (!result)
				{
					// licenceError always holds two entries: [0] is the caption and [1] is the
					// text.
					MessageBox.Show(licenceError[1], licenceError[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
					mainForm.Close();
				}
				else
				{
                    if (errorInformation.Count > 0)
                    {
                        Form_StartMessages startMessages = new Form_StartMessages();
                        startMessages.SetMessages(errorInformation);
                        startMessages.ShowDialog();
                        startMessages.BringToFront();
                    }

					// A second licence check is run on the main form with the same prepared
					// licence object; the presets are only applied when it succeeds.
					result = mainForm.Form_Main_CheckLicence(licObj);
					if (result)
					{
						mainForm.Form_Main_Start(tempPreset);
						// Setting TopMost and then clearing it brings the main form in front of
						// other windows without keeping it on top.
						mainForm.TopMost = true;
						mainForm.BringToFront();
						mainForm.TopMost = false;
					}
				}
			}
			catch(Exception e)
			{
				string message = "Unerwarteter Fehler beim Starten von EasyTime Unterrichtsverteilung.\nFehlermeldung:\n" + e.GetType().ToString() + "\n" + e.Message + "\n" + e.StackTrace + "\n\nDas Programm kann nicht gestartet werden." ; 
				// Returning false makes Main skip Application.Run, so the program ends.
				result = false;
				if (mStartBildschirm != null)
				{
					mStartBildschirm.Invoke(mBeendeStartbildschirm);
				}
				MessageBox.Show(message, UZV_Environment.GetErrorMsgCaption(4), MessageBoxButtons.OK, MessageBoxIcon.Error);

				if (mainForm != null)
				{
					mainForm.Close();
				}
			}

			return result;
		}

		private void InitProgram()
		{
			// These settings have to be in place before the licence check, which compares the file
			// tag with ProgrammLicVersion.
			UZV_Environment.ProgrammVersion = "5.22";
			UZV_Environment.ProgrammLicVersion = "UZV5000";
			UZV_Environment.Intern = false;
			UZV_Environment.Demo = true;
			UZV_Log.Init();
		}

		/// <summary>
		/// controls the existence and validity of the license file
		/// </summary>
		/// <param name="licenceObject"></param>
		/// <param name="errorMessage"></param>
		/// <returns>true when there was an error; false when everything was OK</returns>
		bool PruefeLizenzDatei(LicProtector.LicProtectorDLL310 licenceObject, out string[] errorMessage)
		{	
			// Both entries start empty, so callers can read [0] and [1] even when no error
			// occurred.
			string[] message = new string[2] { "", "" }; 
			errorMessage = message;

			// In an internal build the licence file is not read and demo mode is switched off.
			if (UZV_Environment.Intern)
			{
				UZV_Environment.Demo = false;
				return false;
			}

			string licName = System.IO.Path.Combine(UZV_Environment.LicenceInfoDir, "DS_Uzv.lic");

			LicProtector.LPStatusDLL310 licStatus = licenceObject.Prepare(licName, "<LICENCE_KEY>");
			if (!licStatus.Equals(LicProtector.LPStatusDLL310.LPSTATUSDLL310_OK))
			{
				errorMessage[0] = "Fehler beim Überprüfen der Lizenzierung.";
				errorMessage[1] = licenceObject.GetErrorMessage(licStatus) + "\n\nWenn Sie das Programm lizenziert haben, und die Datei beschädigt oder zerstört wurde, wenden Sie sich bitte an den Support.\n\nDas Programm wird nun beendet.";
				return true;
			}

			// Check that the Licence file belongs to this program version
			if (licenceObject.GetTagValue("U5001") != FennoTec.UZV_Environment.ProgrammLicVersion)
			{
				errorMessage[0] = "Fehler beim Überprüfen der Lizenzierung.";
				errorMessage[1] = "Die Lizenzdatei gehört nicht zu dieser Programmversion und ist daher ungültig.\n\nWenn Sie das Programm lizenziert haben, und die Lizenzdatei aus Versehen durch eine andere überschrieben wurde, wenden Sie sich bitte an den Support.\n\nDas Programm wird nun beendet.";
				return true;
			}

			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFormMainClosed(object sender, System.EventArgs e)
		{
			// Closing the main form ends this context's message loop and with it the program.
			ExitThread();
		}

        /// <summary>
        /// load the configuration file
        /// </summary>
        void LadeKonfiguration(List<StartErrorInformation> errorInformation)
        {
            // Registry Informationen lesen (zuerst: sie setzt den Vorlagenordner der allgemeinen Konfiguration)
            FennoTec.UZV_Environment reg = new FennoTec.UZV_Environment();
            reg.ReadFromRegistry();

            // Konfiguraions-File laden
            FennoTec.UZV_Environment.ReadConfigFile(errorInformation);
        }


        /// <summary>
        /// load the UZV preset files
        /// </summary>
        /// <returns>list of presets</returns>
		VorlagenListe LadeVorlagen(List<StartErrorInformation> errorInformation)
		{
			VorlagenListe vl;
			string name = "Unbekannte Datei";
			vl = new VorlagenListe();
			System.IO.FileInfo [] files;
			System.IO.DirectoryInfo dir;
			StartErrorInformation startInfo;

			try
			{
				dir = new System.IO.DirectoryInfo(FennoTec.UZV_Environment.GetPresetPath());
				if (!dir.Exists)
				{
					startInfo = new StartErrorInformation();
					startInfo.Message = "Das Verzeichnis '" + dir.FullName + "'\nfür die Vorlagedateien würde nicht gefunden oder existiert nicht.\nEs konnten keine Voreinstellungen geladen werden.";
					startInfo.Level = 3;
					errorInformation.Add(startInfo);
					// A missing preset directory is reported as level 3 and an empty list is
					// returned, so the program still starts.
					return vl;
				}

                // Read all binary presets
				files = dir.GetFiles("*.vlu");
                foreach (System.IO.FileInfo fileInfo in files)
				{
					name = System.IO.Path.Combine(FennoTec.UZV_Environment.GetPresetPath(), fileInfo.Name);
					DorleTix.Vorlage v = new Vorlage();
					v = DorleTix.DataIO.LoadPresetFileBin(name, errorInformation);
					if (v != null)
					{
						int i;
						// Finds the first preset whose name sorts after the new one, which keeps
						// the list in ascending name order; presets with the same name go after
						// the existing ones. Example: with A and C, adding B stops at i = 1 and
						// inserts there.
						for (i = 0; (i < vl.Count) && (v.Name.CompareTo(vl.GetVorlage(i).Name) >= 0); i++)
						{
							//mache nichts
						}
						if (i < vl.Count)
						{
							vl.Insert(i, v);
						}
						else
						{
							vl.Add(v);
						}
					}
				}
	
                // Deal with Bavaria xml preset file
				files = dir.GetFiles("Bayern.xmu");
				// Reset so an error in the Bavaria step is not reported under the name of the last
				// binary file.
				name = "Unbekannte Datei";
				try
				{
					foreach (System.IO.FileInfo fileInfo in files)
					{
						name = fileInfo.Name;
						// GetVorlage("Bayern") depends on a binary preset with that name having
						// been loaded above; any exception here is reported as a level 2 message,
						// and loading goes on.
						vl.GetVorlage("Bayern").Schultypen = DorleTix.DataIO.LoadPresetFileXml(UZV_Environment.GetPresetPath() + fileInfo.Name, "Bayern");
					}
				}
				catch (Exception exception)
				{
					startInfo = new StartErrorInformation();
					startInfo.Message = "Beim Laden der Vorlagedatei '" + name + "' ist ein Fehler aufgetreten:\n" + "Bei dem betroffenen Bundesland kann es daher zu fehlenden oder falschen Voreinstellungen kommen.";
					startInfo.ExceptionString = exception.GetType().ToString() + "\n" + exception.Message;
					startInfo.Level = 2;
					errorInformation.Add(startInfo);
				}
			}
			catch (Exception e)
			{
				startInfo = new StartErrorInformation();
				startInfo.Message = "Beim Laden der Vorlagedatei '" + name + "' ist ein Fehler aufgetreten:\n" + "Es kann daher für verschiedene Bundesländer zu fehlenden oder falschen Voreinstellungen kommen.";
				startInfo.ExceptionString = e.GetType().ToString() + "\n" + e.Message;
				startInfo.Level = 2;
				errorInformation.Add(startInfo);
			}

			return vl;

		}
	}
}
