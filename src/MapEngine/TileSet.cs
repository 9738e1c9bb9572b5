namespace ValroNo.WPClientLibrary.MapEngine
{
	public class TileSet
	{
		private int _heightTileOffset;

		/// <summary>
		/// The height in pixels of one stacked tile.
		/// </summary>
		public int HeightTileOffset { get { return _heightTileOffset; } set { _heightTileOffset = value; } }
	}
}
