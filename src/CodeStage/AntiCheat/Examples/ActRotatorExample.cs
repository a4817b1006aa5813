/*
 * Spins its GameObject about its local Y axis every frame, at a rate independent of frame rate.
 */
using UnityEngine;

namespace CodeStage.AntiCheat.Examples
{
	/// <summary>
	/// Simple rotating object.
	/// </summary>
	[AddComponentMenu("")]
	public class ActRotatorExample : MonoBehaviour
	{
		[Range(1, 100)]
		public float speed = 5;

		void Update()
		{
			// Scaling by deltaTime makes speed degrees per second, so 5 gives one full turn every
			// 72 seconds.
			transform.Rotate (0, speed * Time.deltaTime, 0);
		}
	}
}
