/// <summary>
/// The side of the train whose doors open.
/// </summary>
public enum Door
{
	Left,
	Right
}
