namespace DraraVio
    {
    /// <summary>
    /// Mögliche Aktionen eines Import-/Export-Dialogs.
    /// </summary>
    public enum Aktionen : int
        {
        /// <summary>
        /// Keine is the zero value, so it is what an unset Aktionen field holds.
        /// </summary>
        Keine            = 0,
        Import_Ersetzen  = 1,
        Import_Ergaenzen = 2,
        Export           = 3,
        }
    }
