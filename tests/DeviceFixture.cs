using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

// MonoGame runs GL work on the thread that made the device and queues it from any other, so
// every test keeps to one thread.
[assembly: CollectionBehavior(MaxParallelThreads = 1)]

namespace ValroNo.WPClientLibrary.Tests
{
	/// <summary>
	/// A real GraphicsDevice made the way a game makes it, shared by the "Device" collection.
	/// </summary>
	[CollectionDefinition("Device")]
	public class DeviceFixture : ICollectionFixture<DeviceFixture>
	{
		private readonly Game _game;

		public DeviceFixture()
		{
			_game = new Game();
			_game.Content.RootDirectory = "Content";
			((IGraphicsDeviceManager)new GraphicsDeviceManager(_game)).CreateDevice();
		}

		public Game Game { get { return _game; } }

		public Texture2D Texture(int width, int height, Func<int, int, Color> pixel)
		{
			Color[] data = new Color[width * height];
			for (int i = 0; i < data.Length; i++)
				data[i] = pixel(i % width, i / width);

			Texture2D texture = new Texture2D(_game.GraphicsDevice, width, height);
			texture.SetData(data);
			return texture;
		}
	}
}
