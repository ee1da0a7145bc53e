// 게임 진행 상태 (Play 가 0 : Interior_Items 에서 GS == 0 으로 비교)
public enum GameState
{
    Play,
    Pause,
    Event
}
