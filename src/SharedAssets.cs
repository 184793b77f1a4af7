/*
 * Holds inspector-assigned textures, shaders and light probes and defines no behaviour.
 */
using UnityEngine;

public class SharedAssets : MonoBehaviour {
	
	public Texture[] sharedTextures;
	public LightProbes lightProbes;
	public Shader[] sharedShaders;
	
	
}
