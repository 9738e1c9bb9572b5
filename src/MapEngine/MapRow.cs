/*
 * A serializable row of map cells. The KnownType attribute lets the data contract serializer read
 * and write MapCell entries in the interface-typed Columns list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValroNo.Contracts.MapEngine;


namespace ValroNo.WPClientLibrary.MapEngine
{
	[DataContract]
	[KnownType(typeof(MapCell))]
	public class MapRow : IMapRow
	{
		private List<IMapCell> _columns;


		public MapRow()
		{
			Columns = new List<IMapCell>();
		}


		[DataMember]
		public List<IMapCell> Columns { get { return _columns; } set { _columns = value; } }
	}
}
