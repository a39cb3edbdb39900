/// <summary>
/// Static state shared by every screen; Engine.Clear does not reset it.
/// </summary>
public static class GlobalClass
{
    public static bool[] bikeUnlockedArray = new bool[9];
    public static int currentBikeIndex;
    public static int score;
}
