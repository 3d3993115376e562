/// <summary>
/// Lists four challenge states; Invalid, being first, is the enum's default value.
/// </summary>
public enum GameCenterChallengeState
{
	Invalid,
	Pending,
	Completed,
	Declined
}
