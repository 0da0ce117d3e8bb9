// Stand-ins for two renderer effects (global namespace): HeightDepthOfField, a camera image effect
// of which only enabled is used, and GlowChange, whose OnSignal only changes how a thing looks.
using UnityEngine;

public class HeightDepthOfField : MonoBehaviour { }

public class GlowChange : MonoBehaviour
{
	public int signals;
	public void OnSignal() { signals++; }
}
