// 게임 진행 상태
public enum GameState
{
    /// <summary>
    /// Only Play lets MainPublisher.Update drain HP and roll events.
    /// </summary>
    Play,
    Pause,
    Event
}
