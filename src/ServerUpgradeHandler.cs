/// <summary>
/// Opcodes sent as the first argument of the RPCs UpgradeLevel, UpgradeLevelWithDM, UpgradeItem,
/// UpgradeItemWithDM and UpdateDesigns. The server reads the same values; each is distinct.
/// </summary>
public class ServerUpgradeHandler
{
	public const int UNLOCK_DESIGN = 1;
	public const int UNLOCK_WEAPON = 2;
	public const int UPGRADE_CHASSIS = 3;
	public const int UPGRADE_WEAPON = 4;
	public const int FLEET_SIZE = 5;
	public const int LIBRARY_SIZE = 6;
	public const int BATTLE_NUMBER = 7;
	public const int RESOURCE_LEVEL = 8;
	public const int RESOURCE_REFILL = 9;
	public const int DELETE_FROM_LIB = 10;
	public const int SAVE_CHASSIS = 11;
	public const int SAVE_COLOUR = 12;
	public const int SAVE_FLEET = 13;
}
