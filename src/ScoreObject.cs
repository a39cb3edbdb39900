/// <summary>
/// Holds a round's total score as ScoreManager fills it.
/// </summary>
public class ScoreObject
{
    public int totalScore;
}
