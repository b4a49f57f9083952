using System;
using System.Drawing;
using System.Drawing.Imaging;
using GiveYourFontsMono;

// Usage: mono Example.exe OUTPUT.png TEXT
class Program
{
	static void Main (string[] args)
	{
		var result = new DrawResults ();
		var draw = new DrawMonoFontToBitmap ();
		using (var font = new Font (FontFamily.GenericSansSerif, 24)) {
			draw.DrawToBitmap (args[1], font, true, Color.Black, 1024, 1024, 0, 0, true, 4, result);
			// Height and width 0: the second sheet fits the cells and rows of the first.
			draw.DrawToBitmap (args[1], font, true, Color.Black, 0, 0, 0, 0, true, 4, result);
		}
		result.SpriteFontBitmap.Save (args[0], ImageFormat.Png);
		Console.WriteLine ("cell {0}x{1}, columns 0-{2}, rows 0-{3}", result.SpriteFontWidth, result.SpriteFontHeight, result.SpriteColumns, result.SpriteRows);
	}
}
