using System;
using System.Collections;

namespace DorleTix
{
	/// <summary>
	/// Enthählt UZVs als Objekt der Klasse DorleTix.UZV versehen.
	/// Verwendet werden sollten die Methoden dieser Klasse, die nicht
	/// der Klasse System.Collections.Hashtable selber angehören.
	/// </summary>
	/// <remarks>
	/// Klasse: DorleTix.UZVListe.
	/// </remarks>
 public class UZVListe : System.Collections.Hashtable
	{
		public UZVListe()
		{
		}

		/// <summary>
		/// Erhält einen im UZVListe gespeicherten UZV.
		/// </summary>
		/// <param name="id">ID des gewünschten UZV aus DorleTix.UZV.Id.</param>
		/// <returns>Gibt einen UZV aus DorleTix.UZV zurück.</returns>
		public UZV GetUZV(string id)
		{
			// Returns null rather than throwing for an unknown id; callers test for null.
			if (this.ContainsKey(id))
			{
				return (UZV)(this[id]);
			}
			return null;
		}

		/// <summary>
		/// Prüft Anzahl der UZV als Objekte der Klasse DorleTix.UZV und setzt
		/// die UZVs anhängig der Vorgaben.
		/// </summary>
		/// <param name="klassen">Übergabe der in der Schule verwendeten Klassen.</param>
		/// <param name="faecher">Übergabe der in der Schule verwendeten Fächer.</param>
		public void aktualisiereUZV(KlassenListe klassen, FaecherListe faecher)
		{
			// With no classes or no subjects no class and subject pair can exist, so every UZV
			// goes.
			if (klassen.Count == 0 || faecher.Count == 0)
			{
				// Wenn Klassen oder Fächer gelöscht wurden, müssen natürlich auch
				// alle UZVs gelöscht werden.
				this.Clear();
			}
			else
			{
				// UZV aktualisieren
				int klasse, fach;
				int fachanzahl = faecher.Count;
				string klasse_s;
				/* da immer wieder auf die Fachkuerzel zugegriffen werden muss,
				 * alle Fächerkürzel in einem String[]-Array ablegen */
				string[] fach_s = new string[fachanzahl];
				for (fach = 0; fach < fachanzahl; fach++)
				{
					fach_s[fach] = faecher.GetFach(fach).Kuerzel;
				}

				string[] sList;
				UZV akUZV;
				for (klasse = 0; klasse < klassen.Count; klasse++)
				{
					klasse_s = klassen.GetKlasse(klasse).Name;
					// alle vorhandenen Fächer für aktuelle Klasse abarbeiten
					for (fach = 0; fach < fachanzahl; fach++)
					{
						// A UZV key is class name plus subject abbreviation, the same as UZV.Id.
						akUZV = this.GetUZV((klasse_s + fach_s[fach]));

						if (akUZV == null)
						{
							//neuen UZV erzeugen
							UZV neuesUZV = new UZV(klasse_s, fach_s[fach]);
							for (int lehrer = 0; lehrer < neuesUZV.AnzahlLehrer; lehrer++)
							{
								neuesUZV.SetLehrer(lehrer, "?");
							}
							// Marks the pair as still valid; the sweep below removes every UZV
							// left unmarked.
							neuesUZV.Bestaetigt = true;
							this.Add(neuesUZV.Id, neuesUZV);
						}
						else
							akUZV.Bestaetigt = true;
					}
				}
				// für Klassen, bzw. Fächer nicht mehr vorhanden
				// alle UZVs löschen, bzw. beides.
				sList = new string[this.Count];
				// Keys are copied first because removing from a Hashtable while enumerating its
				// keys throws.
				this.Keys.CopyTo(sList, 0);
				foreach (string item in sList)
				{
					akUZV = GetUZV(item);
					if (akUZV.Bestaetigt == false)
					{
						// Bedingung, da Kombi 'Klasse->Fach' nicht mehr vorhanden
						this.Remove(item);
					}
					else
					{
						// Resets the mark so the next run starts with every UZV unconfirmed.
						akUZV.Bestaetigt = false;
					}
				}
			}
		}

		/// <summary>
		/// Gleicht die AnzahlLehrer der UZVs mit der zur Klasse gehörenden Stundenliste ab
		/// und löscht UZVs, deren Klasse nicht mehr vorhanden ist.
		/// </summary>
		/// <param name="klassen">Übergabe der in der Schule verwendeten Klassen.</param>
		/// <param name="slisten">Übergabe der in der Schule verwendeten Stundenlisten.</param>
		public void aktualisiereUZV(KlassenListe klassen, StundenlistenListe slisten)
		{
			if (klassen.Count == 0 || slisten.Count == 0)
			{
				// Wenn Klassen oder Stundenlisten gelöscht wurden, müssen natürlich auch
				// alle UZVs gelöscht werden.
				this.Clear();
			}
			else
			{
				int anzahlLehrer;
				Klasse klasse;
				Stundenliste sl;
				FachStunden fach;

				UZVListe tempUZVs = new UZVListe();
				foreach (UZV uzv in this.Values)
				{
					// Class lookup ignores case; a UZV whose class is gone is collected for
					// removal.
					klasse = klassen.GetKlasse(uzv.Klasse, false);

					if (klasse != null)
					{
						sl = slisten.GetListe(klasse.Stundenliste);
						if (sl != null)
						{
							fach = sl.Fachstunden.GetFachStunden(uzv.Fach);
							// A subject missing from the hour list gives 0, which SetAnzahlLehrer
							// raises to 1.
							if (fach != null)
								anzahlLehrer = fach.AnzahlLehrer;
							else
								anzahlLehrer = 0;

							// UZV verändern
							if (anzahlLehrer != uzv.AnzahlLehrer)
								uzv.SetAnzahlLehrer(anzahlLehrer);
						}
					}
					else
					{
						// Collected instead of removed at once, since the Hashtable is being
						// enumerated.
						tempUZVs.Add(uzv.Id, uzv);
					}
				}

				foreach (UZV uzv in tempUZVs.Values)
				{
					this.Remove(uzv.Id);
				}
				tempUZVs.Clear();
				tempUZVs = null;
			}
		}

		/// <summary>
		/// Prüft Lehrerliste und setzt unzulässige Lehrereinträge auf "?"
		/// (wenn diese in der UZVListe auftauchen).
		/// </summary>
		/// <param name="lehrer">Liste aller Lehrer an der Schule als DorleTix.LehrerListe übegeben.</param>
		/// <remarks>
		/// Verwendet die Methode DorleTix.LehrerListe.GetLehrer.
		/// </remarks>
		public void aktualisiereUZV(LehrerListe lehrer)
		{
			string lehrer_s;
			foreach (UZV akUZV in this.Values)
			{
				for (int l=0; l<akUZV.AnzahlLehrer; l++)
				{
					lehrer_s = akUZV.GetLehrer(l);

					// Unknown teacher abbreviations become "?", including the markers "?" and
					// "---" unless the teacher list holds them.
					if (lehrer.GetLehrer(lehrer_s, true) == null)
					{
						akUZV.SetLehrer(l, "?");
					}
				}
			}
		}

		/// <summary>
		/// Kopiert alle UZVs dieser Liste als Kopien in die übergebene Liste
		/// und gibt diese zurück.
		/// </summary>
		/// <param name="listeneu">Leere UZVListe, die die Kopien aufnehmen soll.</param>
		/// <returns>Die übergebene Liste mit den Kopien.</returns>
		public UZVListe DeepCopy(UZVListe listeneu)
		{
			UZV temp;
			// Each UZV is copied, so edits to the new list leave this one unchanged; the target
			// must not already hold these ids or Add throws.
			foreach (UZV uzv in this.Values)
			{
				temp = uzv.DeepCopy();
				listeneu.Add(temp.Id, temp);
			}
			return listeneu;
		}
	}
}
