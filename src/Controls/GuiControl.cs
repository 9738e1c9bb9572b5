/*
 * Base for on-screen controls. It holds the content manager, sprite batch and font passed in, plus
 * a texture, tint, position and layer depth, all as plain settable properties. Load fills Texture
 * from the content manager. Draw and Boundary both read the texture's size, so Texture must be set
 * before either is called. Update is an empty virtual hook.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace ValroNo.WPClientLibrary.Controls
{
	/// <summary>
	/// Texture is drawn with its centre on Position, so Boundary() is centred there too. Draw
	/// runs inside the caller's SpriteBatch.Begin/End.
	/// </summary>
	public class GuiControl
	{
		private ContentManager _content;
		private SpriteBatch _spriteBatch;
		private SpriteFont _font;
		private Texture2D _texture;
		private Color _color;
		private Vector2 _position;
		private float _zindex;

		public GuiControl(ContentManager content, SpriteBatch spriteBatch, SpriteFont font)
		{
			Content = content;
			SpriteBatch = spriteBatch;
			Font = font;
		}

		public ContentManager Content { get { return _content; } set { _content = value; } }

		public SpriteBatch SpriteBatch { get { return _spriteBatch; } set { _spriteBatch = value; } }

		public SpriteFont Font { get { return _font; } set { _font = value; } }

		public Texture2D Texture { get { return _texture; } set { _texture = value; } }

		public Color Color { get { return _color; } set { _color = value; } }

		public Vector2 Position { get { return _position; } set { _position = value; } }

		public float Zindex { get { return _zindex; } set { _zindex = value; } }

		public void Load(string assetName)
		{
			Texture = Content.Load<Texture2D>(assetName);
		}

		public virtual void Update(TouchLocation touch)
		{
		}

		public virtual void Draw()
		{
			// Integer halving rounds down for odd sizes, so a 129-wide texture gets origin x 64.
			Vector2 origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
			// Zindex only changes draw order if the caller's Begin uses a depth-sorting mode.
			SpriteBatch.Draw(Texture, Position, null, Color, 0, origin, 1, SpriteEffects.None, Zindex);
		}

		public Rectangle Boundary()
		{
			// Uses the same integer halving as Draw's origin, so the rectangle covers the drawn
			// pixels; for example, a 128x48 texture at (100, 50) gives (36, 26, 128, 48).
			return new Rectangle((int)Position.X - Texture.Width / 2, (int)Position.Y - Texture.Height / 2, Texture.Width, Texture.Height);
		}
	}
}
