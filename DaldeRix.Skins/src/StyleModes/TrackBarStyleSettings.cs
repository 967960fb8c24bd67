/*
 * Declares an empty style settings type with only a parameterless constructor.
 */
namespace DaldeRix.Skins.StyleModes
{
    public class TrackBarStyleSettings
    {
        public TrackBarStyleSettings()
        {
        }
    }
}
