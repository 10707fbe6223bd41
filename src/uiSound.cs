/// <summary>
/// Four sound cues; SELECT, listed first, is the default value.
/// </summary>
public enum uiSound
{
	SELECT,
	MENU_POPUP,
	EQUIP,
	PURCHASE
}
