/*
 * Builds a 16x16, 32-bit image list of type icons lazily, caching each type's index so its image
 * is added only once. Index 0 holds the generic component image, which is shared by types that
 * have no usable toolbox bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using DaldeRix.SkinEditor.Design.Properties;

namespace DaldeRix.SkinEditor.Design
{
    class ImageListHost
    {
        private ImageList _imageList;
        public ImageList ImageList => _imageList;
        private Dictionary<Type, int> _indexes;

        public ImageListHost()
        {
            _imageList = new ImageList();
            _imageList.ColorDepth = ColorDepth.Depth32Bit;
            _imageList.ImageSize = new Size(16, 16);
            _imageList.Images.Add(Resources.Component); // Component type

            _indexes = new Dictionary<Type, int>();
        }

        /// <summary>
        /// A cached type returns its index at once. The first call reads the inherited
        /// ToolboxBitmapAttribute and appends the image, which takes the current count as its
        /// index. With only the generic image loaded, the first bitmapped type gets 1 and the next
        /// gets 2.
        /// </summary>
        public int GetTypeIndex(Type type)
        {
            if (_indexes.ContainsKey(type))
            {
                return _indexes[type];
            }

            // Types without a toolbox bitmap (or whose bitmap the runtime lacks, as Mono lacks the
            // framework's) fall back to index 0, the generic component image.
            int index = 0;
            object[] attrs = type.GetCustomAttributes(typeof(ToolboxBitmapAttribute), true);
            Image image = attrs.Length != 0 ? ((ToolboxBitmapAttribute)attrs[0]).GetImage(type) : null;
            if (image != null)
            {
                index = _imageList.Images.Count;
                _imageList.Images.Add(image);
            }

            _indexes.Add(type, index);

            return index;
        }

        public Image GetTypeImage(Type type)
        {
            int index = this.GetTypeIndex(type);
            return _imageList.Images[index];
        }
    }
}
