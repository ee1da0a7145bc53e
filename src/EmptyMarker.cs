/// <summary>
/// Internal class with no members; only the type itself exists.
/// </summary>
internal class EmptyMarker
{
}
