/*
 * Contract for tile map lookups: turning world pixel positions into cell coordinates and cells,
 * reading heights from slope maps and stacked tiles, and loading a map from a stream. Most lookups
 * come in both Point and Vector2 forms.
 */
using System.IO;
using Microsoft.Xna.Framework;
using ValroNo.Contracts;
using ValroNo.Contracts.MapEngine;

namespace ValroNo.WPClientLibrary.Interfaces
{
	public interface IMap
	{
		/// <summary>
		/// localPoint receives the pixel offset inside the returned cell.
		/// </summary>
		Point WorldToMapCell(Point worldPoint, out Point localPoint);
		Point WorldToMapCell(Point worldPoint);
		Point WorldToMapCell(Vector2 worldPoint);
		IMapCell GetCellAtWorldPoint(Point worldPoint);
		IMapCell GetCellAtWorldPoint(Vector2 worldPoint);
		int GetSlopeMapHeight(Point localPixel, TileSlope slopeTile);
		int GetSlopeHeightAtWorldPoint(Point worldPoint);
		int GetSlopeHeightAtWorldPoint(Vector2 worldPoint);
		int GetOverallHeight(Point worldPoint);
		int GetOverallHeight(Vector2 worldPoint);
		void Import(Stream data);
	}
}
