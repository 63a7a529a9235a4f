/// <summary>
/// Which way a ButtonClicked steers: left sets its left flags, right its right ones.
/// </summary>
public enum leftRightState { left, right }
