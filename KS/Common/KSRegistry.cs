using Microsoft.Win32;

namespace KS.Common
{
    /// <summary>Liest und schreibt einen Wert unter RegTree\sectionKey\valueKey (Mono führt eine eigene Registry im Benutzerverzeichnis).</summary>
    public class KSRegistry
    {
        public enum RegTrees
        {
            HKEY_CURRENT_USER,
            HKEY_LOCAL_MACHINE,
            /// <summary>
            /// The aliases share the same values, so either name selects the same hive.
            /// </summary>
            HK_CURRENT_USER = HKEY_CURRENT_USER,
            HK_LOCAL_MACHINE = HKEY_LOCAL_MACHINE
        }

        public RegTrees RegTree { get; set; } = RegTrees.HKEY_CURRENT_USER;
        public string sectionKey { get; set; } = "";
        public string valueKey { get; set; } = "";
        /// <summary>Ergebnis von value, wenn Schlüssel oder Wert fehlen.</summary>
        public object defaultValue { get; set; }

        /// <summary>
        /// Anything other than HKEY_LOCAL_MACHINE maps to the current-user hive.
        /// </summary>
        private RegistryKey Root => RegTree == RegTrees.HKEY_LOCAL_MACHINE ? Registry.LocalMachine : Registry.CurrentUser;

        public object value
        {
            get
            {
                // A missing section or value yields defaultValue.
                using (RegistryKey key = Root.OpenSubKey(sectionKey))
                    return key == null ? defaultValue : key.GetValue(valueKey, defaultValue);
            }
            set
            {
                // CreateSubKey creates any missing part of the path before the value is written.
                using (RegistryKey key = Root.CreateSubKey(sectionKey))
                    key.SetValue(valueKey, value);
            }
        }

        public bool SectionExists()
        {
            using (RegistryKey key = Root.OpenSubKey(sectionKey))
                return key != null;
        }
    }
}
