/// <summary>
/// An enum with no members; only its type name is usable.
/// </summary>
public enum arrowPointerEnum
{
}
