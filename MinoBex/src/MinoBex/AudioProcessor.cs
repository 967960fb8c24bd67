/*
 * Groups four plain audio flags in Settings with two empty nested types, Equalizer and Spectrum;
 * nothing here acts on them.
 */
namespace MinoBex
{
    public class AudioProcessor
    {
        public class Settings
        {
            public bool bIsPressent;
            public bool bEqualizerEnabled;
            public bool bSpectrumEnabled;
            public bool bAgcEnabled;
        }

        public class Equalizer
        {
        }

        public class Spectrum
        {
        }
    }
}
