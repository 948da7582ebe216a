// Stand-in for Advanced FPS Counter (CodeStage.AdvancedFPSCounter.AFPSCounter): counts frames and logs the average
// frame rate when it is switched off.
using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
	public class AFPSCounter : MonoBehaviour
	{
		private int frames;
		private float seconds;

		/// <summary>Average frames per second since the counter was switched on.</summary>
		public float LastAverageValue
		{
			get { return seconds > 0 ? frames / seconds : 0; }
		}

		void OnEnable()
		{
			frames = 0;
			seconds = 0;
			Debug.Log("[AFPSCounter] on");
		}

		void Update()
		{
			frames++;
			seconds += Time.unscaledDeltaTime;
		}

		void OnDisable()
		{
			Debug.Log("[AFPSCounter] off, average " + LastAverageValue.ToString("0.0") + " fps");
		}
	}
}
