/*
 * Hooks the main form's menu commands to modal dialogs and report windows, then pushes their
 * results back into the current school year. Edit dialogs work on deep copies of a list; only when
 * the dialog reports a change is the live list replaced or refilled. After that, the derived data
 * is rebuilt in a fixed order: lesson assignments (keyed by class name plus subject abbreviation)
 * first, then teacher hour totals, which are computed from those assignments. Every accepted
 * change then sets the changed flag, records an undo snapshot through the undo store and refreshes
 * the UI, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Security.Cryptography;
using System.Threading;

using LorreTia;
using SelneLin;
using FennoTec;
using DorleTix;
using DraraVio;



namespace NorviRio
{
	/// <summary>
	/// Description of Form_Main.
	/// </summary>
	public partial class Form_Main: System.Windows.Forms.Form
	{
		//------------------------------------------------------------------------Private

    private void OpenImporExportDialog()
    {
      // Counts how many classes the demo limit drops, so the user is told only when some were
      // actually removed.
      int lDiifAnzahlKl = 0;
      Form_ImportExport2 frmImpEx = new Form_ImportExport2();
      frmImpEx.DXC_Schuljahre = this.alstSchuljahre;
      frmImpEx.DXC_Schule = this.pSchuldaten;
      frmImpEx.ShowDialog();

      // Only the two import actions change data; any other dialog outcome leaves the project
      // untouched.
      if(frmImpEx.DXC_Aktion == Aktionen.Import_Ersetzen ||
        frmImpEx.DXC_Aktion == Aktionen.Import_Ergaenzen)
      {
        if (this.SchuljahrAkt != null)
        {
          if (UZV_Environment.Demo)
          {
            // Removes classes from the end until the count equals the limit, so the first classes
            // in list order are kept. For example, a limit of 10 and 13 imported classes removes
            // the last 3 and leaves the counter at 3.
            while (this.SchuljahrAkt.Klassenliste.Count > UZV_Environment.MaxKlassen)
            {
              this.SchuljahrAkt.Klassenliste.RemoveAt(this.SchuljahrAkt.Klassenliste.Count - 1, false);
              lDiifAnzahlKl++;
            }
            if (lDiifAnzahlKl > 0)
            {
              MessageBox.Show("Sie haben versucht, in einer Demo-Version mehr als " + UZV_Environment.MaxKlassen +
              " Klassen zu importieren. Es wurden nur die ersten neun Klassen geladen, " +
              "der Rest verworfen.", "Klassen nur teilweie eingelesen",
              MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
          }
          // Rebuilds the derived data in dependency order: assignments from classes and subjects,
          // then teacher hours from those assignments, then subject hours in the lesson lists,
          // then the coupled assignments against the rebuilt assignment list.
          SchuljahrAkt.UZVliste.aktualisiereUZV(SchuljahrAkt.Klassenliste, SchuljahrAkt.Faecherliste);
          SchuljahrAkt.Lehrerliste.aktualisiereStundenzahl(SchuljahrAkt.UZVliste);
          SchuljahrAkt.Stundenlistenliste.aktualisiereFachstunden(SchuljahrAkt.Faecherliste);
          SchuljahrAkt.Kopplungsuzvliste.AkualisiereKopplungsUZV(SchuljahrAkt.UZVliste);
          // A replacing import starts from fresh data, so the stored demo warning in the file info
          // is cleared.
          if (frmImpEx.DXC_Aktion == Aktionen.Import_Ersetzen)
          {
            this.alstSchuljahre.DateiInfo.Warnung_Demo = "";
          }    
        }
        // Runs after any import, even without a current school year, so the import is always
        // recorded as a full undo snapshot and shown.
        this.SaveProjectState(eChangeData.Complete, "Datenimport", null);
        this.bChanged = true;
        this.updateUI(eRenewTyp.Both);
      }
    }



    private void OpenPageSetupDialog()
    {
    }


    //--------------------------------------------Drucken----------------------

    private void PrintReports()
    {
      // The print selection dialog gets the school data and the whole school-year list, not just
      // the current year.
      Form_Druckauswahl f_druck = new Form_Druckauswahl();
      f_druck.DXC_Schule = this.pSchuldaten;
      f_druck.DXC_Schuljahre = this.alstSchuljahre;

      f_druck.ShowDialog();
    }

    private void OpenFileInfoDialog()
    {
      // Shows the current file name together with the info block stored in the school-year list.
      Form_DateiInfo frm_DatInfo = new Form_DateiInfo();
      frm_DatInfo.DXC_DateiName = UZV_Environment.FileName;
      frm_DatInfo.DXC_DateiInfo = this.alstSchuljahre.DateiInfo;
      frm_DatInfo.ShowDialog();
    }
    //----------------------------------------------Undo-Funktionen-----------------------------------------


    public void ResetProjectState()
    {
      // Delegates to the undo store; this form keeps no undo history of its own.
      this.pUnReDo.ResetProjectState();
    }
    
    /// <summary>
    /// Every snapshot includes the school data and the whole school-year list; the change type,
    /// label and extra data describe what changed.
    /// </summary>
    public void SaveProjectState(eChangeData datatype, string command, object data)
    {
      this.pUnReDo.SaveProjectState(this.pSchuldaten, this.alstSchuljahre, datatype, command, data);
    }

    /// <summary>
    /// Shorthand used by most edit commands: a snapshot of type school-year list with no extra
    /// data.
    /// </summary>
    public void SaveProjectState(string command)
    {
      this.SaveProjectState(eChangeData.SchoolYearList, command, null);
    }

    /// <summary>
    /// Bei UNDO-Funktion den vorhergehenden Projektzustand wieder herstellen.
    /// </summary>
    public void UnDo()
    {
      // The references are passed by ref so the undo store can replace the form's school-year
      // list, current year and school data with the restored objects. The combo box must be
      // refilled before the UI refresh because the list of years itself may differ.
      this.pUnReDo.UnDo(ref this.alstSchuljahre, ref this.SchuljahrAkt, ref this.pSchuldaten);
      
      this.updateSchoolyearCombobox();

      this.updateUI();
    }



    /// <summary>
    /// Bei REDO-Funktion den rückgängig gemachten Projektzustand wieder herstellen.
    /// </summary>
    public void ReDo()
    {
      // Same as UnDo, in the opposite direction: the fields are replaced by ref, then the year
      // combo box and the UI are refreshed.
      this.pUnReDo.ReDo(ref this.alstSchuljahre, ref this.SchuljahrAkt, ref this.pSchuldaten);
      this.updateSchoolyearCombobox();
      this.updateUI();
    }

    /// <summary>
    /// Daten automatisch im Hintergrund sichern
    /// </summary>
    private void AutomatischSichern()
    {
      // The save runs on a new thread, so this method returns at once and does not wait for the
      // save to finish. The thread is handed the same school data and school-year objects the form
      // keeps editing.
      AutoSave autosave = new AutoSave(this.pSchuldaten, this.alstSchuljahre);
      Thread thread = new Thread(new ThreadStart(autosave.Save));
      thread.Start();
    }




    //-------------------------------------------------------------Dialogfenster-----------


    /// <summary>
    /// Open schooldata dialog.
    /// </summary>
    private void OpenSchoolDialog()
    {
      Form_Schule frm_Schule = new Form_Schule();
      frm_Schule.DXC_Vorlagen = mVorlagen;
      // The dialog edits a deep copy, so Cancel discards the edits without touching the live
      // school data.
      frm_Schule.DXC_Schule = this.pSchuldaten.DeepCopy(true);

      frm_Schule.ShowDialog();

      // Both conditions are needed: OK with no changes does not mark the project as changed and
      // records no undo snapshot.
      if (frm_Schule.DialogResult == DialogResult.OK && frm_Schule.ValueChanged)
      {
        this.pSchuldaten = frm_Schule.DXC_Schule;
        bChanged = true;
        SaveProjectState(eChangeData.School, "Änderungen Schuldatendialog", null);
      }
      //Aktualisierung der Form mit neuen Daten
      this.updateUI(eRenewTyp.None);
    }


    /// <summary>
    /// Open new school year dialog.
    /// </summary>
    private void OpenNewSchoolyearDialog()
    {
      // The intro message is skipped once the user turned it off; the dialog's checkbox state is
      // stored back under the same key each time it is shown.
      if (UZV_Environment.GetNachrichtenAnzeige("NewSchoolyearEnterMsg") != UZV_Environment.Anzeige.Nein)
      {
        Form_SchuljahrNeuEnterMsg msgdlg = new Form_SchuljahrNeuEnterMsg();

        msgdlg.ShowDialog();
        UZV_Environment.SetNachrichtenAnzeige("NewSchoolyearEnterMsg", msgdlg.DialogAnzeigen);

        // Cancelling the intro message ends the command before the new-year dialog opens.
        if (msgdlg.DialogResult == DialogResult.Cancel)
          return;
      }

      Form_SchuljahrNeu2 frm_SchuljahrNeu = new Form_SchuljahrNeu2();
      frm_SchuljahrNeu.DXC_Schuljahre = this.alstSchuljahre;
      frm_SchuljahrNeu.ShowDialog();
      if (frm_SchuljahrNeu.DialogResult == DialogResult.OK)
      {
        // A new school year never takes over classes or lesson assignments; both flags are passed
        // as false, so the assignments are rebuilt from the copied lists instead.
        this.KopiereSchuljahr(frm_SchuljahrNeu.DXC_Schuljahr, frm_SchuljahrNeu.UebernehmeFaecher, frm_SchuljahrNeu.UebernehmeLehrer,
          frm_SchuljahrNeu.UebernehmeFehlstunden, frm_SchuljahrNeu.UebernehmeTafeln, false, false,
          frm_SchuljahrNeu.SetzeAlsAktulles);
      }
    }


    //-------------------------------------------------------------------------------------------
    /// <summary>
    /// Opens the dialog for a new period based on an existing school year. Subjects,
    /// teachers, tables, classes and assignments can be taken over.
    /// </summary>
    private void OpenNewPeriodDialog()
    {
      Form_PeriodeNeuEnterMsg msgdlg;

      Form_PeriodeNeu frm_PerNeu;

      // Uses the same display setting key as the new school-year command, so turning the message
      // off in one dialog also turns it off for the other.
      if (UZV_Environment.GetNachrichtenAnzeige("NewSchoolyearEnterMsg") != UZV_Environment.Anzeige.Nein)
      {
        msgdlg = new Form_PeriodeNeuEnterMsg();

        msgdlg.ShowDialog();
        UZV_Environment.SetNachrichtenAnzeige("NewSchoolyearEnterMsg", msgdlg.DialogAnzeigen);

        if (msgdlg.DialogResult == DialogResult.Cancel)
          return;
      }

      frm_PerNeu = new Form_PeriodeNeu();
      frm_PerNeu.DXC_Schuljahre = this.alstSchuljahre;
      frm_PerNeu.ShowDialog();
      if (frm_PerNeu.DialogResult == DialogResult.OK)
      {
        // Unlike a new school year, a new period can also take over classes and lesson
        // assignments, as chosen in the dialog.
        this.KopiereSchuljahr(frm_PerNeu.DXC_Schuljahr,
          frm_PerNeu.UebernehmeFaecher, frm_PerNeu.UebernehmeLehrer,
          frm_PerNeu.UebernehmeFehlstunden, frm_PerNeu.UebernehmeTafeln,
          frm_PerNeu.UebernehmeKlassen, frm_PerNeu.UebernehmeUzv,
          frm_PerNeu.SetzeAlsAktulles);
      }

    

    }

    //---------------------------------------------Kopieren------------------
    private void KopiereSchuljahr(Schuljahr sjneu, bool faecher,
    bool lehrer, bool fehlstunden, bool tafeln, bool klassen, bool uzv, bool setzeaktuelles)
    {
      // The wait cursor is reset after the try/catch, so it is restored on success and on error
      // alike.
      this.Cursor = Cursors.WaitCursor;
      try
      {
        // Nothing is copied or added when the new year has no predecessor; the method then only
        // sets and resets the cursor.
        if (sjneu.Vorgaenger != null)
        {
          // The predecessor is marked as closed before copying; the catch block reopens it if
          // copying fails.
          sjneu.Vorgaenger.IstAbgeschlossen = true;
          if (faecher)
          {
            // Each selected list is deep-copied from the predecessor into the new year's own list
            // object, which is passed in as the copy target.
            sjneu.Faecherliste = sjneu.Vorgaenger.Faecherliste.DeepCopy(sjneu.Faecherliste, false);
          }
          if (lehrer)
          {
            sjneu.Lehrerliste = sjneu.Vorgaenger.Lehrerliste.DeepCopy(sjneu.Lehrerliste, false);
            // Missed hours are taken over only together with the teachers, since they are applied
            // to the copied teacher list.
            if (fehlstunden)
              sjneu.Lehrerliste.FehlstundenAusVorjahr(sjneu.Vorgaenger.Lehrerliste);
          }
          if (tafeln)
          {
            // Timetables and lesson lists are copied as a pair.
            sjneu.Stundentafelliste = sjneu.Vorgaenger.Stundentafelliste.DeepCopy(sjneu.Stundentafelliste, false);
            sjneu.Stundenlistenliste = sjneu.Vorgaenger.Stundenlistenliste.DeepCopy(sjneu.Stundenlistenliste, false);
          }
          if (klassen)
          {
            sjneu.Klassenliste = sjneu.Vorgaenger.Klassenliste.DeepCopy(sjneu.Klassenliste, false);
            // Links each copied class to the predecessor's class of the same name; class history
            // and the previous-year teacher lookup follow this link.
            foreach (Klasse pK in sjneu.Klassenliste)
            {
              pK.Vorgaenger = sjneu.Vorgaenger.Klassenliste.GetKlasse(pK.Name, true);
            }
          }


          if (uzv)
          {
            // Copies the assignments, then the coupling list, then the subject groups. The groups
            // are copied against the new assignment list so they refer to the new year's
            // assignments.
            sjneu.UZVliste = sjneu.Vorgaenger.UZVliste.DeepCopy(sjneu.UZVliste);
            sjneu.Kopplungsuzvliste = sjneu.Vorgaenger.Kopplungsuzvliste.DeepCopy();
            sjneu.Fachgruppenliste = sjneu.Vorgaenger.Fachgruppenliste.DeepCopy(sjneu.UZVliste);
          }
          else
          {
            // Without copied assignments, they are rebuilt from the new classes with their
            // subjects, then with their lesson lists, then synced with the teachers.
            sjneu.UZVliste.aktualisiereUZV(sjneu.Klassenliste, sjneu.Faecherliste);
            sjneu.UZVliste.aktualisiereUZV(sjneu.Klassenliste, sjneu.Stundenlistenliste);
            sjneu.UZVliste.aktualisiereUZV(sjneu.Lehrerliste);
          }
          // Teacher hour totals are always recomputed last, from whichever assignment list the new
          // year now has.
          sjneu.Lehrerliste.aktualisiereStundenzahl(sjneu.UZVliste);
          this.alstSchuljahre.Add(sjneu);
          // The new year is added in any case; it only becomes the current year when the dialog
          // asked for it.
          if (setzeaktuelles)
          {
            this.alstSchuljahre.SetAktuellesSchuljahr(sjneu);
            this.SchuljahrAkt = sjneu;
          }
          this.bChanged = true;
          SaveProjectState("Neue Unterrichtsperiode anlegen");
          this.updateSchoolyearCombobox();
          this.updateUI(eRenewTyp.Both);

        }
      }
      catch (Exception ex)
      {
        // Reopens the predecessor so a failed copy does not leave it closed.
        if (sjneu.Vorgaenger != null)
          sjneu.Vorgaenger.IstAbgeschlossen = false;
        string lMsg = "Fehler beim Kopieren einer Unterrichtsperiode." +
          "\nBeim Kopieren der Unterrichtsperiode Ist ein Fehler aufgetreten. Die neue Unterrichtsperiode konnte daher nicht angelegt werden.";

        Messages.ShowAndLogMsg(UZV_Environment.GetErrorMsgCaption(3), lMsg,
          UZV_Environment.ErrorMsgLogHint, ex, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Open dialog for renaming school year.
    /// </summary>
    private void OpenSchoolyearRenameDialog()
    {

      Form_SchuljahrUmbenennen frm_SchuljahrumbenennenDialog = new Form_SchuljahrUmbenennen();
      // The dialog receives the current name and description and the year list; the list lets it
      // check the new name against the other years.
      frm_SchuljahrumbenennenDialog.DXC_SchuljahrName = this.SchuljahrAkt.Name;
      frm_SchuljahrumbenennenDialog.DXC_SchuljahrBeschreibung = this.SchuljahrAkt.Beschreibung;
      frm_SchuljahrumbenennenDialog.DXC_Schuljahre = this.alstSchuljahre;
      frm_SchuljahrumbenennenDialog.ShowDialog();
      // Only OK with an actual change writes back; the combo box is refreshed because it shows
      // year names.
      if (frm_SchuljahrumbenennenDialog.DialogResult == DialogResult.OK && frm_SchuljahrumbenennenDialog.ValueChanged)
      {
        this.SchuljahrAkt.Name = frm_SchuljahrumbenennenDialog.DXC_SchuljahrName;
        this.SchuljahrAkt.Beschreibung = frm_SchuljahrumbenennenDialog.DXC_SchuljahrBeschreibung;                
        bChanged = true;        
        SaveProjectState("Schuljahr umbenennen");
        updateSchoolyearCombobox();
        updateUI(eRenewTyp.Both);
      }
    }



    private void OpenLessonsDialog()
    {
      Form_Faecher2 frmFaecher = new Form_Faecher2();
      FaecherListe faecherKopie = new FaecherListe();

      //Fächerliste kopieren für Bearbeitung
      faecherKopie = this.SchuljahrAkt.Faecherliste.DeepCopy(faecherKopie, true);



      frmFaecher.DXC_Bundesland = this.pSchuldaten.Bundesland;
      frmFaecher.DXC_Faecherliste = faecherKopie;

      frmFaecher.ShowDialog();
      // This checks only the dialog's change flag, not its DialogResult.
      if (frmFaecher.ValueChanged)
      {
        this.Cursor = Cursors.WaitCursor;
        //Fächerliste löschen
        SchuljahrAkt.Faecherliste.Clear();

        foreach (Fach pF in frmFaecher.DXC_Faecherliste)
        {
          this.SchuljahrAkt.Faecherliste.Add(pF, false);
        }
        // Order matters: teachers' subject lists and lesson-list hours first, then assignments
        // from classes and subjects, and teacher hours last, because they are summed from the
        // assignments.
        SchuljahrAkt.Lehrerliste.aktualisiereFaecherliste(SchuljahrAkt.Faecherliste);
        SchuljahrAkt.Stundenlistenliste.aktualisiereFachstunden(SchuljahrAkt.Faecherliste);
        SchuljahrAkt.UZVliste.aktualisiereUZV(SchuljahrAkt.Klassenliste, SchuljahrAkt.Faecherliste);

        SchuljahrAkt.Lehrerliste.aktualisiereStundenzahl(SchuljahrAkt.UZVliste);
        bChanged = true;
        SaveProjectState("Änderungen Fächerdialog");
        // Subjects form the table rows, so only rows are rebuilt.
        updateUI(eRenewTyp.Rows);
        this.Cursor = Cursors.Default;
      }
    }

    private void OpenTeachersDialog()
    {
      Form_Lehrer2 frmLehrer = new Form_Lehrer2();
      // The copy target is created with the current year, then filled from the live teacher list
      // for editing.
      LehrerListe lehrerKopie = new LehrerListe(this.SchuljahrAkt);

      //Lehrerdaten kopien für Bearbeitung
      lehrerKopie = this.SchuljahrAkt.Lehrerliste.DeepCopy(lehrerKopie, true);


      frmLehrer.DXC_Bundesland = this.pSchuldaten.Bundesland;
      // The subject list is passed live, not copied, since this dialog only reads it.
      frmLehrer.DXC_Faecherliste = SchuljahrAkt.Faecherliste;
      frmLehrer.DXC_Lehrerliste = lehrerKopie;

      frmLehrer.ShowDialog();
      // On a change, the live teacher list is replaced by the dialog's list object.
      if (frmLehrer.ValueChanged)
      {
        this.Cursor = Cursors.WaitCursor;
        //Lehrerliste löschen
        SchuljahrAkt.Lehrerliste.Clear();

        //neue Lehrerliste übernehmen
        this.SchuljahrAkt.Lehrerliste = frmLehrer.DXC_Lehrerliste;

        //Lehrerliste in Klassenliste und UZ-Liste aktualisieren
        SchuljahrAkt.Klassenliste.aktualisiereLehrer(SchuljahrAkt.Lehrerliste);
        // Classes and assignments must point at the new teacher objects before hours are summed;
        // teacher hours are then recomputed from the updated assignments.
        SchuljahrAkt.UZVliste.aktualisiereUZV(SchuljahrAkt.Lehrerliste);

        SchuljahrAkt.Lehrerliste.aktualisiereStundenzahl(SchuljahrAkt.UZVliste);
        bChanged = true;
        SaveProjectState("Änderungen Lehrerdialog");
        //Aktualisierung der Form mit neuen Daten
        updateUI(eRenewTyp.None);
        this.Cursor = Cursors.Default;
      }
    }

    private void OpenTimetableDialog()
    {
      Form_Stundentafeln3 frmStundentafeln = new Form_Stundentafeln3();
      StundentafelListe stundentafelKopie = new StundentafelListe();

      //Stundentafelliste kopien für Bearbeitung
      stundentafelKopie = this.SchuljahrAkt.Stundentafelliste.DeepCopy(stundentafelKopie, true);

      frmStundentafeln.DXC_Bundesland = pSchuldaten.Bundesland;
      frmStundentafeln.DXC_Faecherliste = SchuljahrAkt.Faecherliste;
      // Lesson lists are passed live; only the timetable list is edited on a copy.
      frmStundentafeln.DXC_Stundenlistenliste = SchuljahrAkt.Stundenlistenliste;
      frmStundentafeln.DXC_Stundentafelliste = stundentafelKopie;

      frmStundentafeln.ShowDialog();
      if (frmStundentafeln.ValueChanged)
      {
        this.Cursor = Cursors.WaitCursor;
        //Stundentafelliste löschen
        SchuljahrAkt.Stundentafelliste.Clear();

        //neue Stundentafelliste übernehmen
        SchuljahrAkt.Stundentafelliste = frmStundentafeln.DXC_Stundentafelliste;

        // Classes are rebound to the new timetables first, since the assignments are then rebuilt
        // from the classes and the lesson lists.
        SchuljahrAkt.Klassenliste.aktualisiereStundentafeln(SchuljahrAkt.Stundentafelliste);
        SchuljahrAkt.UZVliste.aktualisiereUZV(SchuljahrAkt.Klassenliste, SchuljahrAkt.Stundenlistenliste);
        SchuljahrAkt.Lehrerliste.aktualisiereStundenzahl(SchuljahrAkt.UZVliste);
        bChanged = true;
        SaveProjectState("Änderungen Stundentafeldialog");
        // Timetables change subject hours per class, so rows are refreshed.
        updateUI(eRenewTyp.Rows);
        this.Cursor = Cursors.Default;
      }
    }
    private void OpenClassDialog()
    {
      Form_KLassen2 frmKlassen = new Form_KLassen2();
      KlassenListe klassenKopie = new KlassenListe();

      // The classes are edited as a deep copy; the previous year is passed so the dialog can work
      // with the predecessor's classes.
      klassenKopie = this.SchuljahrAkt.Klassenliste.DeepCopy(klassenKopie, true);

      frmKlassen.DXC_Stundentafelliste = this.SchuljahrAkt.Stundentafelliste;
      frmKlassen.DXC_Lehrerliste = this.SchuljahrAkt.Lehrerliste;
      frmKlassen.DXC_Vorjahr = this.SchuljahrAkt.Vorgaenger;
      frmKlassen.DXC_Klassenliste = klassenKopie;
      frmKlassen.DXC_Bundesland = this.pSchuldaten.Bundesland;


      frmKlassen.ShowDialog();
      if (frmKlassen.ValueChanged)
      {
        this.Cursor = Cursors.WaitCursor;
        //Klassenliste löschen
        SchuljahrAkt.Klassenliste.Clear();
        //neue Klassenliste übernehmen
        this.SchuljahrAkt.Klassenliste = frmKlassen.DXC_Klassenliste;

        // The assignments are rebuilt twice: once from classes and subjects, then from classes and
        // lesson lists; teacher hours follow last.
        SchuljahrAkt.UZVliste.aktualisiereUZV(SchuljahrAkt.Klassenliste, SchuljahrAkt.Faecherliste);
        SchuljahrAkt.UZVliste.aktualisiereUZV(SchuljahrAkt.Klassenliste, SchuljahrAkt.Stundenlistenliste);
        SchuljahrAkt.Lehrerliste.aktualisiereStundenzahl(SchuljahrAkt.UZVliste);
        bChanged = true;
        SaveProjectState("Änderungen Klassendialog");
        // Classes form the table columns, so only columns are rebuilt.
        updateUI(eRenewTyp.Columns);
        this.Cursor = Cursors.Default;
      }
    }
    private void OpenRenameDialog()
    {
      object lRenamedItem;

      Form_Umbenennen frmUmbenennen = new Form_Umbenennen();
      frmUmbenennen.DXC_Schuljahr = this.SchuljahrAkt;
      frmUmbenennen.ShowDialog();
      if (frmUmbenennen.DialogResult == DialogResult.OK)
      {
        this.Cursor = Cursors.WaitCursor;
        // The item to rename can be of any type; the current year applies the new name to it.
        lRenamedItem = frmUmbenennen.DXC_ItemZuAendern;
        SchuljahrAkt.ItemUmbenennen(lRenamedItem, frmUmbenennen.DXC_NeueBezeichnung);
        bChanged=true;
        // The undo label uses the item's runtime type name; for example, an item of class Fach
        // gives "Fach Umbenennen".
        SaveProjectState(lRenamedItem.GetType().Name + " Umbenennen");
        updateUI(eRenewTyp.Both);

        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Open dialog for stundentafel report.
    /// </summary>
    private void OpenClassTableDialog()
    {
      Form_StundentafelInfo frmTafel = new Form_StundentafelInfo();
      this.OpenReportDialog(frmTafel, null);
    }

    /// <summary>
    /// Open wizard for teacher report.
    /// </summary>
    private void OpenTeachersInfoDialogCompact()
    {
      
      Form_LehrerInfo frmLehrerInfo = new Form_LehrerInfo();

      // The compact and detailed teacher reports differ only in this flag and in whether a
      // progress info object is passed.
      frmLehrerInfo.DXC_Ausfuehrlich = false;

      this.Cursor = Cursors.WaitCursor;
      // The report is built before the window opens, under a wait cursor, for the current year's
      // teachers.
      frmLehrerInfo.ErstelleAusgabe(          
          this.alstSchuljahre,
          this.SchuljahrAkt, 
          this.SchuljahrAkt.Lehrerliste,
          this.pSchuldaten,
          null);
      this.Cursor = Cursors.Default;
      frmLehrerInfo.ShowDialog();
    }

    /// <summary>
    /// Open wizard for detailed teacher report.
    /// </summary>
    private void OpenTeachersInfoDialogDetailed()
    {

      Form_LehrerInfo frmLehrerInfo = new Form_LehrerInfo();
      DSProgressInfo lUIntervall = new DSProgressInfo();
      frmLehrerInfo.DXC_Ausfuehrlich = true;

      this.Cursor = Cursors.WaitCursor;
      // The detailed report is given a progress info object; the compact one passes null.
      frmLehrerInfo.ErstelleAusgabe(
          this.alstSchuljahre,
          this.SchuljahrAkt, 
          SchuljahrAkt.Lehrerliste,
          pSchuldaten,
          lUIntervall);
      this.Cursor = Cursors.Default;
      frmLehrerInfo.ShowDialog();
    }

    /// <summary>
    /// Open dialog for number of lessons report.
    /// </summary>
    private void OpenHoursInfoDialog()
    {
      Form_StundenInfo frmStundenInfo = new Form_StundenInfo();
      this.OpenReportDialog(frmStundenInfo, null);
    }

    /// <summary>
    /// Open dialog for lessons report.
    /// </summary>
    private void OpenLessonsInfoDialog()
    {
      Form_FaecherInfo frmFaecherInfo = new Form_FaecherInfo();

      this.Cursor = Cursors.WaitCursor;
      // The subject report is built over the current year's subject list before the window is
      // shown.
      frmFaecherInfo.ErstelleAusgabe(
          this.alstSchuljahre,
          this.SchuljahrAkt, 
          SchuljahrAkt.Faecherliste,
          this.pSchuldaten,
          null);
      this.Cursor = Cursors.Default;
      frmFaecherInfo.ShowDialog();
    }

    /// <summary>
    /// Open dialog for time adjustment report.
    /// </summary>
    private void OpenTimeAdjustInfoDialog()
    {
      Form_StundenKorrekturInfo frmStundenTafel = new Form_StundenKorrekturInfo();
      this.OpenReportDialog(frmStundenTafel, null);
    }

    /// <summary>
    /// Open dialog for class list report.
    /// </summary>
    private void OpenClassListDialog()
    {
      Form_KlassenListe frmKlasseninfo = new Form_KlassenListe();
      this.OpenReportDialog(frmKlasseninfo, null);
    }

    /// <summary>
    /// Open dialog for class history report.
    /// </summary>
    private void OpenClassHistoryDialog()
    {
      Klasse lKlasse;
      Form_Klassenhistorie2 frmKlassenhistorie = new Form_Klassenhistorie2();
      // The class comes from the selected table cell; without a matching class, no report is
      // built.
      lKlasse = SchuljahrAkt.Klassenliste.GetKlasse(this.cntrl_UZVTable1.SelectedCellClass, true);
      if (lKlasse == null)
        return;


      this.Cursor = Cursors.WaitCursor;
      // Builds the history for that class across the school-year list before showing the window.
      frmKlassenhistorie.ErstelleAusgabe(
          this.alstSchuljahre,
          this.SchuljahrAkt, 
          lKlasse,
          this.pSchuldaten,
          null,
          7);
      this.Cursor = Cursors.Default;
      frmKlassenhistorie.ShowDialog();
    }

    /// <summary>
    /// Shared path for reports that need only the year list, the current year and the school data:
    /// build the output under a wait cursor, then show the dialog modally.
    /// </summary>
    private void OpenReportDialog(Form_BerichtsBasis dlg, DSProgressInfo progbar)
    {
      this.Cursor = Cursors.WaitCursor;
      dlg.ErstelleAusgabe(
          this.alstSchuljahre,
          this.SchuljahrAkt,
          this.pSchuldaten,
          progbar);
      this.Cursor = Cursors.Default;
      dlg.ShowDialog();
    }

    private void OpenBindDialog()
    {
      int lZaehlerAnzahlAehnlicheUZVs;
      String lLesson, lClass;
      UZV lSelectedUZV;
      SortedList lUZVKopplungskandidaten = new SortedList();
      KlassenListe lClasslist = this.SchuljahrAkt.Klassenliste;
      Form_Kopplung frmKopplung = new Form_Kopplung();

      lLesson = this.cntrl_UZVTable1.SelectedCellLesson;
      lClass = this.cntrl_UZVTable1.SelectedCellClass;
      // The dialog works on a deep copy of the selected assignment; the live assignment is changed
      // only after OK.
      lSelectedUZV = (UZV)this.SchuljahrAkt.UZVliste.GetUZV(lClass + lLesson).DeepCopy();

      //Alle wirklich passenden UZV-Objekte in SortList übernehmen. Nur hier gibt es einen
      //Check auf die Stundenzahl, alle anderen auf das Fach und den Leerstring.
      lZaehlerAnzahlAehnlicheUZVs = 0;
      // A candidate must have the same subject, the same hours minus its correction as the
      // selected assignment, belong to another class and not be coupled yet. The selected
      // assignment is never a candidate because of the class check.
      foreach (UZV pUZV in this.SchuljahrAkt.UZVliste.Values)
      {
        if (pUZV.Fach == lSelectedUZV.Fach &&
            this.SchuljahrAkt.GetUZVStundenzahl(pUZV) - pUZV.StundenKorrektur ==
                this.SchuljahrAkt.GetUZVStundenzahl(lSelectedUZV) - lSelectedUZV.StundenKorrektur &&
            pUZV.Klasse != lSelectedUZV.Klasse &&
            pUZV.Kopplung == "")
        {
          // Candidates are keyed by their class's position in the class list, so the dialog lists
          // them in class order.
          lUZVKopplungskandidaten.Add(
              lClasslist.IndexOf(this.SchuljahrAkt.Klassenliste.GetKlasse(pUZV.Klasse, false)),
              pUZV);
          lZaehlerAnzahlAehnlicheUZVs++;
        }
      }

      // Without any matching class, coupling is impossible and the dialog is not opened.
      if (lZaehlerAnzahlAehnlicheUZVs == 0)
      {
        MessageBox.Show("Es existierenden keine passenden Klassen, mit denen eine Kopplung möglich wäre.", "Keine passenden KLassen gefunden",
            MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
    

      frmKopplung.DXC_UZV = lSelectedUZV;
      frmKopplung.DXC_UZVListe = lUZVKopplungskandidaten;

      frmKopplung.ShowDialog();

      if (frmKopplung.DialogResult == DialogResult.OK)
      {
        lSelectedUZV = frmKopplung.DXC_UZV;
        UZV pMasterUZV;
        // The live assignment is fetched again by key, since the dialog worked on a copy.
        pMasterUZV = this.SchuljahrAkt.UZVliste.GetUZV(lClass + lLesson);
        pMasterUZV.SetAnzahlLehrer(lSelectedUZV.AnzahlLehrer);
        pMasterUZV.Kopplung = lSelectedUZV.Kopplung;
        UZV pSlaveUZV;
        // The coupling field holds the partner's class name, so the partner assignment is found by
        // that name plus the subject abbreviation; for example, partner class "5b" with subject
        // "M" gives the key "5bM".
        pSlaveUZV = this.SchuljahrAkt.UZVliste.GetUZV(pMasterUZV.Kopplung + pMasterUZV.Fach);
        // The selected assignment takes the partner's hour correction, so both count the same
        // hours.
        pMasterUZV.StundenKorrektur = pSlaveUZV.StundenKorrektur;
        // The partner's key is recorded in the coupled-assignment list, then teacher hours are
        // recomputed.
        this.SchuljahrAkt.Kopplungsuzvliste.Add(pMasterUZV.Kopplung + pMasterUZV.Fach);
        SchuljahrAkt.Lehrerliste.aktualisiereStundenzahl(SchuljahrAkt.UZVliste);
        bChanged = true;
        SaveProjectState("Änderungen Kopplungsdialog");
        updateUI(eRenewTyp.None);
      }
    }

    private void ReleaseBind()
    {
      string lLesson = this.cntrl_UZVTable1.SelectedCellLesson;
      string lClass = this.cntrl_UZVTable1.SelectedCellClass;
      UZV lUZV = this.SchuljahrAkt.UZVliste.GetUZV(lClass + lLesson);

      // Every teacher slot of the assignment is reset to the placeholder "?".
      for (int i = 0; i < lUZV.AnzahlLehrer; i++)
        lUZV.SetLehrer(i, "?");

      // The partner key is built from the coupling field, so it must be removed before that field
      // is cleared.
      this.SchuljahrAkt.Kopplungsuzvliste.Remove(lUZV.Kopplung + lUZV.Fach);

      lUZV.Kopplung = "";

      bChanged = true;
      this.SaveProjectState("Kopplung aufheben");
      this.updateUI(eRenewTyp.None);
    }


    private void OpenGroupDialog()
    {
      int lZaehler, lAnzahlFaecherNochInFrage;
      String lLesson, lClass;
      UZV lSelectedUZV;
      FachGruppierung lMaybeExistingGroup = null;
      FaecherListe lFaecherliste = this.SchuljahrAkt.Faecherliste;
      SortedList<Int32, UZV> lKopplungskandidatenUZVs = new SortedList<Int32, UZV>();

      lLesson = this.cntrl_UZVTable1.SelectedCellLesson;
      lClass = this.cntrl_UZVTable1.SelectedCellClass;
      // Assignment key is class name plus subject abbreviation.
      lSelectedUZV = this.SchuljahrAkt.UZVliste.GetUZV(lClass + lLesson);//Zu dieser Klasse und diesem Fach

      // A group number above zero means the assignment already belongs to a group, which is then
      // looked up by that number.
      if (lSelectedUZV.Gruppierung > 0)
      {//dann schon exisitierende Gruppe
        lMaybeExistingGroup = this.SchuljahrAkt.Fachgruppenliste[lSelectedUZV.Gruppierung];
      }

      //Alle wirklich passenden UZV-Objekte in SortList übernehmen. Nur hier gibt es einen
      //Check auf die Stundenzahl, alle anderen auf die Klasse!
      lZaehler = 0;
      // Candidates are assignments of the same class with the same hours minus correction that are
      // either ungrouped or already in the selected assignment's group. The selected assignment
      // itself always meets these conditions.
      foreach (UZV pUZV in this.SchuljahrAkt.UZVliste.Values)
      {
        if (pUZV.Klasse == lSelectedUZV.Klasse &&
            this.SchuljahrAkt.GetUZVStundenzahl(pUZV) - pUZV.StundenKorrektur ==
                this.SchuljahrAkt.GetUZVStundenzahl(lSelectedUZV) - lSelectedUZV.StundenKorrektur)
        {//aber nur, wenn noch nicht gruppiert, oder man ggf. eine bestehende Gruppierung erweitert
          if ((pUZV.Gruppierung == 0) ||
              (pUZV.Gruppierung == lSelectedUZV.Gruppierung))
          {
            Fach lFachZuUZV;
            lFachZuUZV = lFaecherliste.GetFach(pUZV.Fach, true);
            // Keyed by the subject's position in the subject list, so the candidates appear in
            // subject order.
            lKopplungskandidatenUZVs.Add(
                lFaecherliste.IndexOf(lFachZuUZV), pUZV);
            lZaehler++;
          }
        }
      }

      // Because the selected assignment is always a candidate, at least two are needed for any
      // group to be possible.
      if (lZaehler < 2)
      {
        MessageBox.Show("Es existierenden keine passenden Fächer, mit denen eine Gruppierung möglich wäre.", "Keine passenden Fächer gefunden",
            MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      ListViewItem[] lItems = new ListViewItem[lZaehler];
      // Item i is built from candidate i, so the checked states can later be matched back by the
      // same index.
      for (int i = 0; i < lZaehler; i++)
      {
        Fach lFach;
        lFach = this.SchuljahrAkt.Faecherliste.GetFach(
          lKopplungskandidatenUZVs.Values[i].Fach, true);
        ListViewItem lItem = new ListViewItem(new String[] { 
            lFach.Kuerzel,
            lFach.Name });
        // An item is pre-checked if its subject is already in the selected group or is the subject
        // of the clicked cell.
        if ((lSelectedUZV.Gruppierung > 0 &&
            lKopplungskandidatenUZVs.Values[i].Gruppierung == lSelectedUZV.Gruppierung) || //Fach ist Teil der Gruppierung
            lFach.Kuerzel == lLesson)
          //oder ist das Fach der Zelle, über die man aufschlug
          lItem.Checked = true;

        lItems[i] = lItem;

      }

      Form_Gruppierung frmGruppe = new Form_Gruppierung();

      frmGruppe.DXC_ItemList = lItems;

      // A new group is named after the clicked subject; an existing group keeps its name as the
      // default.
      if (lMaybeExistingGroup == null)
      {//neue Gruppierung
        frmGruppe.DXC_GroupName = lLesson;

      }
      else
      {
        frmGruppe.DXC_GroupName = lMaybeExistingGroup.Name;
      }
      frmGruppe.ShowDialog(this);


      if (frmGruppe.DialogResult == DialogResult.OK)
      {

        // A new group is created under the chosen name; an existing one has all members removed
        // first, so unchecked subjects leave the group.
        if (lMaybeExistingGroup == null)
          lMaybeExistingGroup = this.SchuljahrAkt.Fachgruppenliste.Add(frmGruppe.DXC_GroupName);
        else
          //setze Gruppierung aller zurück
          lMaybeExistingGroup.Clear();
        lMaybeExistingGroup.Name = frmGruppe.DXC_GroupName;
        //b) alle ausgewählten mit Gruppierungsnummer belegen
        for (lAnzahlFaecherNochInFrage = 0;
        lAnzahlFaecherNochInFrage < lZaehler; lAnzahlFaecherNochInFrage++)
        {
          // Only checked items join the group, matched to the candidates by index.
          if (lItems[lAnzahlFaecherNochInFrage].Checked)
            lMaybeExistingGroup.Add(
                lKopplungskandidatenUZVs.Values[lAnzahlFaecherNochInFrage]);
        }
        bChanged = true;
        SaveProjectState("Fächer gruppieren");
        updateUI(eRenewTyp.None);

      }
    }

    private void ReleaseGroup()
    {
      String lLesson, lClass;
      UZV lSelectedUZV;
      lLesson = this.cntrl_UZVTable1.SelectedCellLesson;
      lClass = this.cntrl_UZVTable1.SelectedCellClass;
      lSelectedUZV = this.SchuljahrAkt.UZVliste.GetUZV(lClass + lLesson);

      //Alle Einträge bei der Gruppierung dieser UZV löschen.
      if (lSelectedUZV.Gruppierung > 0)
        this.SchuljahrAkt.Fachgruppenliste.Remove(lSelectedUZV.Gruppierung);

      bChanged = true;
      this.SaveProjectState("Gruppierung aufheben");
      this.updateUI(eRenewTyp.None);
    }


    private void VorjahreslehrkraftEintragen()
    {
      // Does nothing when no class cell is selected.
      if (this.cntrl_UZVTable1.SelectedCellClass == "")
        return;

      string lLehrername;
      Klasse lSelectedKlasse, lParentKlasse;
      Fach lSelectedFach;
      UZV lParentUZV;

      lSelectedKlasse = this.SchuljahrAkt.Klassenliste.GetKlasse(this.cntrl_UZVTable1.SelectedCellClass, true);
      // The predecessor class is the one linked when the period was copied.
      lParentKlasse = lSelectedKlasse.Vorgaenger;
      lSelectedFach = this.SchuljahrAkt.Faecherliste.GetFach(
        this.cntrl_UZVTable1.SelectedCellLesson, true);

      // Requires a previous year with assignments and a predecessor class; otherwise nothing is
      // changed or recorded.
      if (this.SchuljahrAkt.Vorgaenger != null &&
          this.SchuljahrAkt.Vorgaenger.UZVliste != null &&
          lParentKlasse != null)
      {
        lParentUZV = this.SchuljahrAkt.Vorgaenger.UZVliste.GetUZV(lParentKlasse.Name + lSelectedFach.Kuerzel);
        if (lParentUZV != null)
        {
          // Takes the first teacher of the previous year's assignment for this subject; it falls
          // back to "?" if that teacher is not in this year's teacher list or there is no such
          // assignment.
          lLehrername = lParentUZV.GetLehrer(0);
          if (this.SchuljahrAkt.Lehrerliste.GetLehrer(lLehrername, true) == null)
          {
            lLehrername = "?";
          }
        }
        else
        {
          lLehrername = "?";
        }
        // Only the first teacher slot is set; teacher hours are then recomputed from the
        // assignments.
        this.SchuljahrAkt.UZVliste.GetUZV(lSelectedKlasse.Name + lSelectedFach.Kuerzel).SetLehrer(0, lLehrername);
        SchuljahrAkt.Lehrerliste.aktualisiereStundenzahl(SchuljahrAkt.UZVliste);
        bChanged = true;
        SaveProjectState("Eintrag Vorjahreslehrkraft");
        updateUI(eRenewTyp.None);
      }
    }

    private void StundenKorrekturAufheben()
    {
      string lClass = this.cntrl_UZVTable1.SelectedCellClass;
      string lLesson = this.cntrl_UZVTable1.SelectedCellLesson;
      UZV lUZV = this.SchuljahrAkt.UZVliste.GetUZV(lClass + lLesson);

      if (lUZV != null)
      {
        // A correction that is already zero is left alone, so no undo snapshot is recorded when
        // nothing changes.
        if (lUZV.StundenKorrektur != 0)
        {
          // The correction is reset through the current year rather than on the assignment
          // directly; teacher hours are recomputed afterwards.
          this.SchuljahrAkt.SetUZVStundenKorrektur(lUZV, 0);
          SchuljahrAkt.Lehrerliste.aktualisiereStundenzahl(SchuljahrAkt.UZVliste);
          bChanged = true;
          SaveProjectState("Stundenkorrektur löschen");
          updateUI(eRenewTyp.None);
        }
      }
    }

  } // Klasse
} // namespace
