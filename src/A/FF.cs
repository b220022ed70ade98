using UnityEngine;

namespace A
{
	/// <summary>
	/// Group of touch buttons.
	/// </summary>
	public sealed class FF : ButtonGroup
	{
		public FF(PJ input, AudioSource audioSource)
			: base(input, audioSource)
		{
		}
	}
}
