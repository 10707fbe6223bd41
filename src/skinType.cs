/// <summary>
/// An enumeration with no named members, so only its default value exists.
/// </summary>
public enum skinType
{
}
