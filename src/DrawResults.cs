using System.Drawing;

namespace GiveYourFontsMono
{
	// What DrawMonoFontToBitmap.DrawToBitmap reports: the cell size, the last column and row index, and the bitmap.
	public class DrawResults
	{
		public int SpriteFontHeight { get; set; }
		public int SpriteFontWidth { get; set; }
		public int SpriteColumns { get; set; }
		public int SpriteRows { get; set; }
		public Bitmap SpriteFontBitmap { get; set; }
	}
}
