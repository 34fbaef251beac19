// Stand-in for java.awt's Dimension, Font, Color, Image and Toolkit (Java class library), over System.Drawing.
using SD = System.Drawing;
using WF = System.Windows.Forms;

namespace java.awt
{
	public class Dimension : java.lang.Object
	{
		public int width, height;

		public Dimension(int width, int height) { this.width = width; this.height = height; }

		public override string toString() { return "java.awt.Dimension[width=" + width + ",height=" + height + "]"; }
	}

	public class Font : java.lang.Object
	{
		public const int BOLD = 1;

		internal SD.Font f;

		// Java's point sizes are pixels (72 dpi); the style bits BOLD 1 and ITALIC 2 match FontStyle's.
		public Font(string name, int style, int size) { f = new SD.Font(name, size, (SD.FontStyle)(style & 3), SD.GraphicsUnit.Pixel); }
	}

	public class Color : java.lang.Object
	{
		internal SD.Color c;

		internal Color(SD.Color c) { this.c = c; }

		public static readonly Color white = new Color(SD.Color.White);
	}

	public class Image : java.lang.Object
	{
		internal SD.Image img;

		internal Image(SD.Image img) { this.img = img; }

		internal static SD.Image read(java.net.URL u)
		{
			using (var s = u.open())
			{
				var m = new System.IO.MemoryStream();
				s.CopyTo(m);
				m.Position = 0;
				return new SD.Bitmap(m);
			}
		}
	}

	public abstract class Toolkit : java.lang.Object
	{
		private static Toolkit tk;

		public static Toolkit getDefaultToolkit() { return tk ?? (tk = new TK()); }

		/// <summary>
		/// The image is read at once, and a failed read throws here; AWT's getImage returns at once
		/// and loads the image later.
		/// </summary>
		public Image getImage(java.net.URL url) { return new Image(Image.read(url)); }

		public Dimension getScreenSize() { var b = WF.Screen.PrimaryScreen.Bounds; return new Dimension(b.Width, b.Height); }

		private sealed class TK : Toolkit { }
	}
}
