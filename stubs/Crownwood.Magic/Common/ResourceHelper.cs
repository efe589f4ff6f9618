// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Crownwood.Magic.Common
{
	/// <summary>Loads images embedded in the assembly of a given type.</summary>
	public class ResourceHelper
	{
		/// <summary>
		/// Cuts the embedded bitmap strip into tiles of imageSize. The colour of the pixel at
		/// transparentPixel is made transparent. A missing resource gives an empty list.
		/// </summary>
		public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, Point transparentPixel)
		{
			ImageList images = new ImageList();
			images.ColorDepth = ColorDepth.Depth32Bit;
			images.ImageSize = imageSize;
			using (Stream stream = assemblyType.Assembly.GetManifestResourceStream(imageName))
			{
				if (stream == null)
					return images;
				Bitmap strip = new Bitmap(stream);
				strip.MakeTransparent(strip.GetPixel(transparentPixel.X, transparentPixel.Y));
				images.Images.AddStrip(strip);
			}
			return images;
		}

		/// <summary>Loads an embedded icon; a missing resource gives a blank 16x16 icon, never null.</summary>
		public static Icon LoadIcon(Type assemblyType, string iconName)
		{
			using (Stream stream = assemblyType.Assembly.GetManifestResourceStream(iconName))
			{
				if (stream != null)
					return new Icon(stream);
			}
			using (Bitmap blank = new Bitmap(16, 16))
			{
				blank.MakeTransparent(blank.GetPixel(0, 0));
				return Icon.FromHandle(blank.GetHicon());
			}
		}
	}
}
