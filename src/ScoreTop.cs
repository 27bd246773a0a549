/// <summary>
/// One entry of the arcade high scores.
/// </summary>
public class ScoreTop
{
	public int score;

	public string date;

	public string name;
}
