/*
 * Adds a fixed velocity to the rotation on each ModifyRotation call until the summed velocity
 * exceeds two pi.
 */
using Microsoft.Xna.Framework;

namespace ValroNo.WPClientLibrary.Animations
{
	public class Spin : Animation
	{
		private readonly float _velocity;
		private float _angleDist;

		public Spin(float velocity)
		{
			Animating = true;
			_velocity = velocity;
			_angleDist = 0.0f;
		}

		public override float ModifyRotation(float original)
		{
			if (Animating)
			{
				_angleDist += _velocity;
				if (_angleDist > MathHelper.TwoPi)
					Animating = false;

				// The step that crosses the limit is still added.
				original += _velocity;
			}
			return original;
		}
	}
}
