/// <summary>
/// Two values, LIVE and SLEEP; LIVE is the default, being zero.
/// </summary>
public enum StateBubl {
	LIVE,
	SLEEP
}
