/*
 * Collection editor for ImageList images that creates each new item by letting the user pick an
 * image file and loading it as a Bitmap.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	public class ImageCollectionTypeEditor : System.ComponentModel.Design.CollectionEditor
	{
		OpenFileDialog dialog;
		public ImageCollectionTypeEditor() : base(typeof(ImageList.ImageCollection))
		{
			dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Images | *.bmp;*.jpg;*.gif;*.png";
		}
		 

		protected override object CreateInstance(Type itemType)
		{
			// One dialog is reused per editor; cancelling returns null instead of an item.
			if(dialog.ShowDialog() == DialogResult.OK)
			{                
				return new Bitmap(dialog.FileName);
			}
			return null;
		}
	}
}
