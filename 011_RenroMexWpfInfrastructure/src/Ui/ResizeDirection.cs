namespace RenroMex.Wpf.Infrastructure.Ui
{
	/// <summary>
	/// The edge or corner a grip resizes; the values are the Win32 WMSZ codes sent with SC_SIZE.
	/// </summary>
	public enum ResizeDirection
	{
		None = 0,
		Left = 1,
		Right = 2,
		Top = 3,
		TopLeft = 4,
		TopRight = 5,
		Bottom = 6,
		BottomLeft = 7,
		BottomRight = 8
	}
}
