/*
 * Checks FrameBounce's step-and-reverse frame sequence and Spin's limited run, and checks that
 * each one passes the other Modify method's value through unchanged.
 */
using ValroNo.WPClientLibrary.Animations;
using Xunit;

namespace ValroNo.WPClientLibrary.Tests
{
	public class AnimationTests
	{
		[Fact]
		public void FrameBounceStepsAndReversesAtEitherBound()
		{
			FrameBounce bounce = new FrameBounce(0, 3, 1);
			int frame = 1;
			int[] frames = new int[8];
			for (int i = 0; i < frames.Length; i++)
				frames[i] = frame = bounce.ModifyFrame(frame);

			// Starting at 1 with step 1 between 0 and 3, each bound appears twice as the direction
			// flips.
			Assert.Equal(new[] { 2, 3, 3, 2, 1, 0, 0, 1 }, frames);
			Assert.Equal(0.5f, bounce.ModifyRotation(0.5f));
		}

		[Fact]
		public void SpinAddsVelocityUntilAFullTurnHasPassed()
		{
			Spin spin = new Spin(0.1f);
			// 62 steps of 0.1 add up to 6.2, short of a full turn of about 6.28, while the 63rd
			// step passes it and ends the spin.
			for (int i = 0; i < 62; i++)
				Assert.Equal(1.1f, spin.ModifyRotation(1f));
			Assert.True(spin.Animating);

			Assert.Equal(1.1f, spin.ModifyRotation(1f));
			Assert.False(spin.Animating);
			Assert.Equal(1f, spin.ModifyRotation(1f));
			Assert.Equal(4, spin.ModifyFrame(4));
		}
	}
}
