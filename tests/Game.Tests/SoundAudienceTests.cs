/*
 * Exercises the car's sound and crash behaviours and the audience scripts in levels built through
 * Scene.Load. Car builds a car with both the standard and the Flash sound and crash pairs
 * disabled. It sets the platform after the load and runs 0.2 s, so the choice of pair happens on a
 * frame after the platform is known. Crash feeds in a head-on collision by message. Played reads
 * back the one-shot clips and their volumes, taken only from audio sources on the car object
 * itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Car sound and audience.
public class SoundAudienceTests {
	static GameObject Car (RuntimePlatform platform) {
		GameObject car = null;
		Scene.Load(() => {
			car = Scene.Make("Car", typeof(Rigidbody), typeof(SoundController), typeof(CrashController),
				typeof(SoundControllerFlash), typeof(CrashControllerFlash), typeof(SoundScriptsManager));
			// All four start disabled, so the tests can see which pair gets switched on for the
			// platform.
			foreach (Behaviour b in new Behaviour[] { car.GetComponent<SoundController>(), car.GetComponent<CrashController>(),
					car.GetComponent<SoundControllerFlash>(), car.GetComponent<CrashControllerFlash>() })
				b.enabled = false;
			// Both pairs share the same low- and high-speed crash clips, so Played tells them
			// apart only by name and volume.
			AudioClip low = new AudioClip { name = "low", length = 0.5f }, high = new AudioClip { name = "high", length = 0.8f };
			SoundController sound = car.GetComponent<SoundController>();
			sound.crashLowSpeedSound = low;
			sound.crashHighSpeedSound = high;
			sound.engine = new AudioClip { name = "engine" };
			sound.skidSound = new AudioClip { name = "skid" };
			sound.wind = new AudioClip { name = "wind" };
			SoundControllerFlash flash = car.GetComponent<SoundControllerFlash>();
			flash.crashLowSpeedSound = low;
			flash.crashHighSpeedSound = high;
		}, 2);
		Application.platform = platform;
		Host.Run(0.2f);
		return car;
	}

	static void Crash (GameObject car, float speed) {
		// A relative velocity along -z against a +z contact normal makes a head-on hit whose
		// strength is the given speed.
		car.SendMessage("OnCollisionEnter", new Collision {
			relativeVelocity = new Vector3(0f, 0f, -speed),
			contacts = new[] { new ContactPoint { normal = Vector3.forward } }
		});
	}

	static string[] Played (GameObject car) {
		// Each one-shot is written as the clip name plus its volume to three decimals, in the
		// order played.
		return car.transform.GetComponentsInChildren(typeof(AudioSource)).Cast<AudioSource>().Where(a => a.gameObject == car).SelectMany(a => a.oneShots).Select(s => s.Key.name + " " + s.Value.ToString("0.000")).ToArray();
	}

	[Fact]
	public void CarSoundFollowsSpeedAndSlipAndCrashesPlayByStrength () {
		GameObject car = Car(RuntimePlatform.LinuxPlayer);
		Assert.True(car.GetComponent<SoundController>().enabled);
		Assert.False(car.GetComponent<SoundControllerFlash>().enabled);
		// The speed is sqrt(25² + 40²) ≈ 47.17, and the expected pitch and volume scale it against
		// 80.
		car.rigidbody.velocity = new Vector3(25f, 0f, 40f);
		Host.Frame(0.02f);
		AudioSource engine = GameObject.Find("audio").audio;
		Assert.True(engine.isPlaying);
		Assert.Equal(0.5f + 0.3f * 47.17f / 80f, engine.pitch, 3);
		Assert.Equal(0.6f + 0.2f * 47.17f / 80f, engine.volume, 3);
		AudioSource[] own = car.transform.GetComponentsInChildren(typeof(AudioSource)).Cast<AudioSource>().Where(a => a.gameObject == car).ToArray();
		Assert.Equal(0.5f, own.Single(a => a.clip != null && a.clip.name == "skid").volume, 3);
		Assert.True(own.Single(a => a.clip != null && a.clip.name == "wind").isPlaying);
		Crash(car, 25f);
		// A hit at 25 plays both clips, low at 0.525 and high at 0.045.
		Assert.Equal(new[] { "low 0.525", "high 0.045" }, Played(car));
		Host.Run(1f);
		// Six hard hits in the same instant must give only four high-speed sounds.
		for (int i = 0; i < 6; i++)
			Crash(car, 60f);
		Assert.Equal(4, Played(car).Count(p => p == "high 0.470"));
		// With the Flash pair, six hits are likewise expected to give four sounds in all.
		car = Car(RuntimePlatform.FlashPlayer);
		for (int i = 0; i < 6; i++)
			Crash(car, 25f);
		Assert.Equal(4, Played(car).Length);
	}

	/// <summary>
	/// At 5 nothing plays. At 10 and 20 the low volumes are 0.190 and 0.380, so doubling the speed
	/// doubles the volume. At 40 the high clip is added, and at 60 only the high clip plays.
	/// </summary>
	[Theory]
	[InlineData(5f, new string[0])]
	[InlineData(10f, new[] { "low 0.190" })]
	[InlineData(20f, new[] { "low 0.380" })]
	[InlineData(40f, new[] { "low 0.760", "high 0.184" })]
	[InlineData(60f, new[] { "high 0.470" })]
	public void CrashVolumesByStrength (float speed, string[] played) {
		GameObject car = Car(RuntimePlatform.LinuxPlayer);
		Crash(car, speed);
		Assert.Equal(played, Played(car));
	}

	[Theory]
	[InlineData(5f, new string[0])]
	[InlineData(12.5f, new[] { "low 0.330" })]
	[InlineData(25f, new[] { "high 0.900" })]
	public void OnFlashTheFlashPairPlays (float speed, string[] played) {
		GameObject car = Car(RuntimePlatform.FlashPlayer);
		// On the Flash platform the Flash pair is switched on instead of the standard one.
		Assert.True(car.GetComponent<CrashControllerFlash>().enabled);
		Assert.False(car.GetComponent<SoundController>().enabled);
		Crash(car, speed);
		Assert.Equal(played, Played(car));
	}

	[Fact]
	public void AudienceCheersLooksAtTheCarAndHidesWhenItIsFar () {
		GameObject cog = null, spectator = null, shadowNear = null, shadowFar = null;
		Scene.Load(() => {
			// The spectator stands 10 units along +x from the car's centre of gravity, so looking
			// at the car turns its forward to -x.
			cog = new GameObject("CoG") { tag = "PlayerCoG" };
			cog.transform.position = new Vector3(0f, 0f, 10f);
			spectator = Scene.Make("Spectator", typeof(Animation), typeof(AudienceAnimation), typeof(AudienceLookAtCar));
			spectator.transform.position = new Vector3(10f, 0f, 10f);
			Scene.Add<AudienceDistanceToCar>().audience = new[] { spectator };
			// The near shadow is 10 units from the car and the far one is 30 units away. Only the
			// near one must stay active.
			shadowNear = new GameObject("Near") { tag = "AIBlobShadowController" };
			shadowNear.transform.position = new Vector3(0f, 0f, 20f);
			shadowFar = new GameObject("Far") { tag = "AIBlobShadowController" };
			shadowFar.transform.position = new Vector3(0f, 0f, -20f);
			Scene.Add<DistanceToObject>();
		}, 2);
		Host.Run(10f);
		Assert.Contains(spectator.GetComponent<Animation>().playedClip, new[] { "applause", "applause2", "celebration", "celebration2", "celebration3" });
		Assert.Equal(-1f, spectator.transform.forward.x, 4);
		Assert.True(shadowNear.activeSelf);
		Assert.False(shadowFar.activeSelf);
		// Moving the car 500 units away hides the spectator, and bringing it back shows the
		// spectator again.
		cog.transform.position = new Vector3(0f, 0f, 500f);
		Host.Run(2f);
		Assert.False(spectator.activeSelf);
		cog.transform.position = Vector3.zero;
		Host.Run(2f);
		Assert.True(spectator.activeSelf);
	}

	[Fact]
	public void GameManagerTurnsTheCrowdOffBeyond400Units () {
		Scene.Race();
		GameObject audience = GameObject.Find("Audience");
		Host.Run(2.1f);
		Assert.True(audience.activeSelf);
		// Moving the player's centre of gravity 500 units out puts it past the 400-unit limit, so
		// the crowd must be off within 2 s.
		GameObject.FindWithTag("PlayerCoG").transform.position = new Vector3(0f, 0f, 500f);
		Host.Run(2f);
		Assert.False(audience.activeSelf);
	}
}
