/*
 * Chooses fonts that can actually render a given text and draws that text, splitting mixed text
 * into runs that each use one font. GetFallbackFont checks whether one font covers every character
 * and otherwise tries a fixed list of fallback families. TryDrawText groups characters into runs
 * with BuildTextRuns and draws them one after another with GDI+. It hands the whole string to
 * TextRenderer instead when a character has no covering font, when the text is right-to-left, or
 * when the runs would not fit. Glyph coverage comes from GDI GetGlyphIndicesW and is cached per
 * font and per character. Fallback fonts are cached by family, size, unit, style and charset, and
 * are shared by all callers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    internal static class SkinFontFallback
    {
        /// <summary>
        /// Guards _fallbackFontCache, which is a plain Dictionary. The lock is held only for
        /// lookups and stores, never while a font is being created.
        /// </summary>
        private static readonly object _fontFallbackLock = new object();
        /// <summary>
        /// Maps a key built from the family and the base font's metrics to a created fallback font,
        /// or to null when the family could not be used, so a failing family is tried only once per
        /// key. Entries are never removed or disposed.
        /// </summary>
        private static readonly Dictionary<string, Font> _fallbackFontCache = new Dictionary<string, Font>();
        /// <summary>
        /// Keeps one character-support cache per Font instance. The table holds fonts weakly, so a
        /// cache goes away with its font, and two equal but distinct Font objects get separate
        /// caches.
        /// </summary>
        private static readonly ConditionalWeakTable<Font, ConcurrentDictionary<char, bool>> _fontGlyphCaches =
            new ConditionalWeakTable<Font, ConcurrentDictionary<char, bool>>();
        /// <summary>
        /// Tried in this order, so the emoji and symbol families come before the general-purpose
        /// ones for any character they cover.
        /// </summary>
        private static readonly string[] _fallbackFontFamilies = new string[]
        {
            "Segoe UI Emoji",
            "Segoe UI Symbol",
            "Segoe UI",
            "Microsoft Sans Serif",
            "Tahoma"
        };

        /// <summary>
        /// Tells GetGlyphIndicesW to write 0xFFFF for a character that the selected font has no
        /// glyph for.
        /// </summary>
        private const uint GGI_MARK_NONEXISTING_GLYPHS = 1;
        /// <summary>
        /// GetGlyphIndicesW returns this value when the call fails.
        /// </summary>
        private const uint GDI_ERROR = 0xFFFFFFFF;

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern uint GetGlyphIndicesW(IntPtr hdc, string lpstr, int c,
            [Out] ushort[] pgi, uint fl);

        internal static Font GetFallbackFont(string text, Font font)
        {
            // A null font or empty text needs no fallback and is returned unchanged.
            if (font == null || string.IsNullOrEmpty(text))
            {
                return font;
            }

            // A single font must cover the whole string, because this method picks one font per
            // string rather than per character.
            if (FontSupportsText(font, text))
            {
                return font;
            }

            for (int i = 0; i < _fallbackFontFamilies.Length; i++)
            {
                // A null here means the family could not be created or has no usable style.
                Font fallbackFont = GetCachedFallbackFont(font, _fallbackFontFamilies[i]);
                if (fallbackFont != null && FontSupportsText(fallbackFont, text))
                {
                    return fallbackFont;
                }
            }

            // When no candidate covers every character, the original font is returned rather than
            // a partial match.
            return font;
        }

        private static Font GetCachedFallbackFont(Font baseFont, string familyName)
        {
            // Example: a 9-point Bold font measured in points with GdiCharSet 1 gives the key
            // "Tahoma|9|3|1|1" for the last family. The invariant culture keeps a size like 9.75
            // from being written with a comma.
            string key = familyName + "|" +
                baseFont.Size.ToString(CultureInfo.InvariantCulture) + "|" +
                ((int)baseFont.Unit).ToString() + "|" +
                ((int)baseFont.Style).ToString() + "|" +
                baseFont.GdiCharSet.ToString();

            // Lookup and creation happen in separate lock sections, so two threads can both build
            // a font for the same key. The later store wins, and the earlier instance is dropped
            // from the cache.
            lock (_fontFallbackLock)
            {
                Font cachedFont;
                if (_fallbackFontCache.TryGetValue(key, out cachedFont))
                {
                    return cachedFont;
                }
            }

            Font font = null;

            try
            {
                using (FontFamily family = new FontFamily(familyName))
                {
                    // The base style is used when the family has it, otherwise Regular is used;
                    // for example, Bold Italic on a family without that style becomes Regular.
                    FontStyle style = family.IsStyleAvailable(baseFont.Style) ?
                        baseFont.Style : FontStyle.Regular;

                    // Regular itself may be missing, and then font stays null.
                    if (family.IsStyleAvailable(style))
                    {
                        font = new Font(family, baseFont.Size, style, baseFont.Unit, baseFont.GdiCharSet);
                    }
                }
            }
            catch
            {
                // Any failure, such as FontFamily throwing for a family that is not installed, is
                // recorded as null.
                font = null;
            }

            lock (_fontFallbackLock)
            {
                // Null results are cached too, so a failing family is not retried for the same
                // key.
                _fallbackFontCache[key] = font;
            }

            return font;
        }

        private static ConcurrentDictionary<char, bool> GetGlyphCache(Font font)
        {
            // GetValue creates the cache on first use for this font and returns the same cache on
            // every later call.
            return _fontGlyphCaches.GetValue(font, CreateGlyphCache);
        }

        private static ConcurrentDictionary<char, bool> CreateGlyphCache(Font font)
        {
            return new ConcurrentDictionary<char, bool>();
        }

        /// <summary>
        /// Returns false at the first character the font cannot show. Whitespace, control
        /// characters and lone low surrogates count as supported.
        /// </summary>
        internal static bool FontSupportsText(Font font, string text)
        {
            ConcurrentDictionary<char, bool> glyphs = GetGlyphCache(font);

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];

                // The glyph lookup below handles one UTF-16 unit at a time, so a valid pair is
                // decided by the font family alone.
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    // Supplementary plane characters (e.g. emoji) are only considered
                    // supported by dedicated emoji/symbol fonts.
                    if (!IsSupplementaryFont(font))
                    {
                        return false;
                    }

                    // Skips the low half so it is not examined again as a lone surrogate.
                    i++;
                    continue;
                }

                // A high surrogate with no low surrogate after it is not caught here and goes to
                // the glyph check like an ordinary character.
                if (char.IsLowSurrogate(c))
                {
                    // Lone low surrogate without its high pair cannot be measured,
                    // treat it as supported and let GDI handle the original text.
                    continue;
                }

                if (!IsGlyphSupported(glyphs, font, c))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsSupplementaryFont(Font font)
        {
            string name = font.FontFamily.Name;
            // Exact, case-sensitive name match; every other family returns false, even one that
            // holds emoji.
            return name == "Segoe UI Emoji" || name == "Segoe UI Symbol";
        }

        private static bool IsGlyphSupported(
            ConcurrentDictionary<char, bool> cache,
            Font font,
            char c)
        {
            // These characters never need a glyph and are not cached.
            if (char.IsControl(c) || char.IsWhiteSpace(c))
            {
                return true;
            }

            bool supported;
            // A cached answer avoids creating a device context for each character on every redraw.
            if (cache.TryGetValue(c, out supported))
            {
                return supported;
            }

            supported = CheckGlyphSupported(font, c);
            // If another thread stored a result first, TryAdd keeps that value, and this call
            // still returns its own result.
            cache.TryAdd(c, supported);
            return supported;
        }

        private static bool CheckGlyphSupported(Font font, char c)
        {
            // Defaults to supported, so any failure to query GDI lets the text through instead of
            // forcing a fallback.
            bool supported = true;
            IntPtr hdc = IntPtr.Zero;
            IntPtr hFont = IntPtr.Zero;
            IntPtr hOldFont = IntPtr.Zero;

            try
            {
                // A memory DC compatible with the screen is enough to look up glyphs; nothing is
                // drawn on it.
                hdc = Winapi.CreateCompatibleDC(IntPtr.Zero);
                if (hdc != IntPtr.Zero)
                {
                    // ToHfont creates a new GDI font handle owned by this method, and the finally
                    // block releases it.
                    hFont = font.ToHfont();
                    hOldFont = Winapi.SelectObject(hdc, hFont);

                    ushort[] indices = new ushort[1];
                    // Asks for the glyph index of this one character; a missing glyph comes back
                    // as 0xFFFF because of the mark flag.
                    uint result = GetGlyphIndicesW(hdc, c.ToString(), 1, indices, GGI_MARK_NONEXISTING_GLYPHS);

                    if (result != GDI_ERROR)
                    {
                        // If the call fails, supported stays true.
                        supported = indices[0] != 0xFFFF;
                    }
                }
            }
            catch
            {
                supported = true;
            }
            finally
            {
                // The previous font is selected back before the handle is deleted, because a GDI
                // object must not be deleted while it is selected into a DC.
                if (hdc != IntPtr.Zero && hOldFont != IntPtr.Zero)
                {
                    Winapi.SelectObject(hdc, hOldFont);
                }

                if (hFont != IntPtr.Zero)
                {
                    Winapi.DeleteObject(hFont);
                }

                if (hdc != IntPtr.Zero)
                {
                    Winapi.DeleteDC(hdc);
                }
            }

            return supported;
        }

        /// <summary>
        /// One stretch of text drawn with a single font. Start and Length are UTF-16 offsets into
        /// the source string.
        /// </summary>
        private sealed class TextRun
        {
            public int Start;
            public int Length;
            public Font Font;
        }

        /// <summary>
        /// Picks a font for the text element at index and moves index past it, by two for a
        /// surrogate pair and by one otherwise. resolved is false when no candidate covers the
        /// element, and the base font is then returned anyway.
        /// </summary>
        private static Font GetFontForTextElement(
            string text,
            ref int index,
            Font baseFont,
            ConcurrentDictionary<char, bool> baseGlyphs,
            out bool resolved)
        {
            char c = text[index];
            if (char.IsHighSurrogate(c) && index + 1 < text.Length && char.IsLowSurrogate(text[index + 1]))
            {
                // Treat the surrogate pair as a single unit so it is rendered together with
                // a font that actually provides the supplementary-plane glyph.
                index += 2;
                resolved = true;
                // Unlike FontSupportsText, a pair is sent straight to a supplementary family here,
                // without testing the base font's glyphs.
                if (IsSupplementaryFont(baseFont))
                {
                    return baseFont;
                }

                // Prefer dedicated emoji/symbol fonts over the skin's own font.
                Font fallbackFont = GetCachedFallbackFont(baseFont, "Segoe UI Emoji");
                if (fallbackFont == null)
                {
                    fallbackFont = GetCachedFallbackFont(baseFont, "Segoe UI Symbol");
                }

                if (fallbackFont != null)
                {
                    return fallbackFont;
                }

                // Neither supplementary family is available, so the base font is used, and
                // resolved tells the caller the pair may not render.
                resolved = false;
                return baseFont;
            }

            index++;

            // The base font is checked first, so ordinary text stays in one run with the caller's
            // font.
            if (char.IsControl(c) || char.IsWhiteSpace(c) ||
                IsGlyphSupported(baseGlyphs, baseFont, c))
            {
                resolved = true;
                return baseFont;
            }

            // Same order as GetFallbackFont but applied per character, so different characters of
            // one string can get different fallback fonts.
            for (int i = 0; i < _fallbackFontFamilies.Length; i++)
            {
                Font fallbackFont = GetCachedFallbackFont(baseFont, _fallbackFontFamilies[i]);
                if (fallbackFont == null)
                {
                    continue;
                }

                // Each fallback font keeps its own glyph cache.
                if (IsGlyphSupported(GetGlyphCache(fallbackFont), fallbackFont, c))
                {
                    resolved = true;
                    return fallbackFont;
                }
            }

            resolved = false;
            return baseFont;
        }

        /// <summary>
        /// Scans from left to right and extends the current run while the next element maps to the
        /// same Font object. Example: "ab" followed by a surrogate-pair emoji the base font lacks
        /// gives the run (0,2) in the base font and the run (2,2) in the emoji family. unresolved
        /// is set if any element had no covering font.
        /// </summary>
        private static List<TextRun> BuildTextRuns(string text, Font baseFont, out bool unresolved)
        {
            List<TextRun> runs = new List<TextRun>();
            ConcurrentDictionary<char, bool> baseGlyphs = GetGlyphCache(baseFont);
            unresolved = false;

            int cursor = 0;
            while (cursor < text.Length)
            {
                int start = cursor;
                bool resolved;
                Font font = GetFontForTextElement(text, ref cursor, baseFont, baseGlyphs, out resolved);
                if (!resolved)
                {
                    unresolved = true;
                }

                while (cursor < text.Length)
                {
                    // Looks ahead with a copy of the cursor. The element is consumed only if it
                    // joins this run; otherwise the next outer pass resolves it again.
                    int nextIndex = cursor;
                    bool nextResolved;
                    Font nextFont = GetFontForTextElement(text, ref nextIndex, baseFont, baseGlyphs, out nextResolved);
                    // Comparing references works because cached fallback fonts are shared
                    // instances for each key.
                    if (!ReferenceEquals(nextFont, font))
                    {
                        break;
                    }

                    if (!nextResolved)
                    {
                        unresolved = true;
                    }
                    cursor = nextIndex;
                }

                TextRun run = new TextRun();
                run.Start = start;
                run.Length = cursor - start;
                run.Font = font;
                runs.Add(run);
            }

            return runs;
        }

        /// <summary>
        /// Decides whether drawing run by run matches the caller's layout. Wrapped text wider than
        /// the rectangle would need line breaks, which runs do not make. Overflowing single-line
        /// text is accepted only when it is Near-aligned and trimmed with Character or Word, which
        /// clip without an ellipsis.
        /// </summary>
        private static bool CanDrawTextRuns(
            Rectangle rect,
            StringFormat format,
            bool wrap,
            StringTrimming trimming,
            float width)
        {
            if (wrap && width > rect.Width)
            {
                return false;
            }

            // Half a pixel of slack absorbs rounding in measurement; for example, a width of 100.4
            // in a rectangle 100 wide still draws as runs.
            if (width > rect.Width + 0.5f)
            {
                if (format.Alignment != StringAlignment.Near)
                {
                    return false;
                }

                switch (trimming)
                {
                    case StringTrimming.None:
                    case StringTrimming.EllipsisCharacter:
                    case StringTrimming.EllipsisWord:
                    case StringTrimming.EllipsisPath:
                        return false;
                }
            }

            return true;
        }

        private static void MeasureTextRuns(
            Graphics gr,
            string text,
            List<TextRun> runs,
            out float[] widths,
            out float totalWidth)
        {
            // widths[i] is the measured width of runs[i], and totalWidth is their sum, which sets
            // the alignment.
            widths = new float[runs.Count];
            totalWidth = 0;

            // GenericTypographic omits the padding of the default format, so run widths add up to
            // the drawn line. The clone is disposed here, and the shared instance is left
            // unchanged.
            using (StringFormat measureFormat = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                // Without this flag, trailing spaces in a run would measure as zero, and the next
                // run would overlap them.
                measureFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                for (int i = 0; i < runs.Count; i++)
                {
                    TextRun run = runs[i];
                    // A layout width of int.MaxValue keeps the run on one line while it is
                    // measured.
                    widths[i] = gr.MeasureString(
                        text.Substring(run.Start, run.Length),
                        run.Font,
                        int.MaxValue,
                        measureFormat).Width;
                    totalWidth += widths[i];
                }
            }
        }

        private static void DrawTextRuns(
            Graphics gr,
            string text,
            List<TextRun> runs,
            float[] widths,
            float totalWidth,
            Color color,
            Rectangle rect,
            StringFormat format,
            bool shadow,
            Color shadowColor)
        {
            float x;
            switch (format.Alignment)
            {
                case StringAlignment.Center:
                    x = rect.X + (rect.Width - totalWidth) / 2.0f;
                    break;
                case StringAlignment.Far:
                    x = rect.Right - totalWidth;
                    break;
                default:
                    x = rect.X;
                    break;
            }

            using (StringFormat drawFormat = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                // Each run is placed by x, so the run's own alignment is forced to Near, while the
                // caller's vertical alignment is kept.
                drawFormat.Alignment = StringAlignment.Near;
                drawFormat.LineAlignment = format.LineAlignment;
                drawFormat.Trimming = StringTrimming.None;
                // Clipping and no-wrap keep each run on one line inside its rectangle.
                drawFormat.FormatFlags &= ~(StringFormatFlags.NoClip | StringFormatFlags.LineLimit);
                drawFormat.FormatFlags |= StringFormatFlags.NoWrap;

                for (int i = 0; i < runs.Count; i++)
                {
                    TextRun run = runs[i];
                    string runText = text.Substring(run.Start, run.Length);
                    // Each run's rectangle reaches from x to the right edge of the target plus one
                    // pixel, so a run that starts past the edge gets a width of 1.
                    float remainingWidth = Math.Max(0, rect.Right - x);
                    RectangleF runRect = new RectangleF(
                        x,
                        rect.Y,
                        remainingWidth + 1.0f,
                        rect.Height);

                    // The shadow is drawn first, one pixel right and down, so the text is painted
                    // over it.
                    if (shadow)
                    {
                        using (Brush shadowBrush = new SolidBrush(shadowColor))
                        {
                            gr.DrawString(
                                runText,
                                run.Font,
                                shadowBrush,
                                new RectangleF(runRect.X + 1, runRect.Y + 1, runRect.Width, runRect.Height),
                                drawFormat);
                        }
                    }

                    using (Brush brush = new SolidBrush(color))
                    {
                        gr.DrawString(runText, run.Font, brush, runRect, drawFormat);
                    }

                    // Moves x by the measured width, so the run positions match MeasureTextRuns.
                    x += widths[i];
                }
            }
        }

        /// <summary>
        /// Turns StringFormat alignment, wrapping, trimming and direction into TextRenderer flags.
        /// NoPrefix keeps ampersands literal, and the Preserve flags make TextRenderer follow the
        /// Graphics clip and translation.
        /// </summary>
        private static TextFormatFlags GetTextFormatFlags(
            StringFormat format,
            bool wrap,
            bool isRTL,
            StringTrimming trimming)
        {
            TextFormatFlags flags = TextFormatFlags.NoPrefix |
                TextFormatFlags.PreserveGraphicsClipping |
                TextFormatFlags.PreserveGraphicsTranslateTransform |
                TextFormatFlags.NoPadding;

            switch (format.Alignment)
            {
                case StringAlignment.Center:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case StringAlignment.Far:
                    flags |= TextFormatFlags.Right;
                    break;
                default:
                    // Default is zero, so Near alignment adds no flag.
                    flags |= TextFormatFlags.Default;
                    break;
            }

            switch (format.LineAlignment)
            {
                case StringAlignment.Center:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
                case StringAlignment.Far:
                    flags |= TextFormatFlags.Bottom;
                    break;
                default:
                    flags |= TextFormatFlags.Default;
                    break;
            }

            if (wrap)
            {
                flags |= TextFormatFlags.WordBreak;
            }
            else
            {
                flags |= TextFormatFlags.SingleLine;
            }

            switch (trimming)
            {
                case StringTrimming.EllipsisCharacter:
                    flags |= TextFormatFlags.EndEllipsis;
                    break;
                case StringTrimming.EllipsisWord:
                    flags |= TextFormatFlags.WordEllipsis;
                    break;
                case StringTrimming.EllipsisPath:
                    flags |= TextFormatFlags.PathEllipsis;
                    break;
            }

            if (isRTL)
            {
                flags |= TextFormatFlags.RightToLeft;
            }

            return flags;
        }

        /// <summary>
        /// Every path draws the text and returns true.
        /// </summary>
        internal static bool TryDrawText(
            Graphics gr,
            string text,
            Font font,
            Rectangle textRect,
            StringFormat format,
            Color color,
            bool shadow,
            Color shadowColor,
            bool wrap,
            bool isRTL,
            StringTrimming trimming)
        {
            bool unresolved;
            List<TextRun> runs = BuildTextRuns(text, font, out unresolved);

            // An element with no covering font, or right-to-left text, goes to TextRenderer with
            // the original font, which lays out the whole string in one call instead of run by
            // run.
            if (unresolved || isRTL)
            {
                TextFormatFlags directFlags = GetTextFormatFlags(format, wrap, isRTL, trimming);

                if (shadow)
                {
                    TextRenderer.DrawText(
                        gr,
                        text,
                        font,
                        new Rectangle(textRect.X + 1, textRect.Y + 1, textRect.Width, textRect.Height),
                        shadowColor,
                        directFlags);
                }

                TextRenderer.DrawText(gr, text, font, textRect, color, directFlags);
                return true;
            }

            float[] widths;
            float totalWidth;
            // Measured with GDI+ on the same Graphics that the runs will be drawn with.
            MeasureTextRuns(gr, text, runs, out widths, out totalWidth);

            if (CanDrawTextRuns(textRect, format, wrap, trimming, totalWidth))
            {
                DrawTextRuns(gr, text, runs, widths, totalWidth, color, textRect, format, shadow, shadowColor);
                return true;
            }

            // The runs would not fit the caller's wrapping, alignment or trimming, so TextRenderer
            // lays out the whole string.
            TextFormatFlags flags = GetTextFormatFlags(format, wrap, isRTL, trimming);

            if (shadow)
            {
                TextRenderer.DrawText(
                    gr,
                    text,
                    font,
                    new Rectangle(textRect.X + 1, textRect.Y + 1, textRect.Width, textRect.Height),
                    shadowColor,
                    flags);
            }

            TextRenderer.DrawText(gr, text, font, textRect, color, flags);
            return true;
        }
    }
}
