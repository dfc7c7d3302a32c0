// Stand-in for Unity's UI components (Unity is not on these machines): only what src/ calls.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue;
		public float maxValue = 1;

		/// <summary>Kept within minValue..maxValue.</summary>
		public float value
		{
			get => current;
			set => current = Math.Clamp(value, minValue, maxValue);
		}
	}
}
