/*
 * Converts a skin object tree to and from a folder that holds skin.json, info.json, an images
 * folder and an optional preview.jpg, and packs such a folder into a ZIP archive. Save runs a
 * Writer that walks the SkinObjectCollection into data-contract DTOs. While it does so, it writes
 * images, icons and custom cursors into a temporary images folder, storing each distinct content
 * once. ApplyImageLayout then shortens that folder tree and rewrites the stored paths, after which
 * the temporary outputs replace the real ones. Load, ReadInfo and ReadInfoLight accept a folder, a
 * manifest file or an archive, check the format name and version of both JSON files, and give a
 * Reader a delegate for opening image files. Pack writes the archive by hand and deflates only the
 * two JSON files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DaldeRix.Skins.Common;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Holds no state apart from the lazily built CRC table; each save or load creates its own
    /// Writer or Reader, so no per-skin state lives at class level.
    /// </summary>
    public static class SkinJsonFormat
    {
        /// <summary>
        /// ValidateRoot compares the root "f" key to this string with an ordinal, case-sensitive
        /// match, so any other spelling is rejected as an unsupported format.
        /// </summary>
        public const string FormatName = "MeldaTra-Skin";
        /// <summary>
        /// Only this exact number loads; ValidateRoot rejects any other version, older or newer.
        /// </summary>
        public const int FormatVersion = 5;
        /// <summary>
        /// Looked up directly in the skin folder and as a top-level archive entry; Load also
        /// appends it when it is given a folder path.
        /// </summary>
        public const string ManifestFileName = "skin.json";
        /// <summary>
        /// Always expected next to skin.json; every load path throws SkinJsonFormatException when
        /// it is absent.
        /// </summary>
        public const string InfoFileName = "info.json";
        /// <summary>
        /// ValidateInfo checks these two constants with the same ordinal name match and exact
        /// version rule that apply to the manifest.
        /// </summary>
        public const string InfoFormatName = "MeldaTra-Skin-Info";
        public const int InfoFormatVersion = 1;
        /// <summary>
        /// Save builds this folder under a .tmp name and then swaps it in. JSON image paths
        /// elsewhere in this class use a literal "images/" prefix, so that prefix and this constant
        /// must stay in step.
        /// </summary>
        public const string ImagesFolderName = "images";
        /// <summary>
        /// The screenshot is always encoded as JPEG under this name, whatever its source format.
        /// </summary>
        public const string PreviewFileName = "preview.jpg";

        /// <summary>
        /// CRC-32 lookup table for ZIP entries, created on first use by ComputeCrc32 and reused by
        /// every later call.
        /// </summary>
        private static uint[] _crc32Table;

        /// <summary>
        /// Top-level object of skin.json; the DataMember names give the short JSON keys and Order
        /// fixes their order in the output.
        /// </summary>
        [DataContract]
        internal sealed class SkinJsonRoot
        {
            [DataMember(Name = "f", Order = 0)]
            public string Format;

            [DataMember(Name = "v", Order = 1)]
            public int FormatVersion;

            /// <summary>
            /// File name passed to Save (ConvertXmlToJson passes the XML file's name);
            /// EmitDefaultValue=false drops the key when it is null.
            /// </summary>
            [DataMember(Name = "s", Order = 2, EmitDefaultValue = false)]
            public string Source;

            /// <summary>
            /// Top-level nodes in collection order; Reader.Read accepts a missing list and returns
            /// an empty collection.
            /// </summary>
            [DataMember(Name = "n", Order = 3)]
            public List<SkinJsonNode> Nodes;
        }

        /// <summary>
        /// Contents of info.json, kept apart from skin.json so that ReadInfo and ReadInfoLight can
        /// describe a skin without parsing its node tree.
        /// </summary>
        [DataContract]
        internal sealed class SkinJsonInfo
        {
            [DataMember(Name = "f", Order = 0)]
            public string Format;

            [DataMember(Name = "v", Order = 1)]
            public int FormatVersion;

            [DataMember(Name = "n", Order = 2, EmitDefaultValue = false)]
            public string Name;

            [DataMember(Name = "a", Order = 3, EmitDefaultValue = false)]
            public string Author;

            [DataMember(Name = "sv", Order = 4, EmitDefaultValue = false)]
            public string Version;

            [DataMember(Name = "c", Order = 5, EmitDefaultValue = false)]
            public string Comment;

            [DataMember(Name = "d", Order = 6, EmitDefaultValue = false)]
            public string Definition;

            [DataMember(Name = "m", Order = 7, EmitDefaultValue = false)]
            public string Mode;

            [DataMember(Name = "av", Order = 8, EmitDefaultValue = false)]
            public string ApplicationVersion;

            [DataMember(Name = "iv", Order = 9, EmitDefaultValue = false)]
            public string InterfaceVersion;

            /// <summary>
            /// MajorVersion and MinorVersion lack EmitDefaultValue=false, so they are written even
            /// when zero.
            /// </summary>
            [DataMember(Name = "mj", Order = 10)]
            public uint MajorVersion;

            [DataMember(Name = "mn", Order = 11)]
            public uint MinorVersion;

            /// <summary>
            /// Relative path of the preview image, set only after SaveJpeg succeeds; a null value
            /// omits the key and makes readers skip the preview.
            /// </summary>
            [DataMember(Name = "p", Order = 12, EmitDefaultValue = false)]
            public string Preview;
        }

        /// <summary>
        /// One node shape serves every SkinObject kind. Kind picks which of the remaining fields
        /// are filled, and Items and Controls nest further nodes recursively.
        /// </summary>
        [DataContract]
        internal sealed class SkinJsonNode
        {
            [DataMember(Name = "k", Order = 0)]
            public string Kind;

            /// <summary>
            /// Name is joined into the slash-separated path that Writer and Reader use for file
            /// base names and error messages.
            /// </summary>
            [DataMember(Name = "n", Order = 1, EmitDefaultValue = false)]
            public string Name;

            /// <summary>
            /// Short type name taken from Type.Name; it is resolved back through SkinObject.GetType
            /// on load.
            /// </summary>
            [DataMember(Name = "t", Order = 2, EmitDefaultValue = false)]
            public string ValueType;

            [DataMember(Name = "r", Order = 3, EmitDefaultValue = false)]
            public string ReferenceSkin;

            [DataMember(Name = "o", Order = 4, EmitDefaultValue = false)]
            public string OwnerForm;

            [DataMember(Name = "fm", Order = 5, EmitDefaultValue = false)]
            public string FormName;

            [DataMember(Name = "cn", Order = 6, EmitDefaultValue = false)]
            public string ComponentName;

            [DataMember(Name = "i", Order = 7, EmitDefaultValue = false)]
            public List<SkinJsonNode> Items;

            [DataMember(Name = "l", Order = 8, EmitDefaultValue = false)]
            public List<SkinJsonNode> Controls;

            /// <summary>
            /// Set only for property nodes; font, colour and image-list nodes use their own
            /// dedicated fields instead.
            /// </summary>
            [DataMember(Name = "v", Order = 9, EmitDefaultValue = false)]
            public SkinJsonValue Value;

            [DataMember(Name = "fn", Order = 10, EmitDefaultValue = false)]
            public SkinJsonFont Font;

            [DataMember(Name = "cl", Order = 11, EmitDefaultValue = false)]
            public SkinJsonColor Color;

            [DataMember(Name = "il", Order = 12, EmitDefaultValue = false)]
            public SkinJsonImageList ImageList;
        }

        /// <summary>
        /// Tagged union for property values. Kind selects which members are meaningful; members a
        /// kind does not use stay null and are left out of the JSON.
        /// </summary>
        [DataContract]
        internal sealed class SkinJsonValue
        {
            [DataMember(Name = "k", Order = 0)]
            public string Kind;

            [DataMember(Name = "s", Order = 1, EmitDefaultValue = false)]
            public string Text;

            /// <summary>
            /// ARGB integer: the colour itself for colour values and the transparent colour for
            /// sizing images. Null means Color.Empty or no transparent colour.
            /// </summary>
            [DataMember(Name = "v", Order = 2, EmitDefaultValue = false)]
            public int? Value;

            /// <summary>
            /// X and Y serve points and rectangles; W and H serve sizes, rectangles, images and
            /// sizing images; L, T, R and B hold padding edges.
            /// </summary>
            [DataMember(Name = "x", Order = 3, EmitDefaultValue = false)]
            public int? X;

            [DataMember(Name = "y", Order = 4, EmitDefaultValue = false)]
            public int? Y;

            [DataMember(Name = "w", Order = 5, EmitDefaultValue = false)]
            public int? W;

            [DataMember(Name = "h", Order = 6, EmitDefaultValue = false)]
            public int? H;

            [DataMember(Name = "l", Order = 7, EmitDefaultValue = false)]
            public int? L;

            [DataMember(Name = "tp", Order = 8, EmitDefaultValue = false)]
            public int? T;

            [DataMember(Name = "r", Order = 9, EmitDefaultValue = false)]
            public int? R;

            [DataMember(Name = "b", Order = 10, EmitDefaultValue = false)]
            public int? B;

            /// <summary>
            /// Relative path such as "images/Group/Name.png", opened through the Reader's file
            /// delegate. For cursors it is set only when no standard cursor name matched.
            /// </summary>
            [DataMember(Name = "f", Order = 11, EmitDefaultValue = false)]
            public string File;

            /// <summary>
            /// String-array contents; null elements are kept as list entries.
            /// </summary>
            [DataMember(Name = "a", Order = 12, EmitDefaultValue = false)]
            public List<string> Items;

            [DataMember(Name = "fn", Order = 13, EmitDefaultValue = false)]
            public SkinJsonFont Font;

            /// <summary>
            /// SizeF components, stored as floats in their own members instead of in the integer W
            /// and H.
            /// </summary>
            [DataMember(Name = "wf", Order = 14, EmitDefaultValue = false)]
            public float? Wf;

            [DataMember(Name = "hf", Order = 15, EmitDefaultValue = false)]
            public float? Hf;

            /// <summary>
            /// Always nine slots in the order TopLeft, Top, TopRight, Left, Center, Right,
            /// BottomLeft, Bottom, BottomRight. A null slot marks a missing part, and the reader
            /// maps slots back by index.
            /// </summary>
            [DataMember(Name = "im", Order = 16, EmitDefaultValue = false)]
            public List<string> Images;
        }

        /// <summary>
        /// Font description. Style and Unit hold enum names such as "Bold, Italic" and "Point",
        /// which are parsed back with Regular and Point as fallbacks.
        /// </summary>
        [DataContract]
        internal sealed class SkinJsonFont
        {
            [DataMember(Name = "f", Order = 0)]
            public string Family;

            [DataMember(Name = "s", Order = 1)]
            public float Size;

            [DataMember(Name = "st", Order = 2, EmitDefaultValue = false)]
            public string Style;

            [DataMember(Name = "u", Order = 3, EmitDefaultValue = false)]
            public string Unit;

            [DataMember(Name = "cs", Order = 4)]
            public byte GdiCharSet;

            [DataMember(Name = "gv", Order = 5)]
            public bool GdiVertical;
        }

        /// <summary>
        /// Colour components as separate ints. WriteColor stores A = -1 to mark Color.Empty, and
        /// ReadNode restores Color.Empty for any negative A.
        /// </summary>
        [DataContract]
        internal sealed class SkinJsonColor
        {
            [DataMember(Name = "a", Order = 0)]
            public int A;

            [DataMember(Name = "r", Order = 1)]
            public int R;

            [DataMember(Name = "g", Order = 2)]
            public int G;

            [DataMember(Name = "b", Order = 3)]
            public int B;
        }

        /// <summary>
        /// ImageSize and images as written; on load, CreateImageList rescales them with the current
        /// GUI scale factor.
        /// </summary>
        [DataContract]
        internal sealed class SkinJsonImageList
        {
            [DataMember(Name = "w", Order = 0)]
            public int Width;

            [DataMember(Name = "h", Order = 1)]
            public int Height;

            [DataMember(Name = "tc", Order = 2, EmitDefaultValue = false)]
            public int? TransparentColor;

            [DataMember(Name = "im", Order = 3)]
            public List<string> Images;
        }

        /// <summary>
        /// Node kinds stored in SkinJsonNode.Kind. They form a separate set from the value kinds
        /// below, so "c" means a control here but a colour in SkinJsonValue.Kind.
        /// </summary>
        internal const string KindControl = "c";
        internal const string KindItems = "i";
        internal const string KindArray = "a";
        internal const string KindProperty = "p";
        /// <summary>
        /// KindNull also serves as the value kind for a null property value, and ReadValue checks
        /// for it before its switch.
        /// </summary>
        internal const string KindNull = "n";
        internal const string KindFont = "f";
        internal const string KindColor = "cl";
        internal const string KindImageList = "il";
        internal const string KindReferenceComponent = "r";

        /// <summary>
        /// Value kinds stored in SkinJsonValue.Kind, written by Writer.WriteValue and dispatched by
        /// Reader.ReadValue; a new kind needs a case in both.
        /// </summary>
        internal const string ValueScalar = "s";
        internal const string ValueColor = "c";
        internal const string ValueSize = "z";
        internal const string ValueSizeF = "zf";
        internal const string ValuePoint = "pt";
        internal const string ValuePadding = "pd";
        internal const string ValueRectangle = "rc";
        internal const string ValueImage = "im";
        internal const string ValueIcon = "ic";
        internal const string ValueCursor = "cu";
        internal const string ValueStrings = "st";
        internal const string ValueUri = "u";
        internal const string ValueFont = "fn";
        internal const string ValueSizingImage = "si";

        /// <summary>
        /// True for a plain .json file or any archive extension, compared case-insensitively; null
        /// or empty input gives false.
        /// </summary>
        public static bool IsJsonSkinFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                return false;
            string ext = Path.GetExtension(fileName);
            return String.Equals(ext, ".json", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(ext, ".xskinz", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(ext, ".skinz", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(ext, ".zip", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Archive extensions only. Load and ReadInfoInternal use this to choose the ZIP path, so
        /// an archive with any other extension is parsed as plain JSON.
        /// </summary>
        public static bool IsSkinArchiveFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                return false;
            string ext = Path.GetExtension(fileName);
            return String.Equals(ext, ".xskinz", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(ext, ".skinz", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(ext, ".zip", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses a fresh SkinJsonSaveOptions, so any warnings gathered during the save are not
        /// visible to the caller.
        /// </summary>
        public static void ConvertXmlToJson(string xmlFile, string outputDirectory, out SkinInfo info)
        {
            ConvertXmlToJson(xmlFile, outputDirectory, new SkinJsonSaveOptions(), out info);
        }

        public static void ConvertXmlToJson(string xmlFile, string outputDirectory, SkinJsonSaveOptions options, out SkinInfo info)
        {
            if (String.IsNullOrEmpty(xmlFile))
                throw new ArgumentNullException("xmlFile");
            if (String.IsNullOrEmpty(outputDirectory))
                throw new ArgumentNullException("outputDirectory");

            // The XML load runs with GUI scaling suspended. ResumeScale sits in finally so that a
            // failing load still restores scaling, and Save runs only after scaling has resumed.
            MyGuiScale.SuspendScale();
            SkinObjectCollection skins;
            try
            {
                skins = SkinObjectCollection.LoadFrom(xmlFile, out info, false);
            }
            finally
            {
                MyGuiScale.ResumeScale();
            }
            // Only the bare file name is recorded as the skin's source, not its directory.
            Save(skins, info, outputDirectory, options, Path.GetFileName(xmlFile));
        }

        public static void Save(SkinObjectCollection skins, SkinInfo info, string outputDirectory)
        {
            Save(skins, info, outputDirectory, new SkinJsonSaveOptions(), null);
        }

        public static void Save(SkinObjectCollection skins, SkinInfo info, string outputDirectory, SkinJsonSaveOptions options)
        {
            Save(skins, info, outputDirectory, options, null);
        }

        /// <summary>
        /// Builds every output under a .tmp sibling (images.tmp, skin.json.tmp, info.json.tmp,
        /// preview.jpg.tmp). The real outputs are replaced only after all of these exist. The
        /// finally block deletes any temp item still present, whether the swap completed or an
        /// exception stopped it.
        /// </summary>
        public static void Save(SkinObjectCollection skins, SkinInfo info, string outputDirectory, SkinJsonSaveOptions options, string sourceFileName)
        {
            if (skins == null)
                throw new ArgumentNullException("skins");
            if (String.IsNullOrEmpty(outputDirectory))
                throw new ArgumentNullException("outputDirectory");
            // A null options object is replaced here, so warnings from this call go to an object
            // the caller never sees.
            if (options == null)
                options = new SkinJsonSaveOptions();

            Directory.CreateDirectory(outputDirectory);
            string imagesDir = Path.Combine(outputDirectory, ImagesFolderName);
            string tempImagesDir = imagesDir + ".tmp";
            // A leftover images.tmp from an earlier interrupted run is removed so that stale
            // images cannot end up in the new folder.
            if (Directory.Exists(tempImagesDir))
                Directory.Delete(tempImagesDir, true);
            Directory.CreateDirectory(tempImagesDir);

            string jsonFile = Path.Combine(outputDirectory, ManifestFileName);
            string tempJsonFile = jsonFile + ".tmp";
            string infoFile = Path.Combine(outputDirectory, InfoFileName);
            string tempInfoFile = infoFile + ".tmp";
            string previewFile = Path.Combine(outputDirectory, PreviewFileName);
            string tempPreviewFile = previewFile + ".tmp";

            try
            {
                // The Writer encodes images into images.tmp while it builds the DTO tree.
                // ApplyImageLayout must run after it, because it renames those files and rewrites
                // the paths already stored in the tree.
                Writer writer = new Writer(tempImagesDir, options);
                SkinJsonRoot root = writer.Write(skins, sourceFileName);
                ApplyImageLayout(root, tempImagesDir);
                SkinJsonInfo infoDto = CreateInfo(info);

                // A preview failure becomes a warning with Preview left null, so the skin is still
                // saved without a preview.
                if (info != null && info.ScreenShot != null)
                {
                    try
                    {
                        SaveJpeg(info.ScreenShot, tempPreviewFile, 90L);
                        infoDto.Preview = PreviewFileName;
                    }
                    catch (Exception ex)
                    {
                        options.Warnings.Add("Preview image was not saved: " + ex.Message);
                        infoDto.Preview = null;
                    }
                }

                // Both JSON files are written only after ApplyImageLayout, so they carry the final
                // image paths.
                WriteJsonFile(root, tempJsonFile);
                WriteJsonFile(infoDto, tempInfoFile);

                // Swap order is images, then preview, then skin.json, then info.json; each old
                // target is deleted just before its temp counterpart is moved into place.
                if (Directory.Exists(imagesDir))
                    Directory.Delete(imagesDir, true);
                Directory.Move(tempImagesDir, imagesDir);

                if (File.Exists(tempPreviewFile))
                {
                    if (File.Exists(previewFile))
                        File.Delete(previewFile);
                    File.Move(tempPreviewFile, previewFile);
                }
                else if (File.Exists(previewFile))
                {
                    // When there is no new preview, an old preview.jpg is removed so the folder
                    // holds no preview that info.json does not name.
                    File.Delete(previewFile);
                }

                // Any preview.png in the folder is deleted, leaving preview.jpg as the only
                // preview file.
                string legacyPreview = Path.Combine(outputDirectory, "preview.png");
                if (File.Exists(legacyPreview))
                    File.Delete(legacyPreview);

                if (File.Exists(jsonFile))
                    File.Delete(jsonFile);
                File.Move(tempJsonFile, jsonFile);

                if (File.Exists(infoFile))
                    File.Delete(infoFile);
                File.Move(tempInfoFile, infoFile);
            }
            finally
            {
                // Cleanup also runs after success; by then every temp item has been moved, so
                // these checks find nothing.
                if (Directory.Exists(tempImagesDir))
                    Directory.Delete(tempImagesDir, true);
                if (File.Exists(tempJsonFile))
                    File.Delete(tempJsonFile);
                if (File.Exists(tempInfoFile))
                    File.Delete(tempInfoFile);
                if (File.Exists(tempPreviewFile))
                    File.Delete(tempPreviewFile);
            }
        }

        /// <summary>
        /// Serializes with DataContractJsonSerializer into memory, then writes the text as UTF-8
        /// without a byte-order mark.
        /// </summary>
        private static void WriteJsonFile<T>(T value, string fileName)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            string json;
            using (MemoryStream ms = new MemoryStream())
            {
                using (var jsonWriter = JsonReaderWriterFactory.CreateJsonWriter(ms, new UTF8Encoding(false), false, false, "  "))
                {
                    serializer.WriteObject(jsonWriter, value);
                }
                // The serializer escapes every '/' as "\/". Undoing that keeps paths like
                // "images/Form/Button.png" literal in the file, and JSON allows '/' either escaped
                // or not.
                json = Encoding.UTF8.GetString(ms.ToArray()).Replace("\\/", "/");
            }
            File.WriteAllText(fileName, json, new UTF8Encoding(false));
        }

        /// <summary>
        /// Format and version are always set, so info.json stays valid even when info is null; Save
        /// fills in Preview later.
        /// </summary>
        private static SkinJsonInfo CreateInfo(SkinInfo info)
        {
            SkinJsonInfo dto = new SkinJsonInfo();
            dto.Format = InfoFormatName;
            dto.FormatVersion = InfoFormatVersion;
            if (info == null)
                return dto;

            dto.Name = info.Name;
            dto.Author = info.Author;
            dto.Version = info.Version;
            dto.Comment = info.Comment;
            dto.Definition = info.Definition;
            dto.Mode = info.Mode;
            dto.ApplicationVersion = info.ApplicationVersion;
            dto.InterfaceVersion = info.InterfaceVersion;
            dto.MajorVersion = info.MajorVersion;
            dto.MinorVersion = info.MinorVersion;
            return dto;
        }

        /// <summary>
        /// Shortens the image tree that SaveBlob produced in two passes, recording every move in
        /// remap (keyed and valued by JSON paths) so RewriteImagePaths can update the DTO tree. For
        /// example, images.tmp/Main/Button1/Image.png is first collapsed to Main/Button1.png. If
        /// Main is then the only top-level folder, its contents move up, giving
        /// "images/Button1.png".
        /// </summary>
        private static void ApplyImageLayout(SkinJsonRoot root, string imagesDir)
        {
            Dictionary<string, string> remap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            List<string> dirs = new List<string>(Directory.GetDirectories(imagesDir, "*", SearchOption.AllDirectories));
            // Longest paths come first, so a folder's subfolders are collapsed before the folder
            // itself is checked, and its subdirectory count reflects those moves.
            dirs.Sort(delegate(string a, string b) { return b.Length.CompareTo(a.Length); });

            foreach (string dir in dirs)
            {
                // Skips a listed folder that no longer exists by the time the loop reaches it.
                if (!Directory.Exists(dir))
                    continue;
                // Top-level group folders (depth 1) are never collapsed; only folders at depth 2
                // or deeper qualify.
                if (GetRelativeDepth(imagesDir, dir) <= 1)
                    continue;

                string[] files = Directory.GetFiles(dir);
                string[] subdirs = Directory.GetDirectories(dir);
                // Collapses only a folder that holds exactly one file and no subfolders.
                if (files.Length != 1 || subdirs.Length != 0)
                    continue;

                string file = files[0];
                // Only the generic base names from IsGenericImageFileName qualify; a file named
                // after its part, such as Frame_TopLeft.png, keeps its folder.
                if (!IsGenericImageFileName(Path.GetFileNameWithoutExtension(file)))
                    continue;

                // The file takes the folder's name plus its own extension, so Button1/Image.png
                // becomes Button1.png next to the former folder. If that name is already taken,
                // the folder is left as it is.
                string newName = Path.GetFileName(dir) + Path.GetExtension(file);
                string newPath = Path.Combine(Path.GetDirectoryName(dir), newName);
                if (File.Exists(newPath))
                    continue;

                File.Move(file, newPath);
                Directory.Delete(dir);

                // Both paths are made relative to imagesDir, so they match the "images/..."
                // strings that SaveBlob stored in the tree.
                remap[ToJsonImagePath(imagesDir, file)] = ToJsonImagePath(imagesDir, newPath);
            }

            string[] rootDirs = Directory.GetDirectories(imagesDir);
            string[] rootFiles = Directory.GetFiles(imagesDir);
            // Second pass: when the images folder contains a single folder and no loose files,
            // that folder level is removed.
            if (rootDirs.Length == 1 && rootFiles.Length == 0)
            {
                string oldGroupDir = rootDirs[0];
                string rootName = Path.GetFileName(oldGroupDir);
                // Every path under the group loses its "images/<group>/" prefix, so
                // "images/Main/Button1.png" becomes "images/Button1.png".
                string oldPrefix = "images/" + rootName + "/";

                Dictionary<string, string> rootRemap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                // The mapping is computed for every file under the group, at any depth, before any
                // file is moved.
                foreach (string oldFile in Directory.GetFiles(oldGroupDir, "*", SearchOption.AllDirectories))
                {
                    string oldJson = ToJsonImagePath(imagesDir, oldFile);
                    if (oldJson.StartsWith(oldPrefix, StringComparison.OrdinalIgnoreCase))
                        rootRemap[oldJson] = "images/" + oldJson.Substring(oldPrefix.Length);
                }

                // Files and subfolders move up one level; an item whose name already exists
                // directly in images is not moved.
                foreach (string file in Directory.GetFiles(oldGroupDir))
                {
                    string target = Path.Combine(imagesDir, Path.GetFileName(file));
                    if (!File.Exists(target))
                        File.Move(file, target);
                }
                foreach (string sub in Directory.GetDirectories(oldGroupDir))
                {
                    string target = Path.Combine(imagesDir, Path.GetFileName(sub));
                    if (!Directory.Exists(target))
                        Directory.Move(sub, target);
                }
                // Non-recursive delete of the group folder that has just been emptied.
                Directory.Delete(oldGroupDir);

                // First-pass targets still point into the removed group, so they are passed
                // through rootRemap before rootRemap's own entries are added. A path collapsed in
                // the first pass therefore maps straight to its final location.
                foreach (string key in new List<string>(remap.Keys))
                    remap[key] = RemapImagePath(remap[key], rootRemap);
                foreach (KeyValuePair<string, string> pair in rootRemap)
                    remap[pair.Key] = pair.Value;
            }

            // When nothing moved, the tree keeps the paths SaveBlob produced.
            if (remap.Count > 0)
                RewriteImagePaths(root, remap);
        }

        /// <summary>
        /// Counts the path segments of dir below root: ".../images.tmp/Main" gives 1,
        /// ".../images.tmp/Main/Button1" gives 2, and dir equal to root gives 0. dir must start
        /// with root.
        /// </summary>
        private static int GetRelativeDepth(string root, string dir)
        {
            string rel = dir.Substring(root.Length).TrimStart('\\', '/');
            if (rel.Length == 0)
                return 0;
            int count = 1;
            for (int i = 0; i < rel.Length; i++)
            {
                if (rel[i] == '\\' || rel[i] == '/')
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Turns a file under imagesDir into its JSON form using forward slashes, so
        /// imagesDir\Main\Button1.png becomes "images/Main/Button1.png".
        /// </summary>
        private static string ToJsonImagePath(string imagesDir, string fullPath)
        {
            string rel = fullPath.Substring(imagesDir.Length).TrimStart('\\', '/').Replace('\\', '/');
            return "images/" + rel;
        }

        /// <summary>
        /// These match the last path segment of common image properties, which GetFileBaseName uses
        /// as the file base name; the comparison is case-sensitive.
        /// </summary>
        private static bool IsGenericImageFileName(string baseName)
        {
            return baseName == "Bitmap" || baseName == "Image" || baseName == "BackgroundImage" ||
                baseName == "Icon" || baseName == "Cursor";
        }

        /// <summary>
        /// Applies remap to every image path that can be reached from the root nodes.
        /// </summary>
        private static void RewriteImagePaths(SkinJsonRoot root, Dictionary<string, string> remap)
        {
            if (root == null || root.Nodes == null)
                return;
            foreach (SkinJsonNode node in root.Nodes)
                RewriteNodePaths(node, remap);
        }

        /// <summary>
        /// Visits the value's file path, the sizing-image slots and the image-list entries, then
        /// recurses into both Items and Controls.
        /// </summary>
        private static void RewriteNodePaths(SkinJsonNode node, Dictionary<string, string> remap)
        {
            if (node == null)
                return;

            if (node.Value != null)
            {
                node.Value.File = RemapImagePath(node.Value.File, remap);
                RemapImagePathList(node.Value.Images, remap);
            }

            if (node.ImageList != null)
                RemapImagePathList(node.ImageList.Images, remap);

            if (node.Items != null)
            {
                foreach (SkinJsonNode child in node.Items)
                    RewriteNodePaths(child, remap);
            }
            if (node.Controls != null)
            {
                foreach (SkinJsonNode child in node.Controls)
                    RewriteNodePaths(child, remap);
            }
        }

        /// <summary>
        /// Paths that are not in the map, and null or empty paths, come back unchanged.
        /// </summary>
        private static string RemapImagePath(string path, Dictionary<string, string> remap)
        {
            if (String.IsNullOrEmpty(path))
                return path;
            string mapped;
            return remap.TryGetValue(path, out mapped) ? mapped : path;
        }

        /// <summary>
        /// Rewrites the list in place; null slots stay null.
        /// </summary>
        private static void RemapImagePathList(List<string> paths, Dictionary<string, string> remap)
        {
            if (paths == null)
                return;
            for (int i = 0; i < paths.Count; i++)
                paths[i] = RemapImagePath(paths[i], remap);
        }

        /// <summary>
        /// Searches the installed GDI+ encoders for JPEG so that a quality setting can be passed.
        /// If no JPEG encoder is found, the image is saved as JPEG with default settings.
        /// </summary>
        private static void SaveJpeg(Image image, string fileName, long quality)
        {
            ImageCodecInfo jpegCodec = null;
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID == ImageFormat.Jpeg.Guid)
                {
                    jpegCodec = codec;
                    break;
                }
            }

            if (jpegCodec == null)
            {
                image.Save(fileName, ImageFormat.Jpeg);
                return;
            }

            // The quality parameter is a long on the 0 to 100 scale; Save passes 90.
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                image.Save(fileName, jpegCodec, parameters);
            }
        }

        public static SkinObjectCollection Load(string path, out SkinInfo info)
        {
            return Load(path, out info, new SkinJsonLoadOptions());
        }

        /// <summary>
        /// Accepts a skin folder, a path to skin.json or another JSON file, or an archive; relative
        /// paths resolve against the current directory through GetFullPath.
        /// </summary>
        public static SkinObjectCollection Load(string path, out SkinInfo info, SkinJsonLoadOptions options)
        {
            if (String.IsNullOrEmpty(path))
                throw new ArgumentNullException("path");
            if (options == null)
                options = new SkinJsonLoadOptions();

            string fullPath = Path.GetFullPath(path);
            // For a folder, the manifest is skin.json inside it; info.json is always taken from
            // the manifest's folder.
            if (Directory.Exists(fullPath))
                fullPath = Path.Combine(fullPath, ManifestFileName);
            if (!File.Exists(fullPath))
                throw new FileNotFoundException("Skin file not found.", fullPath);

            // Archives are detected by extension only, and only after the file is known to exist.
            if (IsSkinArchiveFile(fullPath))
                return LoadArchive(fullPath, out info, options);

            SkinJsonRoot root;
            using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                root = ReadRoot(fs);

            // The manifest is validated before info.json is opened, so a wrong format fails
            // without reading the info file.
            ValidateRoot(root);

            SkinJsonInfo infoDto = ReadFolderInfo(fullPath);
            ValidateInfo(infoDto);

            // Images resolve relative to the manifest's folder, through a delegate that refuses
            // paths leading outside it.
            Reader reader = new Reader(CreateFolderSource(Path.GetDirectoryName(fullPath)));
            return ReadWithOptions(reader, root, infoDto, out info, options);
        }

        /// <summary>
        /// Reads info.json and also decodes the preview into ScreenShot.
        /// </summary>
        public static SkinInfo ReadInfo(string path)
        {
            return ReadInfoInternal(path, true);
        }

        /// <summary>
        /// Same as ReadInfo, but leaves ScreenShot null and decodes no image.
        /// </summary>
        public static SkinInfo ReadInfoLight(string path)
        {
            return ReadInfoInternal(path, false);
        }

        private static SkinInfo ReadInfoInternal(string path, bool loadPreview)
        {
            if (String.IsNullOrEmpty(path))
                throw new ArgumentNullException("path");

            string fullPath = Path.GetFullPath(path);
            if (Directory.Exists(fullPath))
                fullPath = Path.Combine(fullPath, ManifestFileName);
            // A path to info.json is redirected to skin.json in the same folder, so that folder
            // must still contain skin.json for the existence check below to pass.
            if (String.Equals(Path.GetFileName(fullPath), InfoFileName, StringComparison.OrdinalIgnoreCase))
                fullPath = Path.Combine(Path.GetDirectoryName(fullPath), ManifestFileName);

            // For an archive, the existence check is left to the FileStream that ReadArchiveInfo
            // opens.
            if (IsSkinArchiveFile(fullPath))
                return ReadArchiveInfo(fullPath, loadPreview);

            if (!File.Exists(fullPath))
                throw new FileNotFoundException("Skin file not found.", fullPath);

            SkinJsonInfo infoDto = ReadFolderInfo(fullPath);
            ValidateInfo(infoDto);

            SkinInfo info = Reader.ReadInfo(infoDto);
            // FileName is set to the resolved manifest path, not to the path the caller passed.
            info.FileName = fullPath;
            // A Reader is created only when a preview is named, and then only to load that one
            // image.
            if (loadPreview && !String.IsNullOrEmpty(infoDto.Preview))
            {
                Reader reader = new Reader(CreateFolderSource(Path.GetDirectoryName(fullPath)));
                info.ScreenShot = reader.ReadPreview(infoDto);
            }
            return info;
        }

        /// <summary>
        /// info.json is read from the same folder as the given manifest file.
        /// </summary>
        private static SkinJsonInfo ReadFolderInfo(string skinFile)
        {
            string infoFile = Path.Combine(Path.GetDirectoryName(skinFile), InfoFileName);
            if (!File.Exists(infoFile))
                throw new SkinJsonFormatException("Skin does not contain 'info.json'.");

            using (FileStream fs = new FileStream(infoFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                return ReadInfoFile(fs);
        }

        /// <summary>
        /// Any parse error becomes a SkinJsonFormatException that carries the original exception as
        /// its inner exception; ReadRoot does the same for skin.json.
        /// </summary>
        private static SkinJsonInfo ReadInfoFile(Stream stream)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(SkinJsonInfo));
            try
            {
                return (SkinJsonInfo)serializer.ReadObject(stream);
            }
            catch (Exception ex)
            {
                throw new SkinJsonFormatException("Cannot read skin info JSON: " + ex.Message, null, ex);
            }
        }

        /// <summary>
        /// Rejects a null result, a different format name, or any version other than
        /// InfoFormatVersion.
        /// </summary>
        private static void ValidateInfo(SkinJsonInfo info)
        {
            if (info == null)
                throw new SkinJsonFormatException("Skin info JSON is empty.");
            if (!String.Equals(info.Format, InfoFormatName, StringComparison.Ordinal))
                throw new SkinJsonFormatException("Unsupported skin info format: '" + info.Format + "'. Expected '" + InfoFormatName + "'.");
            if (info.FormatVersion != InfoFormatVersion)
                throw new SkinJsonFormatException("Unsupported skin info format version: " + info.FormatVersion + ". Expected " + InfoFormatVersion + ".");
        }

        /// <summary>
        /// The archive stays open while the preview is read, because the archive source opens
        /// entries only when asked.
        /// </summary>
        private static SkinInfo ReadArchiveInfo(string fullPath, bool loadPreview)
        {
            using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (ZipArchive archive = new ZipArchive(fs, ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = archive.GetEntry(InfoFileName);
                if (entry == null)
                    throw new SkinJsonFormatException("Skin archive does not contain 'info.json'.");

                SkinJsonInfo infoDto;
                using (Stream s = entry.Open())
                    infoDto = ReadInfoFile(s);
                ValidateInfo(infoDto);

                SkinInfo info = Reader.ReadInfo(infoDto);
                info.FileName = fullPath;
                if (loadPreview && !String.IsNullOrEmpty(infoDto.Preview))
                {
                    Reader reader = new Reader(CreateArchiveSource(archive));
                    info.ScreenShot = reader.ReadPreview(infoDto);
                }
                return info;
            }
        }

        /// <summary>
        /// Follows the folder path: skin.json is read and validated, then info.json, then the
        /// Reader loads images from entries. The whole read happens inside the using block because
        /// the archive delegate needs the archive open.
        /// </summary>
        private static SkinObjectCollection LoadArchive(string fullPath, out SkinInfo info, SkinJsonLoadOptions options)
        {
            using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (ZipArchive archive = new ZipArchive(fs, ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = archive.GetEntry(ManifestFileName);
                if (entry == null)
                    throw new SkinJsonFormatException("Skin archive does not contain 'skin.json'.");

                SkinJsonRoot root;
                using (Stream s = entry.Open())
                    root = ReadRoot(s);
                ValidateRoot(root);

                ZipArchiveEntry infoEntry = archive.GetEntry(InfoFileName);
                if (infoEntry == null)
                    throw new SkinJsonFormatException("Skin archive does not contain 'info.json'.");

                SkinJsonInfo infoDto;
                using (Stream s = infoEntry.Open())
                    infoDto = ReadInfoFile(s);
                ValidateInfo(infoDto);

                Reader reader = new Reader(CreateArchiveSource(archive));
                return ReadWithOptions(reader, root, infoDto, out info, options);
            }
        }

        private static SkinJsonRoot ReadRoot(Stream stream)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(SkinJsonRoot));
            try
            {
                return (SkinJsonRoot)serializer.ReadObject(stream);
            }
            catch (Exception ex)
            {
                throw new SkinJsonFormatException("Cannot read skin JSON: " + ex.Message, null, ex);
            }
        }

        /// <summary>
        /// The message reports the expected value, so a file with version 4 gives "Unsupported skin
        /// format version: 4. Expected 5.".
        /// </summary>
        private static void ValidateRoot(SkinJsonRoot root)
        {
            if (root == null)
                throw new SkinJsonFormatException("Skin JSON is empty.");
            if (!String.Equals(root.Format, FormatName, StringComparison.Ordinal))
                throw new SkinJsonFormatException("Unsupported skin format: '" + root.Format + "'. Expected '" + FormatName + "'.");
            if (root.FormatVersion != FormatVersion)
                throw new SkinJsonFormatException("Unsupported skin format version: " + root.FormatVersion + ". Expected " + FormatVersion + ".");
        }

        /// <summary>
        /// With ApplyGuiScale set, the tree is read under whatever scaling is active. Otherwise
        /// scaling is suspended for the read and resumed in finally, even if reading throws.
        /// </summary>
        private static SkinObjectCollection ReadWithOptions(Reader reader, SkinJsonRoot root, SkinJsonInfo infoDto, out SkinInfo info, SkinJsonLoadOptions options)
        {
            if (options.ApplyGuiScale)
                return reader.Read(root, infoDto, out info);

            MyGuiScale.SuspendScale();
            try
            {
                return reader.Read(root, infoDto, out info);
            }
            finally
            {
                MyGuiScale.ResumeScale();
            }
        }

        /// <summary>
        /// Returns an opener rooted at baseDirectory. Each call resolves one relative image path
        /// and throws SkinJsonFormatException when that path is empty, absolute, outside the folder
        /// or missing.
        /// </summary>
        private static Func<string, Stream> CreateFolderSource(string baseDirectory)
        {
            string root = Path.GetFullPath(baseDirectory);
            // The trailing separator keeps the prefix test exact: root C:\Skins\A\ does not match
            // C:\Skins\AB\x.png, which it would without the separator.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                root += Path.DirectorySeparatorChar;

            return delegate(string relativeFile)
            {
                if (String.IsNullOrEmpty(relativeFile))
                    throw new SkinJsonFormatException("Image file name is empty.");
                if (Path.IsPathRooted(relativeFile))
                    throw new SkinJsonFormatException("Absolute image paths are not allowed: '" + relativeFile + "'.");
                // GetFullPath resolves "..", so "../other/x.png" lands outside root and fails the
                // prefix check; the comparison ignores case.
                string full = Path.GetFullPath(Path.Combine(root, relativeFile));
                if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    throw new SkinJsonFormatException("Image path is outside the skin folder: '" + relativeFile + "'.");
                if (!File.Exists(full))
                    throw new SkinJsonFormatException("Image file not found: '" + relativeFile + "'.");
                // The caller owns and disposes the returned stream.
                return new FileStream(full, FileMode.Open, FileAccess.Read, FileShare.Read);
            };
        }

        /// <summary>
        /// Opener over a ZIP archive, which must stay open for as long as the delegate is used.
        /// </summary>
        private static Func<string, Stream> CreateArchiveSource(ZipArchive archive)
        {
            return delegate(string relativeFile)
            {
                if (String.IsNullOrEmpty(relativeFile))
                    throw new SkinJsonFormatException("Image file name is empty.");
                if (Path.IsPathRooted(relativeFile))
                    throw new SkinJsonFormatException("Absolute image paths are not allowed: '" + relativeFile + "'.");
                // Entry names use forward slashes with no leading slash, so "images\Main\x.png"
                // and "/images/Main/x.png" both look up "images/Main/x.png".
                string entryName = relativeFile.Replace('\\', '/').TrimStart('/');
                // Refuses any name that contains "..", anywhere in it.
                if (entryName.Contains(".."))
                    throw new SkinJsonFormatException("Image path is outside the skin archive: '" + relativeFile + "'.");
                ZipArchiveEntry entry = archive.GetEntry(entryName);
                if (entry == null)
                    throw new SkinJsonFormatException("Image file not found: '" + relativeFile + "'.");
                // The entry is copied into a MemoryStream positioned at 0, which gives the image
                // decoders a seekable stream that does not depend on the entry stream.
                MemoryStream ms = new MemoryStream();
                using (Stream s = entry.Open())
                    s.CopyTo(ms);
                ms.Position = 0;
                return ms;
            };
        }

        /// <summary>
        /// Deflates the two JSON files by default.
        /// </summary>
        public static void Pack(string skinFolder, string archivePath)
        {
            Pack(skinFolder, archivePath, true);
        }

        /// <summary>
        /// The folder must hold both skin.json and info.json. The archive is built under a .tmp
        /// name and replaces any existing file only once it is complete.
        /// </summary>
        public static void Pack(string skinFolder, string archivePath, bool compressJson)
        {
            if (String.IsNullOrEmpty(skinFolder))
                throw new ArgumentNullException("skinFolder");
            if (String.IsNullOrEmpty(archivePath))
                throw new ArgumentNullException("archivePath");
            if (!Directory.Exists(skinFolder))
                throw new DirectoryNotFoundException("Skin folder not found: " + skinFolder);
            if (!File.Exists(Path.Combine(skinFolder, ManifestFileName)))
                throw new SkinJsonFormatException("Skin folder does not contain 'skin.json'.");
            if (!File.Exists(Path.Combine(skinFolder, InfoFileName)))
                throw new SkinJsonFormatException("Skin folder does not contain 'info.json'.");

            string tempArchive = archivePath + ".tmp";
            if (File.Exists(tempArchive))
                File.Delete(tempArchive);

            // archivePath is left untouched if WriteZip throws.
            WriteZip(skinFolder, tempArchive, compressJson);

            if (File.Exists(archivePath))
                File.Delete(archivePath);
            File.Move(tempArchive, archivePath);
        }

        /// <summary>
        /// Writes a ZIP archive by hand: a local header and the data for each file, then one
        /// central directory entry per file, then the end-of-central-directory record. Sizes and
        /// CRC are computed before each local header because the header carries them and no data
        /// descriptor follows the data.
        /// </summary>
        private static void WriteZip(string skinFolder, string archivePath, bool compressJson)
        {
            List<StoredEntry> entries = new List<StoredEntry>();

            using (FileStream zipStream = new FileStream(archivePath, FileMode.Create, FileAccess.Write, FileShare.None))
            using (BinaryWriter bw = new BinaryWriter(zipStream, Encoding.UTF8))
            {
                // Every file below the folder, at any depth, is included in the order
                // Directory.GetFiles returns them.
                foreach (string filePath in Directory.GetFiles(skinFolder, "*", SearchOption.AllDirectories))
                {
                    // Entry names are relative to skinFolder and use forward slashes, for example
                    // "images/Main/Button1.png".
                    string relative = filePath.Substring(skinFolder.Length).TrimStart('\\', '/').Replace('\\', '/');
                    // Skips leftover temp files from Save or from an earlier Pack.
                    if (relative.EndsWith(".tmp", StringComparison.OrdinalIgnoreCase))
                        continue;

                    FileInfo fi = new FileInfo(filePath);
                    byte[] nameBytes = Encoding.UTF8.GetBytes(relative);
                    uint crc;
                    long size;
                    byte[] blob = null;

                    // Only the root-level skin.json and info.json are deflated, and only when
                    // compressJson is set; every other file is stored as is.
                    bool deflate = compressJson &&
                        (String.Equals(relative, ManifestFileName, StringComparison.Ordinal) ||
                        String.Equals(relative, InfoFileName, StringComparison.Ordinal));
                    if (deflate)
                    {
                        // Deflated entries are built fully in memory. The CRC and size describe
                        // the uncompressed bytes, and blob holds the raw deflate data that ZIP
                        // method 8 expects.
                        byte[] data = File.ReadAllBytes(filePath);
                        size = data.Length;
                        crc = ComputeCrc32(data);
                        using (MemoryStream blobStream = new MemoryStream())
                        {
                            // leaveOpen is true, so disposing the DeflateStream flushes its final
                            // block into blobStream without closing it before ToArray.
                            using (DeflateStream deflateStream = new DeflateStream(blobStream, CompressionLevel.Optimal, true))
                                deflateStream.Write(data, 0, data.Length);
                            blob = blobStream.ToArray();
                        }
                    }
                    else
                    {
                        // Stored files are read twice: once here for the CRC and length, and again
                        // below to copy the bytes.
                        using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            crc = ComputeCrc32(fs);
                            size = fs.Length;
                        }
                    }

                    StoredEntry entry = new StoredEntry();
                    entry.Name = nameBytes;
                    // ZIP method 8 is deflate and method 0 is stored.
                    entry.Method = deflate ? (ushort)8 : (ushort)0;
                    entry.Time = DosTime(fi.LastWriteTime);
                    entry.Date = DosDate(fi.LastWriteTime);
                    entry.Crc = crc;
                    entry.Size = size;
                    // For stored entries, the compressed size equals the file size.
                    entry.CompressedSize = blob != null ? blob.Length : size;
                    // Offset of this local header, which the central directory entry needs.
                    entry.Offset = zipStream.Position;

                    // Local file header fields, in order: signature, version needed 2.0, flag bit
                    // 11 for UTF-8 names, method, DOS time and date, CRC, compressed and
                    // uncompressed sizes as 32-bit values, name length, zero extra-field length,
                    // then the name.
                    bw.Write(0x04034b50);
                    bw.Write((ushort)20);
                    bw.Write((ushort)0x0800);
                    bw.Write(entry.Method);
                    bw.Write(entry.Time);
                    bw.Write(entry.Date);
                    bw.Write(crc);
                    bw.Write((uint)entry.CompressedSize);
                    bw.Write((uint)size);
                    bw.Write((ushort)nameBytes.Length);
                    bw.Write((ushort)0);
                    bw.Write(nameBytes);

                    if (blob != null)
                    {
                        bw.Write(blob);
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                            fs.CopyTo(zipStream);
                    }

                    entries.Add(entry);
                }

                // The central directory starts right after the last file's data; its offset and
                // size go into the end record.
                long centralStart = zipStream.Position;
                foreach (StoredEntry entry in entries)
                {
                    // Central directory header fields, in order: signature, version made by and
                    // version needed (both 20), then the flags, method, time, date, CRC and sizes
                    // also used in the local header. After those come name length, zero extra,
                    // comment, disk-number and attribute fields, the local header offset and the
                    // name.
                    bw.Write(0x02014b50);
                    bw.Write((ushort)20);
                    bw.Write((ushort)20);
                    bw.Write((ushort)0x0800);
                    bw.Write(entry.Method);
                    bw.Write(entry.Time);
                    bw.Write(entry.Date);
                    bw.Write(entry.Crc);
                    bw.Write((uint)entry.CompressedSize);
                    bw.Write((uint)entry.Size);
                    bw.Write((ushort)entry.Name.Length);
                    bw.Write((ushort)0);
                    bw.Write((ushort)0);
                    bw.Write((ushort)0);
                    bw.Write((ushort)0);
                    bw.Write((uint)0);
                    bw.Write((uint)entry.Offset);
                    bw.Write(entry.Name);
                }

                long centralEnd = zipStream.Position;
                uint centralSize = (uint)(centralEnd - centralStart);

                // End of central directory fields: signature, disk numbers 0 and 0, entry count on
                // this disk and in total, directory size, directory offset and a zero-length
                // comment.
                bw.Write(0x06054b50);
                bw.Write((ushort)0);
                bw.Write((ushort)0);
                bw.Write((ushort)entries.Count);
                bw.Write((ushort)entries.Count);
                bw.Write(centralSize);
                bw.Write((uint)centralStart);
                bw.Write((ushort)0);
            }
        }

        /// <summary>
        /// Packs a time into DOS format: hour in bits 11 to 15, minute in bits 5 to 10, seconds
        /// halved in bits 0 to 4. For 14:35:47, 14&lt;&lt;11 = 28672, 35&lt;&lt;5 = 1120 and 47/2 =
        /// 23, giving 29815; odd seconds round down.
        /// </summary>
        private static ushort DosTime(DateTime value)
        {
            return (ushort)((value.Hour << 11) | (value.Minute << 5) | (value.Second / 2));
        }

        /// <summary>
        /// Packs a date into DOS format: years since 1980 in bits 9 to 15, month in bits 5 to 8,
        /// day in bits 0 to 4.
        /// </summary>
        private static ushort DosDate(DateTime value)
        {
            int year = value.Year;
            // Seven bits hold year offsets 0 to 127, so years are clamped to 1980 through 2107 to
            // stay in range.
            if (year < 1980)
                year = 1980;
            if (year > 2107)
                year = 2107;
            return (ushort)(((year - 1980) << 9) | (value.Month << 5) | value.Day);
        }

        /// <summary>
        /// Wraps the bytes in a stream so that both overloads share one loop.
        /// </summary>
        private static uint ComputeCrc32(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
                return ComputeCrc32(ms);
        }

        /// <summary>
        /// Reflected CRC-32 as ZIP uses it: polynomial 0xEDB88320, with the register started at all
        /// ones and inverted at the end. Reads from the stream's current position to its end in 64
        /// KiB blocks.
        /// </summary>
        private static uint ComputeCrc32(Stream stream)
        {
            if (_crc32Table == null)
            {
                // Each slot holds the CRC of one byte value after eight shift steps; the table is
                // assigned to the field only once it is complete.
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                _crc32Table = table;
            }

            uint crc = 0xFFFFFFFFu;
            byte[] buffer = new byte[65536];
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                for (int i = 0; i < read; i++)
                    crc = _crc32Table[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }

        /// <summary>
        /// Per-entry data remembered from the local-header pass, used to write the central
        /// directory.
        /// </summary>
        private sealed class StoredEntry
        {
            public byte[] Name;
            public ushort Method;
            public uint Crc;
            public long Size;
            public long CompressedSize;
            public long Offset;
            public ushort Time;
            public ushort Date;
        }

        /// <summary>
        /// Turns a SkinObjectCollection into DTOs, writing PNG images, ICO icons and custom cursor
        /// data under _imagesDir as it goes. Each instance serves one save, because its caches
        /// refer to that one images folder.
        /// </summary>
        private sealed class Writer
        {
            /// <summary>
            /// Non-public Cursor field read through reflection to get a custom cursor's bytes. It
            /// is null when Cursor has no such field, and then custom cursors cannot be written to
            /// a file.
            /// </summary>
            private static readonly FieldInfo CursorDataField =
                typeof(Cursor).GetField("cursorData", BindingFlags.Instance | BindingFlags.NonPublic);

            private readonly string _imagesDir;
            private readonly SkinJsonSaveOptions _options;
            /// <summary>
            /// Maps the SHA-256 hex of written content to its JSON path. Identical bytes are
            /// written once, and every later use gets the first path, whatever group it belongs to.
            /// </summary>
            private readonly Dictionary<string, string> _imageCache = new Dictionary<string, string>(StringComparer.Ordinal);
            /// <summary>
            /// Folders already created in this run, so CreateDirectory runs once per folder.
            /// </summary>
            private readonly HashSet<string> _createdDirs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// Cap on image-group folder segments; objects nested deeper share the folder of the
            /// ninth-level group.
            /// </summary>
            private const int MaxImageGroupDepth = 9;

            public Writer(string imagesDir, SkinJsonSaveOptions options)
            {
                _imagesDir = imagesDir;
                _options = options;
            }

            /// <summary>
            /// Top-level objects start with no path and no image group; null objects and nodes that
            /// WriteNode drops are left out.
            /// </summary>
            public SkinJsonRoot Write(SkinObjectCollection skins, string sourceFileName)
            {
                SkinJsonRoot root = new SkinJsonRoot();
                root.Format = FormatName;
                root.FormatVersion = FormatVersion;
                root.Source = sourceFileName;
                root.Nodes = new List<SkinJsonNode>();

                foreach (SkinObject so in skins)
                {
                    if (so == null)
                        continue;
                    SkinJsonNode node = WriteNode(so, null, null, false);
                    if (node != null)
                        root.Nodes.Add(node);
                }
                return root;
            }

            /// <summary>
            /// Joins names with '/' and skips an empty side: ("Main", "Button1") gives
            /// "Main/Button1" and (null, "Main") gives "Main".
            /// </summary>
            private static string CombinePath(string parentPath, string name)
            {
                if (String.IsNullOrEmpty(parentPath))
                    return name;
                if (String.IsNullOrEmpty(name))
                    return parentPath;
                return parentPath + "/" + name;
            }

            private static string TypeName(Type type)
            {
                return type == null ? null : type.Name;
            }

            /// <summary>
            /// Maps one SkinObject to a node by checking its runtime type in a fixed order. path is
            /// the slash-joined object names; imageGroup is the folder under images/ where this
            /// object's files go. Returns null only for a property whose value was skipped.
            /// </summary>
            private SkinJsonNode WriteNode(SkinObject so, string parentPath, string imageGroup, bool resetImageGroup)
            {
                string path = CombinePath(parentPath, so.Name);
                SkinJsonNode node = new SkinJsonNode();
                node.Name = so.Name;
                node.ValueType = TypeName(so.ValueType);
                node.ReferenceSkin = String.IsNullOrEmpty(so.ReferenceSkinPath) ? null : so.ReferenceSkinPath;

                // A control adds a group level named after itself. With resetImageGroup set
                // (children of the "__DockForms" and "__ContextMenuSkins" arrays), it starts a new
                // top-level group instead.
                if (so is SkinControlObject)
                {
                    SkinControlObject control = (SkinControlObject)so;
                    string group = GetControlImageGroup(imageGroup, control.Name, resetImageGroup);
                    node.Kind = KindControl;
                    node.OwnerForm = EmptyToNull(control.OwnerFormName);
                    node.Items = WriteList(control.Items, path, group, false);
                    node.Controls = WriteList(control.Controls, path, group, false);
                    return node;
                }
                // An unnamed items object takes its group name from a child "Name" property, and
                // adds no group level when that is missing too.
                if (so is SkinItemsObject)
                {
                    SkinItemsObject items = (SkinItemsObject)so;
                    string itemsName = so.Name;
                    if (String.IsNullOrEmpty(itemsName))
                        itemsName = GetItemsObjectName(items);
                    string group = String.IsNullOrEmpty(itemsName)
                        ? imageGroup
                        : AppendImageGroup(imageGroup, itemsName);
                    node.Kind = KindItems;
                    node.Items = WriteList(items.Items, path, group, false);
                    return node;
                }
                if (so is SkinArrayObject)
                {
                    SkinArrayObject array = (SkinArrayObject)so;
                    string group = imageGroup;
                    // Named arrays add a group level, except "Items" and the two form arrays, so
                    // an Items array keeps its parent's folder.
                    if (!String.IsNullOrEmpty(so.Name) &&
                        so.Name != "Items" &&
                        !IsFormArray(so.Name))
                    {
                        group = AppendImageGroup(imageGroup, so.Name);
                    }
                    node.Kind = KindArray;
                    // Children of a form array are written with resetImageGroup set, so each
                    // control listed there gets its own top-level image folder, such as "Form2"
                    // rather than "Main/Form2".
                    node.Items = WriteList(array.Items, path, group, IsFormArray(so.Name));
                    return node;
                }
                if (so is SkinPropertyObject)
                {
                    SkinPropertyObject property = (SkinPropertyObject)so;
                    // Without a declared type, the value's runtime type is recorded, and
                    // ParseScalar converts to that type on load.
                    Type valueType = property.ValueType ?? (property.Value != null ? property.Value.GetType() : null);
                    SkinJsonValue value = WriteValue(property.Value, valueType, path, imageGroup);
                    // A skipped value drops the whole property node, so the loaded skin has no
                    // entry for it.
                    if (value == null)
                        return null;
                    node.Kind = KindProperty;
                    node.ValueType = TypeName(valueType);
                    node.Value = value;
                    return node;
                }
                if (so is SkinFontObject)
                {
                    node.Kind = KindFont;
                    node.Font = WriteFont(((SkinFontObject)so).Font);
                    return node;
                }
                if (so is SkinColorObject)
                {
                    SkinColorObject colorObject = (SkinColorObject)so;
                    node.Kind = KindColor;
                    node.Color = WriteColor(colorObject.Color);
                    return node;
                }
                if (so is SkinImageListObject)
                {
                    node.Kind = KindImageList;
                    node.ImageList = WriteImageList(((SkinImageListObject)so).ImageList, path, imageGroup);
                    return node;
                }
                if (so is SkinNullObject)
                {
                    node.Kind = KindNull;
                    return node;
                }
                if (so is SkinReferenceComponentObject)
                {
                    SkinReferenceComponentObject reference = (SkinReferenceComponentObject)so;
                    node.Kind = KindReferenceComponent;
                    node.FormName = EmptyToNull(reference.FormName);
                    node.ComponentName = EmptyToNull(reference.ComponentName);
                    return node;
                }

                // Any other SkinObject subtype aborts the save; SkipUnsupportedValues does not
                // cover this case.
                throw new SkinJsonFormatException("Unsupported skin object type: " + so.GetType().FullName, path);
            }

            private static string EmptyToNull(string value)
            {
                return String.IsNullOrEmpty(value) ? null : value;
            }

            /// <summary>
            /// Parent "Main" and control "Button 1" give "Main/Button_1"; with no parent, or when
            /// reset, the result is just "Button_1".
            /// </summary>
            private static string GetControlImageGroup(string parentGroup, string controlName, bool resetGroup)
            {
                if (resetGroup || String.IsNullOrEmpty(parentGroup))
                    return SanitizeFileName(controlName);
                return AppendImageGroup(parentGroup, controlName);
            }

            /// <summary>
            /// Appends one sanitized segment, unless the group already has MaxImageGroupDepth
            /// segments, in which case the parent group is returned unchanged.
            /// </summary>
            private static string AppendImageGroup(string parentGroup, string name)
            {
                if (String.IsNullOrEmpty(name))
                    return parentGroup;
                if (String.IsNullOrEmpty(parentGroup))
                    return SanitizeFileName(name);
                if (CountImageGroupSegments(parentGroup) >= MaxImageGroupDepth)
                    return parentGroup;
                return parentGroup + "/" + SanitizeFileName(name);
            }

            /// <summary>
            /// Returns the first non-empty string value of a child property named "Name", or null
            /// if there is none.
            /// </summary>
            private static string GetItemsObjectName(SkinItemsObject items)
            {
                if (items == null || items.Items == null)
                    return null;
                foreach (SkinObject child in items.Items)
                {
                    SkinPropertyObject property = child as SkinPropertyObject;
                    if (property != null && property.Name == "Name" && property.Value is string)
                    {
                        string name = (string)property.Value;
                        if (!String.IsNullOrEmpty(name))
                            return name;
                    }
                }
                return null;
            }

            /// <summary>
            /// Counts '/'-separated segments: "" gives 0, "Main" gives 1 and "Main/Panel/Button"
            /// gives 3.
            /// </summary>
            private static int CountImageGroupSegments(string group)
            {
                if (String.IsNullOrEmpty(group))
                    return 0;
                int count = 1;
                for (int i = 0; i < group.Length; i++)
                {
                    if (group[i] == '/')
                        count++;
                }
                return count;
            }

            /// <summary>
            /// Names of the two arrays whose children start a new top-level image group.
            /// </summary>
            private static bool IsFormArray(string name)
            {
                return name == "__DockForms" || name == "__ContextMenuSkins";
            }

            /// <summary>
            /// Returns null instead of an empty list so the JSON omits the key; the Reader turns a
            /// missing list back into an empty collection.
            /// </summary>
            private List<SkinJsonNode> WriteList(SkinObjectCollection items, string parentPath, string imageGroup, bool resetImageGroup)
            {
                if (items == null || items.Count == 0)
                    return null;
                List<SkinJsonNode> list = new List<SkinJsonNode>(items.Count);
                foreach (SkinObject child in items)
                {
                    if (child == null)
                        continue;
                    SkinJsonNode node = WriteNode(child, parentPath, imageGroup, resetImageGroup);
                    if (node != null)
                        list.Add(node);
                }
                return list.Count == 0 ? null : list;
            }

            /// <summary>
            /// Checks the value's runtime type in a fixed order and returns the matching value DTO.
            /// Returns null when the value is skipped under SkipUnsupportedValues.
            /// </summary>
            private SkinJsonValue WriteValue(object value, Type declaredType, string path, string imageGroup)
            {
                // A null value becomes an explicit null-kind value, so the property node is kept.
                if (value == null)
                    return new SkinJsonValue { Kind = KindNull };

                // Strings, primitives and enums are stored as invariant-culture text, for example
                // 1.5 as "1.5" and a flags enum as "Bold, Italic". decimal and DateTime are not
                // primitive, so they reach the unsupported-type branch.
                if (value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                {
                    return new SkinJsonValue
                    {
                        Kind = ValueScalar,
                        Text = Convert.ToString(value, CultureInfo.InvariantCulture)
                    };
                }
                if (value is Color)
                {
                    Color color = (Color)value;
                    // Color.Empty leaves Value null, so it reads back as Color.Empty rather than
                    // as transparent black.
                    return new SkinJsonValue { Kind = ValueColor, Value = color.IsEmpty ? (int?)null : color.ToArgb() };
                }
                if (value is Size)
                {
                    Size size = (Size)value;
                    return new SkinJsonValue { Kind = ValueSize, W = size.Width, H = size.Height };
                }
                if (value is SizeF)
                {
                    SizeF size = (SizeF)value;
                    return new SkinJsonValue { Kind = ValueSizeF, Wf = size.Width, Hf = size.Height };
                }
                // Each of the nine parts is written as its own PNG named after the last path
                // segment plus the part name; absent parts keep null slots so that positions stay
                // fixed.
                if (value is SizingImage)
                {
                    SizingImage image = (SizingImage)value;
                    SkinJsonValue dto = new SkinJsonValue();
                    dto.Kind = ValueSizingImage;
                    dto.W = image.Width;
                    dto.H = image.Height;
                    if (!image.TransparentColor.IsEmpty)
                        dto.Value = image.TransparentColor.ToArgb();
                    dto.Images = new List<string>(9);
                    dto.Images.Add(WriteOptionalImage(image.TopLeft, path, "TopLeft", imageGroup));
                    dto.Images.Add(WriteOptionalImage(image.Top, path, "Top", imageGroup));
                    dto.Images.Add(WriteOptionalImage(image.TopRight, path, "TopRight", imageGroup));
                    dto.Images.Add(WriteOptionalImage(image.Left, path, "Left", imageGroup));
                    dto.Images.Add(WriteOptionalImage(image.Center, path, "Center", imageGroup));
                    dto.Images.Add(WriteOptionalImage(image.Right, path, "Right", imageGroup));
                    dto.Images.Add(WriteOptionalImage(image.BottomLeft, path, "BottomLeft", imageGroup));
                    dto.Images.Add(WriteOptionalImage(image.Bottom, path, "Bottom", imageGroup));
                    dto.Images.Add(WriteOptionalImage(image.BottomRight, path, "BottomRight", imageGroup));
                    return dto;
                }
                if (value is Point)
                {
                    Point point = (Point)value;
                    return new SkinJsonValue { Kind = ValuePoint, X = point.X, Y = point.Y };
                }
                if (value is Padding)
                {
                    Padding padding = (Padding)value;
                    return new SkinJsonValue { Kind = ValuePadding, L = padding.Left, T = padding.Top, R = padding.Right, B = padding.Bottom };
                }
                if (value is Rectangle)
                {
                    Rectangle rect = (Rectangle)value;
                    return new SkinJsonValue { Kind = ValueRectangle, X = rect.X, Y = rect.Y, W = rect.Width, H = rect.Height };
                }
                // Only a SkinJsonFormatException is turned into a warning when
                // SkipUnsupportedValues is set; other exceptions from saving the icon propagate.
                if (value is Icon)
                {
                    try
                    {
                        return new SkinJsonValue { Kind = ValueIcon, File = WriteIcon((Icon)value, path, imageGroup) };
                    }
                    catch (SkinJsonFormatException ex)
                    {
                        if (!_options.SkipUnsupportedValues)
                            throw;
                        _options.Warnings.Add(ex.Message);
                        return null;
                    }
                }
                // WriteCursor handles skipping itself and may return null.
                if (value is Cursor)
                    return WriteCursor((Cursor)value, path, imageGroup);
                // WriteImage wraps encoding failures as SkinJsonFormatException, which lets
                // SkipUnsupportedValues turn a bad image into a warning and a dropped property.
                if (value is Image)
                {
                    Image image = (Image)value;
                    try
                    {
                        string file = WriteImage(image, path, imageGroup);
                        return new SkinJsonValue { Kind = ValueImage, File = file, W = image.Width, H = image.Height };
                    }
                    catch (SkinJsonFormatException ex)
                    {
                        if (!_options.SkipUnsupportedValues)
                            throw;
                        _options.Warnings.Add(ex.Message);
                        return null;
                    }
                }
                // String arrays are copied element by element into a list for the DTO.
                if (value is string[])
                {
                    string[] values = (string[])value;
                    List<string> items = new List<string>(values.Length);
                    for (int i = 0; i < values.Length; i++)
                        items.Add(values[i]);
                    return new SkinJsonValue { Kind = ValueStrings, Items = items };
                }
                if (value is Uri)
                    return new SkinJsonValue { Kind = ValueUri, Text = value.ToString() };
                if (value is Font)
                    return new SkinJsonValue { Kind = ValueFont, Font = WriteFont((Font)value) };

                // Any value that matched no branch is either logged and dropped or aborts the
                // save, depending on SkipUnsupportedValues.
                if (_options.SkipUnsupportedValues)
                {
                    _options.Warnings.Add("Skipped unsupported value of type '" + value.GetType().FullName + "': " + path);
                    return null;
                }
                throw new SkinJsonFormatException("Unsupported value type: " + value.GetType().FullName, path);
            }

            /// <summary>
            /// A cursor that equals one of the static Cursors properties is stored by that
            /// property's name, which LoadCursor looks up again. Otherwise its raw data is written
            /// to a .cur file when the reflected field yields bytes.
            /// </summary>
            private SkinJsonValue WriteCursor(Cursor cursor, string path, string imageGroup)
            {
                string standardName = GetStandardCursorName(cursor);
                if (standardName != null)
                    return new SkinJsonValue { Kind = ValueCursor, Text = standardName };

                byte[] data = GetCursorData(cursor);
                if (data != null && data.Length > 0)
                {
                    return new SkinJsonValue
                    {
                        Kind = ValueCursor,
                        File = SaveBlob(data, ".cur", GetFileBaseName(path), imageGroup, path)
                    };
                }

                if (_options.SkipUnsupportedValues)
                {
                    _options.Warnings.Add("Skipped custom (non-standard) cursor: " + path);
                    return null;
                }
                throw new SkinJsonFormatException("Custom (non-standard) cursors are not supported by the JSON format.", path);
            }

            /// <summary>
            /// Returns null when the field is missing, holds no byte array, or reading it throws.
            /// </summary>
            private static byte[] GetCursorData(Cursor cursor)
            {
                try
                {
                    if (CursorDataField == null)
                        return null;
                    return CursorDataField.GetValue(cursor) as byte[];
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// Returns null for a missing part; otherwise the base name is the last path segment
            /// plus the part name, for example "Frame_TopLeft".
            /// </summary>
            private string WriteOptionalImage(Image image, string path, string partName, string imageGroup)
            {
                if (image == null)
                    return null;
                return WriteImage(image, path, GetFileBaseName(path) + "_" + partName, imageGroup);
            }

            private string WriteImage(Image image, string path, string imageGroup)
            {
                return WriteImage(image, path, GetFileBaseName(path), imageGroup);
            }

            /// <summary>
            /// Images are always re-encoded as PNG in memory before SaveBlob, whatever their
            /// original format.
            /// </summary>
            private string WriteImage(Image image, string path, string baseName, string imageGroup)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    try
                    {
                        image.Save(ms, ImageFormat.Png);
                    }
                    catch (Exception ex)
                    {
                        throw new SkinJsonFormatException("Cannot encode image (" + image.Width + "x" + image.Height + "): " + ex.Message, path, ex);
                    }

                    return SaveBlob(ms.ToArray(), ".png", baseName, imageGroup, path);
                }
            }

            /// <summary>
            /// Icons keep the ICO encoding produced by Icon.Save.
            /// </summary>
            private string WriteIcon(Icon icon, string path, string imageGroup)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    icon.Save(ms);
                    return SaveBlob(ms.ToArray(), ".ico", GetFileBaseName(path), imageGroup, path);
                }
            }

            /// <summary>
            /// Stores data once per distinct content under
            /// images/&lt;group&gt;/&lt;name&gt;&lt;extension&gt; and returns that JSON path. A
            /// name clash with different content gets a hash suffix. Content already written in
            /// this run returns the cached path without touching the disk.
            /// </summary>
            private string SaveBlob(byte[] data, string extension, string baseName, string imageGroup, string path)
            {
                string hash;
                using (SHA256 sha = SHA256.Create())
                    hash = ToHex(sha.ComputeHash(data));

                string cached;
                if (_imageCache.TryGetValue(hash, out cached))
                    return cached;

                // The folder on disk and the JSON path are both derived from the same sanitized
                // group, so they point to the same place.
                string group = SanitizeImageGroup(imageGroup);
                string jsonDir = "images/" + group;
                string folder = Path.Combine(_imagesDir, group.Replace('/', Path.DirectorySeparatorChar));
                if (_createdDirs.Add(folder))
                    Directory.CreateDirectory(folder);

                string safeName = SanitizeFileName(baseName);
                string fileName = safeName + extension;
                string filePath = Path.Combine(folder, fileName);

                // A file with the same name but different bytes triggers a hash suffix, first of 8
                // hex digits (Image_ followed by 8 digits, .png), then 12, 16 and so on up to all
                // 64. The first candidate that is free or already holds these bytes is used.
                if (File.Exists(filePath))
                {
                    byte[] existing = File.ReadAllBytes(filePath);
                    if (!BytesEqual(existing, data))
                    {
                        int suffixLength = 8;
                        for (;;)
                        {
                            fileName = safeName + "_" + hash.Substring(0, suffixLength) + extension;
                            filePath = Path.Combine(folder, fileName);
                            if (!File.Exists(filePath))
                                break;
                            if (BytesEqual(File.ReadAllBytes(filePath), data))
                                break;
                            // Throws only when even the full 64-digit suffix names an existing
                            // file with different content.
                            if (suffixLength >= hash.Length)
                                throw new SkinJsonFormatException("Cannot create a unique file name for '" + fileName + "'.", path);
                            suffixLength = Math.Min(hash.Length, suffixLength + 4);
                        }
                    }
                }

                // A chosen file that already holds identical bytes is not written again.
                if (!File.Exists(filePath))
                    File.WriteAllBytes(filePath, data);

                cached = jsonDir + "/" + fileName;
                // Add rather than the indexer: the hash was just confirmed to be absent from the
                // cache.
                _imageCache.Add(hash, cached);
                return cached;
            }

            /// <summary>
            /// Sanitizes each segment, drops empty ones and keeps at most MaxImageGroupDepth of
            /// them. An empty result becomes "_root", the folder for objects outside any group.
            /// </summary>
            private static string SanitizeImageGroup(string imageGroup)
            {
                if (String.IsNullOrEmpty(imageGroup))
                    return "_root";

                string[] segments = imageGroup.Split('/');
                StringBuilder sb = new StringBuilder();
                int count = 0;
                for (int i = 0; i < segments.Length && count < MaxImageGroupDepth; i++)
                {
                    string raw = segments[i];
                    if (String.IsNullOrEmpty(raw))
                        continue;
                    if (sb.Length > 0)
                        sb.Append('/');
                    sb.Append(SanitizeFileName(raw));
                    count++;
                }
                return sb.Length == 0 ? "_root" : sb.ToString();
            }

            /// <summary>
            /// Compares byte by byte; null on either side counts as different.
            /// </summary>
            private static bool BytesEqual(byte[] first, byte[] second)
            {
                if (first == null || second == null || first.Length != second.Length)
                    return false;
                for (int i = 0; i < first.Length; i++)
                {
                    if (first[i] != second[i])
                        return false;
                }
                return true;
            }

            /// <summary>
            /// Last '/'-separated segment of the object path, so "Main/Button1/Image" gives
            /// "Image"; an empty path gives "image".
            /// </summary>
            private static string GetFileBaseName(string path)
            {
                if (String.IsNullOrEmpty(path))
                    return "image";
                string[] parts = path.Split('/');
                return parts[parts.Length - 1];
            }

            /// <summary>
            /// Keeps letters, digits, '_' and '-', turns every other character into '_', collapses
            /// runs of '_', trims '_' and '-' from both ends and cuts the result to 48 characters.
            /// "Top Left.Panel" becomes "Top_Left_Panel" and "__DockForms" becomes "DockForms". A
            /// name with nothing left becomes "image".
            /// </summary>
            private static string SanitizeFileName(string name)
            {
                if (String.IsNullOrEmpty(name))
                    return "image";

                StringBuilder sb = new StringBuilder(name.Length);
                foreach (char ch in name)
                {
                    if (Char.IsLetterOrDigit(ch) || ch == '_' || ch == '-')
                        sb.Append(ch);
                    else
                        sb.Append('_');
                }

                string result = sb.ToString();
                while (result.IndexOf("__", StringComparison.Ordinal) >= 0)
                    result = result.Replace("__", "_");
                result = result.Trim('_', '-');
                // The cut can expose a trailing '_' or '-', so the end is trimmed again.
                if (result.Length > 48)
                    result = result.Substring(0, 48).TrimEnd('_', '-');
                if (result.Length == 0)
                    result = "image";
                return result;
            }

            /// <summary>
            /// Two lowercase hex digits per byte, so a SHA-256 hash gives 64 characters.
            /// </summary>
            private static string ToHex(byte[] bytes)
            {
                StringBuilder sb = new StringBuilder(bytes.Length * 2);
                for (int i = 0; i < bytes.Length; i++)
                    sb.Append(bytes[i].ToString("x2", CultureInfo.InvariantCulture));
                return sb.ToString();
            }

            /// <summary>
            /// Compares native handles against each public static Cursors property and returns the
            /// name of the first match, for example "Hand".
            /// </summary>
            private static string GetStandardCursorName(Cursor cursor)
            {
                if (cursor == null)
                    return null;

                foreach (System.Reflection.PropertyInfo property in typeof(Cursors).GetProperties(BindingFlags.Public | BindingFlags.Static))
                {
                    Cursor candidate = property.GetValue(null, null) as Cursor;
                    if (candidate != null && candidate.Handle == cursor.Handle)
                        return property.Name;
                }
                return null;
            }

            /// <summary>
            /// Records the list's ImageSize and transparent colour, then writes each image as a PNG
            /// named after the last path segment plus its index ("Icons_0", "Icons_1", and so on),
            /// keeping list order.
            /// </summary>
            private SkinJsonImageList WriteImageList(ImageList imageList, string path, string imageGroup)
            {
                if (imageList == null)
                    return null;

                SkinJsonImageList dto = new SkinJsonImageList();
                dto.Width = imageList.ImageSize.Width;
                dto.Height = imageList.ImageSize.Height;
                if (!imageList.TransparentColor.IsEmpty)
                    dto.TransparentColor = imageList.TransparentColor.ToArgb();
                dto.Images = new List<string>();

                string baseName = GetFileBaseName(path);
                int index = 0;
                foreach (Image image in imageList.Images)
                {
                    dto.Images.Add(WriteImage(image, path, baseName + "_" + index, imageGroup));
                    index++;
                }
                return dto;
            }

            /// <summary>
            /// Color.Empty is encoded as A = -1, a value no real alpha can take, so it survives the
            /// round trip.
            /// </summary>
            private static SkinJsonColor WriteColor(Color color)
            {
                if (color.IsEmpty)
                    return new SkinJsonColor { A = -1 };

                return new SkinJsonColor
                {
                    A = color.A,
                    R = color.R,
                    G = color.G,
                    B = color.B
                };
            }

            /// <summary>
            /// Style and Unit are stored as enum names; Family stores the family name only.
            /// </summary>
            private static SkinJsonFont WriteFont(Font font)
            {
                if (font == null)
                    return null;
                return new SkinJsonFont
                {
                    Family = font.FontFamily.Name,
                    Size = font.Size,
                    Style = font.Style.ToString(),
                    Unit = font.Unit.ToString(),
                    GdiCharSet = font.GdiCharSet,
                    GdiVertical = font.GdiVerticalFont
                };
            }
        }

        /// <summary>
        /// Rebuilds SkinObjects from DTOs. Every image, icon or cursor file is opened through
        /// _openFile, so the same code serves both folders and archives.
        /// </summary>
        private sealed class Reader
        {
            private readonly Func<string, Stream> _openFile;
            /// <summary>
            /// Streams behind loaded icons and cursors are kept here instead of being disposed, so
            /// they stay open after LoadIcon and LoadCursor return.
            /// </summary>
            private readonly List<Stream> _keepAlive = new List<Stream>();

            public Reader(Func<string, Stream> openFile)
            {
                _openFile = openFile;
            }

            public Bitmap ReadPreview(SkinJsonInfo infoDto)
            {
                if (infoDto == null || String.IsNullOrEmpty(infoDto.Preview))
                    return null;
                return LoadBitmap(infoDto.Preview);
            }

            /// <summary>
            /// Builds the info first, then all nodes, then sets TopCollection across the finished
            /// tree, and loads the preview last.
            /// </summary>
            public SkinObjectCollection Read(SkinJsonRoot root, SkinJsonInfo infoDto, out SkinInfo info)
            {
                info = ReadInfo(infoDto);
                SkinObjectCollection result = new SkinObjectCollection();
                if (root.Nodes != null)
                {
                    foreach (SkinJsonNode node in root.Nodes)
                    {
                        SkinObject so = ReadNode(node, null);
                        if (so != null)
                            result.Add(so);
                    }
                }
                // TopCollection can be set only once the root collection exists, so it is applied
                // in a separate pass over the whole tree.
                ApplyTopCollection(result, result);

                if (infoDto != null && !String.IsNullOrEmpty(infoDto.Preview))
                    info.ScreenShot = LoadBitmap(infoDto.Preview);

                return result;
            }

            /// <summary>
            /// Missing fields become empty strings, except Version, which defaults to "1.0"; a null
            /// DTO yields an all-default SkinInfo.
            /// </summary>
            internal static SkinInfo ReadInfo(SkinJsonInfo dto)
            {
                SkinInfo info = new SkinInfo();
                if (dto == null)
                    return info;

                info.Name = dto.Name ?? "";
                info.Author = dto.Author ?? "";
                info.Version = dto.Version ?? "1.0";
                info.Comment = dto.Comment ?? "";
                info.Definition = dto.Definition ?? "";
                info.Mode = dto.Mode ?? "";
                info.ApplicationVersion = dto.ApplicationVersion ?? "";
                info.InterfaceVersion = dto.InterfaceVersion ?? "";
                info.MajorVersion = dto.MajorVersion;
                info.MinorVersion = dto.MinorVersion;
                return info;
            }

            /// <summary>
            /// Recurses into control Items and Controls and into the children of items and array
            /// objects; other kinds have no children to visit.
            /// </summary>
            private static void ApplyTopCollection(SkinObjectCollection items, SkinObjectCollection top)
            {
                if (items == null)
                    return;
                foreach (SkinObject so in items)
                {
                    if (so == null)
                        continue;
                    so.TopCollection = top;
                    if (so is SkinControlObject)
                    {
                        SkinControlObject control = (SkinControlObject)so;
                        ApplyTopCollection(control.Items, top);
                        ApplyTopCollection(control.Controls, top);
                    }
                    else if (so is SkinItemsObject)
                    {
                        ApplyTopCollection(((SkinItemsObject)so).Items, top);
                    }
                    else if (so is SkinArrayObject)
                    {
                        ApplyTopCollection(((SkinArrayObject)so).Items, top);
                    }
                }
            }

            private static string CombinePath(string parentPath, string name)
            {
                if (String.IsNullOrEmpty(parentPath))
                    return name;
                if (String.IsNullOrEmpty(name))
                    return parentPath;
                return parentPath + "/" + name;
            }

            /// <summary>
            /// Dispatches on Kind; an unknown kind throws with the node's path instead of being
            /// skipped.
            /// </summary>
            private SkinObject ReadNode(SkinJsonNode node, string parentPath)
            {
                if (node == null)
                    return null;

                string path = CombinePath(parentPath, node.Name);
                // The stored short type name is resolved through SkinObject.GetType; an empty name
                // gives a null type.
                Type valueType = ResolveType(node.ValueType);
                SkinObject so;

                switch (node.Kind)
                {
                    case KindControl:
                        so = new SkinControlObject(
                            node.Name, valueType, node.OwnerForm,
                            ReadList(node.Items, path),
                            ReadList(node.Controls, path));
                        break;
                    case KindItems:
                        so = new SkinItemsObject(node.Name, valueType, ReadList(node.Items, path));
                        break;
                    case KindArray:
                        so = new SkinArrayObject(node.Name, valueType, ReadList(node.Items, path));
                        break;
                    case KindProperty:
                        object value = ReadValue(node.Value, valueType, path);
                        so = SkinPropertyObject.CreateFromValue(node.Name, valueType, value);
                        break;
                    case KindNull:
                        so = new SkinNullObject(node.Name, valueType);
                        break;
                    case KindFont:
                        so = CreateFont(node.Name, node.Font);
                        break;
                    case KindColor:
                        // A colour node without its colour object is rejected rather than given a
                        // default.
                        if (node.Color == null)
                            throw new SkinJsonFormatException("Color value is missing.", path);
                        so = new SkinColorObject(
                            node.Name,
                            node.Color.A < 0 ? Color.Empty : Color.FromArgb(node.Color.A, node.Color.R, node.Color.G, node.Color.B));
                        break;
                    case KindImageList:
                        so = CreateImageList(node.Name, node.ImageList, path);
                        break;
                    case KindReferenceComponent:
                        so = SkinReferenceComponentObject.CreateFromParts(node.Name, valueType, node.FormName, node.ComponentName);
                        break;
                    default:
                        throw new SkinJsonFormatException("Unsupported node kind: '" + node.Kind + "'.", path);
                }

                // The reference skin path is applied after construction, for every kind.
                if (!String.IsNullOrEmpty(node.ReferenceSkin))
                    so.ReferenceSkinPath = node.ReferenceSkin;
                return so;
            }

            /// <summary>
            /// Always returns a collection, empty for a missing list, so the constructors above
            /// never receive null.
            /// </summary>
            private SkinObjectCollection ReadList(List<SkinJsonNode> nodes, string parentPath)
            {
                SkinObjectCollection result = new SkinObjectCollection();
                if (nodes == null)
                    return result;

                foreach (SkinJsonNode node in nodes)
                {
                    SkinObject so = ReadNode(node, parentPath);
                    if (so != null)
                        result.Add(so);
                }
                return result;
            }

            private static Type ResolveType(string typeName)
            {
                if (String.IsNullOrEmpty(typeName))
                    return null;
                return SkinObject.GetType(typeName);
            }

            /// <summary>
            /// declaredType matters only for scalars; every other kind builds its value from the
            /// DTO alone, reading missing numbers as 0.
            /// </summary>
            private object ReadValue(SkinJsonValue value, Type declaredType, string path)
            {
                if (value == null || value.Kind == KindNull)
                    return null;

                switch (value.Kind)
                {
                    case ValueScalar:
                        return ParseScalar(value.Text, declaredType, path);
                    case ValueColor:
                        return value.Value.HasValue ? Color.FromArgb(value.Value.Value) : Color.Empty;
                    case ValueSize:
                        // Missing coordinates default to 0, so a size with only W = 10 reads as
                        // 10x0.
                        return new Size(value.W ?? 0, value.H ?? 0);
                    case ValueSizeF:
                        return new SizeF(value.Wf ?? 0f, value.Hf ?? 0f);
                    case ValueSizingImage:
                        return CreateSizingImage(value, path);
                    case ValuePoint:
                        return new Point(value.X ?? 0, value.Y ?? 0);
                    case ValuePadding:
                        return new Padding(value.L ?? 0, value.T ?? 0, value.R ?? 0, value.B ?? 0);
                    case ValueRectangle:
                        return new Rectangle(value.X ?? 0, value.Y ?? 0, value.W ?? 0, value.H ?? 0);
                    case ValueImage:
                        return LoadBitmap(value.File);
                    case ValueIcon:
                        return LoadIcon(value.File);
                    case ValueCursor:
                        return LoadCursor(value);
                    case ValueStrings:
                        if (value.Items == null)
                            return new string[0];
                        return value.Items.ToArray();
                    case ValueUri:
                        // RelativeOrAbsolute accepts relative text as well as absolute URIs.
                        return new Uri(value.Text, UriKind.RelativeOrAbsolute);
                    case ValueFont:
                        return CreateFontValue(value.Font, path);
                    default:
                        throw new SkinJsonFormatException("Unsupported value kind: '" + value.Kind + "'.", path);
                }
            }

            /// <summary>
            /// Converts text back to valueType. A null type or string returns the text unchanged;
            /// enums use Enum.Parse (names and comma lists); char takes the first character, or
            /// '\0' for empty text; bool uses Boolean.Parse. Everything else goes through
            /// Convert.ChangeType with the invariant culture, so "1.5" reads as 1.5 in any current
            /// culture. Failures are rethrown as SkinJsonFormatException with the path.
            /// </summary>
            private static object ParseScalar(string text, Type valueType, string path)
            {
                if (valueType == null || valueType == typeof(string))
                    return text;

                // Null text for a non-string type yields null, not a default value.
                if (text == null)
                    return null;

                try
                {
                    if (valueType.IsEnum)
                        return Enum.Parse(valueType, text);
                    if (valueType == typeof(char))
                        return text.Length > 0 ? text[0] : '\0';
                    if (valueType == typeof(bool))
                        return Boolean.Parse(text);
                    return Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    throw new SkinJsonFormatException(
                        "Cannot convert value '" + text + "' to " + valueType.FullName + ": " + ex.Message,
                        path, ex);
                }
            }

            /// <summary>
            /// A font node without font data gets an 8 point generic sans-serif font instead of
            /// failing.
            /// </summary>
            private static SkinFontObject CreateFont(string name, SkinJsonFont font)
            {
                if (font == null)
                    return new SkinFontObject(name, new Font(FontFamily.GenericSansSerif, 8f));
                return SkinFontObject.CreateFromParts(
                    name,
                    font.Family,
                    font.Size,
                    ParseEnum(font.Style, FontStyle.Regular),
                    ParseEnum(font.Unit, GraphicsUnit.Point),
                    font.GdiCharSet,
                    font.GdiVertical);
            }

            /// <summary>
            /// Unlike a font node, a font-valued property without font data throws.
            /// </summary>
            private static Font CreateFontValue(SkinJsonFont font, string path)
            {
                if (font == null)
                    throw new SkinJsonFormatException("Font value is missing.", path);
                return new Font(
                    font.Family,
                    font.Size,
                    ParseEnum(font.Style, FontStyle.Regular),
                    ParseEnum(font.Unit, GraphicsUnit.Point),
                    font.GdiCharSet,
                    font.GdiVertical);
            }

            /// <summary>
            /// Loads the nine slots by index, ignoring any entries beyond nine and leaving missing
            /// or empty slots null.
            /// </summary>
            private SizingImage CreateSizingImage(SkinJsonValue dto, string path)
            {
                SizingImage image = new SizingImage();
                image.Width = dto.W ?? 0;
                image.Height = dto.H ?? 0;

                Image[] parts = new Image[9];
                if (dto.Images != null)
                {
                    for (int i = 0; i < parts.Length && i < dto.Images.Count; i++)
                    {
                        string file = dto.Images[i];
                        if (!String.IsNullOrEmpty(file))
                            parts[i] = LoadBitmap(file);
                    }
                }

                image.TopLeft = parts[0];
                image.Top = parts[1];
                image.TopRight = parts[2];
                image.Left = parts[3];
                image.Center = parts[4];
                image.Right = parts[5];
                image.BottomLeft = parts[6];
                image.Bottom = parts[7];
                image.BottomRight = parts[8];

                // The transparent colour is set only when all nine parts loaded; if any part is
                // missing, it is left unset.
                if (dto.Value.HasValue)
                {
                    bool complete = true;
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (parts[i] == null)
                        {
                            complete = false;
                            break;
                        }
                    }
                    if (complete)
                        image.TransparentColor = Color.FromArgb(dto.Value.Value);
                }

                return image;
            }

            /// <summary>
            /// Empty text, or a name that Enum.Parse rejects, gives defaultValue; comma lists such
            /// as "Bold, Italic" combine flags.
            /// </summary>
            private static T ParseEnum<T>(string text, T defaultValue) where T : struct
            {
                if (String.IsNullOrEmpty(text))
                    return defaultValue;
                try
                {
                    return (T)Enum.Parse(typeof(T), text);
                }
                catch (ArgumentException)
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Builds an ImageList at 32-bit depth unless the reference image calls for another
            /// depth. The list is sized from the stored size or the reference image, scaled by
            /// MyGuiScale.g_FontScaleDivBySys, and each bitmap is resized when it does not match.
            /// Any failure is rethrown as SkinJsonFormatException with the path.
            /// </summary>
            private SkinImageListObject CreateImageList(string name, SkinJsonImageList dto, string path)
            {
                try
                {
                    ImageList list = new ImageList();
                    list.ColorDepth = ColorDepth.Depth32Bit;

                    if (dto != null)
                    {
                        if (dto.TransparentColor.HasValue)
                            list.TransparentColor = Color.FromArgb(dto.TransparentColor.Value);

                        if (dto.Images != null && dto.Images.Count > 0)
                        {
                            List<Bitmap> bitmaps = new List<Bitmap>(dto.Images.Count);
                            foreach (string file in dto.Images)
                                bitmaps.Add(LoadBitmap(file));

                            int width = dto.Width;
                            int height = dto.Height;
                            Image referenceImage = SkinImageListObject.GetReferenceImage(bitmaps);
                            // A stored size of 0 or less in either dimension falls back to the
                            // reference image's size.
                            if (width <= 0 || height <= 0)
                            {
                                if (referenceImage != null)
                                {
                                    width = referenceImage.Width;
                                    height = referenceImage.Height;
                                }
                            }
                            if (referenceImage != null)
                                list.ColorDepth = SkinImageListObject.GetColorDepth(referenceImage);

                            if (width > 0 && height > 0)
                            {
                                // Each side is scaled and rounded with a minimum of 1, then
                                // normalized; for example, 16x16 at scale 1.5 becomes 24x24 before
                                // NormalizeImageSize.
                                float scale = MyGuiScale.g_FontScaleDivBySys;
                                Size scaled = SkinImageListObject.NormalizeImageSize(new Size(
                                    Math.Max(1, (int)Math.Round(width * scale)),
                                    Math.Max(1, (int)Math.Round(height * scale))));
                                list.ImageSize = scaled;
                                foreach (Bitmap bitmap in bitmaps)
                                {
                                    if (bitmap == null)
                                        continue;
                                    // Bitmaps already at the scaled size are added as they are;
                                    // others are resized to it.
                                    if (bitmap.Width == scaled.Width && bitmap.Height == scaled.Height)
                                        list.Images.Add(bitmap);
                                    else
                                        list.Images.Add(MyGuiScale.ResizeImage(bitmap, scaled.Width, scaled.Height, true));
                                }
                                // The Tag string is set only when the images went through this
                                // scaling branch.
                                list.Tag = "MeldaTra.ScaledImageList";
                            }
                            else
                            {
                                foreach (Bitmap bitmap in bitmaps)
                                    list.Images.Add(bitmap);
                            }
                        }
                        else if (dto.Width > 0 && dto.Height > 0)
                        {
                            // With no images, only the stored size is applied, normalized but not
                            // scaled.
                            list.ImageSize = SkinImageListObject.NormalizeImageSize(new Size(dto.Width, dto.Height));
                        }
                    }

                    return new SkinImageListObject(name, list);
                }
                catch (Exception ex)
                {
                    throw new SkinJsonFormatException("Cannot create image list: " + ex.Message, path, ex);
                }
            }

            /// <summary>
            /// Decodes from the opened stream, then copies into a new Bitmap so the result does not
            /// depend on the stream, which is disposed on return.
            /// </summary>
            private Bitmap LoadBitmap(string relativeFile)
            {
                using (Stream stream = _openFile(relativeFile))
                using (Bitmap raw = new Bitmap(stream))
                {
                    return new Bitmap(raw);
                }
            }

            /// <summary>
            /// Copies the file into memory and leaves that MemoryStream open in _keepAlive for the
            /// Icon built from it.
            /// </summary>
            private Icon LoadIcon(string relativeFile)
            {
                MemoryStream ms = new MemoryStream();
                using (Stream input = _openFile(relativeFile))
                    input.CopyTo(ms);
                ms.Position = 0;
                _keepAlive.Add(ms);
                return new Icon(ms);
            }

            /// <summary>
            /// Tries the standard cursor name first, then the stored file. Falls back to
            /// Cursors.Default when neither yields a cursor, including when an unknown name comes
            /// with no file.
            /// </summary>
            private Cursor LoadCursor(SkinJsonValue value)
            {
                if (!String.IsNullOrEmpty(value.Text))
                {
                    PropertyInfo property = typeof(Cursors).GetProperty(value.Text, BindingFlags.Public | BindingFlags.Static);
                    if (property != null)
                        return (Cursor)property.GetValue(null, null);
                }

                if (!String.IsNullOrEmpty(value.File))
                {
                    MemoryStream ms = new MemoryStream();
                    using (Stream input = _openFile(value.File))
                        input.CopyTo(ms);
                    ms.Position = 0;
                    _keepAlive.Add(ms);
                    return new Cursor(ms);
                }

                return Cursors.Default;
            }
        }
    }
}
