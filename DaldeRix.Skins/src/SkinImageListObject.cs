/*
 * Wraps a WinForms ImageList as a skin object that is read from and written to skin XML, with an
 * optional static cache that lets several objects share one list. Lists passed in from code are
 * rescaled once by the GUI font scale in UpdateImageCache and tagged with ScaledImageListTag so
 * they are not scaled again, while lists loaded from XML get the tag without resizing. When the
 * cache is on, lists are looked up in or appended to ImageListCash, and an object whose Index is
 * non-negative is saved as that index alone instead of its images. ImageListCash must be assigned
 * before UsingImageListCash is set to true, because the constructors call IndexOf, Add and Count
 * on it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DaldeRix.Skins.Common;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Represents an image list.
	/// </summary>
	public sealed class SkinImageListObject : SkinObject
	{
		private static string ATTR_INDEX = "Index";

		private static string ELEMENT_IMAGE = "Image";
		private static string ELEMENT_IMAGESIZE = "ImageSize";
		private static string ELEMENT_TRANSPARENTCOLOR = "TransparentColor";

		private int _index;
		private ImageList _imageList;
		/// <summary>
		/// Static and shared by every instance; it holds the lists built or adopted while
		/// UsingImageListCash is true, and its positions are the values stored in Index.
		/// </summary>
		private static List<ImageList> _imageListCash = null;
        private static bool _usingImageListCash = false;
        /// <summary>
        /// Marker stored in ImageList.Tag meaning the list needs no further scaling; CloneImageList
        /// copies it, so clones keep the mark.
        /// </summary>
        internal const string ScaledImageListTag = "MeldaTra.ScaledImageList";
        private const int MaxImageListSize = 256;

        /// <summary>
        /// Gets or sets the images cash.
        /// </summary>
        /// <value>The images cash.</value>
        internal static List<ImageList> ImageListCash
        {
            get { return _imageListCash; }
            set { if (_imageListCash != value) _imageListCash = value; }
        }

        internal static bool UsingImageListCash
        {
            get { return _usingImageListCash; }
            set { if (_usingImageListCash != value) _usingImageListCash = value; }
        }

        /// <summary>
        /// Clamps each dimension to the range 1 to 256, so (0, 300) becomes (1, 256) and (24, 24)
        /// is unchanged.
        /// </summary>
        internal static Size NormalizeImageSize(Size size)
        {
            return new Size(Math.Max(1, Math.Min(MaxImageListSize, size.Width)),
                            Math.Max(1, Math.Min(MaxImageListSize, size.Height)));
        }

        /// <summary>
        /// Prefers the second image over the first when there are two or more; any exception while
        /// reading the images yields null.
        /// </summary>
        private static Image GetReferenceImage(ImageList imageList)
        {
            if (imageList == null)
                return null;

            try
            {
                if (imageList.Images.Count > 1)
                    return imageList.Images[1];
                if (imageList.Images.Count > 0)
                    return imageList.Images[0];
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Same choice as the ImageList overload, used on a plain list of images before they are
        /// added to an ImageList.
        /// </summary>
        internal static Image GetReferenceImage<T>(IList<T> images) where T : Image
        {
            if (images != null)
            {
                if (images.Count > 1)
                    return images[1];
                if (images.Count > 0)
                    return images[0];
            }
            return null;
        }

        /// <summary>
        /// Only the 1, 4 and 8 bpp indexed formats map to Depth8Bit; every other format, and a null
        /// image, gives Depth32Bit.
        /// </summary>
        internal static ColorDepth GetColorDepth(Image referenceImage)
        {
            if (referenceImage == null)
                return ColorDepth.Depth32Bit;

            switch (referenceImage.PixelFormat)
            {
                case System.Drawing.Imaging.PixelFormat.Format1bppIndexed:
                case System.Drawing.Imaging.PixelFormat.Format4bppIndexed:
                case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                    return ColorDepth.Depth8Bit;
                default:
                    return ColorDepth.Depth32Bit;
            }
        }

        /// <summary>
        /// Falls back to the list's ImageSize when it has no images, and to Size.Empty when the
        /// list itself is null.
        /// </summary>
        private static Size GetReferenceImageSize(ImageList imageList)
        {
            Image referenceImage = GetReferenceImage(imageList);
            if (referenceImage != null)
                return referenceImage.Size;
            if (imageList == null)
                return Size.Empty;
            return imageList.ImageSize;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="SkinImageListObject"/> class using the specified values.
		/// </summary>
		/// <param name="name">The name for this object.</param>
		/// <param name="value">The image list to be represented.</param>
		/// <exception cref="ArgumentNullException">Thrown when value is null.</exception>
		/// <exception cref="ArgumentNullException">Thrown when name is null or empty string.</exception>
		public SkinImageListObject(string name, ImageList value): base(name, typeof(ImageList))
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
            // Stays -1 unless the cache is on and already holds this exact list.
            Int32 imageListIndex = -1;
            if (UsingImageListCash)
            {
                imageListIndex = ImageListCash.IndexOf(value);
            }
			// A list already in the cache is adopted as is, without rescaling, and its cache
			// position is kept so saving writes only the index.
			if (imageListIndex >= 0) {
				_index = imageListIndex;
				_imageList = value;
			} else {
                // SetValue leaves _index at -1, so the list is saved with its full data even after
                // it is added to the cache below.
                SetValue(name, value);
                UpdateImageCache();
                if (UsingImageListCash)
                {
                    // Adds _imageList after UpdateImageCache, which may be a new scaled list
                    // rather than the value passed in.
                    ImageListCash.Add(_imageList);
                }
			}
		}

        private void UpdateImageCache()
        {
            float scale = MyGuiScale.g_FontScaleDivBySys;
            // A scale within 0.0005 of 1 leaves the list untouched and untagged.
            if (Math.Abs(scale - 1f) < 0.0005f)
            {
                return;
            }

            ImageList oldImageList = _imageList;
            if (oldImageList == null)
            {
                return;
            }

            // Lists already tagged, such as those loaded from XML or cloned from scaled ones, are
            // not scaled twice.
            if (oldImageList.Tag as string == ScaledImageListTag)
                return;

            ImageList newImageList = new ImageList();
            ColorDepth depth = oldImageList.ColorDepth;
            // Keeps 8 and 4 bit depth; any other depth becomes 32 bit.
            if (depth != ColorDepth.Depth8Bit && depth != ColorDepth.Depth4Bit)
                depth = ColorDepth.Depth32Bit;

            newImageList.ColorDepth = depth;
            newImageList.TransparentColor = oldImageList.TransparentColor;

            Size oldSize = oldImageList.ImageSize;
            // An ImageSize of 1 or less in either dimension is replaced by the reference image's
            // size, or by the list's own size when it has no images.
            if (oldSize.Width <= 1 || oldSize.Height <= 1)
            {
                oldSize = GetReferenceImageSize(oldImageList);
            }

            if (oldSize.IsEmpty)
                return;

            // Example: 16x16 at scale 1.5 gives 24x24; at scale 20 it gives 320x320, clamped to
            // 256x256.
            Size newSize = NormalizeImageSize(new Size(
                (int)Math.Round(oldSize.Width * scale),
                (int)Math.Round(oldSize.Height * scale)));
            newImageList.ImageSize = newSize;

            bool use32BitAlpha = depth == ColorDepth.Depth32Bit;
            foreach (Image oldImage in oldImageList.Images)
            {
                // Every image is resized to the new size, with the alpha flag set only for 32 bit
                // depth.
                newImageList.Images.Add(MyGuiScale.ResizeImage(oldImage, newSize.Width, newSize.Height, use32BitAlpha));
            }

            // The list passed in is disposed and replaced, so the caller must not use it after
            // constructing this object.
            oldImageList.Dispose();
            _imageList = newImageList;
            _imageList.Tag = ScaledImageListTag;
        }

		/// <summary>
		/// Builds the list from a skin XML element, either by looking up a cache index or by
		/// reading the size, colour and images from child elements.
		/// </summary>
		internal SkinImageListObject(XmlElement xmlElement, SkinObjectCollection topCollection) : base(xmlElement, topCollection)
		{
			List<Image> list = new List<Image>(xmlElement.ChildNodes.Count);

			string index = xmlElement.GetAttribute(ATTR_INDEX);
			// A missing or unparseable Index attribute gives -1, meaning the element carries full
			// image data.
			if (index == "")
			{
				_index = -1;
			} else {
				try
				{
					_index = int.Parse(index);
				}
				catch 
				{
					_index = -1;
				}
			}

			if (_index >= 0 && UsingImageListCash)
			{
                // An index past the end of the cache gives a new empty 32 bit list instead of
                // throwing.
                _imageList = ImageListCash.Count > _index ? ImageListCash[_index] : new ImageList { ColorDepth = ColorDepth.Depth32Bit };
			}
			else
			{
                _imageList = new ImageList();

				// GetElementsByTagName searches all descendants, and only the first ImageSize
				// element is used.
				XmlNodeList nodeList = xmlElement.GetElementsByTagName(ELEMENT_IMAGESIZE);
				XmlElement sizeElement = null;
				if (nodeList != null && nodeList.Count > 0)
					sizeElement = (XmlElement)nodeList[0];
				SkinPropertyObject sizeObj = null;
				if (sizeElement != null)
				{
					sizeObj = new SkinPropertyObject(sizeElement, topCollection);
				}
				if (sizeObj != null && sizeObj.Value is Size)
				{
					_imageList.ImageSize = NormalizeImageSize((Size)sizeObj.Value);
				}

				nodeList = xmlElement.GetElementsByTagName(ELEMENT_TRANSPARENTCOLOR);
				XmlElement colorElement = null;
				if (nodeList != null && nodeList.Count > 0)
					colorElement = (XmlElement)nodeList[0];
				SkinPropertyObject colorObj = null;
				if (colorElement != null)
				{
					colorObj = new SkinPropertyObject(colorElement, topCollection);
				}
				if (colorObj != null && colorObj.Value is Color)
				{
					_imageList.TransparentColor = (Color)colorObj.Value;
				}

				// Child elements whose value is not an Image are skipped.
				foreach(XmlNode childNode in xmlElement.GetElementsByTagName(ELEMENT_IMAGE))
				{
					if (childNode is XmlElement)
					{
						SkinPropertyObject imageObj = new SkinPropertyObject((XmlElement)childNode, topCollection);
						if (imageObj.Value is Image)
							list.Add((Image)imageObj.Value);
					}
				}

                Image referenceImage = GetReferenceImage<Image>(list);
                if (referenceImage != null)
                {
                    _imageList.ColorDepth = GetColorDepth(referenceImage);
                    // The size is taken from the reference image only when the stored size has a
                    // dimension of 1 or less.
                    if (_imageList.ImageSize.Width <= 1 || _imageList.ImageSize.Height <= 1)
                    {
                        _imageList.ImageSize = NormalizeImageSize(referenceImage.Size);
                    }
                }
                else
                {
                    _imageList.ColorDepth = ColorDepth.Depth32Bit;
                }

                // Images are added after ColorDepth and ImageSize are set, since changing either
                // on a WinForms ImageList that already holds images clears them.
                _imageList.Images.AddRange(list.ToArray());
                // Tagged as scaled even though no resizing happens here, so UpdateImageCache will
                // not rescale this list.
                _imageList.Tag = ScaledImageListTag;

                if (UsingImageListCash)
				{
					ImageListCash.Add(_imageList);
				}
			}
		}


		/// <summary>
		/// Gets the index of the image list in the loaded skin file. 
		/// </summary>
		/// <value>
		/// The index of the image list in the loaded skin file.
		/// <br/>If this is a new instance that has not been written to a file yet, the value is -1.
		/// </value>
		public int Index
		{
			get 
			{
				return _index;
			}
		}

		/// <summary>
		/// Gets or sets the image list being represented.
		/// </summary>
		/// <value>
		/// The image list being represented.
		/// <br/>If no image list has been previously set, the value is <b>null</b>.
		/// </value>
		public ImageList ImageList
		{
			get
			{
				return _imageList;
			}
		}

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>A clone of this instance.</returns>
		public override SkinObject Clone()
		{
            object value = null;
            // With a clone cache, each source list is deep-copied once and the copy is shared by
            // every clone made from that cache; without one, the clone shares the original list.
            if (ImageList != null && CloneCash != null)
            {
                if (!CloneCash.TryGetValue(ImageList, out value))
                {
                    value = CloneImageList(ImageList);
                    CloneCash.Add(ImageList, value);
                }
            }
            else 
            {
                value = ImageList;
            }
			// The clone goes through the public constructor, so an uncloned list already in the
			// image list cache keeps its index, and a tagged copy skips rescaling.
			return new SkinImageListObject(this.Name, (ImageList)value);
		}

		/// <summary>
		/// Returns the XML element for this instance to place in a skin file.
		/// </summary>
		/// <param name="xmlDocument">The XML document to use to create the element.</param>
		/// <returns> The XML element for this type.</returns>
		/// <exception cref="ArgumentNullException">Thrown when xmlDocument is null.</exception>
		protected internal override XmlElement GetXmlElement(XmlDocument xmlDocument)
		{
			XmlElement element = base.GetXmlElement(xmlDocument); // exception if xmlDocument is null

			// A non-negative index writes only the Index attribute; the list is then restored from
			// the cache when loaded.
			if(_index >= 0)
			{
				element.SetAttribute(ATTR_INDEX, _index.ToString());
			}
			else
			{
				// Size and colour are written before the images, as children with the element
				// names the XML constructor looks for.
				SkinPropertyObject imageSizeObj = new SkinPropertyObject(ELEMENT_IMAGESIZE, typeof(Size), _imageList.ImageSize, false);
				element.AppendChild(imageSizeObj.GetXmlElement(xmlDocument));

				SkinPropertyObject colorObj = new SkinPropertyObject(ELEMENT_TRANSPARENTCOLOR, typeof(Color), _imageList.TransparentColor, false);
				element.AppendChild(colorObj.GetXmlElement(xmlDocument));

				foreach(Image image in ImageList.Images)
				{
					SkinPropertyObject imageObj = new SkinPropertyObject(ELEMENT_IMAGE, typeof(Image), image, false);
					element.AppendChild(imageObj.GetXmlElement(xmlDocument));
				}
			}
			return element;
		}

		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="name">Component object name.</param>
		/// <param name="obj">Value object.</param>
		/// <exception cref="ArgumentNullException">Thrown when obj object is null.</exception>
		protected internal override void SetValue(string name, object obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			_imageList = (ImageList)obj;
			// Assigning a new list drops any cache index, so the next save writes full data.
			_index = -1;
		}

		/// <summary>
		/// Deep copy: each image is cloned, and ColorDepth and ImageSize are set before images are
		/// added so they are not cleared.
		/// </summary>
		private ImageList CloneImageList(ImageList imageList)
		{
			ImageList value = new ImageList();
            value.ColorDepth = imageList.ColorDepth;
            value.ImageSize = imageList.ImageSize;
            value.TransparentColor = imageList.TransparentColor;
            value.Tag = imageList.Tag;
			foreach (Image image in imageList.Images)
			{
				value.Images.Add((Image)image.Clone());
			}
			return value;
		}

	}
}
