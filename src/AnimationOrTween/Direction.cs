namespace AnimationOrTween
{
	/// <summary>
	/// How to play the tween.
	/// </summary>
	
	public enum Direction
	{
		/// <summary>
		/// The numeric sign matches the direction: -1 is reverse and 1 is forward.
		/// </summary>
		Reverse		= -1,
		Toggle		= 0,
		Forward		= 1,
	}
}
