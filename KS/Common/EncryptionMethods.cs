namespace KS.Common
{
    /// <summary>Verschlüsselung einer Mail-Verbindung; die Reihenfolge ist die der Auswahlliste in den Optionen.</summary>
    public enum EncryptionMethods
    {
        None,
        SSL,
        STARTTLS
    }
}
