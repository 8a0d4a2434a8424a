/// <summary>
/// Seven placement choices: none, the four corners, and the middle of the top or bottom.
/// </summary>
public enum Alignment
{
    None,
    LeftTop,
    RightTop,
    LeftBot,
    RightBot,
    MiddleTop,
    MiddleBot
}
