/// <summary>
/// An empty class; instances carry identity but no data.
/// </summary>
public class GameModeInfo
{
}
