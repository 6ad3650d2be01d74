// Stand-in for the core of the SimpleInput plug-in (not the plug-in itself), written from its
// callers in src/SimpleInputNamespace: the inputs that are tracked, and OnUpdate raised once a frame
// while any of them is.
using System.Collections.Generic;
using UnityEngine;
using SimpleInputNamespace;

public class SimpleInput : MonoBehaviour
{
	public class AxisInput : BaseInput<string, float>
	{
	}

	public static event System.Action OnUpdate;

	private static HashSet<object> trackedInputs = new HashSet<object>();
	private static SimpleInput instance;

	/// <summary>
	/// The first input that starts tracking makes the object that raises OnUpdate each frame.
	/// </summary>
	internal static void Track( object input, bool tracking )
	{
		if( !tracking )
		{
			trackedInputs.Remove( input );
			return;
		}

		trackedInputs.Add( input );
		if( instance == null )
		{
			instance = new GameObject( "SimpleInput" ).AddComponent<SimpleInput>();
			DontDestroyOnLoad( instance );
		}
	}

	private void OnDisable()
	{
		instance = null;
	}

	private void Update()
	{
		if( trackedInputs.Count > 0 )
			OnUpdate?.Invoke();
	}
}
