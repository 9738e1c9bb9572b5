/*
 * Builds a 4x4 TileMap on the shared device from two generated textures: a 64x32 mouse map and a
 * 256x32 slope map, with a tile set whose stacked tiles are 32 pixels high. The tests check grid
 * creation, MapCell's tile lists, world-to-cell conversion, heights and JSON import. Each test
 * gets a fresh map from the constructor.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using Microsoft.Xna.Framework;
using ValroNo.Contracts;
using ValroNo.Contracts.MapEngine;
using ValroNo.WPClientLibrary.MapEngine;
using Xunit;

namespace ValroNo.WPClientLibrary.Tests
{
	[Collection("Device")]
	public class MapEngineTests
	{
		private readonly DeviceFixture _device;
		private readonly TileMap _map;

		public MapEngineTests(DeviceFixture device)
		{
			_device = device;
			_map = NewMap(4, 4);
		}

		// Mouse map: white, with red, yellow, green and blue markers in its four corners. Slope
		// map: NORTH's red falls 4 a pixel from 255 (red 127 at x 32), the other three are black.
		private TileMap NewMap(int mapHeight, int mapWidth)
		{
			Color[] corners = { Color.Red, Color.Yellow, Color.Lime, Color.Blue };
			// x % 63 and y % 31 pick out the corner pixels, and x / 63 + y / 31 * 2 indexes the
			// colours as top-left, top-right, bottom-left, bottom-right. The 256-wide slope
			// texture holds four 64-pixel slope maps side by side.
			return new TileMap(
				_device.Texture(64, 32, (x, y) => x % 63 == 0 && y % 31 == 0 ? corners[x / 63 + y / 31 * 2] : Color.White),
				_device.Texture(256, 32, (x, y) => new Color(x < 64 ? 255 - 4 * x : 0, 0, 0)),
				new TileSet { HeightTileOffset = 32 }, mapHeight, mapWidth);
		}

		[Fact]
		public void GridHasMapHeightRowsOfMapWidthNewCells()
		{
			// The map made only with property setters must also get its grid, so setting MapWidth
			// and MapHeight builds the rows.
			Assert.All(new[] { NewMap(2, 3), new TileMap { MapWidth = 3, MapHeight = 2 } }, map =>
			{
				Assert.Equal(2, map.Rows.Count);
				Assert.All(map.Rows, row => Assert.Equal(3, row.Columns.Count));
				IMapCell cell = map.Rows[1].Columns[2];
				// A new cell has tile 0, is walkable and has no slope.
				Assert.Equal(new object[] { 0, true, TileSlope.NONE }, new object[] { cell.TileID, cell.Walkable, cell.SlopeTile });
			});
		}

		[Fact]
		public void TileIDIsTheFirstBaseTileAndEachListChangesAlone()
		{
			MapCell cell = new MapCell(5);
			// Setting TileID on an empty cell makes it the only base tile; removing that tile
			// makes TileID read 0 again.
			cell.TileID = 7;
			Assert.Equal(new[] { 7 }, cell.BaseTiles);
			cell.RemoveBaseTile(7);
			Assert.Equal(0, cell.TileID);
			cell.TileID = 9;
			cell.AddStackTile(1);
			cell.AddTile(2);
			cell.AddBaseTile(3);
			// With 9 already first, AddBaseTile appends 3 after it, and the stack and plain lists
			// stay separate.
			Assert.Equal(new[] { 9, 3 }, cell.BaseTiles);
			Assert.Equal(new[] { 1 }, cell.StackTiles);
			Assert.Equal(new[] { 2 }, cell.Tiles);
			cell.RemoveStackTile(1);
			cell.RemoveTile(2);
			Assert.Empty(cell.StackTiles);
			Assert.Empty(cell.Tiles);
			Assert.Equal(9, cell.TileID);
		}

		/// <summary>
		/// (96, 80) lands at local (32, 16) on white and stays in cell (1, 2). Each other row hits
		/// a corner marker, which moves the cell to a neighbour and shifts the local point half a
		/// tile inward, so red at (0, 0) becomes (32, 16).
		/// </summary>
		[Theory]
		[InlineData(96, 80, 1, 2, 32, 16)]
		[InlineData(64, 64, 0, 1, 32, 16)]
		[InlineData(127, 64, 1, 1, 31, 16)]
		[InlineData(64, 95, 0, 3, 32, 15)]
		[InlineData(127, 95, 1, 3, 31, 15)]
		public void WorldToMapCellMovesToTheNeighbourOfEachMarker(int worldX, int worldY, int cellX, int cellY, int localX, int localY)
		{
			Point local;
			Assert.Equal(new Point(cellX, cellY), _map.WorldToMapCell(new Point(worldX, worldY), out local));
			Assert.Equal(new Point(localX, localY), local);
			// The Vector2 overload must return the very same cell object found by indexing the
			// rows.
			Assert.Same(_map.Rows[cellY].Columns[cellX], _map.GetCellAtWorldPoint(new Vector2(worldX, worldY)));
		}

		[Fact]
		public void PointOffTheMapThrows()
		{
			// x 300 falls in column 4 of a map only 4 columns wide.
			Assert.Throws<ArgumentOutOfRangeException>(() => _map.GetCellAtWorldPoint(new Point(300, 80)));
		}

		[Fact]
		public void HeightsComeFromTheCellsSlopeMapAndStackTiles()
		{
			// At local x 32, NORTH's red is 127 and expects height 16, while EAST's black expects
			// 32, so darker reads higher; NONE gives 0.
			Assert.Equal(16, _map.GetSlopeMapHeight(new Point(32, 16), TileSlope.NORTH));
			Assert.Equal(32, _map.GetSlopeMapHeight(new Point(32, 16), TileSlope.EAST));
			Assert.Equal(0, _map.GetSlopeMapHeight(new Point(32, 16), TileSlope.NONE));

			IMapCell cell = _map.Rows[2].Columns[1];
			cell.SlopeTile = TileSlope.NORTH;
			cell.StackTiles.AddRange(new[] { 4, 4 });
			// (96, 80) is local (32, 16) in cell (1, 2), the cell just given a NORTH slope, so it
			// repeats the height 16.
			Assert.Equal(16, _map.GetSlopeHeightAtWorldPoint(new Point(96, 80)));
			// The overall height is 80: slope 16 plus two stack tiles of 32 each.
			Assert.Equal(80, _map.GetOverallHeight(new Vector2(96, 80)));
		}

		[Fact]
		public void ImportReadsASavedMapAndKeepsTheTextures()
		{
			TileMap saved = new TileMap { MapHeight = 3, MapWidth = 2 };
			saved.Rows[2].Columns[1].SlopeTile = TileSlope.NORTH;
			saved.Rows[2].Columns[1].StackTiles.Add(4);
			MemoryStream stream = new MemoryStream();
			new DataContractJsonSerializer(typeof(TileMap)).WriteObject(stream, saved);
			// Rewind so Import reads from the start of the written JSON.
			stream.Position = 0;

			_map.Import(stream);

			Assert.Equal(new[] { 3, 2 }, new[] { _map.MapHeight, _map.MapWidth });
			Assert.Equal(3, _map.Rows.Count);
			Assert.IsType<MapCell>(_map.Rows[2].Columns[1]);
			// Import replaces the size and cells but keeps this map's textures: 48 is the NORTH
			// slope height 16 plus one 32-pixel stack tile.
			Assert.Equal(48, _map.GetOverallHeight(new Point(96, 80)));
		}
	}
}
