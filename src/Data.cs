/*
 * Holds the whole saved game state: coins, level prices, owned units, ranking teams, purchase and
 * UI settings, and the player's name and emblem. DataManager builds a fresh one with this
 * constructor when no save exists, and StaticData.AddStaticData then fills levels, goldUnits and
 * teams. Otherwise the entire object is restored from storage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Data 
{
    public bool userPrefs;
    public double totalCoins;
    public double netWorth;
    public double coinsPerSecond;
    public List<double> levels;
    public int currentLevel;

    public int lockedEquipmentIndex;

    public List<MachineUnit> goldUnits;
    public int ownedGoldUnits;

    public List<Team> teams;
    /// <summary>
    /// Number of Team entries AddStaticData creates; it also equals the length of
    /// StaticData.EMBLEMS.
    /// </summary>
    public const int totalTeams = 5;
    /// <summary>
    /// Index of the player's own team in teams; a fresh save sets it to 4.
    /// </summary>
    public int userIndex;

    public IapData iapData;
    public UIData uiData;

    public bool isRated;

    public string name;
    public string emblem;

    public Data()
    {
        lockedEquipmentIndex = 3;
        goldUnits = new List<MachineUnit>();
        teams = new List<Team>();
        userIndex = 0;

        userPrefs = false;
        totalCoins = 0;
        // A fresh save does not keep this 1, because AddStaticData resets it to 0.
        coinsPerSecond = 1;

        levels = new List<double>();
        currentLevel = 0;
        ownedGoldUnits = 0;

        iapData = new IapData();
        uiData = new UIData();

        isRated = false;

        name = "John";
        emblem = "100";

    }

    public void updateUserPrefs(string _name, string _emblem)
    { 
        name = _name;
        emblem = _emblem;
        // Slot 4 is the emblem AddStaticData copies onto the player's team; the teams list itself
        // is not touched here.
        StaticData.EMBLEMS[4] = _emblem;

        Debug.Log("name=" + name + ", emblem=" + emblem);
    }
}
