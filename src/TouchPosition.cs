/// <summary>
/// Nine positions: top, middle and bottom, each alone or paired with left or right.
/// </summary>
public enum TouchPosition
{
    Top,
    Middle,
    Bottom,
    TopLeft,
    TopRight,
    MiddleLeft,
    MiddleRight,
    BottomLeft,
    BottomRight
}
