/*
 * Result codes that the Engine.CMosaicImageReceive delegate passes along with a channel and a
 * bitmap.
 */
namespace MinoBex {
    public class Mosaic {
        public enum EResult {
            OK,
            Error,
            Crypted,
            Impossible,
        }
    }
}
