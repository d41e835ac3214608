/// <summary>
/// Mutable pair of zero-based grid coordinates: column x and row y.
/// </summary>
public class Position
{
    public int x;
    public int y;

    public Position()
    {
    }
}
