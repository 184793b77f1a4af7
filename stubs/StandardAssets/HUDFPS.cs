// Stand-in for the outside HUD script: frames counted over each half second, divided by the time they took.
using UnityEngine;

public class HUDFPS : MonoBehaviour {
	public float fps;
	int frames;
	float elapsed;

	void Update () {
		frames++;
		elapsed += Time.deltaTime;
		if (elapsed >= 0.5f) {
			fps = frames / elapsed;
			frames = 0;
			elapsed = 0f;
		}
	}
}
