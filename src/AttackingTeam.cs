/// <summary>
/// The team that chose trump; seats 0 and 2 form Team13, seats 1 and 3 form Team24.
/// </summary>
public enum AttackingTeam
{
    None,
    Team13,
    Team24
}
