namespace AnimationOrTween
{
    // Trigger rules determine when it's appropriate to trigger a tween
    public enum Trigger
    {
        /// <summary>
        /// Each value names the NGUI event that starts the tween; the True/False forms fire only on
        /// that state.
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
