using System;

/// <summary>
/// One side of the table. A struct, so new Team[2] gives both teams ready to use.
/// </summary>
[Serializable]
public struct Team
{
    // True until the team captures its first mindi of that suit.
    public bool FirstChatti, FirstFali, FirstKali, FirstLali;
    public int ChattiMindi, FaliMindi, KaliMindi, LaliMindi;
    public int TotalHand, TotalMindi;
}
