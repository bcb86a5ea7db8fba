using SelneLin;

namespace FennoTec
{
    /// <summary>
    /// Protokoll in Datei
    /// </summary>
    public class UZV_Log
    {
        private static SimpleLog sLog;

        static UZV_Log()
        {
        }

        public static void Init()
        {
            // Init must run before Log; until then sLog is null.
            sLog = new SimpleLog(UZV_Environment.GetLogPath(), 
                "EasyTime.log", "EasyTime Unterrichtsverteilung " + UZV_Environment.ProgrammVersion);
            // Messages auf Protokollierung umschalten
            Messages.Init(sLog);
        }

        /// <summary>
        /// Eintrag in das Protokoll schreiben
        /// </summary>
        public static void Log(string text)
        {
            // Writes through the shared SimpleLog created in Init.
            sLog.Log(text);
        }
    }
}
