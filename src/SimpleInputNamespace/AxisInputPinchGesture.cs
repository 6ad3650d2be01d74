/*
 * Turns a two-finger pinch into an axis value. A SimpleInputMultiDragListener on the same object
 * calls OnUpdate with the current pointers and the listener that is currently active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SimpleInputNamespace
{
	[RequireComponent( typeof( SimpleInputMultiDragListener ) )]
	public class AxisInputPinchGesture : MonoBehaviour, ISimpleInputDraggableMultiTouch
	{
		public bool invertValue;
		public SimpleInput.AxisInput axis = new SimpleInput.AxisInput();
		public float sensitivity = 1f;

		public int Priority { get { return 2; } }

		private SimpleInputMultiDragListener eventReceiver;

		private void Awake()
		{
			eventReceiver = GetComponent<SimpleInputMultiDragListener>();
		}

		private void OnEnable()
		{
			eventReceiver.AddListener( this );

			axis.StartTracking();
		}

		private void OnDisable()
		{
			eventReceiver.RemoveListener( this );

			axis.StopTracking();
		}

		public bool OnUpdate( List<PointerEventData> mousePointers, List<PointerEventData> touchPointers, ISimpleInputDraggableMultiTouch activeListener )
		{
			axis.value = 0f;

			// Yields to any active listener with a higher priority than this one's 2; the axis
			// stays at 0.
			if( activeListener != null && activeListener.Priority > Priority )
				return false;
			if( touchPointers.Count < 2 )
			{
				// When only one finger remains while this gesture is active, its press position is
				// reset to where it is now.
				if( activeListener == this && touchPointers.Count == 1 )
					touchPointers[0].pressPosition = touchPointers[0].position;

				return false;
			}

			// The two most recent touches are used.
			PointerEventData pointer2 = touchPointers[touchPointers.Count - 1], pointer1 = touchPointers[touchPointers.Count - 2];

			float pinchValue = ( pointer1.delta - pointer2.delta ).magnitude;
			// Previous positions are the current positions minus their deltas. Example: fingers
			// move from x 0 and 100 to 10 and 90, giving deltas of +10 and -10. The gap shrinks
			// from 100 to 80, and pinchValue is 20, negated to -20 unless invertValue is set.
			bool isMovingCloser = ( pointer1.position - pointer2.position ).sqrMagnitude < ( pointer1.position - pointer1.delta - ( pointer2.position - pointer2.delta ) ).sqrMagnitude;
			if( invertValue != isMovingCloser )
				pinchValue = -pinchValue;

			axis.value = pinchValue * sensitivity * SimpleInputUtils.ResolutionMultiplier;

			return true;
		}
	}
}
