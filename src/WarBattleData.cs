/// <summary>
/// Placeholder for war battles: only the empty BattleArena.setupBattle(WarBattleData) overload
/// names it, and nothing builds one.
/// </summary>
public class WarBattleData
{
}
