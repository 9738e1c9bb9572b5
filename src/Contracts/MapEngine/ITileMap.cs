/*
 * A tile map's size in cells and its list of rows.
 */
using System.Collections.Generic;

namespace ValroNo.Contracts.MapEngine
{
	public interface ITileMap
	{
		int MapHeight { get; set; }
		int MapWidth { get; set; }
		List<IMapRow> Rows { get; set; }
	}
}
