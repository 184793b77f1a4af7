/*
 * Shows a left-right mirrored camera view. Its on/off state is kept in the renderMirrorPref player
 * preference and toggled with the B key. RearViewMirrorManager reads the same preference and key,
 * so the view and the frame start and toggle together.
 */
using UnityEngine;

public class RearViewMirrorCam : MonoBehaviour {

	public static Camera MyCamera = null;
	private Renderer[] Renderers = null;
	int renderMirrorPref;
	public static bool renderRearMirror;

	void OnEnable()
	{
		MyCamera = camera;
	}
	
	void Start () 
	{
        Matrix4x4 mat = camera.projectionMatrix;
        // Negating the x scale of the projection flips the image like a real mirror, but it also
        // reverses triangle winding, which OnPreCull compensates for.
        mat *= Matrix4x4.Scale(new Vector3(-1, 1, 1));
        camera.projectionMatrix = mat;

		renderMirrorPref = PlayerPrefs.GetInt("renderMirrorPref", 1); //Get the render mirror preference, if it doesn't exist set 1.

		if(renderMirrorPref == 1)
		{
			MyCamera.enabled = true;
		}
		else
		{
			MyCamera.enabled = false;
		}
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.B))
		{
			if(MyCamera.enabled == true)
			{
				MyCamera.enabled = false;
				PlayerPrefs.SetInt("renderMirrorPref", 0);
			}
			else if(MyCamera.enabled == false)
			{
				MyCamera.enabled = true;
				PlayerPrefs.SetInt("renderMirrorPref", 1);
			}	
		}
	}
	
	void OnPreCull()
	{
		// Backface culling is reversed only while this camera renders, then restored in
		// OnPostRender. Any renderers in Renderers are likewise hidden for this camera alone.
		GL.SetRevertBackfacing(true);
		if(Renderers != null && Renderers.Length > 0)
		{
			foreach(Renderer r in Renderers)
			{
				r.enabled = false;		
			}
		}
	}
	
	void OnPostRender()
	{
		GL.SetRevertBackfacing(false);
		if(Renderers != null && Renderers.Length > 0)
		{
			foreach(Renderer r in Renderers)
			{
				r.enabled = true;		
			}
		}
	}
}
