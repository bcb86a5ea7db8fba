/*
 * Holds the program-wide settings in static fields: folder paths, recent files, per-message "show
 * again" choices, display and print colours, the autosave interval and the undo limit. The static
 * constructor fills in built-in defaults. ReadFromRegistry then overlays machine values from HKLM
 * and user values from HKCU. ReadConfigFile(List) layers the shared XML config and then the
 * per-user XML config over the colours and numbers. WriteToRegistry and WriteConfigFile store the
 * user-side state again. ReadFromRegistry can move PresetPath, and ReadConfigFile looks for the
 * shared config there, so the registry has to be read first for the shared config to come from the
 * registered folder.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.Win32;

using System.Windows.Forms;
using System.Xml;

using SelneLin;


namespace FennoTec
{

    /// <summary>
    /// Erstellt und stellt Pfade bereit, Verwaltet Einstellungen die im Programm gelten
    /// </summary>
    public class UZV_Environment
    {
        /// <summary>
        /// Boxed messageState entries, one per message name. SetNachrichtenAnzeige keeps the names
        /// unique, and ReadFromRegistry replaces the whole list.
        /// </summary>
        private static ArrayList msgStateList;
        /// <summary>
        /// Pairs a message name with whether the user wants it shown. As a struct inside an
        /// ArrayList, each entry is compared by value, which is what lets ArrayList.Remove find a
        /// matching copy.
        /// </summary>
        private struct messageState
        {
            public string Name;
            public Anzeige Anzeige;
        }

        /// <summary>
        /// Colours from the built-in defaults and the shared config file. ReadConfigFile changes
        /// these only while reading the shared file (typ 1).
        /// </summary>
        public static Dictionary<ProgColorTypes, Color> ProgColorsStd;
        /// <summary>
        /// Colours in effect for the user. They start equal to ProgColorsStd and are overwritten by
        /// both config files. Only this dictionary is written back by WriteConfigFile.
        /// </summary>
        public static Dictionary<ProgColorTypes, Color> ProgColorsUsr;

        /// <summary>
        /// Can be overwritten by the Autosave_Intervall element of either config file; the file
        /// read last wins.
        /// </summary>
        public static int AutosaveIntervall = 15;
        /// <summary>
        /// Can be overwritten by the Maximum_Undosteps element of either config file; the file read
        /// last wins.
        /// </summary>
        public static int MaxUndoSteps = 20;
        public static string ErrorMsgLogHint
        {
            // Built fresh on each access. The call to GetLogPath resolves and caches the log
            // folder the first time it runs.
            get
            {
                return "Sie finden diese Fehlermeldung auch in der Logdatei\n" +
                       GetLogPath() + "EasyTime.log\n" +
                       "Bitte senden Sie diese Datei mit der Fehlermeldung an den EasyTime-Support.";
            }
        }

        /// <summary>
        /// Unbekannt is returned only for a message name with no stored entry. Stored entries hold
        /// just Nein or Ja.
        /// </summary>
        public enum Anzeige
        {
            Unbekannt = -1,
            Nein = 0,
            Ja = 1
        }

        /// <summary>
        /// The member names are written verbatim as XML element names in the config file, and read
        /// back by name. Renaming a member stops the old stored colour from being recognised. The
        /// numbers are grouped in blocks with gaps between them.
        /// </summary>
        public enum ProgColorTypes
        {
            Fronter_BG = 1,
            Fronter_Text = 2,
            Header_BG = 3,
            Header_Text = 4,

            StdZelle_1_BG = 11,
            StdZelle_1_Text = 12,
            StdZelle_2_BG = 13,
            StdZelle_2_Text = 14,

            ZelleHervorh_BG = 15,
            ZelleHervorh_Text = 16,

            Fachfremd_BG = 21,
            Fachfremd_Text = 22,

            StundenKorrektur_BG = 23,
            StundenKorrektur_Text = 24,

            Kopplung_BG = 25,
            Kopplung_Text = 26,
            KopplungHervorh_BG = 27,
            KopplungHervorh_Text = 28,

            Gruppierung_BG = 29,
            Gruppierung_Text = 30,
            GruppierungHervorh_BG = 31,
            GruppierungHervorh_Text = 32,

            StundenzahlNull_BG = 33,
            StundenzahlNull_Text = 34,
            StundenzahlNeg_BG = 35,
            StundenzahlNeg_Text = 36,

            LehrerHervorh_BG = 37,
            LehrerHervorh_Text = 38,

            Print_gUVNormal = 41,
            Print_gUVFachfremd = 42,
            Print_gUVKopplung = 43,
            Print_gUVTittel = 44
        }


        #region static Methoden

        /// <summary>
        /// RootPath is the parent folder of the startup folder, lower-cased and ending in a
        /// backslash; the static constructor sets it up.
        /// </summary>
        public static string GetRootPath()
        {
            return RootPath;
        }
        /// <summary>
        /// The folder of the per-user config file. It is set once from the default data folder and
        /// does not follow later changes to DataPath.
        /// </summary>
        public static string GetConfigPath()
        {
            return ConfigPath;
        }
        /// <summary>
        /// Resolves the folder lazily and caches it in LogPath; an empty string means it has not
        /// been resolved yet.
        /// </summary>
        public static string GetLogPath()
        {
            if (LogPath != "")
                return LogPath;
            // The user's documents folder. If that folder does not exist, the first three
            // characters of the root path are used instead, for example "c:\" from
            // "c:\programme\".
            string strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\";
            if (!Directory.Exists(strPath))
                strPath = GetRootPath().Substring(0, 3);
            LogPath = strPath;
            return strPath;
        }
        public static string GetDataPath()
        {
            return DataPath;
        }
        /// <summary>
        /// Stored in memory only; WriteToRegistry persists it as the user's data folder.
        /// </summary>
        public static void SetDataPath(string folder)
        {
            DataPath = folder;
        }
        public static string GetPresetPath()
        {
            return PresetPath;
        }
        public static string GetExamplePath()
        {
            return ExamplePath;
        }
        /// <summary>
        /// StringDictionary keys are case-insensitive anyway. Lower-casing matches the spelling
        /// used when the keys were added. An unknown identifier makes the indexer return null, so
        /// both null and an empty entry fall back to the current DataPath.
        /// </summary>
        public static string GetImpExPath(string identifier)
        {
            identifier = identifier.ToLower();
            string retPath = sImpExPaths[identifier];
            if (String.IsNullOrEmpty(retPath))
                retPath = DataPath;
            return retPath;
        }
        /// <summary>
        /// An unknown identifier is added as a new key. WriteToRegistry, however, saves only the
        /// five keys set up in the static constructor.
        /// </summary>
        public static void SetImpExPath(string identifier, string folder)
        {
            identifier = identifier.ToLower();
            sImpExPaths[identifier] = folder;
        }
        public static string GetHelpPath()
        {
            return HelpPath;
        }
        public static string GetHelpFile()
        {
            return HelpFile;
        }
        public static string[] GetRecentFiles()
        {
            return RecentFiles;
        }
        /// <summary>
        /// Keeps a most-recent-first list of four slots. Adding shifts every entry down one place
        /// and drops slot 3: with [a,b,c,d], adding x gives [x,a,b,c]. Removing closes the gap and
        /// blanks the last slot: removing b from [a,b,c,d] gives [a,c,d,""]. The return value is
        /// always 0.
        /// </summary>
        public static int UpdateRecentFiles(string filename, bool addfile)
        {
            int retVal = 0;

            if (addfile)
            {
                // An early return when the file is already first, so reopening the newest file
                // leaves the list untouched.
                if (filename == RecentFiles[0])
                    return retVal;              // Die zu hinzufügende Datei steht schon am richtigen Platz
                RecentFiles[3] = RecentFiles[2];
                RecentFiles[2] = RecentFiles[1];
                RecentFiles[1] = RecentFiles[0];
                RecentFiles[0] = filename;
            }
            else
            {
                for (int i = 0; i < 4; i++)     // Datei entfernen
                {
                    if (filename == RecentFiles[i])
                    {
                        // Moves every later entry up one slot, overwriting the matched one.
                        for (int j = i; j < 3; j++)
                        {
                            RecentFiles[j] = RecentFiles[j + 1];
                        }
                        RecentFiles[3] = "";
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// A linear search over the stored entries. Names that were never stored report Unbekannt,
        /// so callers can tell "no choice yet" apart from an explicit Nein.
        /// </summary>
        public static Anzeige GetNachrichtenAnzeige(string name)
        {
            Anzeige retAnz = UZV_Environment.Anzeige.Unbekannt;
            foreach (messageState ms in msgStateList)
            {
                if (ms.Name == name)
                {
                    retAnz = ms.Anzeige;
                    break;
                }
            }
            return retAnz;
        }

        /// <summary>
        /// Replace-or-append: any existing entry for the name is removed first, so each name
        /// appears at most once. Changing the list inside the foreach is allowed here only because
        /// the loop breaks right after the Remove.
        /// </summary>
        public static void SetNachrichtenAnzeige(string name, bool visible)
        {
            messageState tmpMs;
            tmpMs.Name = name;
            if (visible)
                tmpMs.Anzeige = Anzeige.Ja;
            else
                tmpMs.Anzeige = Anzeige.Nein;
            
            foreach (messageState ms in msgStateList)
            {
                if (ms.Name == name)
                {
                    msgStateList.Remove(ms);
                    break;
                }
            }
            msgStateList.Add(tmpMs);
        }

        public static void OpenMailApplication()
        {
            System.Diagnostics.Process.Start("mailto:service@helpdesk.example");
        }

        /// <summary>
        /// Builds the video path from the help folder plus the given name plus ".mp4", for example
        /// "intro" gives HelpPath + "intro.mp4". The file is opened with whatever program the shell
        /// associates with it.
        /// </summary>
        public static void StartTutorial(string filename)
        {
            string myFile = GetHelpPath() + filename + ".mp4";
            try
            {
                if (File.Exists(myFile))
                {
                    System.Diagnostics.Process.Start(myFile);
                }
                else
                {
                    // A missing file gets a plain message box. Failures while starting the video
                    // are also written to the log.
                    MessageBox.Show("Das Video konnte leider nicht gefunden werden.", GetErrorMsgCaption(3), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exc)
            {
                Messages.ShowAndLogMsg(GetErrorMsgCaption(3), "Beim Versuch, das Video zu starten, ist ein unerwarteter Fehler aufgetreten.", ErrorMsgLogHint, exc
                , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Level 1 appends " - Hinweis" and level 2 " - Warnung". Every other value, including 0, 3
        /// and negatives, appends " - Fehlermeldung". For example, level 2 with version "0.0" gives
        /// "... 0.0 - Warnung".
        /// </summary>
        public static string GetErrorMsgCaption(int level)
        {
            string retCaption = "EasyTime Unterrichtsverteilung " + ProgrammVersion;
            switch (level)
            {
                case 1:
                    retCaption += " - Hinweis";
                    break;
                case 2:
                    retCaption += " - Warnung";
                    break;
                default:
                    retCaption += " - Fehlermeldung";
                    break;
            }
            return retCaption;
        }
        #endregion static Methoden

        #region static Konfigurations-Methoden
        /// <summary>
        /// Reads the shared config from PresetPath first, then the per-user config from ConfigPath,
        /// so user values override shared ones. Problems are added to errorInformation as messages
        /// and are not thrown. fehler works as two flags: 2 marks a failed shared file and 1 a
        /// failed user file, so 3 means both failed.
        /// </summary>
        public static void ReadConfigFile(List<StartErrorInformation> errorInformation)
        {
            int fehler = 0;
            string configFile;
            string strMsgConfStd = "";
            string strExcConfStd = "";
            string strMsgConfUsr = "";
            string strExcConfUsr = "";

            // Programminterne Konfigurationsdatei auslesen
            configFile = System.IO.Path.Combine(PresetPath, "EasyTime.config");
            try
            {
                if (File.Exists(configFile))
                {
                    // typ 1 writes colours into both dictionaries, so the shared file also sets
                    // the user's starting colours.
                    ReadConfigFile(configFile, 1);
                }
                else
                {
                    strMsgConfStd = "Die Konfigurationsdatei '" + configFile + "' wurde nicht gefunden.";
                    fehler += 2;
                }
            }
            catch (Exception exc)
            {
                strExcConfStd = "Datei: " + configFile + "\nException:\n" + exc.GetType() + "\n" + exc.Message;
                fehler += 2;
            }
            // Nutzerspezifische Konfigurationsdatei auslesen
            configFile = ConfigPath + "EasyTime.config";
            try
            {
                if (File.Exists(configFile))
                {
                    // typ 2 writes only ProgColorsUsr. The numeric settings are overwritten again,
                    // so the user file takes precedence.
                    ReadConfigFile(configFile, 2);
                }
                else
                {
                    strMsgConfUsr = "Die Konfigurationsdatei '" + configFile + "' wurde nicht gefunden.";
                    fehler += 1;
                }
            }
            catch (Exception exc)
            {
                strExcConfUsr = "Datei: " + configFile + "\nException:\n" + exc.GetType() + "\n" + exc.Message;
                fehler += 1;
            }

            // Both files failed, so only the built-in defaults from the static constructor are in
            // effect. Each part names either the missing file or the read error. When both files
            // threw, the user file's exception text is assigned last and is the one kept.
            if (fehler == 3)
            {
                StartErrorInformation sei = default(StartErrorInformation);
                sei.Message = "Weder die allgemeine noch die nutzerspezifische Konfigurationsdatei 'EasyTime.config' konnten gelesen werden. Sie können das Programm dennoch benutzen. EasyTime verwendet die programm-internen Standardwerte. Sie sollten die Dateien aber so schnell wie möglich wieder herstellen." +
                    "\nAllgemeine Konfigurationsdatei:\n";
                if (strMsgConfStd != "")
                    sei.Message += strMsgConfStd;
                else if (strExcConfStd != "")
                {
                    sei.Message += "Beim Versuch, die Datei zu lesen, ist ein Fehler aufgetreten.";
                    sei.ExceptionString = strExcConfStd;
                }
                sei.Message += "\nNutzerspezifische Konfigurationsdatei:\n";
                if (strMsgConfUsr != "")
                    sei.Message += strMsgConfUsr;
                else if (strExcConfUsr != "")
                {
                    sei.Message += "Beim Versuch, die Datei zu lesen, ist ein Fehler aufgetreten.";
                    sei.ExceptionString = strExcConfUsr;
                }
                sei.Level = 3;
                errorInformation.Add(sei);
            }
            else if (fehler == 2)  // Standardkonfiguration konnte nicht gelesen werden
            {
                StartErrorInformation sei = default(StartErrorInformation);
                sei.Message = "Die allgemeine Konfigurationsdatei 'EasyTime.config' konnte nicht gelesen werden. Das Programm ist uneingeschränkt nutzbar. EasyTime verwendet die nutzerspezifischen Werte. Allerdings sollten Sie die Standard-Konfigurationsdatei aus Sicherheitsgründen wieder herstellen.";
                if (strMsgConfStd != "")
                    sei.Message += "\n" + strMsgConfStd;
                else if (strExcConfStd != "")
                {
                    sei.Message += "\nBeim Versuch, die Datei zu lesen, ist ein Fehler aufgetreten.";
                    sei.ExceptionString = strExcConfStd;
                }
                sei.Level = 2;
                errorInformation.Add(sei);
            }
            else if (fehler == 1)  // Nutzerkonfiguration konnte nicht gelesen werden
            {
                // A user config that is simply missing is not reported at all; only a read error
                // produces an entry. A missing user file is the normal state until WriteConfigFile
                // has run once.
                if (strExcConfUsr != "")
                {
                    StartErrorInformation sei = default(StartErrorInformation);
                    sei.Message = "Die nutzerspezifische Konfigurationsdatei 'EasyTime.config' konnte nicht gelesen werden. Sie können das Programm dennoch benutzen. EasyTime verwendet die Standardwerte.";
                    sei.Message += "\nBeim Versuch, die Datei zu lesen, ist ein Fehler aufgetreten. Sie sollten diesen Fehler in nächster Zeit beheben.";
                    sei.ExceptionString = strExcConfUsr;
                    sei.Level = 2;
                    errorInformation.Add(sei);
                }
            }
        }
        /// <summary>
        /// Walks the whole document node by node and matches elements by local name alone, so the
        /// wrapping Konfiguration and Unterrichtsverteilung elements fall through to the default
        /// case. Any exception, such as malformed XML or a non-numeric value that Convert.ToInt32
        /// rejects, closes the reader and is rethrown for the caller to report.
        /// </summary>
        static private void ReadConfigFile(string filename, int typ)
        {
            XmlTextReader reader = new XmlTextReader(filename);
            // Insignificant whitespace, such as the indentation WriteConfigFile writes, is not
            // reported as nodes. The loops therefore land directly on element nodes.
            reader.WhitespaceHandling = WhitespaceHandling.Significant;

            reader.Read();      // Open the document
            try
            {
                // Daten-Abschnitt lesen
                do
                {
                    switch (reader.LocalName)
                    {
                        case "Farben":
                            {
                                string colorName;
                                string colorValue;
                                reader.Read();
                                // Each ReadInnerXml consumes one child element and moves past it.
                                // The loop ends on the closing Farben tag, and the Read after the
                                // loop steps past that tag.
                                while (reader.Name != "Farben")
                                {
                                    colorName = reader.Name;
                                    colorValue = reader.ReadInnerXml();

                                    // Child names are matched against the enum names in
                                    // ProgColorsUsr. Unknown names are skipped, and keys missing
                                    // from the file keep their current colour. The value is the
                                    // signed ARGB integer that WriteConfigFile stores.
                                    foreach (ProgColorTypes key in ProgColorsUsr.Keys)
                                    {
                                        if ((key.ToString()) == colorName)
                                        {
                                            if (typ == 1)
                                                ProgColorsStd[key] = Color.FromArgb(Convert.ToInt32(colorValue));
                                            ProgColorsUsr[key] = Color.FromArgb(Convert.ToInt32(colorValue));
                                            break;
                                        }
                                    }
                                }
                                reader.Read();
                            }
                            break;
                        case "Autosave_Intervall":
                            {
                                var elem_name = reader.Name;
                                // ReadElementString consumes the whole element, so the outer loop
                                // needs no extra Read here.
                                var returnValue = reader.ReadElementString();
                                AutosaveIntervall = Convert.ToInt32(returnValue);
                            }
                            break;
                        case "Maximum_Undosteps":
                            {
                                var elem_name = reader.Name;
                                var returnValue = reader.ReadElementString();

                                MaxUndoSteps = Convert.ToInt32(returnValue);
                            }
                            break;
                        default:
                            // Advances one node for every node it does not recognise, so the loop
                            // always makes progress until EOF.
                            reader.Read();
                            break;
                    }
                } while (!reader.EOF);
                reader.Close();
            }
            catch
            {
                reader.Close();
                throw;
            }
        }

        /// <summary>
        /// Writes only the user-side values: every ProgColorsUsr entry as ARGB, plus the two
        /// numbers, in the layout ReadConfigFile reads back. Indentation is written by hand as
        /// whitespace. A failure is shown to the user and logged, not thrown.
        /// </summary>
        public static void WriteConfigFile()
        {
            string userconfigfile = ConfigPath + "EasyTime.config";
            string strFehler, strLogHinweis;
            int iTmp;

            try
            {
                XmlTextWriter writer = new XmlTextWriter(userconfigfile, System.Text.Encoding.UTF8);
                writer.WriteStartDocument(true);
                writer.WriteWhitespace("\r\n");
                writer.WriteStartElement("Konfiguration");
                writer.WriteWhitespace("\r\n  ");
                writer.WriteStartElement("Unterrichtsverteilung");
                // Farben speichern
                writer.WriteWhitespace("\r\n    ");
                writer.WriteStartElement("Farben");
                foreach (ProgColorTypes key in ProgColorsUsr.Keys)
                {
                    writer.WriteWhitespace("\r\n      ");
                    iTmp = ProgColorsUsr[key].ToArgb();
                    // Enum name as the element name, signed ARGB as the text, for example
                    // <Header_BG>-8355712</Header_BG> for Gray.
                    writer.WriteElementString(key.ToString(), iTmp.ToString());
                }
                writer.WriteWhitespace("\r\n    ");
                writer.WriteEndElement();
                writer.WriteWhitespace("\r\n    ");
                writer.WriteElementString("Autosave_Intervall", AutosaveIntervall.ToString());
                writer.WriteWhitespace("\r\n    ");
                writer.WriteElementString("Maximum_Undosteps", MaxUndoSteps.ToString());
                writer.WriteWhitespace("\r\n  ");
                writer.WriteEndElement();
                writer.WriteWhitespace("\r\n");
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
            catch (Exception exc)
            {
                strFehler = "Die nutzerspezifische Konfigurationsdatei 'EasyTime.config' kann nicht gespeichert werden. Dies kann folgende Ursachen haben:\n" +
                    "- Die Datei ist schreibgeschützt.\n" +
                    "- Sie haben für das Verzeichnis, in dem Sie die Datei speichern möchten, keine Schreibrechte.\n" +
                    "- Das Verzeichnis, in das die Datei geschrieben werden soll, existiert nicht.";
                strLogHinweis = "Eine ausführliche Fehlermeldung finden Sie auch in der Logdatei\n" +
                    GetLogPath() + "EasyTime.log\n" +
                    "Sollte der Fehler wiederholt auftreten, obwohl keiner der oben genannten Punkte zutrifft, senden Sie diese Datei mit einer entsprechenden Fehlermeldung bitte an den EasyTime-Support.";
                Messages.ShowAndLogMsg(GetErrorMsgCaption(3), strFehler, strLogHinweis, exc, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static string FileName;
        /// <summary>
        /// Appears in every caption built by GetErrorMsgCaption.
        /// </summary>
        public static string ProgrammVersion = "0.0";
        public static string ProgrammLicVersion = "0000";
        public static bool Intern = false;
        public static bool Demo = true;
        public static int MaxLehrer = 10;
        public static int MaxKlassen = 9;
        public static int MaxTafeln = 4;
        /// <summary>
        /// Stored in the registry as a string and parsed back with Convert.ToInt32; -1 is the value
        /// used when no registry entry exists.
        /// </summary>
        public static int AnzTageHinweis = -1;

        /// <summary>
        /// Used under both HKCU and HKLM. Subkey names are appended directly, so the trailing
        /// backslash is needed.
        /// </summary>
        public static string RegSubKey = "SOFTWARE\\BririTra\\UZVerw50\\";
        /// <summary>
        /// The order matters. HKLM Folders first sets the installed preset, help and data folders.
        /// The data folder is then created and seeded with the example files, and ExamplePath is
        /// chosen. Only after that does HKCU Folders replace DataPath with the user's own folder. A
        /// missing key leaves the current value in place, because each GetValue falls back to it.
        /// </summary>
        public void ReadFromRegistry()
        {
            RegistryKey myKey;
            myKey = Registry.CurrentUser.OpenSubKey(RegSubKey + "Uninstall");
            if (myKey != null)
            {
                AnzTageHinweis = Convert.ToInt32(myKey.GetValue("MsgDays", AnzTageHinweis.ToString()));
            }

            myKey = Registry.LocalMachine.OpenSubKey(RegSubKey + "Folders");
            if (myKey != null)
            {
                PresetPath = (string)myKey.GetValue("Preset_Std", PresetPath);
                HelpPath = (string)myKey.GetValue("Help_Std", HelpPath);
                DataPath = (string)myKey.GetValue("Data_Std", DataPath);
            }
            // Runs only when the data folder does not exist yet, to create it and copy the two
            // example files from the preset folder. Errors here are swallowed, leaving whatever
            // was created.
            DirectoryInfo dirInfo = new DirectoryInfo(GetDataPath());
            if (!dirInfo.Exists)
            {
                try
                {
                    dirInfo.Create();
                    FileInfo file = new FileInfo(GetPresetPath() + "beispiel.lzv");
                    if (file.Exists)
                        file.CopyTo(dirInfo.FullName + "beispiel.lzv", true);
                    file = new FileInfo(GetPresetPath() + "beispiel-zweites-jahr.lzv");
                    if (file.Exists)
                        file.CopyTo(dirInfo.FullName + "beispiel-zweites-jahr.lzv", true);
                }
                catch
                {
                }
            }
            // ExamplePath points at the data folder when the example file is there, otherwise at
            // the preset folder. This check uses the machine data folder, because the user
            // override is applied afterwards.
            FileInfo fileEx = new FileInfo(GetDataPath() + "beispiel.lzv");
            if (fileEx.Exists)
            {
                ExamplePath = fileEx.DirectoryName + "\\";
            }
            else
                ExamplePath = PresetPath;

            myKey = Registry.CurrentUser.OpenSubKey(RegSubKey + "Folders");
            if (myKey != null)
            {
                DataPath = (string)myKey.GetValue("Data_Usr", DataPath);
                // Each import/export folder falls back to DataPath, which at this point already
                // holds the user's data folder.
                sImpExPaths["untis"] = (string)myKey.GetValue("ImpExUntis_Usr", DataPath);
                sImpExPaths["schild"] = (string)myKey.GetValue("ImpExSchiLD_Usr", DataPath);
                sImpExPaths["schildplan"] = (string)myKey.GetValue("ImpExSchILDplan_Usr", DataPath);
                sImpExPaths["winld"] = (string)myKey.GetValue("ImpExWinLD_Usr", DataPath);
                sImpExPaths["uzv"] = (string)myKey.GetValue("ImpExUZV_Usr", DataPath);
            }

            myKey = Registry.CurrentUser.OpenSubKey(RegSubKey + "RecentFiles");
            if (myKey != null)
            {
                RecentFiles[0] = (string)myKey.GetValue("File1", RecentFiles[0]);
                RecentFiles[1] = (string)myKey.GetValue("File2", RecentFiles[1]);
                RecentFiles[2] = (string)myKey.GetValue("File3", RecentFiles[2]);
                RecentFiles[3] = (string)myKey.GetValue("File4", RecentFiles[3]);
            }
            myKey = Registry.CurrentUser.OpenSubKey(RegSubKey + "MessageState");
            if (myKey != null)
            {
                // The list is cleared only when the key exists. A stored 0 means Nein and any
                // other number means Ja.
                msgStateList.Clear();
                string[] valueNames;
                valueNames = myKey.GetValueNames();
                messageState tmpMS;
                foreach (string valN in valueNames)
                {
                    tmpMS.Name = valN;
                    if ((int)myKey.GetValue(valN, 0) == 0)
                        tmpMS.Anzeige = Anzeige.Nein;
                    else
                        tmpMS.Anzeige = Anzeige.Ja;
                    msgStateList.Add(tmpMS);
                }
            }
        }
        /// <summary>
        /// Writes all user-side state to HKCU, creating the keys as needed, and always returns 0.
        /// Machine folder values from HKLM are never written back.
        /// </summary>
        public int WriteToRegistry()
        {
            int retVal = 0;
            RegistryKey myKey;
            myKey = Registry.CurrentUser.CreateSubKey(RegSubKey + "Uninstall");
            if (myKey != null)
            {
                myKey.SetValue("MsgDays", AnzTageHinweis.ToString());
            }
            myKey = Registry.CurrentUser.CreateSubKey(RegSubKey + "Folders");
            if (myKey != null)
            {
                myKey.SetValue("Data_Usr", DataPath);
                myKey.SetValue("ImpExUntis_Usr", sImpExPaths["untis"]);
                myKey.SetValue("ImpExSchiLD_Usr", sImpExPaths["schild"]);
                myKey.SetValue("ImpExSchILDplan_Usr", sImpExPaths["schildplan"]);
                myKey.SetValue("ImpExWinLD_Usr", sImpExPaths["winld"]);
                myKey.SetValue("ImpExUZV_Usr", sImpExPaths["uzv"]);
            }
            myKey = Registry.CurrentUser.CreateSubKey(RegSubKey + "RecentFiles");
            if (myKey != null)
            {
                myKey.SetValue("File1", RecentFiles[0]);
                myKey.SetValue("File2", RecentFiles[1]);
                myKey.SetValue("File3", RecentFiles[2]);
                myKey.SetValue("File4", RecentFiles[3]);
            }
            // Every stored entry holds Nein or Ja, so the value written is always 0 or 1. Names
            // already in the key but missing from the list are left unchanged.
            myKey = Registry.CurrentUser.CreateSubKey(RegSubKey + "MessageState");
            if (myKey != null)
            {
                foreach (messageState ms in msgStateList)
                {
                    if (ms.Anzeige == Anzeige.Nein)
                        myKey.SetValue(ms.Name, 0);
                    else
                        myKey.SetValue(ms.Name, 1);
                }
            }

            return retVal;
        }
        #endregion static Konfigurations-Methoden

        #region static members
        /// <summary>
        /// Shared application data folder for all users, ending in a backslash.
        /// </summary>
        public static readonly string LicenceInfoDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EasyTime\\Unterrichtsverteilung 5.0\\";
        /// <summary>
        /// Starts as the startup folder; the static constructor trims it to the parent folder.
        /// </summary>
        static string RootPath = Application.StartupPath;
        /// <summary>
        /// Set once to the default data folder. Later calls to SetDataPath or the registry data
        /// path do not move the per-user config file.
        /// </summary>
        static string ConfigPath;
        static string LogPath = "";
        static string DataPath;
        static string PresetPath;
        static string ExamplePath;
        static string HelpPath;
        static string HelpFile;
        /// <summary>
        /// Exactly four slots, newest first. Empty slots hold "" rather than null.
        /// </summary>
        static string[] RecentFiles;
        public static readonly string UninstallInfoFile = "Uninstall.info";

        /// <summary>
        /// Import/export folders keyed by lower-case identifier; GetImpExPath falls back to
        /// DataPath.
        /// </summary>
        static StringDictionary sImpExPaths;

        /// <summary>
        /// Runs before any static member is used, so every path holds a default before the registry
        /// or config files are read.
        /// </summary>
        static UZV_Environment()
        {
            // Cuts the path after its last backslash, giving the parent folder. For example,
            // "C:\Programme\UZV" has its last backslash at index 12, so Remove(13, 3) leaves
            // "C:\Programme\", which is then lower-cased.
            int i = RootPath.LastIndexOf("\\");
            int iPathLength = RootPath.Length;
            RootPath = RootPath.Remove(i + 1, iPathLength - i - 1);
            RootPath = RootPath.ToLower();
            // prefered - Pfad: C:\Dokumente und Einstellungen\uuu\Eigene Dateien\EasyTime-Unterrichtsverteilungen\
            DataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
            + "\\EasyTime-Unterrichtsverteilungen\\";

            // Copies the string once; ConfigPath keeps this value even when DataPath changes
            // later.
            ConfigPath = DataPath;

            LogPath = "";
            // Depends on RootPath having been trimmed above.
            PresetPath = RootPath + "Vorlagen\\";
            ExamplePath = RootPath + "Vorlagen\\";
            #region sImpExPaths
            sImpExPaths = new StringDictionary();
            sImpExPaths.Add("untis", DataPath);
            sImpExPaths.Add("schild", DataPath);
            sImpExPaths.Add("schildplan", DataPath);
            sImpExPaths.Add("winld", DataPath);
            sImpExPaths.Add("uzv", DataPath);
            #endregion sImpExPaths

            // DataPath lese ich aus der registry
            HelpPath = Application.StartupPath + "\\";
            HelpFile = "EasyTime_URV.chm";
            RecentFiles = new string[4];
            RecentFiles[0] = "";
            RecentFiles[1] = "";
            RecentFiles[2] = "";
            RecentFiles[3] = "";
            msgStateList = new ArrayList();

            #region ProgColorsStd
            // ProgColorsStd and ProgColorsUsr must hold the same keys. ReadConfigFile enumerates
            // ProgColorsUsr.Keys and writes to ProgColorsStd with the same key, so a new colour
            // type has to be added to both.
            ProgColorsStd = new Dictionary<ProgColorTypes, Color>();
            ProgColorsStd.Add(ProgColorTypes.Fronter_BG, System.Drawing.Color.Gray);
            ProgColorsStd.Add(ProgColorTypes.Fronter_Text, System.Drawing.Color.Black);
            ProgColorsStd.Add(ProgColorTypes.Header_BG, System.Drawing.Color.Gray);
            ProgColorsStd.Add(ProgColorTypes.Header_Text, System.Drawing.Color.Black);
            ProgColorsStd.Add(ProgColorTypes.StdZelle_1_BG, System.Drawing.Color.White);
            ProgColorsStd.Add(ProgColorTypes.StdZelle_1_Text, System.Drawing.Color.Black);
            ProgColorsStd.Add(ProgColorTypes.StdZelle_2_BG, System.Drawing.Color.WhiteSmoke);
            ProgColorsStd.Add(ProgColorTypes.StdZelle_2_Text, System.Drawing.Color.Black);
            ProgColorsStd.Add(ProgColorTypes.ZelleHervorh_BG, System.Drawing.Color.Red);
            ProgColorsStd.Add(ProgColorTypes.ZelleHervorh_Text, System.Drawing.Color.White);
            ProgColorsStd.Add(ProgColorTypes.Fachfremd_BG, System.Drawing.Color.White);
            ProgColorsStd.Add(ProgColorTypes.Fachfremd_Text, System.Drawing.Color.DarkOrange);
            ProgColorsStd.Add(ProgColorTypes.StundenKorrektur_BG, System.Drawing.Color.White);
            ProgColorsStd.Add(ProgColorTypes.StundenKorrektur_Text, System.Drawing.Color.DarkOrange);
            ProgColorsStd.Add(ProgColorTypes.Kopplung_BG, System.Drawing.Color.Lavender);
            ProgColorsStd.Add(ProgColorTypes.Kopplung_Text, System.Drawing.Color.Purple);
            ProgColorsStd.Add(ProgColorTypes.KopplungHervorh_BG, System.Drawing.Color.Purple);
            ProgColorsStd.Add(ProgColorTypes.KopplungHervorh_Text, System.Drawing.Color.White);
            ProgColorsStd.Add(ProgColorTypes.Gruppierung_BG, System.Drawing.Color.Lavender);
            ProgColorsStd.Add(ProgColorTypes.Gruppierung_Text, System.Drawing.Color.Purple);
            ProgColorsStd.Add(ProgColorTypes.GruppierungHervorh_BG, System.Drawing.Color.Purple);
            ProgColorsStd.Add(ProgColorTypes.GruppierungHervorh_Text, System.Drawing.Color.White);
            ProgColorsStd.Add(ProgColorTypes.StundenzahlNull_BG, System.Drawing.Color.White);
            ProgColorsStd.Add(ProgColorTypes.StundenzahlNull_Text, System.Drawing.Color.LimeGreen);
            ProgColorsStd.Add(ProgColorTypes.StundenzahlNeg_BG, System.Drawing.Color.White);
            ProgColorsStd.Add(ProgColorTypes.StundenzahlNeg_Text, System.Drawing.Color.Red);
            ProgColorsStd.Add(ProgColorTypes.LehrerHervorh_BG, System.Drawing.Color.Red);
            ProgColorsStd.Add(ProgColorTypes.LehrerHervorh_Text, System.Drawing.Color.White);
            ProgColorsStd.Add(ProgColorTypes.Print_gUVNormal, System.Drawing.Color.Black);
            ProgColorsStd.Add(ProgColorTypes.Print_gUVFachfremd, System.Drawing.Color.DarkOrange);
            ProgColorsStd.Add(ProgColorTypes.Print_gUVKopplung, System.Drawing.Color.Purple);
            ProgColorsStd.Add(ProgColorTypes.Print_gUVTittel, System.Drawing.Color.Purple);
            #endregion ProgColorsStd
            #region ProgColorsUsr
            // Starts as an exact copy of the defaults, so any colour the config files do not
            // mention still has a value.
            ProgColorsUsr = new Dictionary<ProgColorTypes, Color>();
            ProgColorsUsr.Add(ProgColorTypes.Fronter_BG, System.Drawing.Color.Gray);
            ProgColorsUsr.Add(ProgColorTypes.Fronter_Text, System.Drawing.Color.Black);
            ProgColorsUsr.Add(ProgColorTypes.Header_BG, System.Drawing.Color.Gray);
            ProgColorsUsr.Add(ProgColorTypes.Header_Text, System.Drawing.Color.Black);
            ProgColorsUsr.Add(ProgColorTypes.StdZelle_1_BG, System.Drawing.Color.White);
            ProgColorsUsr.Add(ProgColorTypes.StdZelle_1_Text, System.Drawing.Color.Black);
            ProgColorsUsr.Add(ProgColorTypes.StdZelle_2_BG, System.Drawing.Color.WhiteSmoke);
            ProgColorsUsr.Add(ProgColorTypes.StdZelle_2_Text, System.Drawing.Color.Black);
            ProgColorsUsr.Add(ProgColorTypes.ZelleHervorh_BG, System.Drawing.Color.Red);
            ProgColorsUsr.Add(ProgColorTypes.ZelleHervorh_Text, System.Drawing.Color.White);
            ProgColorsUsr.Add(ProgColorTypes.Fachfremd_BG, System.Drawing.Color.White);
            ProgColorsUsr.Add(ProgColorTypes.Fachfremd_Text, System.Drawing.Color.DarkOrange);
            ProgColorsUsr.Add(ProgColorTypes.StundenKorrektur_BG, System.Drawing.Color.White);
            ProgColorsUsr.Add(ProgColorTypes.StundenKorrektur_Text, System.Drawing.Color.DarkOrange);
            ProgColorsUsr.Add(ProgColorTypes.Kopplung_BG, System.Drawing.Color.Lavender);
            ProgColorsUsr.Add(ProgColorTypes.Kopplung_Text, System.Drawing.Color.Purple);
            ProgColorsUsr.Add(ProgColorTypes.KopplungHervorh_BG, System.Drawing.Color.Purple);
            ProgColorsUsr.Add(ProgColorTypes.KopplungHervorh_Text, System.Drawing.Color.White);
            ProgColorsUsr.Add(ProgColorTypes.Gruppierung_BG, System.Drawing.Color.Lavender);
            ProgColorsUsr.Add(ProgColorTypes.Gruppierung_Text, System.Drawing.Color.Purple);
            ProgColorsUsr.Add(ProgColorTypes.GruppierungHervorh_BG, System.Drawing.Color.Purple);
            ProgColorsUsr.Add(ProgColorTypes.GruppierungHervorh_Text, System.Drawing.Color.White);
            ProgColorsUsr.Add(ProgColorTypes.StundenzahlNull_BG, System.Drawing.Color.White);
            ProgColorsUsr.Add(ProgColorTypes.StundenzahlNull_Text, System.Drawing.Color.LimeGreen);
            ProgColorsUsr.Add(ProgColorTypes.StundenzahlNeg_BG, System.Drawing.Color.White);
            ProgColorsUsr.Add(ProgColorTypes.StundenzahlNeg_Text, System.Drawing.Color.Red);
            ProgColorsUsr.Add(ProgColorTypes.LehrerHervorh_BG, System.Drawing.Color.Red);
            ProgColorsUsr.Add(ProgColorTypes.LehrerHervorh_Text, System.Drawing.Color.White);
            ProgColorsUsr.Add(ProgColorTypes.Print_gUVNormal, System.Drawing.Color.Black);
            ProgColorsUsr.Add(ProgColorTypes.Print_gUVFachfremd, System.Drawing.Color.DarkOrange);
            ProgColorsUsr.Add(ProgColorTypes.Print_gUVKopplung, System.Drawing.Color.Purple);
            ProgColorsUsr.Add(ProgColorTypes.Print_gUVTittel, System.Drawing.Color.Purple);
            #endregion ProgColorsUsr
        }
        #endregion static members
    }
}
