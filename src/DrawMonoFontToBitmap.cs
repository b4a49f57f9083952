/*
 * Renders each character of a string into a grid of equal-sized cells on a new bitmap and records
 * the cell size, grid shape and bitmap in the DrawResults passed in. The cell size is the largest
 * measured glyph, rounded, adjusted and clamped to at least one pixel, and characters are centered
 * in cells filled row by row. When no image size is given, it comes from the cell size and grid
 * shape the result already holds, read before this call updates them.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace GiveYourFontsMono
{
	public class DrawMonoFontToBitmap
	{

		public void DrawToBitmap (string text, System.Drawing.Font font, bool antiAlias, System.Drawing.Color colour, int imageHeight, int
		imageWidth, int adjustHeight, int adjustWidth, bool showGrid, int approxRows, DrawResults result)
		{
			if (imageHeight <= 0) {
				imageHeight = result.SpriteFontHeight * (result.SpriteRows + 1);
			}

			if (imageWidth <= 0) {
				imageWidth = result.SpriteFontWidth * (result.SpriteColumns + 1);
			}

			Bitmap bitmap = new Bitmap (imageWidth, imageHeight);

			SizeF characterSize;
			characterSize = new SizeF ();
			using (Graphics graphics = Graphics.FromImage (bitmap)) {
				if (antiAlias) {
					graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				}

				using (Brush brush = new SolidBrush (colour)) {

					foreach (char c in text)
					{
						var textSize = graphics.MeasureString (c.ToString (), font);
						if (textSize.Height > characterSize.Height)
						{
							characterSize.Height = textSize.Height;
						}
						if (textSize.Width > characterSize.Width)
						{
							characterSize.Width =  textSize.Width;
						}
					}
					//round before adjust and clamp change - we want the original size, if possible
					result.SpriteFontHeight = (int)Math.Round (characterSize.Height, MidpointRounding.AwayFromZero);
					// Storing the rounded value back makes the adjustment start from whole pixels;
					// a height of 13.5 rounds to 14, and an adjustHeight of -3 then gives 11.
					characterSize.Height = result.SpriteFontHeight;
					result.SpriteFontWidth = (int)Math.Round (characterSize.Width, MidpointRounding.AwayFromZero);
					characterSize.Width = result.SpriteFontWidth;

					characterSize.Width += adjustWidth;
					characterSize.Height += adjustHeight;

					// The clamp keeps cells at least one pixel even when a negative adjustment
					// exceeds the glyph size.
					if (characterSize.Width < 1) {
						characterSize.Width = 1;
					}
					if (characterSize.Height < 1) {
						characterSize.Height = 1;
					}
					result.SpriteFontHeight = (int)characterSize.Height;
					result.SpriteFontWidth = (int)characterSize.Width;

					var p = new Pen (Color.Blue);
					try {
						float approxCols = (float)text.Length / approxRows;
						// A zero approxRows makes the float division give infinity or NaN, so the
						// column count falls back to 1.
						if (approxCols < 0 || approxRows == 0) {
							approxCols = 1;
						}
						//round up                              
						int iApproxCols = (int)approxCols;

						// Truncation plus this check rounds up: 10 characters over 3 rows gives
						// 3.33, truncated to 3, and 3 * 3 < 10 raises it to 4.
						if (approxRows * iApproxCols < text.Length) {
							iApproxCols = iApproxCols + 1;
						}

						result.SpriteColumns = iApproxCols;
						result.SpriteRows = approxRows;

						int row = 0;
						int col = 0;

						foreach (char c in text) {

							string characterText = c.ToString ();
							SizeF size = graphics.MeasureString (characterText, font);
							// Offsets center the glyph in its cell; a 12-pixel cell with an
							// 8-pixel glyph gives x = 2.
							float x = characterSize.Width / 2 - size.Width / 2;
							float y = characterSize.Height / 2 - size.Height / 2;


							float cellX = col * characterSize.Width;
							float cellY = row * characterSize.Height;
							graphics.DrawString (characterText, font, brush, new PointF (cellX + x, cellY + y));

							if (showGrid) {
								graphics.DrawRectangle (p, cellX, cellY, characterSize.Width, characterSize.Height);
							}

							col++;
							// Wrapping only once col exceeds iApproxCols puts iApproxCols + 1
							// cells in each row, matching the + 1 in the default image size and
							// the red frame.
							if (col > iApproxCols) {
								result.SpriteColumns = iApproxCols;
								col = 0;
								row++;
							}
							// SpriteRows ends as the index of the row the next character would
							// occupy.
							result.SpriteRows = row;
						}
					} finally {
						if (p != null)
							p.Dispose ();
					}

					if (showGrid) {
						var p2 = new Pen (Color.Red);
						try {
							graphics.DrawRectangle (p2, 0, 0, (result.SpriteColumns + 1) * result.SpriteFontWidth, (result.SpriteRows + 1) * result.SpriteFontHeight);
						} finally {
							if (p2 != null) {
								p2.Dispose ();
							}
						}
					}
				}
			}
			result.SpriteFontBitmap = bitmap;
		}
	}
}
