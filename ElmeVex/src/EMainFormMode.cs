namespace ElmeVex
{
    /// <summary>
    /// Display modes of the main window. The numeric value is what is saved and read back as
    /// "WindowMode", so reordering members changes how saved settings load.
    /// </summary>
    internal enum EMainFormMode { Normal, Fullscreen, TvWindow }
}
