namespace AnimationOrTween
{
	/// <summary>
	/// What to do if the animation component hasn't been enabled yet.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Values are implicit, so DoNothing is 0 and EnableThenPlay is 1.
		/// </summary>
		DoNothing,
		EnableThenPlay,
	}
}
