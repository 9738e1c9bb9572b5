namespace ValroNo.WPClientLibrary.Animations
{
	/// <summary>
	/// Each Modify method returns its argument unchanged, so an animation changes only what it
	/// overrides.
	/// </summary>
	public abstract class Animation
	{
		private bool _animating;

		public bool Animating { get { return _animating; } set { _animating = value; } }

		public virtual int ModifyFrame(int current)
		{
			return current;
		}

		public virtual float ModifyRotation(float original)
		{
			return original;
		}
	}
}
