namespace AnimationOrTween
{
    // Direction to animate the tween in -- forward, reverse, or based upon toggle state
    public enum Direction
    {
        /// <summary>
        /// Values are signs: -1 plays backward, 1 forward, 0 flips from the current state.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1
    }
    // Whether to enable the target before playing the animation
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1
    };

    // Whether to disable the target after the animation finishes
    public enum DisableCondition
    {
        /// <summary>
        /// Signs match Direction: disable only after the run that has that sign.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1
    }
}
