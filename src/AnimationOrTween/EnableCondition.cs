namespace AnimationOrTween
{
	/// <summary>
	/// What happens if the object being activated is already enabled?
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
