namespace AnimationOrTween
{	/// <summary>
	/// Direction defines the animation playback preference.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
