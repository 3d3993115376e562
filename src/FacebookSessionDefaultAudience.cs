/// <summary>
/// Lists four audience levels; NONE takes the default value zero, and EVERYONE takes three.
/// </summary>
public enum FacebookSessionDefaultAudience
{
	NONE,
	ONLY_ME,
	FRIENDS,
	EVERYONE
}
