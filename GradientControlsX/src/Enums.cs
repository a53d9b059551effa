namespace GradientControlsX
{
	/// <summary>
	/// Corner style of ColorTrackBarX.
	/// </summary>
	public enum CornerStyles
	{
		Square,
		Rounded
	}

	/// <summary>
	/// Orientation of the bar of ColorTrackBarX.
	/// </summary>
	public enum Orientations
	{
		Horizontal,
		Vertical
	}

	/// <summary>
	/// The side of ColorTrackBarX that holds the maximum value.
	/// </summary>
	public enum Poles
	{
		Left,
		Right,
		Top,
		Bottom
	}
}
