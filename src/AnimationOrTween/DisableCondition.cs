namespace AnimationOrTween
{
	/// <summary>
	/// Whether the animation gets disabled on completion.
	/// Set DisableAfterForward if your scene contains the end state of the animation,
	/// and DisableAfterReverse is your scene contains the beginning state.
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
