/*
 * Describes one map cell: three tile-ID lists, walkability, a slope and a tile ID.
 */
using System.Collections.Generic;

namespace ValroNo.Contracts.MapEngine
{
	public interface IMapCell
	{
		List<int> BaseTiles { get; set; }
		List<int> StackTiles { get; set; }
		List<int> Tiles { get; set; }
		bool Walkable { get; set; }
		TileSlope SlopeTile { get; set; }
		int TileID { get; set; }
	}
}
