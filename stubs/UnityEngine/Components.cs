// Stand-in for Unity's engine (UnityEngine): physics, camera, rendering and sound components, kept for reading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	// Nothing moves by itself: the host sets velocities, a force changes velocity by force / mass x deltaTime.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float drag;
		public float mass = 1f;
		public Vector3 centerOfMass;
		public bool freezeRotation;

		public void AddForce (Vector3 force) { velocity = velocity + force / mass * Time.deltaTime; }
		public void AddForceAtPosition (Vector3 force, Vector3 position) { AddForce(force); }
	}

	public class Collider : Component {
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null)
						return t.rigidbody;
				return null;
			}
		}
	}

	public class WheelCollider : Collider {
		public float motorTorque;
		public float steerAngle;
	}

	public struct ContactPoint {
		public Vector3 normal;
	}

	public class Collision {
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public class Camera : Behaviour {
		public float[] layerCullDistances = new float[32];
		public Matrix4x4 projectionMatrix = Perspective();

		public static Camera main {
			get {
				return Host.Live().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		// 60 degrees of field of view at the screen's aspect, clipping at 0.3 and 1000.
		static Matrix4x4 Perspective () {
			float f = 1f / (float)Math.Tan(Math.PI / 6), near = 0.3f, far = 1000f;
			Matrix4x4 p = new Matrix4x4();
			p[0, 0] = f * Screen.height / Screen.width;
			p[1, 1] = f;
			p[2, 2] = -(far + near) / (far - near);
			p[2, 3] = -2f * far * near / (far - near);
			p[3, 2] = -1f;
			return p;
		}

		public void ResetProjectionMatrix () { projectionMatrix = Perspective(); }
		// The view follows the transform; the stand-in keeps no view matrix of its own.
		public void ResetWorldToCameraMatrix () {}
	}

	public static class GL {
		public static bool revertBackfacing { get; private set; }
		public static void SetRevertBackfacing (bool revertBackFaces) { revertBackfacing = revertBackFaces; }
	}

	public class Material : Object {
		public Color color = Color.white;

		public Material () {}
		public Material (Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		bool ownMaterial;

		// The object's own copy of sharedMaterial, made on first use.
		public Material material {
			get {
				if (!ownMaterial) {
					sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set {
				sharedMaterial = value;
				ownMaterial = true;
			}
		}
	}

	public class MeshRenderer : Renderer {}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		Color[] pixels;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixels (Color[] colors) { pixels = (Color[])colors.Clone(); }
		// Nothing is uploaded to a graphics card here.
		public void Apply () {}
	}

	public class Shader : Object {}
	public class LightProbes : Object {}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;
	}

	public class AudioClip : Object {
		public float length { get; set; }
	}

	// Plays nothing out loud: what would have been heard is kept.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public readonly List<KeyValuePair<AudioClip, float>> oneShots = new List<KeyValuePair<AudioClip, float>>();

		void OnEnable () {
			if (playOnAwake && clip != null)
				Play();
		}

		void OnDisable () { isPlaying = false; }

		public void Play () { isPlaying = clip != null; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) {
			oneShots.Add(new KeyValuePair<AudioClip, float>(clip, volumeScale));
		}
	}

	public class AudioListener : Behaviour {}

	public class Animation : Behaviour {
		public string playedClip { get; private set; }

		public bool Play (string animation) {
			playedClip = animation;
			return true;
		}
	}
}
