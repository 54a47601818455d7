/*
 * Keeps one persistent owner of the game's Data object. The first instance survives scene loads
 * and loads or creates the save, and any later duplicate destroys itself. Save writes the whole
 * Data under one key, and reset deletes that key and reloads.
 */
using UnityEngine;


public class DataManager : MonoBehaviour
{
    public static DataManager instance;
    public Data data;

    void Awake()
    {
        makeInstance();

    }

    void makeInstance()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            // instance must be set before Load, because AddStaticData reaches the data through
            // DataManager.instance.
            instance = this;
            DontDestroyOnLoad(this.gameObject);

            Load();
        }
    }

    public void Load()
    {
        if (ES2.Exists("data goldmc"))
        {
            data = ES2.Load<Data>("data goldmc");
        }
        else
        {
            // data has to be assigned before AddStaticData, which appends into this object.
            data = new Data();
            StaticData.AddStaticData();
            Save();
        }
    }
   
    public void Save()
    {
        ES2.Save<Data>(data, "data goldmc");
    }

    public void reset()
    {
        // reset does nothing when no save exists.
        if (ES2.Exists("data goldmc"))
        {

            ES2.Delete("data goldmc");

            this.data = null;
            this.Load();

            System.GC.Collect();
            bl_SceneLoaderUtils.GetLoader.LoadLevel("Scene");
        }
    }
}
