/*
 * Runs the main window's display and its dialogs. The color, settings and license dialogs get
 * their values from UZV_Environment, LicObj or the form before they are shown, and the color and
 * settings dialogs write values back only when the user confirms with OK. updateUI is the central
 * refresh. It rebuilds the teacher grid, the UZV grid, the info panel, the menu and the toolbar
 * from shared state: SchuljahrAkt, bProjectIsOpen, bChanged and the undo history pUnReDo. Callers
 * therefore change that state first and call updateUI afterwards. The start screen, title bar,
 * recent-files menu and school-year combobox have their own update methods, and the combobox
 * events switch the current school year through alstSchuljahre before a full refresh.
 */
#region uses

using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SelneLin;
using LorreTia;
using DorleTix;
using FennoTec;

using LicProtector;

#endregion uses

namespace NorviRio
{
	public partial class Form_Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// bewirkt das Öffnen des Farben-Dialogs
		/// </summary>
		private void OpenColorSettingsDialog()
		{
			// The dialog gets the standard colors, the user colors and the current teacher column
			// width before it is shown, so it opens with the values now in use.
			Form_Farben fF = new Form_Farben();

			#region Auslesen von Farben aus UZV-Umgebung

			fF.DXC_ColorsStd = UZV_Environment.ProgColorsStd;
			fF.DXC_ColorsUsr = UZV_Environment.ProgColorsUsr;
			fF.DXC_TeacherColumnsWidth = cntrl_UZVTable1.TeacherCellWidth;

			#endregion
			
			if (fF.ShowDialog() == DialogResult.OK)
			{
				#region Setzen von Farben in UZV-Umgebung

				// Only the user colors are taken back from the dialog; the standard colors handed
				// in are not read back.
				UZV_Environment.ProgColorsUsr = fF.DXC_ColorsUsr;
				
				// The teacher grid keeps its own copies of text colors 2 and 3, which
				// updateTeacherGrid picks for zero and negative remaining hours, so they must be
				// copied again here or the grid keeps showing the old colors.
				GridV1_Lehrer.TextColor2 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.StundenzahlNull_Text];
				GridV1_Lehrer.TextColor3 = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.StundenzahlNeg_Text];
				
				#endregion
				
				// A changed width needs the columns rebuilt with eRenewTyp.Columns; with an
				// unchanged width eRenewTyp.None is enough to redraw with the new colors.
				if (cntrl_UZVTable1.TeacherCellWidth != fF.DXC_TeacherColumnsWidth)
				{
					cntrl_UZVTable1.TeacherCellWidth = fF.DXC_TeacherColumnsWidth;
					updateUI(eRenewTyp.Columns);
				}
				else
					updateUI(eRenewTyp.None);
				
				
			}
		}

		/// <summary>
		/// bewirkt das Öffnen des Einstellungs-Dialogs
		/// </summary>
		private void OpenSettingsDialog()
		{
			Form_Einstellungen fE = new Form_Einstellungen();

			#region Auslesen der Einstellungen aus der UZV-Umgebung
			
			fE.DXC_AutoSaveIntervall = UZV_Environment.AutosaveIntervall;
			fE.DXC_MaxUndoSteps = UZV_Environment.MaxUndoSteps;
			
			#endregion

			if (fE.ShowDialog() == DialogResult.OK)
			{
				
				// The interval is in minutes and 0 stands for autosave switched off; the lines
				// below convert it to milliseconds for the timer.
				SetzeAutosaveTimer(fE.DXC_AutoSaveIntervall);
				UZV_Environment.AutosaveIntervall = fE.DXC_AutoSaveIntervall;
				if (UZV_Environment.AutosaveIntervall == 0)
				{	//beim Start kein Fehler, wenn User in den Einstellungen Autospeichern abschaltet
					// A timer interval must be positive, so 0 cannot be assigned; the timer
					// instead keeps 5*60*1000 = 300000 ms while it is stopped.
					Timer_Autosave.Interval = 5*60*1000;
					Timer_Autosave.Stop();
				}
				else
				{
					// Minutes to milliseconds, e.g. 10 minutes gives 10*60*1000 = 600000 ms.
					Timer_Autosave.Interval = UZV_Environment.AutosaveIntervall * 60 * 1000;
					Timer_Autosave.Start();
				}
				// The undo limit is only stored in the environment here; pUnReDo is not touched in
				// this method.
				UZV_Environment.MaxUndoSteps = fE.DXC_MaxUndoSteps;
			}
		}
		
		/// <summary>
		/// bewirkt das Öffnen des Dialogs zum Fehlermelden
		/// </summary>
		private void OpenErrorMessageDialog()
		{
			// This dialog, and the feature, recommendation and purchase dialogs below, are shown
			// modally with no data passed in, and their dialog result is not evaluated.
			Form_FehlerMelden fFM = new Form_FehlerMelden();
			fFM.ShowDialog();
		}
		
		/// <summary>
		/// bewirkt das Öffnen des Dialogs zum Wünschemelden
		/// </summary>
		private void OpenFeatureMessageDialog()
		{
			Form_WunschMelden fWM = new Form_WunschMelden();
			fWM.ShowDialog();
		}
		
		/// <summary>
		/// bewirkt das Öffnen des Dialogs zum Weiterempfehlen
		/// </summary>
		private void OpenRecommendDialog()
		{
			Form_Empfehlung fW = new Form_Empfehlung();
			fW.ShowDialog();
		}
		
		/// <summary>
		/// bewirkt das Öffnen des Dialogs zum Produktkauf
		/// </summary>
		private void OpenSalesDialog()
		{
			Form_Kaufen fK = new Form_Kaufen();
			fK.ShowDialog();
		}
		
		/// <summary>
		/// bewirkt das Öffnen des Dialogs zur Lizenzeingabe
		/// </summary>
		private void OpenLicenseDialog()
		{
			// The dialog works on the shared LicObj itself and receives the school name from
			// pSchuldaten for display or entry.
			Form_LizenzEingeben fL = new Form_LizenzEingeben();
			fL.DXC_LicObj = LicObj;
			fL.DXC_SchulName = pSchuldaten.Name;
			fL.ShowDialog();
            
            // The license is validated again after the dialog closes, whatever its result; only an
            // OK status clears demo mode, empties the demo warning in the file info of
            // alstSchuljahre and rebuilds the title so the demo suffix disappears.
            if (LicObj.Validate("U5001", "", true) == LPStatusDLL310.LPStatus_OK)		//beim Aktivieren einer unbefristeten Lizenz bzw. einer AG-Lizenz
            {
                UZV_Environment.Demo = false;
                alstSchuljahre.DateiInfo.Warnung_Demo = "";

                UZV_Environment.AnzTageHinweis = fL.DXC_LizenzierungErfolgreich;
                updateTitle();
            }
		}
		
		/// <summary>
		/// bewirkt das Öffnen des Dialogs zur Online-Aktivierung
		/// </summary>
		private void OpenActivationDialog()
		{
			// Activation and deactivation share the same LicObj; unlike OpenLicenseDialog, neither
			// method refreshes demo state or title afterwards.
			Form_Aktivierung fA = new Form_Aktivierung();
			fA.DXC_LicObj = LicObj;
			fA.ShowDialog();
		}
		
		/// <summary>
		/// bewirkt das Öffnen des Dialogs zur Online-Deaktivierung
		/// </summary>
		private void OpenDeactivationDialog()
		{
			Form_Deaktivierung fD = new Form_Deaktivierung();
			fD.DXC_LicObj = LicObj;
			// The deactivation dialog starts with the activation type set to Keine.
			fD.DXC_Aktivierungsart = Aktivierungsarten.Keine;
			fD.ShowDialog();
		}
		
		/// <summary>
		/// schaltet das Hauptmenü aktiv
		/// </summary>
		private void EnableMainMenu()
		{
			// Enables the eight main menus together with the highlight button and the school-year
			// combobox; nothing in this method disables them.
			Menu_Datei.Enabled = true;
			Menu_Bearbeiten.Enabled = true;
			Menu_Schuljahre.Enabled = true;
			Menu_Stammdaten.Enabled = true;
			Menu_Kopplungen.Enabled = true;
			Menu_Berichte.Enabled = true;
			Menu_Extras.Enabled = true;
			Menu_Hilfe.Enabled = true;

			But_Hervorheben.Enabled = true;
			comboBox1.Enabled = true;
		}
		
		/// <summary>
		/// zeigt die letzten (maximal 3) vorher geöffneten Projekte im StartBildschirm an
		/// </summary>
		private void ZeigeProjekteSB()
		{
			// Example values: all three recent entries empty gives 20 + 20 − 12 = 28; only entry 3
			// empty gives 20; all present gives 0.
			int vert_diff = 0;	// vertikale Differenz, wenn weniger als drei Dateien zuletzt geöffnet wurden

			#region Projekte 1-3

			// The recent-files array is indexed 0 to 3 here and in updateRecentFilesMenu, and an
			// empty string marks an unused slot.
			string[] vorh = UZV_Environment.GetRecentFiles();
			string vorh_file = vorh[2];
			// ShortenPath rewrites the string in place with a limit of 40, so the link text holds
			// the shortened form rather than the full path.
			SelneLin.Validating.ShortenPath(ref vorh_file, 40);
			Link_SB_VorhProjekt_3.Text = vorh_file;

			if (Link_SB_VorhProjekt_3.Text == "")
			{
				Link_SB_VorhProjekt_3.Visible = false;
				PBox_SB_VorhProjekt_3.Visible = false;
				vert_diff += 20;
			}
			else
			{
				Link_SB_VorhProjekt_3.Visible = true;
                // The link area spans the whole text, so the entire shortened path is clickable.
                Link_SB_VorhProjekt_3.LinkArea = new LinkArea(0, Link_SB_VorhProjekt_3.Text.Length);
                PBox_SB_VorhProjekt_3.Visible = true;
			}

			vorh_file = vorh[1];
			SelneLin.Validating.ShortenPath(ref vorh_file, 40);
			Link_SB_VorhProjekt_2.Text = vorh_file;

			if (Link_SB_VorhProjekt_2.Text == "")
			{
				Link_SB_VorhProjekt_2.Visible = false;
				PBox_SB_VorhProjekt_2.Visible = false;
				vert_diff += 20;
			}
			else
			{
				Link_SB_VorhProjekt_2.Visible = true;
				Link_SB_VorhProjekt_2.LinkArea = new LinkArea(0, Link_SB_VorhProjekt_2.Text.Length);
				PBox_SB_VorhProjekt_2.Visible = true;
			}

			vorh_file = vorh[0];
			SelneLin.Validating.ShortenPath(ref vorh_file, 40);
			Link_SB_VorhProjekt_1.Text = vorh_file;

			if (Link_SB_VorhProjekt_1.Text == "")
			{
				Link_SB_VorhProjekt_1.Visible = false;
				PBox_SB_VorhProjekt_1.Visible = false;
				Lbl_SB_KeinProjekt.Visible = true;
				// With no recent project at all, the "no project" label takes the freed space, so
				// the shift is reduced by 12 instead of raised.
				vert_diff -= 12;
			}
			else
			{
				Link_SB_VorhProjekt_1.Visible = true;
                Link_SB_VorhProjekt_1.LinkArea = new LinkArea(0, Link_SB_VorhProjekt_1.Text.Length);
                PBox_SB_VorhProjekt_1.Visible = true;
				Lbl_SB_KeinProjekt.Visible = false;
			}

			#endregion

			// The shift applies only when it is positive, i.e. when entry 2 or 3 is missing; Tops
			// are reduced from their current positions rather than set to fixed values.
			if (vert_diff > 0)
			{
				Link_SB_VorhProjekt_4.Top = Link_SB_VorhProjekt_4.Top - vert_diff;
				PBox_SB_VorhProjekt_4.Top = PBox_SB_VorhProjekt_4.Top - vert_diff;
				Lbl_SB_BeispielProjekt.Top = Lbl_SB_BeispielProjekt.Top - vert_diff;
				Link_SB_BeispielProjekt.Top = Link_SB_BeispielProjekt.Top - vert_diff;
				PBox_SB_BeispielProjekt.Top = PBox_SB_BeispielProjekt.Top - vert_diff;
			}
		}
		
		/// <summary>
		/// The parameterless overload rebuilds with eRenewTyp.Both.
		/// </summary>
		private void updateUI()
		{
			updateUI(eRenewTyp.Both);
		}

		/// <summary>
		/// The grids read their data from SchuljahrAkt; the info panel, menu and toolbar only read
		/// flags and counts, and renew is passed on to the UZV grid alone.
		/// </summary>
		private void updateUI(eRenewTyp renew)
		{
			updateTeacherGrid();
			updateUZVGrid(renew);
			updateInfoPanel();
			updateMenu();
			updateToolbar();
		}
		
		/// <summary>
		/// setzt Ein-/Ausgeschaltet-Zustand der 4 Kopplungselemente im Hauptmenü + Toolbar, je nachdem ob Zelle im UZV-Grid ausgewählt
		/// </summary>
		/// <param name="bindCoupling"></param>
		/// <param name="releaseCoupling"></param>
		/// <param name="bindGroup"></param>
		/// <param name="releaseGroup"></param>
		private void updateKopplungsMenuItems(MenuItem bindCoupling, MenuItem releaseCoupling, MenuItem bindGroup, MenuItem releaseGroup)
		{
			bool uzvIstVorhanden = false;
			// A UZV counts as selected only when a current school year exists, is not closed, has
			// subject and UZV lists, and both the selected class and lesson are non-empty; it is
			// looked up by class plus lesson joined as one key, and binding a coupling also
			// requires an empty Kopplung and an Id absent from Kopplungsuzvliste. The
			// short-circuit on !uzvIstVorhanden keeps einzelstundenUZV from being dereferenced
			// when nothing is selected.
			UZV einzelstundenUZV = null;
			
			#region UZV-UZV-Kopplung- und Gruppeneintrag
			
			//Wenn eine UZV ausgewählt
			if (SchuljahrAkt != null && !SchuljahrAkt.IstAbgeschlossen && SchuljahrAkt.Faecherliste != null && SchuljahrAkt.UZVliste != null && cntrl_UZVTable1.SelectedCellClass != "" && cntrl_UZVTable1.SelectedCellLesson != "")
				uzvIstVorhanden = true;
			
			//uzv holen falls vorhanden
			if (SchuljahrAkt != null)										
				einzelstundenUZV = SchuljahrAkt.UZVliste.GetUZV(cntrl_UZVTable1.SelectedCellClass + cntrl_UZVTable1.SelectedCellLesson);
			
			//Aktivieren der Menüs
			if (!uzvIstVorhanden
			    || einzelstundenUZV.Kopplung != ""
			    || SchuljahrAkt.Kopplungsuzvliste.ContainsKey(einzelstundenUZV.Id))
				bindCoupling.Enabled = false;					//ggf. aktives Kopplungserstellungsmenu wird deaktiviert
			else
				bindCoupling.Enabled = true;					//ggf. inaktives Kopplungserstellungsmenu wird aktiviert

			// Releasing a coupling needs a non-empty Kopplung; grouping needs only a selected UZV,
			// and releasing a group needs Gruppierung greater than 0.
			if (!uzvIstVorhanden || einzelstundenUZV.Kopplung == "")
				releaseCoupling.Enabled = false;				//ggf. aktives Kopplungsaufhebungsmenu wird deaktiviert
			else
				releaseCoupling.Enabled = true;					//ggf. inaktives Kopplungsaufhebungsmenu wird aktiviert

			if (!uzvIstVorhanden)
				bindGroup.Enabled = false;						//ggf. aktives Gruppierungserstellungsmenu wird deaktiviert
			else
				bindGroup.Enabled = true;						//ggf. inaktives Gruppierungserstellungsmenu wird aktiviert

			if (!uzvIstVorhanden || einzelstundenUZV.Gruppierung <= 0)
				releaseGroup.Enabled = false;					//ggf. aktives Gruppierungsaufhebungsmenu wird deaktiviert
			else
				releaseGroup.Enabled = true;					//ggf. inaktives Gruppierungsaufhebungsmenu wird aktiviert
			
			#endregion UZV-UZV-Kopplungseintrag
		}
		
		/// <summary>
		/// setzt den Titel mit dem aktuellen Dateinamen und ggf. der "Demo" oder "Entwicklungsversion"
		/// </summary>
		private void updateTitle()
		{
			// Example result with an open project: "… Unterrichtsverteilung <version> - <shortened
			// path>"; without one the suffix is " - (kein Projekt)"; the demo and development
			// suffixes follow in that order.
			string fileName = " - (kein Projekt)";
			this.Text = "EasyTime Unterrichtsverteilung " + UZV_Environment.ProgrammVersion;

			if (bProjectIsOpen)
			{
				fileName = UZV_Environment.FileName;
				SelneLin.Validating.ShortenPath(ref fileName, 40);
				fileName = " - " + fileName;
			}

			this.Text += fileName;
			
			if (UZV_Environment.Demo)
				this.Text += " -  D e m o - V e r s i o n";
			
			if (UZV_Environment.Intern)
				this.Text += " - ENTWICKLUNGSVERSION";
		}
		
		/// <summary>
		/// setzt Ein-/Ausgeschaltet-Zustand der Menüeinträge im Hauptmenü je nach Verfügbarkeit der Daten
		/// </summary>
		private void updateMenu()
		{
            // Saving is possible exactly while bChanged is set.
            if (bChanged)
				MItem_DateiSpeichern.Enabled = true;
			else
				MItem_DateiSpeichern.Enabled = false;

			MItem_DateiImportExport.Enabled = bProjectIsOpen;

			if (SchuljahrAkt == null)
			{
				MItem_DateiDrucken.Enabled = false;
				But_Drucken.Enabled = false;
			}
			else
			{
				MItem_DateiDrucken.Enabled = true;
				But_Drucken.Enabled = true;
			}

            MItem_SchuljahreNeu.Enabled = bProjectIsOpen;
			MItem_SchuljahreNeuPeriode.Enabled = bProjectIsOpen;

			// && binds tighter than ||, so this reads "no school year, or closed and not
			// internal"; an internal build may therefore rename a closed year, and otherwise the
			// item follows bProjectIsOpen.
			if (SchuljahrAkt == null || SchuljahrAkt.IstAbgeschlossen && !UZV_Environment.Intern)
				MItem_SchuljahreName.Enabled = false;
			else
				MItem_SchuljahreName.Enabled = bProjectIsOpen;

			// The school master data item depends only on an open project; the subject, teacher,
			// class, timetable and rename items below also need an open, non-closed school year.
			MItem_StammSchule.Enabled = bProjectIsOpen;
			
			if (SchuljahrAkt == null || SchuljahrAkt.IstAbgeschlossen)
			{
				MItem_StammFaecher.Enabled = false;
				MItem_StammLehrer.Enabled = false;
				MItem_StammKlassen.Enabled = false;
				MItem_StammSttafeln.Enabled = false;
				MItem_StammUmbenennen.Enabled = false;
			}
			else
			{
				MItem_StammFaecher.Enabled = true;
				MItem_StammLehrer.Enabled = true;
				MItem_StammKlassen.Enabled = true;
				MItem_StammSttafeln.Enabled = true;
				MItem_StammUmbenennen.Enabled = true;
			}

			// Msgs is read so that undo is possible while Index < Count − 1 and is labelled with
			// Msgs[Index], and redo is possible while Index > 0 and is labelled with Msgs[Index −
			// 1]; e.g. Count 4 and Index 1 shows undo Msgs[1] and redo Msgs[0], while an empty
			// list with Index 0 disables both.
			if (pUnReDo.Index >= pUnReDo.Msgs.Count - 1)
			{
				MItem_BearbeitenUndo.Enabled = false;
				MItem_BearbeitenUndo.Text = "Rückgängig";
			}
			else
			{
				MItem_BearbeitenUndo.Enabled = true;
				MItem_BearbeitenUndo.Text = "Rückgängig: " + pUnReDo.Msgs[pUnReDo.Index];
			}

			if (pUnReDo.Index <= 0)
			{
				MItem_BearbeitenRedo.Enabled = false;
				MItem_BearbeitenRedo.Text = "Wiederherstellen";
			}
			else
			{
				MItem_BearbeitenRedo.Enabled = true;
				MItem_BearbeitenRedo.Text = "Wiederherstellen: " + pUnReDo.Msgs[pUnReDo.Index - 1];
			}

			updateKopplungsMenuItems(MItem_KopplungenErstellen, MItem_KopplungenAufheben, MItem_FaecherGruppieren, MItem_GruppierungAufheben);

			// Taking over the previous year needs a selected teacher cell and an editable year;
			// removing a correction needs only a selected time cell.
			MItem_Vorjahr.Enabled = (cntrl_UZVTable1.IsTeacherSelected && SchuljahrAkt != null && !SchuljahrAkt.IstAbgeschlossen);
			MItem_StundenKorrAufheben.Enabled = cntrl_UZVTable1.IsTimeSelected;

			// Each report item is enabled only when the lists it reports on exist and contain
			// entries.
			if (SchuljahrAkt != null && SchuljahrAkt.Lehrerliste != null && (SchuljahrAkt.Lehrerliste).Count > 0)
			{
				MItem_BerichteLehrer.Enabled = true;
				MItem_BerichteLehrerAusf.Enabled = true;
				MItem_BerichteStunden.Enabled = true;
			}
			else
			{
				MItem_BerichteLehrer.Enabled = false;
				MItem_BerichteLehrerAusf.Enabled = false;
				MItem_BerichteStunden.Enabled = false;
			}
			
			if (SchuljahrAkt != null && SchuljahrAkt.Faecherliste != null && SchuljahrAkt.Faecherliste.Count > 0 && SchuljahrAkt.Klassenliste != null && SchuljahrAkt.Klassenliste.Count > 0)
			{
				MItem_BerichteFaecher.Enabled = true;
				MItem_BerichteKlassenListe.Enabled = true;
			}
			else
			{
				MItem_BerichteFaecher.Enabled = false;
				MItem_BerichteKlassenListe.Enabled = false;
			}

			if (SchuljahrAkt != null && SchuljahrAkt.UZVliste != null && SchuljahrAkt.UZVliste.Count > 0)
			{
				MItem_BerichteKorrekturen.Enabled = true;
			}
			else
			{
				MItem_BerichteKorrekturen.Enabled = false;
			}

			if (SchuljahrAkt != null && SchuljahrAkt.Stundentafelliste != null && SchuljahrAkt.Stundentafelliste.Count > 0)
				MItem_BerichteStundentafeln.Enabled = true;
			else
				MItem_BerichteStundentafeln.Enabled = false;
				
			// Class history depends only on a selected class and not on SchuljahrAkt.
			if (cntrl_UZVTable1.SelectedCellClass == "")
				MItem_BerichteKlasseHistorie.Enabled = false;
			else
				MItem_BerichteKlasseHistorie.Enabled = true;
				
			if (SchuljahrAkt == null)
				MItem_BerichteDrucken.Enabled = false;
			else
				MItem_BerichteDrucken.Enabled = true;

			// The templates menu is hidden entirely, not just disabled, outside internal builds.
			Menu_ExtrasVorlagen.Visible = UZV_Environment.Intern;
		}
		
		/// <summary>
		/// setzt Ein-/Ausgeschaltet-Zustand der Menüeinträge in der Toolbar je nach Verfügbarkeit der Daten
		/// </summary>
		private void updateToolbar()
		{
			//Startbild => alles Hinzufügen/Importieren gesperrt
			if (Panel_Startbildschirm.Visible)
			{
				// On the start screen, Save, Undo and Redo are not touched and keep whatever state
				// they had before.
				TB1_New.Enabled = false;
				TB1_Open.Enabled = false;
				TB1_Print.Enabled = false;
				TB1_Faecher.Enabled = false;
				TB1_Lehrer.Enabled = false;
				TB1_Stundentafeln.Enabled = false;
				TB1_Klassen.Enabled = false;
			}
			else
			{
				TB1_New.Enabled = true;
				TB1_Open.Enabled = true;
				// Print is set here and then overwritten by the SchuljahrAkt check below.
				TB1_Print.Enabled = true;
				
                if (bChanged)
					TB1_Save.Enabled = true;
				else
					TB1_Save.Enabled = false;
	
				if (SchuljahrAkt == null)
					TB1_Print.Enabled = false;
				else
					TB1_Print.Enabled = true;
				
				// Same undo/redo index rule as updateMenu, but applied to the toolbar tooltips
				// instead of the menu texts.
				if (pUnReDo.Index >= pUnReDo.Msgs.Count - 1)
				{
					TB1_Undo.Enabled = false;
					TB1_Undo.ToolTipText = "Rückgängig";
				}
				else
				{
					TB1_Undo.Enabled = true;
					TB1_Undo.ToolTipText = "Rückgängig: " + pUnReDo.Msgs[pUnReDo.Index];
				}

				if (pUnReDo.Index <= 0)
				{
					TB1_Redo.Enabled = false;
					TB1_Redo.ToolTipText = "Wiederherstellen";
				}
				else
				{
					TB1_Redo.Enabled = true;
					TB1_Redo.ToolTipText = "Wiederherstellen: " + pUnReDo.Msgs[pUnReDo.Index - 1];
				}
				
				if (SchuljahrAkt == null || SchuljahrAkt.IstAbgeschlossen)
				{
					TB1_Faecher.Enabled = false;
					TB1_Lehrer.Enabled = false;
					TB1_Klassen.Enabled = false;
					TB1_Stundentafeln.Enabled = false;
				}
				else
				{
					TB1_Faecher.Enabled = true;
					TB1_Lehrer.Enabled = true;
					TB1_Klassen.Enabled = true;
					TB1_Stundentafeln.Enabled = true;
				}
			}			
		}
		
		/// <summary>
		/// setzt Ein-/Ausgeschaltet-Zustand der Menüeinträge im Popup-Menü zum UZV-Grid je nach Verfügbarkeit der Daten
		/// </summary>
		private void updateUZVContextmenu()
		{
		    // If the edit cell cannot be closed, five items are disabled and the method returns;
		    // the grouping items and the correction item keep their previous state in that case.
		    if (!cntrl_UZVTable1.CloseEditCell())
		    {
                CMItem_UZV_Vorjahr.Enabled = false;
                CMItem_UZV_KlassenHistorie.Enabled = false;
                CMItem_UZV_KopplungErstellen.Enabled = false;
                CMItem_UZV_KopplungAufheben.Enabled = false;
                CMItem_UZV_Hervorheben.Enabled = false;
                return;
            }
            
			// Class history needs only a selected class, as in updateMenu.
			if (cntrl_UZVTable1.SelectedCellClass == "")
				CMItem_UZV_KlassenHistorie.Enabled = false;
			else
				CMItem_UZV_KlassenHistorie.Enabled = true;

			updateKopplungsMenuItems(CMItem_UZV_KopplungErstellen, CMItem_UZV_KopplungAufheben, CMItem_UZV_FaecherGruppieren, CMItem_UZV_GruppierungAufheben);
			
			CMItem_UZV_Vorjahr.Enabled = (cntrl_UZVTable1.IsTeacherSelected && SchuljahrAkt != null && !SchuljahrAkt.IstAbgeschlossen);
			// Highlighting needs only a selected teacher cell, while taking over the previous year
			// also needs an editable school year.
			CMItem_UZV_Hervorheben.Enabled = cntrl_UZVTable1.IsTeacherSelected;
			CMItem_UZV_StundenKorrAufheben.Enabled = cntrl_UZVTable1.IsTimeSelected;
		}
		
		/// <summary>
		/// Bedieninfo, falls eine der vier Listen Lehrer, Faecher, Klassen, Sttafeln noch leer ist
		/// </summary>
		private void updateInfoPanel()
		{
			// Without a school year or project nothing changes, and the panel keeps its previous
			// visibility.
			if (SchuljahrAkt == null || !bProjectIsOpen)
				return;
			
			int anzFaecher = (SchuljahrAkt.Faecherliste).Count;
			int anzLehrer = (SchuljahrAkt.Lehrerliste).Count;
			int anzSttafeln = (SchuljahrAkt.Stundentafelliste).Count;
			int anzKlassen = (SchuljahrAkt.Klassenliste).Count;
			
			// Cases are tested from most to fewest empty lists and the first match wins; every
			// case requires an empty class list, so the panel hides as soon as any class exists.
			if (anzFaecher == 0 && anzLehrer == 0 && anzSttafeln == 0 && anzKlassen == 0)
			{
				Panel_Info.Visible = true;
				Link_BedienInfo_1.Text = "1.  Geben Sie die Fächerliste ein.";
				// LinkArea(start, length) marks the list name: in "1.  Geben Sie die Fächerliste
				// ein." position 18 is the F and "Fächerliste" has 11 characters; any text change
				// needs the offsets recounted.
				Link_BedienInfo_1.LinkArea = new LinkArea(18, 11);
                Link_BedienInfo_2.Text = "2.  Geben Sie die Lehrerliste ein.";
                Link_BedienInfo_2.LinkArea = new LinkArea(18, 11);
                Link_BedienInfo_3.Text = "3.  Geben Sie die Stundentafeln ein.";
                Link_BedienInfo_3.LinkArea = new LinkArea(18, 13);
                Link_BedienInfo_4.Text = "4.  Geben Sie die Klassenliste ein.";
                Link_BedienInfo_4.LinkArea = new LinkArea(18, 12);
			}
			else if (anzLehrer == 0 && anzSttafeln == 0 && anzKlassen == 0)
			{
				Panel_Info.Visible = true;
				Link_BedienInfo_1.Text = "1.  Bearbeiten Sie falls nötig die Fächerliste.";
				// In "1.  Bearbeiten Sie falls nötig die Fächerliste." the list name starts at 35,
				// after the longer verb phrase.
				Link_BedienInfo_1.LinkArea = new LinkArea(35, 11);
                Link_BedienInfo_2.Text = "2.  Geben Sie die Lehrerliste ein.";
                Link_BedienInfo_2.LinkArea = new LinkArea(18, 11);
                Link_BedienInfo_3.Text = "3.  Geben Sie die Stundentafeln ein.";
                Link_BedienInfo_3.LinkArea = new LinkArea(18, 13);
                Link_BedienInfo_4.Text = "4.  Geben Sie die Klassenliste ein.";
                Link_BedienInfo_4.LinkArea = new LinkArea(18, 12);
			}
			else if (anzFaecher == 0 && anzLehrer == 0 && anzKlassen == 0)
			{
				Panel_Info.Visible = true;
				Link_BedienInfo_1.Text = "1.  Geben Sie die Fächerliste ein.";
				Link_BedienInfo_1.LinkArea = new LinkArea(18, 11);
                Link_BedienInfo_2.Text = "2.  Geben Sie die Lehrerliste ein.";
                Link_BedienInfo_2.LinkArea = new LinkArea(18, 11);
                Link_BedienInfo_3.Text = "3.  Bearbeiten Sie falls nötig die Stundentafeln.";
                Link_BedienInfo_3.LinkArea = new LinkArea(35, 13);
                Link_BedienInfo_4.Text = "4.  Geben Sie die Klassenliste ein.";
                Link_BedienInfo_4.LinkArea = new LinkArea(18, 12);
			}
			else if (anzLehrer == 0 && anzKlassen == 0)
			{
				Panel_Info.Visible = true;
				Link_BedienInfo_1.Text = "1.  Bearbeiten Sie falls nötig die Fächerliste.";
				Link_BedienInfo_1.LinkArea = new LinkArea(35, 11);
				Link_BedienInfo_2.Text = "2.  Geben Sie die Lehrerliste ein.";
                Link_BedienInfo_2.LinkArea = new LinkArea(18, 11);
                Link_BedienInfo_3.Text = "3.  Bearbeiten Sie falls nötig die Stundentafeln.";
                Link_BedienInfo_3.LinkArea = new LinkArea(35, 13);
                Link_BedienInfo_4.Text = "4.  Geben Sie die Klassenliste ein.";
                Link_BedienInfo_4.LinkArea = new LinkArea(18, 12);
			}
			else if (anzSttafeln == 0 && anzKlassen == 0)
			{
				Panel_Info.Visible = true;
				Link_BedienInfo_1.Text = "1.  Bearbeiten Sie falls nötig die Fächerliste";
				Link_BedienInfo_1.LinkArea = new LinkArea(35, 11);
                Link_BedienInfo_2.Text = "     und die Lehrerliste.";
                // The indented continuation line starts its link at 13, after five spaces and "und
                // die ".
                Link_BedienInfo_2.LinkArea = new LinkArea(13, 11);
                Link_BedienInfo_3.Text = "2.  Geben Sie die Stundentafeln ein.";
                Link_BedienInfo_3.LinkArea = new LinkArea(18, 13);
                Link_BedienInfo_4.Text = "3.  Geben Sie die Klassenliste ein.";
                Link_BedienInfo_4.LinkArea = new LinkArea(18, 12);
			}
			else if (anzKlassen == 0)
			{
				Panel_Info.Visible = true;
				Link_BedienInfo_1.Text = "1.  Bearbeiten Sie falls nötig die Fächerliste";
				Link_BedienInfo_1.LinkArea = new LinkArea(35, 11);
                Link_BedienInfo_2.Text = "     und die Lehrerliste.";
                Link_BedienInfo_2.LinkArea = new LinkArea(13, 11);
                Link_BedienInfo_3.Text = "2.  Bearbeiten Sie falls nötig die Stundentafeln.";
                Link_BedienInfo_3.LinkArea = new LinkArea(35, 13);
                Link_BedienInfo_4.Text = "3.  Geben Sie die Klassenliste ein.";
                Link_BedienInfo_4.LinkArea = new LinkArea(18, 12);
			}
			else
				Panel_Info.Visible = false;
		}

		/// <summary>
		/// The control receives the current school year before UpdateGrid, so the rebuild works on
		/// that year.
		/// </summary>
		private void updateUZVGrid(eRenewTyp renew)
		{
			cntrl_UZVTable1.mAktSchuljahr = SchuljahrAkt;
			cntrl_UZVTable1.UpdateGrid(renew);
			cntrl_UZVTable1.Refresh();
		}
		
		private void updateTeacherGrid()
		{
			if (SchuljahrAkt == null)
			{
				// Without a school year, the grid is cleared to 0×0 cells rather than left with
				// old rows.
				GridV1_Lehrer.GridSize = new Size(0,0);
				GridV1_Lehrer.Refresh();
				return;
			}

			DorleTix.LehrerListe lehrer = SchuljahrAkt.Lehrerliste;
			if (lehrer == null) return;
			
			// Two columns hold the teacher abbreviation and the remaining hours, with one row per
			// teacher.
			GridV1_Lehrer.GridSize = new Size(2, lehrer.Count);
			
			GridV1_Lehrer.setColumnWidth(0, 50);
			GridV1_Lehrer.setColumnWidth(1, 70);
			
			for(int row = 0; row < lehrer.Count; row++)
			{
				GridV1_Lehrer.setValue(0, row, lehrer.GetLehrer(row).Kuerzel);
				// Remaining hours are StundenZuHalten minus StundenVergeben; colour index 3 marks
				// negative, 2 exactly zero and 1 positive values, with 2 and 3 being the colours
				// set in OpenColorSettingsDialog.
				float rest = lehrer.GetLehrer(row).StundenZuHalten - lehrer.GetLehrer(row).StundenVergeben;
				
				if (rest < 0)
                    GridV1_Lehrer.setTextColor(1, row, 3);
				else if (rest == 0)
                    GridV1_Lehrer.setTextColor(1, row, 2);
				else
                    GridV1_Lehrer.setTextColor(1, row, 1);
                
				// "0.##" prints at most two decimals, e.g. 2.5 gives "2.5", 0.333 gives "0.33" and
				// −1 gives "-1".
				GridV1_Lehrer.setValue(1, row, rest.ToString("0.##"));
			}
			
			GridV1_Lehrer.Refresh();
		}
		
		/// <summary>
		/// füllt Schuljahrescombobox mit den im Projekt gefundenen Schuljahren
		/// </summary>
		private void updateSchoolyearCombobox()
		{
			// Names are added in list order and SelectedIndex is set for each year flagged as
			// current; if several are flagged the last wins, and if none is, nothing is selected
			// after Clear.
			comboBox1.Items.Clear();
			for (int i = 0; i < alstSchuljahre.Count; i++)
			{
				comboBox1.Items.Add(alstSchuljahre.GetSchuljahr(i).Name);
				if (alstSchuljahre.GetSchuljahr(i).IstAktuelles)
					comboBox1.SelectedIndex = i;
			}
		}
		
		/// <summary>
		/// trägt unter Datei -> Zuletzt geöffnete Datei die bis zu vier letzten Dateien ein
		/// </summary>
		private void updateRecentFilesMenu()
		{
			// All four slots are filled, and each menu item whose slot is empty is hidden.
			string[] vorh = UZV_Environment.GetRecentFiles();
			
			MItem_DateiRecentFile1.Text = vorh[0];
			if (MItem_DateiRecentFile1.Text == "")
				MItem_DateiRecentFile1.Visible = false;
			else
				MItem_DateiRecentFile1.Visible = true;

			MItem_DateiRecentFile2.Text = vorh[1];
			if (MItem_DateiRecentFile2.Text == "")
				MItem_DateiRecentFile2.Visible = false;
			else
				MItem_DateiRecentFile2.Visible = true;

			MItem_DateiRecentFile3.Text = vorh[2];
			if (MItem_DateiRecentFile3.Text == "")
				MItem_DateiRecentFile3.Visible = false;
			else
				MItem_DateiRecentFile3.Visible = true;

			MItem_DateiRecentFile4.Text = vorh[3];
			if (MItem_DateiRecentFile4.Text == "")
				MItem_DateiRecentFile4.Visible = false;
			else
				MItem_DateiRecentFile4.Visible = true;
		}
		
		/// <summary>
		/// prüft, ob Datei existiert und gibt dies als bool zurück
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public bool checkFileExist(string filename)
		{
			// FileInfo.Exists is false for a path that does not exist and also for a directory.
			FileInfo fi = new FileInfo(filename);
			if (!fi.Exists) return false; else return true;
		}
		
		/// <summary>
		/// Änderung der Farbe des Fragezeichens im UZV-Grid
		/// </summary>
		private void ChangeQuestionMarkColor()
		{
			// The form flag and the control flag are kept equal; the button text names the colour
			// the next click switches to, and the grid is redrawn without a rebuild.
			if (!bQuestionMarkRed)
			{
				bQuestionMarkRed = true;
				cntrl_UZVTable1.bQuestionMarkRed = true;
				But_Hervorheben.Text = "?  schwarz";
			}
			else
			{
				bQuestionMarkRed = false;
				cntrl_UZVTable1.bQuestionMarkRed = false;
				But_Hervorheben.Text = "?  rot";
			}
			
			updateUZVGrid(eRenewTyp.None);
		}
		
		/// <summary>
		/// rechte Maustaste auf Lehrer im UZV-Grid: Markiert alle Vorkommen des Lehrers im UZV-Grid
		/// </summary>
		private void MarkiereLehrer()
		{
			// Marks from the cell selected in the UZV grid itself, passing row and column.
			cntrl_UZVTable1.MarkiereZellen(cntrl_UZVTable1.SelectedRow, cntrl_UZVTable1.SelectedColumn);
		}

		/// <summary>
		/// rechte Maustaste auf Lehrer in der Lehrertabelle: Markiert alle Vorkommen des Lehrers im UZV-Grid
		/// </summary>
		private void MarkiereLehrer2()
		{
			// Only a cell in column 0 within the teacher count counts, and the abbreviation read
			// from it is used to mark the matching cells.
			int row = GridV1_Lehrer.SelectedRow;
			if (row >= 0 && row < SchuljahrAkt.Lehrerliste.Count && GridV1_Lehrer.SelectedColumn == 0)
			{
				string kuer = GridV1_Lehrer.getValue(0, row);
				cntrl_UZVTable1.MarkiereZellen(kuer);
			}
		}
		
		/// <summary>
		/// Event-Methode zur Anzeige der aktuellen Uhrzeit in der Statusbar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void setPanelTime(object sender, System.EventArgs e)
		{
			// Date and time are formatted with the current culture's short patterns.
			DateTime jetzt = System.DateTime.Now;
			stBP_Datum.Text = jetzt.ToShortDateString();
			stBP_Uhr.Text = jetzt.ToShortTimeString();
		}
		
		/// <summary>
		/// setzt Intervall, in dem Autosave aufgerufen wird
		/// </summary>
		/// <param name="intervall"></param>
		private void SetzeAutosaveTimer(int intervall)
		{
			// The interval is stored first, then converted, e.g. 15 minutes gives 900000 ms; 0
			// stops the timer.
			UZV_Environment.AutosaveIntervall = intervall;
			if (intervall == 0)
			{	//beim Start kein Fehler, wenn User in den Einstellungen Autospeichern abschaltet
				Timer_Autosave.Interval = 5*60*1000;
				Timer_Autosave.Stop(); 
			}
			else
			{
				Timer_Autosave.Interval = intervall * 60 * 1000;
				Timer_Autosave.Start();
			}
		}
		
		/// <summary>
		/// Für den Fall, dass im Fachdialog geöffnet und geändert, aber nicht mit ok bestätigt wurde: 
		/// An dieser Stelle also einfach das Fach originell geöffnet lassen (d.h. nicht bearbeiten).
		/// Fehlt dies, schaltet der Grid auf den Fachdialog und nicht zurück auf das Grid, sodass die nachfolgenden Änderungsbefehle ins Leere gehen.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox1_Enter(object sender, System.EventArgs e)
		{
            // The return value is ignored here, unlike in updateUZVContextmenu.
            cntrl_UZVTable1.CloseEditCell();
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selection changes while the combobox does not have focus return here without
			// switching the school year or refreshing.
			if (!comboBox1.Focused)
                return;
            
            // The year is looked up by its displayed name and made current, and the returned year
            // becomes SchuljahrAkt; updateUI runs even when the list is empty.
            if (comboBox1.Items.Count > 0)
				SchuljahrAkt = alstSchuljahre.SetAktuellesSchuljahr(alstSchuljahre.GetSchuljahr(comboBox1.SelectedItem.ToString(), false));

			updateUI();
		}
		
		private void comboBox1_Leave(object sender, System.EventArgs e)
		{
			if (comboBox1.Items.Count > 0)
			{
				// Leaving applies the selection again and warns when the chosen year is closed,
				// i.e. locked for editing while its reports stay available; here updateUI runs
				// only when items exist.
				SchuljahrAkt = alstSchuljahre.SetAktuellesSchuljahr(alstSchuljahre.GetSchuljahr(comboBox1.SelectedItem.ToString(), false));
				if (SchuljahrAkt.IstAbgeschlossen)
					MessageBox.Show("Andere Schuljahre nehmen mit ihren Daten bereits Bezug auf dieses Schuljahr. Daher ist eine Bearbeitung dieses Schuljahres nicht mehr möglich. Sie können sich jedoch alle Berichte über dieses Schuljahr ausgeben lassen.", "Schuljahr für Bearbeitung gesperrt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				updateUI();
			}
		}
	}
}
