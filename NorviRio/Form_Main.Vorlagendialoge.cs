/*
 * Part of the main form that disposes its components and opens the template dialogs: creating a
 * school year, editing school types, importing subjects from a text file and editing country data.
 * Each dialog gets its inputs through DXC_ properties before ShowDialog, and on OK the results are
 * read back through the same properties. Accepted changes set bChanged and refresh the UI, and the
 * year and country dialogs also save a complete project state snapshot.
 */
using System;
using System.Windows.Forms;
using DorleTix;
using FennoTec;
using DraraVio;
using SelneLin;
using LorreTia;


namespace NorviRio
{
    /// <summary>
    /// Zusammenfassung für Form_Main.
    /// </summary>
    public partial class Form_Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Bereinigt alle verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when disposing is true; base.Dispose runs in
            // both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Fx to handle Dialogs

        /// <summary>
        ///  öffnet den Dialog um den Schultyp neuzustellen
        /// </summary>
        private void OpenNewSchooltypeDialog()
        {
    		// The dialog gets a new, empty Schuljahr and the full year list. After OK, the year is
    		// read back from DXC_Schuljahr rather than reused from the local variable.
    		Form_Vorl_SchultypNeu vorlSchultypNeu = new Form_Vorl_SchultypNeu();
			Schuljahr ls_SchuljahrAkt=new Schuljahr();

			vorlSchultypNeu.DXC_Schuljahr   = ls_SchuljahrAkt;
			vorlSchultypNeu.DXC_Schuljahre  = alstSchuljahre;

			vorlSchultypNeu.ShowDialog();

			if (vorlSchultypNeu.DialogResult == DialogResult.OK)
			{
				ls_SchuljahrAkt = vorlSchultypNeu.DXC_Schuljahr;
				// Lists are copied only when the year has a predecessor, and each flag selects
				// which of the predecessor's lists are deep-copied into the new year.
				if (ls_SchuljahrAkt.Vorgaenger != null)
				{
					if (vorlSchultypNeu.UebernehmeFaecher)
					{
						ls_SchuljahrAkt.Faecherliste = 
							ls_SchuljahrAkt.Vorgaenger.Faecherliste.DeepCopy(ls_SchuljahrAkt.Faecherliste,false);
					}
					if (vorlSchultypNeu.UebernehmeLehrer)
					{
						ls_SchuljahrAkt.Lehrerliste = 
							ls_SchuljahrAkt.Vorgaenger.Lehrerliste.DeepCopy(ls_SchuljahrAkt.Lehrerliste,false);
					}
					// Timetables and hour lists are always copied together, under one flag.
					if (vorlSchultypNeu.UebernehmeTafeln)
					{
						ls_SchuljahrAkt.Stundentafelliste = 
							ls_SchuljahrAkt.Vorgaenger.Stundentafelliste.DeepCopy(ls_SchuljahrAkt.Stundentafelliste,false);
						ls_SchuljahrAkt.Stundenlistenliste = 
							ls_SchuljahrAkt.Vorgaenger.Stundenlistenliste.DeepCopy(ls_SchuljahrAkt.Stundenlistenliste,false);
					}

					// Teacher hour totals are recalculated from UZVliste whenever a predecessor
					// exists, even if no flag was set.
					ls_SchuljahrAkt.Lehrerliste.aktualisiereStundenzahl(ls_SchuljahrAkt.UZVliste);
				}

				// The year is always added on OK; it becomes the current year only when
				// SetzeAlsAktulles is set.
				alstSchuljahre.Add(ls_SchuljahrAkt);
				if (vorlSchultypNeu.SetzeAlsAktulles)
				{
					alstSchuljahre.SetAktuellesSchuljahr(ls_SchuljahrAkt);
					SchuljahrAkt=ls_SchuljahrAkt;
				}
			
				// bChanged depends on ValueChanged, but the snapshot below is saved on every OK.
				if (vorlSchultypNeu.ValueChanged)
				{
					bChanged = true;            
				}

                //gesamte Tafel aktualisieren
                SaveProjectState(eChangeData.Complete, "Änderungen Schultypdialog", null);

                // The combobox is refreshed after the year is added, so the new entry appears in
                // it.
                updateSchoolyearCombobox();

				updateUI(eRenewTyp.Both);
			}	
		}

        /// <summary>
        ///  öffnet den Dialog um den Schultyp einzustellen
        /// </summary>
        private void OpenSchooltypeDialog()
        {
            Form_Schultypen vorlSchultypen = new Form_Schultypen();
            vorlSchultypen.DXC_Schultypliste = alstSchuljahre;
            vorlSchultypen.ShowDialog();
            // bChanged and the UI refresh happen whatever result the dialog returns.
            bChanged = true;
            updateUI(eRenewTyp.Both);
        }


		/// <summary>
		/// liest Fächervorgaben aus einen Textfile aus
		/// </summary>
		private void ReadLessonsPresets()
		{
			int   iTrennung;
			string strKuerzel;
			string strBezeichnung;
			string filter;
            // The shared dialog's filter is saved here and restored at the end, so other callers
            // keep their filter.
            filter = openFileDialog1.Filter;
			openFileDialog1.Filter="Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";

			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				// Existing subjects are cleared only after a file is confirmed; cancelling leaves
				// them as they are.
				SchuljahrAkt.Faecherliste.Clear();

				System.IO.StreamReader sr = new System.IO.StreamReader(openFileDialog1.FileName, System.Text.Encoding.Default);
				string strRead, stemp;

				// The first line is skipped as a header. For an empty file, ReadLine returns null
				// and the loop never runs.
				strRead=sr.ReadLine();			// Kopfzeile
				strRead=sr.ReadLine();			// 1. Datenzeile
				while (strRead!=null)
				{
					stemp = strRead;
					stemp.ToCharArray();
					// The line is split at the first tab: "M\tMathe\tX" gives the abbreviation "M"
					// and the name "Mathe\tX". Lines without a tab are skipped.
					iTrennung=strRead.IndexOf('\t');

					if (iTrennung >= 0)
					{
						strKuerzel		= strRead.Substring(0,iTrennung);
	                    strBezeichnung = strRead.Substring(iTrennung + 1);

	                    Fach ft = new Fach(strKuerzel,strBezeichnung);

						SchuljahrAkt.Faecherliste.Add(ft);
					}

					strRead=sr.ReadLine();		// nächste Datenzeile
				}

				sr.Close();
                bChanged = true;
                updateUI(eRenewTyp.Both);
			}
            openFileDialog1.Filter = filter;
        }

        /// <summary>
        ///  öffnet den Dialog um die allgemeinen Schuldaten eizustellen
        /// </summary>
        private void OpenCountryDialog()
        {
            Form_Vorl_Landesinfo vorlLand = new Form_Vorl_Landesinfo();

            Schuljahr ls_SchuljahrAkt = new Schuljahr();
            // The dialog is prefilled with the current country data, which is written back only on
            // OK.
            vorlLand.DXC_Bundesland = pSchuldaten.Bundesland;
            vorlLand.DXC_LandName = pSchuldaten.LandName;
            vorlLand.DXC_LandKuerzel = pSchuldaten.LandKuerzel;

            vorlLand.ShowDialog();

            if (vorlLand.DialogResult == DialogResult.OK)
            {
                pSchuldaten.Bundesland  = vorlLand.DXC_Bundesland;
                pSchuldaten.LandName    = vorlLand.DXC_LandName;
                pSchuldaten.LandKuerzel = vorlLand.DXC_LandKuerzel;

                if (vorlLand.ValueChanged)
                {
                    bChanged = true;
                }

                //gesamte Tafel aktualisieren
                SaveProjectState(eChangeData.Complete, "Änderungen Landesinfodialog", null);
            }
        }
        #endregion 
    }
}
