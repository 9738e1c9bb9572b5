/*
 * Moves a frame index back and forth between Start and End. Each ModifyFrame call adds Direction,
 * and on overshooting either bound it clamps to that bound and reverses Direction.
 */
namespace ValroNo.WPClientLibrary.Animations
{
	public class FrameBounce : Animation
	{
		int _direction;
		int _end;
		int _start;

		public FrameBounce(int start, int end, int direction)
		{
			Animating = true;
			Start = start;
			End = end;
			Direction = direction;
		}

		public int Direction
		{
			get { return _direction; }
			set { _direction = value; }
		}

		public int End
		{
			get { return _end; }
			set { _end = value; }
		}

		public int Start
		{
			get { return _start; }
			set { _start = value; }
		}

		public override int ModifyFrame(int current)
		{
			current += Direction;

			// With Start 0, End 3, Direction 1 and current 3, the sum 4 exceeds End, so 3 is
			// returned and Direction becomes -1.
			if (current > End)
			{
				Direction *= -1;
				current = End;
			}
			else if (current < Start)
			{
				Direction *= -1;
				current = Start;
			}

			return current;
		}
	}
}
