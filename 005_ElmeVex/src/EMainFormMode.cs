namespace ElmeVex
{
    /// <summary>
    /// Display modes of the main window.
    /// </summary>
    internal enum EMainFormMode { Normal, Fullscreen, TvWindow }
}
