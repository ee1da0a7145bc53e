// 만화 장르
public enum ComicsType
{
    /// <summary>
    /// None comes first, so its value is 0, the default.
    /// </summary>
    None,
    Daily,
    Sports,
    Humor,
    Education,
    Love,
    Fantasy,
    Mystery,
    Oriental,
    Adult,
    History,
    Cook,
    Family,
    Comic,
    Horror,
    Action
}
