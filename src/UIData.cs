/*
 * Serializable UI settings: a pause flag that Rate.show checks, plus sound and music toggles.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UIData 
{
    [SerializeField]
    public bool pause;
    public bool soundFlag;
    public bool musicFlag;

    public UIData()
    {
        pause = false;
        soundFlag = musicFlag = true;
    }

    /// <summary>
    /// pause keeps its default of false here.
    /// </summary>
    public UIData(bool sound, bool music)
    {
        soundFlag = sound;
        musicFlag = music;
    }

}
