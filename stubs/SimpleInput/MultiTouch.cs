// Stand-in for the core of the SimpleInput plug-in (not the plug-in itself), written from its
// callers: the listener that collects the pointers pressed on its object and offers them each frame
// to its gestures by priority, the swipe gesture, and the screen-size multiplier.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SimpleInputNamespace
{
	public interface ISimpleInputDraggableMultiTouch
	{
		int Priority { get; }

		bool OnUpdate( List<PointerEventData> mousePointers, List<PointerEventData> touchPointers, ISimpleInputDraggableMultiTouch activeListener );
	}

	public class SimpleInputMultiDragListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		private List<ISimpleInputDraggableMultiTouch> listeners = new List<ISimpleInputDraggableMultiTouch>();
		private ISimpleInputDraggableMultiTouch activeListener;
		private List<PointerEventData> mousePointers = new List<PointerEventData>();
		private List<PointerEventData> touchPointers = new List<PointerEventData>();

		public void AddListener( ISimpleInputDraggableMultiTouch listener )
		{
			listeners.Add( listener );
			listeners.Sort( ( a, b ) => b.Priority.CompareTo( a.Priority ) );
		}

		public void RemoveListener( ISimpleInputDraggableMultiTouch listener )
		{
			listeners.Remove( listener );
			if( activeListener == listener )
				activeListener = null;
		}

		// Mouse pointers have negative ids, touches zero and up.
		public void OnPointerDown( PointerEventData eventData )
		{
			( eventData.pointerId < 0 ? mousePointers : touchPointers ).Add( eventData );
		}

		public void OnPointerUp( PointerEventData eventData )
		{
			mousePointers.RemoveAll( p => p.pointerId == eventData.pointerId );
			touchPointers.RemoveAll( p => p.pointerId == eventData.pointerId );
		}

		private void Update()
		{
			// Highest priority first; the first listener that claims the pointers is the active one,
			// and the others are told so.
			ISimpleInputDraggableMultiTouch claimed = null;
			foreach( ISimpleInputDraggableMultiTouch listener in listeners.ToArray() )
			{
				if( listener.OnUpdate( mousePointers, touchPointers, claimed ?? activeListener ) && claimed == null )
					claimed = listener;
			}

			activeListener = claimed;
		}
	}

	/// <summary>
	/// A one-pointer drag further than swipeAmount along direction sets Input to Value, else to default.
	/// </summary>
	[RequireComponent( typeof( SimpleInputMultiDragListener ) )]
	public abstract class SwipeGestureBase<K, V> : MonoBehaviour, ISimpleInputDraggableMultiTouch
	{
		public float swipeAmount = 50f;
		public Vector2 direction = new Vector2( 1f, 0f );

		protected abstract BaseInput<K, V> Input { get; }
		protected abstract V Value { get; }
		public abstract int Priority { get; }

		private SimpleInputMultiDragListener eventReceiver;

		private void Awake()
		{
			eventReceiver = GetComponent<SimpleInputMultiDragListener>();
		}

		private void OnEnable()
		{
			eventReceiver.AddListener( this );
			Input.StartTracking();
		}

		private void OnDisable()
		{
			eventReceiver.RemoveListener( this );
			Input.StopTracking();
		}

		public bool OnUpdate( List<PointerEventData> mousePointers, List<PointerEventData> touchPointers, ISimpleInputDraggableMultiTouch activeListener )
		{
			Input.value = default( V );
			if( activeListener != null && activeListener != this && activeListener.Priority > Priority )
				return false;

			List<PointerEventData> pointers = touchPointers.Count > 0 ? touchPointers : mousePointers;
			if( pointers.Count != 1 )
				return false;

			Vector2 drag = pointers[0].position - pointers[0].pressPosition;
			if( Vector2.Dot( drag, direction ) / direction.magnitude * SimpleInputUtils.ResolutionMultiplier < swipeAmount )
				return false;

			Input.value = Value;
			return true;
		}
	}

	public static class SimpleInputUtils
	{
		/// <summary>
		/// Turns pixels into units of a screen whose larger side is 1000 long.
		/// </summary>
		public static float ResolutionMultiplier
		{
			get { return 1000f / Mathf.Max( Screen.width, Screen.height ); }
		}
	}
}
