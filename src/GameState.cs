/// <summary>
/// The stage of a game at the table. NotStarted is first, so it is the value before anything
/// sets one.
/// </summary>
public enum GameState
{
    NotStarted,
    AssignCards,
    WeightForHighestCard,
    ShuffleCard,
    GameStart,
    GameEnd
}
