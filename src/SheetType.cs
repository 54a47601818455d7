/// <summary>
/// The sprite sheets that FMSpriteManager loads, one per array.
/// </summary>
public enum SheetType
{
    TEST,
    ARMY,
    ARMY_GREY,
    AIRFORCE,
    AIRFORCE_GREY,
    NAVY,
    NAVY_GREY,
    GENERIC,
    UI,
    USER_FLAGS,
    ENEMY_FLAGS,
    LEVEL_UP
}
