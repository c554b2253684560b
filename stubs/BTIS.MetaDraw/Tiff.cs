// Stand-in for the commercial BTIS.MetaDraw drawing control: the 1-bit TIFF it exports, through
// LibTiff.NET because libgdiplus cannot encode a bilevel TIFF (black where the picture is dark).
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;

namespace BTIS.MetaDraw
{
	internal static class Tiff1Bit
	{
		public static void Write(string path, Bitmap bmp, int dotsPerInch)
		{
			int w = bmp.Width, h = bmp.Height;
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				using (Tiff tiff = Tiff.Open(path, "w"))
				{
					tiff.SetField(TiffTag.IMAGEWIDTH, w);
					tiff.SetField(TiffTag.IMAGELENGTH, h);
					tiff.SetField(TiffTag.BITSPERSAMPLE, 1);
					tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
					tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
					tiff.SetField(TiffTag.COMPRESSION, Compression.PACKBITS);
					tiff.SetField(TiffTag.ROWSPERSTRIP, h);
					tiff.SetField(TiffTag.XRESOLUTION, (float)dotsPerInch);
					tiff.SetField(TiffTag.YRESOLUTION, (float)dotsPerInch);
					tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
					int[] line = new int[w];
					byte[] bits = new byte[(w + 7) / 8];
					for (int y = 0; y < h; y++)
					{
						Marshal.Copy(data.Scan0 + y * data.Stride, line, 0, w);
						System.Array.Clear(bits, 0, bits.Length);
						for (int x = 0; x < w; x++)
						{
							Color c = Color.FromArgb(line[x]);
							if (c.A > 127 && c.R + c.G + c.B < 384) bits[x / 8] |= (byte)(0x80 >> (x % 8));
						}
						tiff.WriteScanline(bits, y);
					}
				}
			}
			finally { bmp.UnlockBits(data); }
		}
	}
}
