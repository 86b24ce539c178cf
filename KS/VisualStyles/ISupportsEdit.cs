namespace KS.VisualStyles
{
    /// <summary>Ein Steuerelement, dessen Inhalt das Bearbeiten-Menü des Fensters bedient.</summary>
    public interface ISupportsEdit
    {
        bool CanUndo { get; }
        bool CanRedo { get; }
        bool CanCut { get; }
        bool CanCopy { get; }
        bool CanPaste { get; }
        bool CanSelectAll { get; }
        bool CanInvertSelection { get; }
        void Undo();
        void Redo();
        void Cut();
        void Copy();
        void Paste();
        void SelectAll();
        void InvertSelection();
    }

    /// <summary>sender ist das Steuerelement mit dem Fokus, null wenn keines bearbeitet werden kann.</summary>
    public delegate void UpdateEditMenuEventHandler(ISupportsEdit sender);
}
