/// <summary>
/// Three button actions: Activate, ActivateFree and Skip.
/// </summary>
public enum ButtonEnum
{
	Activate,
	ActivateFree,
	Skip
}
