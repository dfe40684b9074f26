// SeaBehaviour casts the checkpoint number into it: easy, normal, hard, extra hard and beyond.
public enum GameDifficulty
{
	easy,
	normal,
	hard,
	extreme,
	impossible
}
