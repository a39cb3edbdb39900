/// <summary>
/// Wraps the current GlobalClass.score in a new ScoreObject on each call.
/// </summary>
public class ScoreManager
{
    public static ScoreObject GetCurrentScoreObj()
    {
        return new ScoreObject { totalScore = GlobalClass.score };
    }
}
