/// <summary>
/// Picks one of three item effects: pulsing, fading or none.
/// </summary>
public enum ItemEffect
{
    Pulsing,
    Fade,
    None
}
