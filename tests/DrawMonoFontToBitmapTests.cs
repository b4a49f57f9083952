/*
 * Tests drive DrawMonoFontToBitmap.DrawToBitmap through one helper that draws the digits 0-9 in
 * green at 12 points, then check the DrawResults it fills. They cover cell placement, reuse of an
 * earlier sheet's layout when size is 0, pixel adjustments with a floor of one, and grid colours.
 * Has scans a rectangle for an exact ARGB match.
 */
using System.Drawing;
using GiveYourFontsMono;
using Xunit;

public class DrawMonoFontToBitmapTests
{
	static DrawResults Draw (int size, int adjustHeight, int adjustWidth, bool showGrid, DrawResults result = null, int approxRows = 3)
	{
		// A result passed in keeps the values of an earlier call, which a size of 0 depends on.
		result = result ?? new DrawResults ();
		using (var font = new Font (FontFamily.GenericSansSerif, 12))
			new DrawMonoFontToBitmap ().DrawToBitmap ("0123456789", font, true, Color.Green, size, size, adjustHeight, adjustWidth, showGrid, approxRows, result);
		return result;
	}

	static bool Has (Bitmap bitmap, Color colour, Rectangle area)
	{
		// Returns on the first matching pixel; an empty rectangle yields false.
		for (int x = area.Left; x < area.Right; x++)
			for (int y = area.Top; y < area.Bottom; y++)
				if (bitmap.GetPixel (x, y).ToArgb () == colour.ToArgb ())
					return true;
		return false;
	}

	[Fact]
	public void EachCharacterLandsInItsOwnCellInTheColourGiven ()
	{
		var r = Draw (300, 0, 0, false);
		int w = r.SpriteFontWidth, h = r.SpriteFontHeight;
		// Ten characters at about 3 rows give column indexes 0-4, so 5 cells a row, as the loop
		// below assumes.
		Assert.Equal (4, r.SpriteColumns);
		// 5 cells a row: the eleventh cell, the first of row 2, stays empty.
		for (int cell = 0; cell < 11; cell++)
			Assert.Equal (cell < 10, Has (r.SpriteFontBitmap, Color.Green, new Rectangle (cell % 5 * w, cell / 5 * h, w, h)));
		// 0 rows falls back to 1 column, rounded up to 2 as for rows below 0.
		r = Draw (300, 0, 0, false, null, 0);
		Assert.Equal (new[] { 2, 3 }, new[] { r.SpriteColumns, r.SpriteRows });
	}

	[Fact]
	public void SizeZeroFitsTheSheetOfTheEarlierCall ()
	{
		// The inner 300-pixel draw fills the result that the outer zero-size draw then reuses.
		var r = Draw (0, 0, 0, false, Draw (300, 0, 0, false));
		Assert.Equal (r.SpriteFontWidth * (r.SpriteColumns + 1), r.SpriteFontBitmap.Width);
		Assert.Equal (r.SpriteFontHeight * (r.SpriteRows + 1), r.SpriteFontBitmap.Height);
	}

	[Fact]
	public void AdjustmentAddsWholePixelsAndKeepsAtLeastOne ()
	{
		var plain = Draw (300, 0, 0, false);
		var grown = Draw (300, 2, 3, false);
		var shrunk = Draw (300, -1000, -1000, false);
		// An adjustment of -1000 would make cells negative, so both sides clamp to 1.
		Assert.Equal (new[] { plain.SpriteFontWidth + 3, plain.SpriteFontHeight + 2, 1, 1 },
			new[] { grown.SpriteFontWidth, grown.SpriteFontHeight, shrunk.SpriteFontWidth, shrunk.SpriteFontHeight });
	}

	[Fact]
	public void GridOutlinesCellsInBlueAndSheetInRedOnlyWhenAsked ()
	{
		var all = new Rectangle (0, 0, 300, 300);
		foreach (bool showGrid in new[] { false, true }) {
			var bitmap = Draw (300, 0, 0, showGrid).SpriteFontBitmap;
			Assert.Equal (showGrid, Has (bitmap, Color.Blue, all));
			Assert.Equal (showGrid, Has (bitmap, Color.Red, all));
		}
	}
}
