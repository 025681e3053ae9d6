/// <summary>
/// Opcodes for the RPC UpdatePlayer, and the mercenary actions HomeSystem returns. They are
/// distinct, and none is -1, which HomeSystem uses for "no action".
/// </summary>
public class Connection
{
	public const int HIRE_PLAYER = 1;
	public const int FIRE_MERCENARY = 2;
	public const int PREP_MERCENARY = 3;
}
