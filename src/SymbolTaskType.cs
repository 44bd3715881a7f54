/// <summary>
/// What the symbol grid is open for, as SymbolTaskManager.SetType receives it: 1 from an Oasis
/// monster, 2 from a foreign monster, 3 from a spectre.
/// </summary>
public enum SymbolTaskType
{
    COMB = 1,
    COMB_LVL2 = 2,
    PUZZLE = 3
}
