/*
 * Runs a single button at the window's centre and logs each tap to the console. Update sends every
 * touch point to the button first. It then builds a Pressed touch from a left mouse press, but
 * only on the frame the button goes from Released to Pressed, so holding it gives one tap. Both
 * paths go through UpdateButton, which reads Tapped straight after each button update. Draw clears
 * the screen and draws the button inside one SpriteBatch Begin/End pair.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using ValroNo.WPClientLibrary.Controls;

namespace ValroNo.WPClientLibrary.Example
{
	/// <summary>
	/// One Button at the window's centre. DesktopGL ignores EnableMouseTouchPoint and turns no
	/// click into a touch, so a left press is handed to the button as a Pressed touch.
	/// </summary>
	public class ExampleGame : Game
	{
		private SpriteBatch _spriteBatch;
		private Button _button;
		/// <summary>
		/// Holds the previous frame's left button state, which starts as the enum default,
		/// Released, so a button already held on the first frame counts as a new press.
		/// </summary>
		private ButtonState _lastLeft;

		public ExampleGame()
		{
			// The manager attaches itself to the game in its constructor, so no field needs to
			// keep it.
			new GraphicsDeviceManager(this);
			Content.RootDirectory = "Content";
			IsMouseVisible = true;
			TouchPanel.EnableMouseTouchPoint = true;
		}

		protected override void LoadContent()
		{
			_spriteBatch = new SpriteBatch(GraphicsDevice);
			_button = new Button(Content, _spriteBatch, Content.Load<SpriteFont>("Font"));
			_button.Text = "Tap me";
			// The button is drawn centred on Position, so this puts it in the middle of the
			// window.
			_button.Position = GraphicsDevice.Viewport.Bounds.Center.ToVector2();
		}

		protected override void Update(GameTime gameTime)
		{
			foreach (TouchLocation touch in TouchPanel.GetState())
				UpdateButton(touch);

			MouseState mouse = Mouse.GetState();
			if (mouse.LeftButton == ButtonState.Pressed && _lastLeft == ButtonState.Released)
				UpdateButton(new TouchLocation(0, TouchLocationState.Pressed, mouse.Position.ToVector2()));
			_lastLeft = mouse.LeftButton;
			base.Update(gameTime);
		}

		private void UpdateButton(TouchLocation touch)
		{
			_button.Update(touch);
			if (_button.Tapped)
				Console.WriteLine("Button tapped");
		}

		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(Color.CornflowerBlue);
			_spriteBatch.Begin();
			_button.Draw();
			_spriteBatch.End();
			base.Draw(gameTime);
		}
	}
}
