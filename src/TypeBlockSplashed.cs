/// <summary>
/// STATIC blocks get static bodies; DYNAMIC ones are kinematic and carry splashes.
/// </summary>
public enum TypeBlockSplashed {
	STATIC,
	DYNAMIC
}
