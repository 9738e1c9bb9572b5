/*
 * One map row, holding its cells as a list of columns.
 */
using System.Collections.Generic;

namespace ValroNo.Contracts.MapEngine
{
	public interface IMapRow
	{
		List<IMapCell> Columns { get; set; }
	}
}
