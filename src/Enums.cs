/// <summary>
/// Declares an empty class with no fields, methods or nested types.
/// </summary>
public class Enums
{
}
