namespace FastReport
{
	/// <summary>
	/// Dot-matrix font style of IfrxDMPPage.FontStyle, from FastReport's COM type library. Nothing reads or sets it,
	/// so it holds no named styles.
	/// </summary>
	public enum frxFontStyle
	{
	}
}
