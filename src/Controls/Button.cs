/*
 * A text button that loads its texture from the "Controls/button" content. Each Update sets Tapped
 * when a new touch press lands inside Boundary(), and Draw renders the text on top of the base
 * control, with an optional shadow. Tapped is cleared at the start of every Update, so callers
 * must read it after Update and before the next one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace ValroNo.WPClientLibrary.Controls
{
	public class Button : GuiControl
	{
		string _text;
		Color _shadowColor;
		Color _textColor;
		bool _useShadow;
		bool _tapped;

		public Button(ContentManager content, SpriteBatch spriteBatch, SpriteFont font)
			: base(content, spriteBatch, font)
		{
			Text = string.Empty;
			Color = Color.White;
			TextColor = Color.White;
			ShadowColor = Color.Black;
			UseShadow = true;
			Load(@"Controls/button");
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public Color ShadowColor
		{
			get { return _shadowColor; }
			set { _shadowColor = value; }
		}

		public Color TextColor
		{
			get { return _textColor; }
			set { _textColor = value; }
		}

		public bool UseShadow
		{
			get { return _useShadow; }
			set { _useShadow = value; }
		}

		public bool Tapped
		{
			get { return _tapped; }
			set { _tapped = value; }
		}

		public override void Update(TouchLocation touch)
		{
			base.Update(touch);

			// Clearing Tapped first makes it true for at most one Update, the one in which the
			// press began. A held or moved touch never sets it.
			Tapped = false;

			if (touch.State == TouchLocationState.Pressed)
			{
				// Touch positions are floats, so they are truncated to whole pixels before the hit
				// test.
				Point point = new Point((int)touch.Position.X, (int)touch.Position.Y);

				if (Boundary().Contains(point))
					Tapped = true;
			}
		}

		public override void Draw()
		{
			base.Draw();
			Vector2 textSize = TextSize();
			// The shadow copy is drawn two pixels right and two pixels down from the main text.
			Vector2 offset = new Vector2(Position.X + 2, Position.Y + 2);
			// Using half the measured text size as the origin centres the string on Position
			// instead of starting it there.
			Vector2 center = new Vector2(textSize.X / 2, textSize.Y / 2);

			if (UseShadow)
			{
				SpriteBatch.DrawString(Font, Text, offset, ShadowColor, 0, center, 1, SpriteEffects.None, Zindex);
			}

			SpriteBatch.DrawString(Font, Text, Position, TextColor, 0, center, 1, SpriteEffects.None, Zindex);
		}

		public Vector2 TextSize()
		{
			return Font.MeasureString(Text);
		}
	}
}
