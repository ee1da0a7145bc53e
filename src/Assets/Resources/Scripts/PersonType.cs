// 사인회 팬 종류 (Up : 무례한 팬)
public enum PersonType
{
    Normal,
    Up
}
