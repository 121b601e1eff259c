/// <summary>
/// The interface sounds; SfxUIController holds a sound pool for each, in this order.
/// </summary>
public enum SfxUI
{
	WindowOpen,
	ClickClose
}
