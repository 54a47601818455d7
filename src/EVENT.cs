/// <summary>
/// Event names; EventsList maps each to the string key used by MvcApplication.
/// </summary>
public enum EVENT
{
    NONE,
    TEST,
    HOME,
    SETTINGS,
    UPDATE_SHOP,
    SOUND_VALUE_CHANGED,
    MUSIC_VALUE_CHANGED,
    CLICKED
}
