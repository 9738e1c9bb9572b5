/*
 * Holds a map cell's tile IDs in three serializable lists, plus walkable and slope flags. TileID
 * is the first base tile: reading it gives 0 when there are no base tiles, and setting it replaces
 * index 0 or appends one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ValroNo.Contracts;
using ValroNo.Contracts.MapEngine;

namespace ValroNo.WPClientLibrary.MapEngine
{
	/// <summary>
	/// Only the DataMember properties are serialized; TileID is not stored itself but derived from
	/// BaseTiles.
	/// </summary>
	[DataContract]
	public class MapCell : IMapCell
	{
		private List<int> baseTiles;
		private List<int> stackTiles;
		private List<int> tiles;
		private bool walkable;
		private TileSlope slopeTile;

		public MapCell(int tileID)
		{
			BaseTiles = new List<int>();
			StackTiles = new List<int>();
			Tiles = new List<int>();
			// Runs after BaseTiles exists, so the setter appends; for example MapCell(7) yields
			// BaseTiles [7].
			TileID = tileID;
			Walkable = true;
			SlopeTile = TileSlope.NONE;
		}

		[DataMember]
		public List<int> BaseTiles
		{
			get { return baseTiles; }
			set { baseTiles = value; }
		}

		[DataMember]
		public List<int> StackTiles
		{
			get { return stackTiles; }
			set { stackTiles = value; }
		}

		[DataMember]
		public List<int> Tiles
		{
			get { return tiles; }
			set { tiles = value; }
		}

		[DataMember]
		public bool Walkable
		{
			get { return walkable; }
			set { walkable = value; }
		}

		[DataMember]
		public TileSlope SlopeTile
		{
			get { return slopeTile; }
			set { slopeTile = value; }
		}

		public int TileID
		{
			get
			{
				return BaseTiles.Any() ? BaseTiles[0] : 0;
			}
			set
			{
				if (BaseTiles.Any())
					BaseTiles[0] = value;
				else
					AddBaseTile(value);
			}
		}

		public void AddBaseTile(int tileID)
		{
			BaseTiles.Add(tileID);
		}
		public void AddStackTile(int tileID)
		{
			StackTiles.Add(tileID);
		}
		public void AddTile(int tileID)
		{
			Tiles.Add(tileID);
		}
		public void RemoveBaseTile(int tileID)
		{
			// List.Remove drops only the first matching ID and ignores absent ones; removing index
			// 0 changes TileID.
			BaseTiles.Remove(tileID);
		}
		public void RemoveStackTile(int tileID)
		{
			StackTiles.Remove(tileID);
		}
		public void RemoveTile(int tileID)
		{
			Tiles.Remove(tileID);
		}
	}
}
