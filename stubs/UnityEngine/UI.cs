// Stand-in for Unity's engine (UnityEngine.UI): the UI text, whose colour is kept.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public Color color = Color.white;
	}
}
