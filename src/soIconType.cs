/// <summary>
/// Two values; NONE, listed first, is the default.
/// </summary>
public enum soIconType
{
	NONE,
	WON
}
