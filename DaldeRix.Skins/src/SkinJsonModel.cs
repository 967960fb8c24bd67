using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    public sealed class SkinJsonFormatException : Exception
    {
        public SkinJsonFormatException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// A null or empty node path leaves the message unchanged; otherwise the path is appended
        /// as " [node: path]".
        /// </summary>
        public SkinJsonFormatException(string message, string nodePath)
            : base(nodePath == null || nodePath.Length == 0 ? message : message + " [node: " + nodePath + "]")
        {
            NodePath = nodePath;
        }

        public SkinJsonFormatException(string message, string nodePath, Exception inner)
            : base(nodePath == null || nodePath.Length == 0 ? message : message + " [node: " + nodePath + "]", inner)
        {
            NodePath = nodePath;
        }

        public string NodePath { get; private set; }
    }

    public sealed class SkinJsonSaveOptions
    {
        /// <summary>
        /// When set, unsupported values are skipped and reported in Warnings instead of stopping
        /// the save.
        /// </summary>
        public bool SkipUnsupportedValues;
        public readonly List<string> Warnings = new List<string>();
    }

    public sealed class SkinJsonLoadOptions
    {
        /// <summary>
        /// Apply <see cref="Common.MyGuiScale.g_FontScaleDivBySys"/> while reconstructing fonts and pictures.
        /// Set to false to recover the skin exactly as exported (useful for migration or debugging).
        /// </summary>
        public bool ApplyGuiScale = true;
    }
}
