// Stand-in for the core of the SimpleInput plug-in (not the plug-in itself), written from its
// callers: an input's value, and whether it is tracked.
namespace SimpleInputNamespace
{
	public abstract class BaseInput<K, V>
	{
		public V value;

		public void StartTracking()
		{
			SimpleInput.Track( this, true );
		}

		public void StopTracking()
		{
			SimpleInput.Track( this, false );
		}
	}
}
