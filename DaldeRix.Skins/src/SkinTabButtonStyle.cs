namespace DaldeRix.Skins
{
    /// <summary>
    /// Various styles of a <see cref="SkinTabButton"/>. This enum is built to
    /// serve a similar function to the <see cref="T:System.Windows.Forms.Button"/>'s
    /// <see cref="T:System.Windows.Forms.FlatStyle"/> enum.
    /// </summary>
    public enum SkinTabButtonStyle
    {
        /// <summary>
        /// All settings on the button were set by hand. If the button is not using a
        /// <see cref="SkinTabPage"/> instance, this is the only allowable setting.
        /// </summary>
        Custom
    }
}
