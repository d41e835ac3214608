/// <summary>
/// Holds a colour name and one-character short name as private fields.
/// </summary>
public class BrixColor
{
    string name;
    char shortName;
}
