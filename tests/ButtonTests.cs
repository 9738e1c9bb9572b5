/*
 * Draws a Button into a 200x100 off-screen target on the shared test device. It then finds the
 * bounding box of the pixels that pass a colour test, to check where the art, label and shadow
 * land. A second test feeds touches straight to Update and reads Tapped after each one.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using ValroNo.WPClientLibrary.Controls;
using Xunit;

namespace ValroNo.WPClientLibrary.Tests
{
	[Collection("Device")]
	public class ButtonTests
	{
		private readonly Button _button;

		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets a fresh Button while the
		/// device is shared.
		/// </summary>
		public ButtonTests(DeviceFixture device)
		{
			Game game = device.Game;
			SpriteFont font = game.Content.Load<SpriteFont>("Font");
			_button = new Button(game.Content, new SpriteBatch(game.GraphicsDevice), font);
			_button.Text = "HIH";
			_button.Position = new Vector2(100, 50);
		}

		[Fact]
		public void DrawCentresArtAndLabelOnPositionWithShadowBelowRight()
		{
			Color[] drawn = Render(_button.Draw);
			Color[] label = Render(() => _button.SpriteBatch.DrawString(_button.Font, _button.Text, _button.Position,
				Color.White, 0, _button.TextSize() / 2, 1, SpriteEffects.None, 0));

			// The 128x48 art is centred on (100, 50): 100 - 64 = 36 and 50 - 24 = 26. The
			// predicate excludes the pure blue background.
			Assert.Equal(new Rectangle(36, 26, 128, 48), Ink(drawn, c => c.B < 200 && c.G > 100));
			Rectangle text = Ink(drawn, c => c == Color.White);
			Rectangle shadow = Ink(drawn, c => c == Color.Black);
			// The label drawn alone, with half its TextSize as origin, must cover the same pixels
			// as the white in the full draw.
			Assert.Equal(Ink(label, c => c == Color.White), text);
			// Only the right and bottom edges are compared, which shows the shadow sits 2 pixels
			// right of and below the text.
			Assert.Equal(text.Right + 2, shadow.Right);
			Assert.Equal(text.Bottom + 2, shadow.Bottom);
		}

		[Fact]
		public void TappedOnlyWhenAPressBeginsInsideBoundary()
		{
			// (160, 70) lies inside the boundary, x 36 to 164 and y 26 to 74, so a new press taps.
			_button.Update(new TouchLocation(1, TouchLocationState.Pressed, new Vector2(160, 70)));
			Assert.True(_button.Tapped);

			// A Moved touch does not tap, and Tapped is cleared rather than carried over from the
			// last update.
			_button.Update(new TouchLocation(1, TouchLocationState.Moved, new Vector2(160, 70)));
			Assert.False(_button.Tapped);

			// A new press at x 170 is right of 164, outside the button.
			_button.Update(new TouchLocation(2, TouchLocationState.Pressed, new Vector2(170, 50)));
			Assert.False(_button.Tapped);
		}

		private Color[] Render(Action draw)
		{
			GraphicsDevice graphics = _button.SpriteBatch.GraphicsDevice;
			// The 200 width must match the row stride that Ink uses.
			RenderTarget2D target = new RenderTarget2D(graphics, 200, 100);
			graphics.SetRenderTarget(target);
			graphics.Clear(Color.Blue);
			_button.SpriteBatch.Begin();
			draw();
			_button.SpriteBatch.End();
			graphics.SetRenderTarget(null);
			Color[] pixels = new Color[200 * 100];
			target.GetData(pixels);
			return pixels;
		}

		private static Rectangle Ink(Color[] pixels, Func<Color, bool> match)
		{
			// Edges start inverted so the first match sets them all; with no match at all, the
			// result is (200, 100, -200, -100).
			int left = 200, top = 100, right = 0, bottom = 0;
			for (int i = 0; i < pixels.Length; i++)
			{
				if (!match(pixels[i]))
					continue;
				left = Math.Min(left, i % 200);
				top = Math.Min(top, i / 200);
				// The +1 makes Right and Bottom exclusive, so a single match at x 5 gives a width
				// of 1.
				right = Math.Max(right, i % 200 + 1);
				bottom = Math.Max(bottom, i / 200 + 1);
			}
			return new Rectangle(left, top, right - left, bottom - top);
		}
	}
}
