/*
 * Holds a map as Rows of cells and answers pixel queries against it. WorldToMapCell turns a world
 * pixel into a column and row using a colour-coded mouse-map texture. The height methods add the
 * height of stacked tiles to a slope height read from a slope-map texture. Setting MapHeight or
 * MapWidth rebuilds Rows as a grid of MapCell(0) and discards the existing cells, so Rows must be
 * assigned after both. The pixel queries need the textures and tile set that only the
 * five-argument constructor sets.
 */
using System.Collections.Generic;
using ValroNo.Contracts;
using ValroNo.Contracts.MapEngine;
using ValroNo.WPClientLibrary.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;


namespace ValroNo.WPClientLibrary.MapEngine
{
	[DataContract]
	[KnownType(typeof(MapRow))]
	public class TileMap : ITileMap, IMap
	{
		private readonly Texture2D _mouseMap;
		private readonly Texture2D _slopeMaps;
		private readonly TileSet _tileSet;

		private int _mapHeight;
		private int _mapWidth;


		public TileMap()
		{

		}

		public TileMap(Texture2D mouseMap, Texture2D slopeMap, TileSet tileSet, int mapHeight, int mapWidth)
		{
			_mouseMap = mouseMap;
			_slopeMaps = slopeMap;
			_tileSet = tileSet;

			MapHeight = mapHeight;
			MapWidth = mapWidth;

			Rows = new List<IMapRow>();

			for (int row = 0; row < MapHeight; row++)
			{
				MapRow mapRow = new MapRow();
				for (int col = 0; col < MapWidth; col++)
					mapRow.Columns.Add(new MapCell(0));

				Rows.Add(mapRow);
			}
		}


		[DataMember]
		public int MapHeight
		{
			get { return _mapHeight; }
			set
			{
				_mapHeight = value;

				// No constructor runs during data contract deserialization, so Rows can be null
				// here. Members are read in alphabetical order by default, so a serialized Rows
				// arrives after both size setters and is not wiped.
				if (Rows == null) Rows = new List<IMapRow>();
				Rows.Clear();

				for (int row = 0; row < MapHeight; row++)
				{
					MapRow mapRow = new MapRow();
					for (int col = 0; col < MapWidth; col++)
						mapRow.Columns.Add(new MapCell(0));

					Rows.Add(mapRow);
				}
			}
		}


		[DataMember]
		public int MapWidth
		{
			get { return _mapWidth; }
			set
			{
				_mapWidth = value;

				if (Rows == null) Rows = new List<IMapRow>();
				Rows.Clear();

				for (int row = 0; row < MapHeight; row++)
				{
					MapRow mapRow = new MapRow();
					for (int col = 0; col < MapWidth; col++)
						mapRow.Columns.Add(new MapCell(0));

					Rows.Add(mapRow);
				}
			}
		}


		[DataMember]
		public List<IMapRow> Rows { get; set; }




		public Point WorldToMapCell(Point worldPoint, out Point localPoint)
		{
			// The coarse cell comes from integer division: X is world X divided by the tile width,
			// and Y is world Y divided by the tile height, times 2. The remainders give the pixel
			// inside the tile.
			Point mapCell = new Point(
				worldPoint.X / _mouseMap.Width,
				worldPoint.Y / _mouseMap.Height * 2);

			int localX = worldPoint.X % _mouseMap.Width;
			int localY = worldPoint.Y % _mouseMap.Height;

			int offsetX = 0;
			int offsetY = 0;

			uint[] rgbColors = new uint[1];

			// A C# remainder keeps the sign of the dividend, so a negative world coordinate gives
			// a negative local value and skips the colour lookup.
			if (new Rectangle(0, 0, _mouseMap.Width, _mouseMap.Height).Contains(localX, localY))
			{
				_mouseMap.GetData(0, new Rectangle(localX, localY, 1, 1), rgbColors, 0, 1);
				
				// A coloured corner means the point belongs to a neighbouring cell. The cell
				// offset shifts, and the local pixel moves by half a tile into that neighbour's
				// frame.
				if (rgbColors[0] == Color.Red.PackedValue)
				{
					offsetX = -1;
					offsetY = -1;
					localX += _mouseMap.Width / 2;
					localY += _mouseMap.Height / 2;
				}

				if (rgbColors[0] == Color.Lime.PackedValue)
				{
					offsetX = -1;
					localX += _mouseMap.Width / 2;
					offsetY = 1;
					localY -= _mouseMap.Height / 2;
				}

				if (rgbColors[0] == Color.Yellow.PackedValue)
				{
					offsetY = -1;
					localX -= _mouseMap.Width / 2;
					localY += _mouseMap.Height / 2;
				}

				if (rgbColors[0] == Color.Blue.PackedValue)
				{
					offsetY = 1;
					localX -= _mouseMap.Width / 2;
					localY -= _mouseMap.Height / 2;
				}
			}


			// With a 64x32 mouse map and world point (100, 50), the coarse cell is (1, 2) and the
			// local point is (36, 18). With no coloured pixel, the result is (1, 0) and the local
			// point stays (36, 18).
			mapCell.X += offsetX;
			mapCell.Y += offsetY - 2;

			localPoint = new Point(localX, localY);

			return mapCell;
		}

		public Point WorldToMapCell(Point worldPoint)
		{
			Point localPoint;
			return WorldToMapCell(worldPoint, out localPoint);
		}

		public Point WorldToMapCell(Vector2 worldPoint)
		{
			return WorldToMapCell(new Point((int)worldPoint.X, (int)worldPoint.Y));
		}

		public IMapCell GetCellAtWorldPoint(Point worldPoint)
		{
			Point mapRowColumn = WorldToMapCell(worldPoint);
			
			// There is no bounds check, so a cell outside the grid, including a negative row,
			// makes the List indexer throw ArgumentOutOfRangeException.
			return Rows[mapRowColumn.Y].Columns[mapRowColumn.X];
		}

		public IMapCell GetCellAtWorldPoint(Vector2 worldPoint)
		{
			return GetCellAtWorldPoint(new Point((int) worldPoint.X, (int) worldPoint.Y));
		}


		public int GetSlopeMapHeight(Point localPixel, TileSlope slopeTile)
		{
			// The slope map is read as one mouse-map-wide strip per TileSlope value, placed side
			// by side and chosen by the enum's integer value.
			Point colorMapLocation = new Point(((int)slopeTile * _mouseMap.Width) + localPixel.X, localPixel.Y);

			Color[] rgbColors = new Color[1];

			if (new Rectangle(0, 0, _slopeMaps.Width, _slopeMaps.Height).Contains(colorMapLocation.X, colorMapLocation.Y))
			{
				_slopeMaps.GetData(0,
					new Rectangle(colorMapLocation.X, colorMapLocation.Y, 1, 1),
					rgbColors, 0, 1);

				// A darker red means a higher point. R 0 gives the full HeightTileOffset and R 255
				// gives 0. R 128 with an offset of 32 gives (127 / 255) * 32 = 15.9, which
				// truncates to 15.
				int slopeHeight = (int)(((255 - rgbColors[0].R) / 255f) * _tileSet.HeightTileOffset);

				return slopeHeight;
			}

			return 0;
		}

		public int GetSlopeHeightAtWorldPoint(Point worldPoint)
		{
			Point localPixel;
			Point mapRowColumn = WorldToMapCell(worldPoint, out localPixel);
			TileSlope tileSlope = Rows[mapRowColumn.Y].Columns[mapRowColumn.X].SlopeTile;

			return GetSlopeMapHeight(localPixel, tileSlope);
		}

		public int GetSlopeHeightAtWorldPoint(Vector2 worldPoint)
		{
			return GetSlopeHeightAtWorldPoint(new Point((int)worldPoint.X, (int)worldPoint.Y));
		}



		public int GetOverallHeight(Point worldPoint)
		{
			int heightOffset = 0;

			// Stack tiles
			Point mapCell = WorldToMapCell(worldPoint);
			// Each stacked tile adds HeightTileOffset. With 2 stacked tiles, an offset of 32 and a
			// slope height of 15, the result is 79.
			heightOffset += Rows[mapCell.Y].Columns[mapCell.X].StackTiles.Count * _tileSet.HeightTileOffset;

			// Slope tiles
			heightOffset += GetSlopeHeightAtWorldPoint(worldPoint);

			return heightOffset;
		}

		public int GetOverallHeight(Vector2 worldPoint)
		{
			return GetOverallHeight(new Point((int)worldPoint.X, (int)worldPoint.Y));
		}






		public void Import(Stream data)
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(TileMap));
			ITileMap map = ser.ReadObject(data) as ITileMap;

			if (map == null)
				return;

			// Sizes are set before Rows because each size setter replaces the grid. This instance
			// keeps its own textures and tile set.
			MapWidth = map.MapWidth;
			MapHeight = map.MapHeight;
			Rows = map.Rows;
		}
	}
}
