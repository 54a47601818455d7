/*
 * Shared static values: the five team emblems, locked and unlocked color pairs for shop panels,
 * and AddStaticData, which seeds a brand-new Data. DataManager.Load calls AddStaticData only when
 * no save exists, after assigning the new Data to DataManager.instance.data. It fills twenty level
 * prices, fourteen machine units and five ranking teams, saves, then computes each team's points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class StaticData{

    public static bool firstTime;

    /// <summary>
    /// One emblem per team index; slot 4 belongs to the player and Data.updateUserPrefs overwrites
    /// it.
    /// </summary>
    public static string[] EMBLEMS = { "a", "b", "c", "d", "100" };

    //for UI elements values
    public static Color UNLOCKED_PANEL_COLOR = MyUtils.getColor(41, 41, 41, 255);
    /// <summary>
    /// Each UI part has an UNLOCKED and a LOCKED color built from four integer channels. The panel
    /// pair is identical, so the panel background looks the same in both states.
    /// </summary>
    public static Color LOCKED_PANEL_COLOR = MyUtils.getColor(41, 41, 41, 255);

    public static Color UNLOCKED_OWN_COLOR = MyUtils.getColor(242, 15, 80, 255);
    public static Color LOCKED_OWN_COLOR = MyUtils.getColor(124, 124, 124, 255);

    public static Color UNLOCKED_NAME_COLOR = MyUtils.getColor(255, 190, 0, 255);
    public static Color LOCKED_NAME_COLOR = MyUtils.getColor(160, 160, 160, 255);

    public static Color UNLOCKED_CAPACITY_COLOR = MyUtils.getColor(73, 83, 97, 255);
    public static Color LOCKED_CAPACITY_COLOR = MyUtils.getColor(62, 62, 62, 255);

    public static Color UNLOCKED_CAPACITY_TEXT_COLOR = MyUtils.getColor(83, 203, 153, 255);
    public static Color LOCKED_CAPACITY_TEXT_COLOR = MyUtils.getColor(201, 201, 201, 255);

    public static Color UNLOCKED_PRICE_COLOR = MyUtils.getColor(37, 41, 48, 255);
    public static Color LOCKED_PRICE_COLOR = MyUtils.getColor(36, 36, 36, 255);

    public static Color UNLOCKED_PRICE_TEXT_COLOR = MyUtils.getColor(238,84,0,255);
    public static Color LOCKED_PRICE_TEXT_COLOR = MyUtils.getColor(134, 134, 134, 255);

    public static Color UNLOCKED_BUY_COLOR = MyUtils.getColor(174, 235, 43, 255);
    public static Color LOCKED_BUY_COLOR = MyUtils.getColor(144, 144, 144, 255);

    public static Color UNLOCKED_SELL_COLOR = MyUtils.getColor(211, 17, 105, 255);
    public static Color LOCKED_SELL_COLOR = MyUtils.getColor(103, 103, 103, 255);


    public static void AddStaticData()
    {
        // Twenty prices rising from 80 to 500 are appended in this order. Because AddRange
        // appends, running this on a non-empty Data would duplicate them.
        double[] levelUpPrices = { 80, 90, 100, 110, 120, 140, 150, 160, 170, 180, 200, 220, 240, 260, 280, 320, 360, 400, 460, 500 };
        DataManager.instance.data.levels.AddRange(levelUpPrices);


        // Overrides the constructor's 1, so a new game starts earning nothing per second.
        DataManager.instance.data.coinsPerSecond = 0;
        // The second argument is basePrice times a multiplier that rises by 4 (1, 5, 9 … 37) and
        // then stays at 40 for the last four units. For example, quarry costs 70 * 13 = 910. The
        // third argument rises by 2, from 1 to 21.
        int basePrice = 70;
        DataManager.instance.data.goldUnits.Add(new MachineUnit("worker", basePrice, 1));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("tool", basePrice * 5, 3));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("trolley", basePrice * 9, 5));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("quarry", basePrice * 13, 7));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("cargo", basePrice * 17, 9));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("loader", basePrice * 21, 11));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("excavator", basePrice * 25, 13));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("showel", basePrice * 29, 15));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("dumper", basePrice * 33, 17));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("bw excavator", basePrice * 37, 19));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("train", basePrice * 40, 21));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("factory", basePrice * 40, 21));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("small mine", basePrice * 40, 21));
        DataManager.instance.data.goldUnits.Add(new MachineUnit("large mine", basePrice * 40, 21));
                                                                                                                   
        
        // The arguments after the emblem are counts for worker0, loader5, excavator6, dumper8,
        // excavator2_9, train10 and mine13. Through calculatePoints, team0 scores 4 + 2*5 = 14,
        // team1 3 + 1*3 = 6, team2 2, team3 1, and team4 0.
        Team team0 = new Team(string.Empty, 4, 0, 2, 0, 0, 0, 0);
        Team team1 = new Team(string.Empty, 3, 1, 0, 0, 0, 0, 0);
        Team team2 = new Team(string.Empty, 2, 0, 0, 0, 0, 0, 0);
        Team team3 = new Team(string.Empty, 1, 0, 0, 0, 0, 0, 0);
        Team team4 = new Team(string.Empty, 0, 0, 0, 0, 0, 0, 0);
        // Five default Teams are added first so that indices 0 to 4 exist for the assignments
        // below. Those assignments are written for exactly totalTeams = 5.
        for (int i = 0; i < Data.totalTeams; i++)
        {
            DataManager.instance.data.teams.Add(new Team());
        }
        DataManager.instance.data.teams[0] = team0;
        DataManager.instance.data.teams[1] = team1;
        DataManager.instance.data.teams[2] = team2;
        DataManager.instance.data.teams[3] = team3;
        DataManager.instance.data.teams[4] = team4;

        
        // Team does not override equality, so IndexOf matches by reference and returns 4. The
        // empty team becomes the player's.
        DataManager.instance.data.userIndex = DataManager.instance.data.teams.IndexOf(team4);

        // totalTeams, five, is also the length of EMBLEMS; the string.Empty from the constructors
        // is replaced here.
        for (int i=0; i< Data.totalTeams; i++)
        {
            DataManager.instance.data.teams[i].emblem = StaticData.EMBLEMS[i];
        }
        // Points are computed after this Save, so the stored copy holds points of 0 until the next
        // Save.
        DataManager.instance.Save();

        foreach (Team current in DataManager.instance.data.teams) //calculate points based on assets owned
        {
            current.calculatePoints();
        }

    }
}
