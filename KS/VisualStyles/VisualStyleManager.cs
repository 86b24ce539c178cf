using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KS.VisualStyles
{
    /// <summary>Die Oberflächenstile: sie bestimmen, wie Menüs und Symbolleisten gezeichnet werden.</summary>
    public static class GUIStyles
    {
        public static readonly string[] Names = { "Windows7", "Office2010", "Studio2010" };

        public static string Current { get; private set; } = Names[0];

        /// <summary>Schaltet auf den Stil um (unbekannte Namen: der erste) und zeichnet die angemeldeten Fenster neu.</summary>
        public static void Apply(string name)
        {
            // Current is always one of Names, and an unknown or null name falls back to the first.
            Current = System.Array.IndexOf(Names, name) < 0 ? Names[0] : name;
            switch (Current)
            {
                case "Office2010": ToolStripManager.Renderer = new ToolStripProfessionalRenderer(); break;
                case "Studio2010": ToolStripManager.Renderer = new ToolStripProfessionalRenderer(new Studio2010Colors()); break;
                // Also covers "Windows7".
                default: ToolStripManager.Renderer = new ToolStripSystemRenderer(); break;
            }
            // The renderer only reaches tool strips whose RenderMode is ManagerRenderMode; the
            // registered controls are invalidated so they repaint with it.
            VisualStyleManager.RefreshAll();
        }

        private class Studio2010Colors : ProfessionalColorTable
        {
            private static readonly Color Back = Color.FromArgb(41, 57, 85), Bar = Color.FromArgb(188, 199, 216), Hot = Color.FromArgb(255, 236, 181);
            public override Color ToolStripGradientBegin => Bar;
            public override Color ToolStripGradientMiddle => Bar;
            public override Color ToolStripGradientEnd => Bar;
            public override Color MenuStripGradientBegin => Back;
            public override Color MenuStripGradientEnd => Back;
            public override Color MenuItemSelected => Hot;
            public override Color MenuItemSelectedGradientBegin => Hot;
            public override Color MenuItemSelectedGradientEnd => Hot;
            public override Color ButtonSelectedGradientBegin => Hot;
            public override Color ButtonSelectedGradientMiddle => Hot;
            public override Color ButtonSelectedGradientEnd => Hot;
        }
    }

    /// <summary>Meldet Fenster und Steuerelemente für den Oberflächenstil an; sie werden nach einem Stilwechsel neu gezeichnet.</summary>
    public class VisualStyleManager : Component
    {
        /// <summary>
        /// Static list: each manager, with its controls, stays referenced until Dispose removes it.
        /// </summary>
        private static readonly List<VisualStyleManager> managers = new List<VisualStyleManager>();
        // angemeldete Steuerelemente, jeweils mit: auch die enthaltenen?
        private readonly Dictionary<Control, bool> controls = new Dictionary<Control, bool>();

        public VisualStyleManager()
        {
            managers.Add(this);
        }

        /// <summary>includeChildren: auch die enthaltenen Steuerelemente neu zeichnen.</summary>
        public void AddControl(Control control, bool includeChildren)
        {
            if (control == null) return;
            // The Disposed handler is attached only on the first registration, so a repeated call
            // only updates includeChildren and does not stack handlers.
            if (!controls.ContainsKey(control)) control.Disposed += (s, e) => controls.Remove(control);
            controls[control] = includeChildren;
        }

        /// <summary>Meldet alle Steuerelemente ab.</summary>
        public void RemoveControls() => controls.Clear();

        internal static void RefreshAll()
        {
            // Both loops run over copies, so a control disposed or a manager removed during the
            // repaint does not break the enumeration.
            foreach (VisualStyleManager m in managers.ToArray())
                foreach (KeyValuePair<Control, bool> c in new List<KeyValuePair<Control, bool>>(m.controls))
                    if (!c.Key.IsDisposed) c.Key.Invalidate(c.Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The Disposed handlers stay attached; when they fire later, Remove on the emptied
                // dictionary does nothing.
                RemoveControls();
                managers.Remove(this);
            }
            base.Dispose(disposing);
        }
    }
}
