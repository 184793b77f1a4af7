/*
 * Checks how a race is set up from saved preferences: which player car is placed and where, which
 * showroom car is switched on, what paint is applied and how many rivals take part. Showroom makes
 * eleven cars, each with one Wheel child and all inactive, and wires them to ActivatePlayerCar's
 * fields in index order, so a test can name the expected car by its index.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Race setup.
public class RaceSetupTests {
	[Fact]
	public void PlayerCarIsTheSelectedPrefabPlacedAtTheStart () {
		Scene.Load(() => {
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			PlayerCars cars = Scene.Add<PlayerCars>();
			cars.playerCars = new[] { "Car0", "Car1" }.Select(n => {
				GameObject car = new GameObject(n) { tag = "Player" };
				car.transform.parent = prefabs.transform;
				return car.transform;
			}).ToArray();
			InstantiatePlayerCar placer = Scene.Add<InstantiatePlayerCar>();
			placer.player_cars = cars.transform;
			placer.carPosX = 4f;
			placer.carRotY = 90f;
		}, 2, "selectedCarPref=1");
		GameObject player = GameObject.FindWithTag("Player");
		// The prefabs hang under an inactive parent, and the Player found is the clone of Car1,
		// chosen by selectedCarPref=1.
		Assert.Equal("Car1(Clone)", player.name);
		Assert.Equal(4f, player.transform.position.x);
		// x comes from carPosX and the forward direction from carRotY of 90°, while the height of
		// 0.295 is fixed.
		Assert.Equal(0.295f, player.transform.position.y);
		Assert.Equal(1f, player.transform.forward.x, 4);
		Assert.True(InstantiatePlayerCar.playerExists);
	}

	static GameObject[] cars;

	static void Showroom () {
		cars = Enumerable.Range(0, 11).Select(i => new GameObject("Car" + i)).ToArray();
		foreach (GameObject car in cars) {
			new GameObject("Wheel").transform.parent = car.transform;
			car.transform.GetComponentsInChildren(typeof(Transform)).ToList().ForEach(t => t.gameObject.SetActive(false));
		}
		ActivatePlayerCar a = Scene.Add<ActivatePlayerCar>();
		a.fordGT = cars[0]; a.catamount = cars[1]; a.ferrari = cars[2]; a.mustang = cars[3];
		a.lamb = cars[4]; a.porsche = cars[5]; a.stockcar = cars[6]; a.countach = cars[7];
		a.astonMartin = cars[8]; a.logan = cars[9]; a.shelby = cars[10];
	}

	[Theory]
	[InlineData("selectedCarPref=2", 2)]
	[InlineData("selectedCarPref=11", 4)]
	public void ActivatePlayerCarSwitchesOnTheSelectedCarOrTheDefaultWithItsChildren (string pref, int on) {
		Scene.Load(Showroom, 1, pref);
		Host.Frame(0.02f);
		// selectedCarPref=11 is past the last index, 10, so the default at index 4 is switched on
		// instead.
		Assert.Equal(new[] { on }, Enumerable.Range(0, 11).Where(i => cars[i].activeSelf));
		Assert.True(cars[on].transform.Cast<Transform>().Single().gameObject.activeInHierarchy);
	}

	[Fact]
	public void SavedPaintIsAppliedInTheRaceElseTheDefault () {
		Renderer enzo = null, viper = null;
		Scene.Load(() => {
			enzo = Scene.Add<MeshRenderer>("Enzo");
			Scene.Add<CarColorEnzoGame>().EnzoBody = enzo.gameObject;
			viper = Scene.Add<MeshRenderer>("Viper");
			Scene.Add<CarColorViperGame>().ViperBody = viper.gameObject;
		}, 2, "redColorViper=0.25", "greenColorViper=0.5", "blueColorViper=0.75");
		Host.Frame(0.02f);
		// Enzo has no saved colour and gets the default red of 0.8; Viper gets its three saved
		// channels.
		Assert.Equal(new Color(0.8f, 0f, 0f), enzo.material.color);
		Assert.Equal(new Color(0.25f, 0.5f, 0.75f), viper.material.color);
	}

	[Theory]
	[InlineData("1", 1)]
	[InlineData("3", 3)]
	[InlineData("7", 7)]
	[InlineData("11", 11)]
	[InlineData("5", 0)]
	public void OpponentsByPreference (string opponents, int expected) {
		// 5 is not one of the accepted counts, so no rival is placed for it.
		Scene.Race("opponentsPrefs=" + opponents);
		Assert.Equal(expected, GameObject.FindGameObjectsWithTag("CompCar").Length);
		Host.Frame(0.02f);
		// At the start the player counts as last among all cars, so 3 rivals give 4/4.
		Assert.Equal((expected + 1) + "/" + (expected + 1), Scene.Find<UILabel>("PositionCounter").text);
	}

	[Fact]
	public void TimeAttackRunsThePlayerAlone () {
		Scene.Race("raceModePref=TimeAttack");
		Host.Frame(0.02f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("CompCar"));
		Assert.Equal("1/1", Scene.Find<UILabel>("PositionCounter").text);
	}
}
