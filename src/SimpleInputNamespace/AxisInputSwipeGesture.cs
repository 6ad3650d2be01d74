/*
 * Specialises SwipeGestureBase for a float axis by giving it this axis and the configured value.
 * It reports priority 1, below the pinch gesture's 2.
 */
namespace SimpleInputNamespace
{
	public class AxisInputSwipeGesture : SwipeGestureBase<string, float>
	{
		public SimpleInput.AxisInput axis = new SimpleInput.AxisInput();
		public float value = 1f;

		protected sealed override BaseInput<string, float> Input { get { return axis; } }
		protected sealed override float Value { get { return value; } }
		public override int Priority { get { return 1; } }
	}
}
