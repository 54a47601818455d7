/*
 * Loads the sprite sheets under Resources/_SHEETS once at startup, into one array per sheet, and
 * looks sprites up by sheet and name through getSprite. The first instance persists across scenes
 * and is reached through the static instance. Later copies destroy themselves before loading
 * anything.
 */
using UnityEngine;
using System;
using System.Linq;

public class FMSpriteManager : MonoBehaviour
{
    public static FMSpriteManager instance;

    [HideInInspector]
    public Sprite[] TEST;

    [HideInInspector]
    public Sprite[] LOADING;

    [HideInInspector]
    public Sprite[] ARMY;
    [HideInInspector]
    public Sprite[] ARMY_GREY;

    [HideInInspector]
    public Sprite[] AIRFORCE;
    [HideInInspector]
    public Sprite[] AIRFORCE_GREY;

    [HideInInspector]
    public Sprite[] NAVY;
    [HideInInspector]
    public Sprite[] NAVY_GREY;

    [HideInInspector]
    public Sprite[] GENERIC;

    [HideInInspector]
    public Sprite[] UI;

    [HideInInspector]
    public Sprite[] USER_FLAGS;

    [HideInInspector]
    public Sprite[] ENEMY_FLAGS;

    [HideInInspector]
    public Sprite[] LEVEL_UP;

    void Awake () 
    {
        makeInstance();
    }

    void makeInstance ()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            Load();
        }
    }

    private void Load()
    {
        // Each path is relative to a Resources folder. LoadAll returns an empty array when nothing
        // is found at a path, so later lookups on that sheet find no match.
        string directory = "_SHEETS/";

        TEST = Resources.LoadAll<Sprite>( directory + "Test");

        LOADING = Resources.LoadAll<Sprite>( directory + "Loading" );

        ARMY = Resources.LoadAll<Sprite>( directory + "GoldItems" );
        ARMY_GREY = Resources.LoadAll<Sprite>( directory + "GoldItems-Grey" );

        AIRFORCE = Resources.LoadAll<Sprite>( directory + "Airforce" );
        AIRFORCE_GREY = Resources.LoadAll<Sprite>( directory + "Airforce_" );

        NAVY = Resources.LoadAll<Sprite>( directory + "Navy" );
        NAVY_GREY = Resources.LoadAll<Sprite>( directory + "Navy_" );

        GENERIC = Resources.LoadAll<Sprite>( directory + "Generic" );

        UI = Resources.LoadAll<Sprite>( directory + "UI" );

        USER_FLAGS = Resources.LoadAll<Sprite>( directory + "User Flags" );

        ENEMY_FLAGS = Resources.LoadAll<Sprite>( directory + "Enemy Flags" );

        LEVEL_UP = Resources.LoadAll<Sprite>( directory + "Level Thumbs" ); 
    }

    /// <summary>
    /// Finds the sprite whose name equals name exactly, in the sheet chosen by type. Most sheets
    /// use Single, which throws InvalidOperationException if no sprite or more than one sprite
    /// matches. The two flag sheets use SingleOrDefault, which gives null for no match so the
    /// fallback below applies. A SheetType with no case here returns null.
    /// </summary>
    public Sprite getSprite(SheetType type, string name)
    {
        Sprite _sprite = null;

        switch(type)
        {
            case SheetType.TEST:
            _sprite = TEST.Single(s => s.name == name);
            break;

            case SheetType.ARMY:
            _sprite = ARMY.Single(s => s.name == name);
            break;
            case SheetType.ARMY_GREY:
            _sprite = ARMY_GREY.Single(s => s.name == name);
            break;

            case SheetType.AIRFORCE:
            _sprite = AIRFORCE.Single(s => s.name == name);
            break;
            case SheetType.AIRFORCE_GREY:
            _sprite = AIRFORCE_GREY.Single(s => s.name == name);
            break;

            case SheetType.NAVY:
            _sprite = NAVY.Single(s => s.name == name);
            break;
            case SheetType.NAVY_GREY:
            _sprite = NAVY_GREY.Single(s => s.name == name);
            break;

            case SheetType.GENERIC:
            _sprite = GENERIC.Single(s => s.name == name);
            break;
            case SheetType.UI:
            _sprite = UI.Single(s => s.name == name);
            break;
            case SheetType.USER_FLAGS:
            _sprite = USER_FLAGS.SingleOrDefault(s => s.name == name);
            break;
            case SheetType.ENEMY_FLAGS:
            _sprite = ENEMY_FLAGS.SingleOrDefault(s => s.name == name);
            break;
            case SheetType.LEVEL_UP:
            _sprite = LEVEL_UP.Single(s => s.name == name);
            break;
        }

        // For a flag name that is not found, the sprite at index 5 of that flag sheet is returned
        // instead, so that sheet needs at least six sprites or the index throws. For example,
        // getSprite(SheetType.ENEMY_FLAGS, "x") with no sprite named "x" returns ENEMY_FLAGS[5].
        if(_sprite == null)
        {
            if (type == SheetType.USER_FLAGS)
            {
                    _sprite = USER_FLAGS[5];
            }
            if (type == SheetType.ENEMY_FLAGS)
            {
                    _sprite = ENEMY_FLAGS[5];
            }
        }

        return _sprite;

    }
		
}
