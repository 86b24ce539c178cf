using System;
using System.ComponentModel;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;

namespace KS.VisualStyles
{
    /// <summary>Das Hauptfenster: hält den gewählten Oberflächenstil und speichert ihn in den Einstellungen.</summary>
    public interface IVisualStyleMenuHandler
    {
        string GetCurrentGUIStyle();
        void SetCurrentGUIStyle(string style);
        object GetRegValue(string regkey, object defaultValue);
        void SaveRegValue(string regkey, object value);
    }

    /// <summary>Füllt das Stil-Menü mit einem Eintrag je Stil, hakt den aktuellen an und schaltet beim Klick um.</summary>
    public class VisualStyleMenuHandler : Component
    {
        private IVisualStyleMenuHandler host;
        private UICommand styleMenu;

        public void Initialize(IVisualStyleMenuHandler host, UICommandManager manager, UICommandBar menuBar, UICommand styleMenu)
        {
            this.host = host;
            this.styleMenu = styleMenu;
            // Items are built only for an empty menu, so a second Initialize does not duplicate
            // them.
            if (styleMenu.Commands.Count == 0)
            {
                foreach (string name in GUIStyles.Names)
                {
                    var cmd = new UICommand("GUIStyle" + name, name);
                    // The foreach variable is fresh on each pass, so each item selects its own
                    // style.
                    cmd.Click += (s, e) => Select(name);
                    styleMenu.Commands.Add(cmd);
                }
            }
            // A stored name that is unknown is replaced by the fallback, which Select writes back
            // to the host.
            Select(host.GetCurrentGUIStyle());
        }

        private void Select(string name)
        {
            GUIStyles.Apply(name);
            host.SetCurrentGUIStyle(GUIStyles.Current);
            foreach (UICommand cmd in styleMenu.Commands)
                cmd.Checked = cmd.Text == GUIStyles.Current ? InheritableBoolean.True : InheritableBoolean.False;
        }
    }
}
