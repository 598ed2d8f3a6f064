namespace AnimationOrTween
{
	/// <summary>
	/// What should cause the animation to trigger.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Values are implicit and follow declaration order, so reordering changes the stored
		/// numbers.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
