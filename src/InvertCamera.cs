/*
 * Mirrors this camera horizontally by resetting and then x-negating its projection at each cull,
 * and flips backface culling only during its render, since mirroring reverses triangle winding.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class InvertCamera : MonoBehaviour 
{
	void OnPreCull()
	{
		
		camera.ResetWorldToCameraMatrix();
		camera.ResetProjectionMatrix();

camera.projectionMatrix *= Matrix4x4.Scale(new Vector3(-1, 1, 1));
}
	
	void OnPreRender()
    {
		GL.SetRevertBackfacing(true); 
	}
    
	void OnPostRender()
    {
		GL.SetRevertBackfacing(false); 
	}
	
}
