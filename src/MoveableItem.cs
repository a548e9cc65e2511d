/// <summary>
/// An item that moves on the grid; X and Y are the cell it stands on.
/// </summary>
public class MoveableItem
{
    public int X;
    public int Y;
}
