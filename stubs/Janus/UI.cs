// Stand-in for the Janus Windows Forms controls (a commercial library no registry serves):
// the shared enums of Janus.Windows.UI and the namespaces that the designer code imports.
namespace Janus.Windows.UI
{
    public enum InheritableBoolean { Default, True, False }
    public enum VisualStyle { Design, Office2003, Office2007, Office2010, Office2013, VS2005, VS2010 }
    public enum TriState { True = 1 }
}

// frmMain.Designer.cs imports these namespaces without using a type from them.
namespace Janus.Data { internal class NamespaceAnchor { } }
namespace Janus.Windows.Common { internal class NamespaceAnchor { } }
namespace Janus.Windows.Internal { internal class NamespaceAnchor { } }
namespace Janus.Windows.Internal.BIDI { internal class NamespaceAnchor { } }
