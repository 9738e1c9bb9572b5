namespace ValroNo.Contracts
{
	/// <summary>
	/// One member for each slope map, numbered left to right in the slope texture: a ramp rising
	/// to that side. NONE falls off the texture and counts as flat.
	/// </summary>
	public enum TileSlope
	{
		NONE = -1,
		NORTH,
		EAST,
		SOUTH,
		WEST
	}
}
