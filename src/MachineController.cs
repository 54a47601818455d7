using System;

/// <summary>
/// Buys and sells machines for the shop cards' Buy and Sell buttons.
/// </summary>
public class MachineController : MvcBehaviour
{
    public void buyArmyUnit(int i)
    {
        Data data = DataManager.instance.data;
        if (data.uiData.pause)
        {
            return;
        }
        MachineUnit unit = data.goldUnits[i];
        if (i >= data.lockedEquipmentIndex)
        {
            CustomMessage.instance.show("The " + unit.title + " is locked\nReach a higher level to unlock it");
            return;
        }
        if (data.totalCoins < unit.price)
        {
            CustomMessage.instance.show("Not enough coins\nThe " + unit.title + " costs " + MyUtils.toString(unit.price));
            return;
        }
        data.totalCoins -= unit.price;
        unit.own++;
        data.ownedGoldUnits++;
        data.coinsPerSecond += unit.capacity;
        // Each purchase raises the price by 15%, rounded up to a whole coin: 70, 81, 94 ...
        unit.price = Math.Ceiling(unit.price * 115 / 100);
        changed(i);
    }

    public void sellArmyUnit(int i)
    {
        Data data = DataManager.instance.data;
        MachineUnit unit = data.goldUnits[i];
        if (data.uiData.pause || unit.own <= 0)
        {
            return;
        }
        unit.own--;
        data.ownedGoldUnits--;
        data.coinsPerSecond -= unit.capacity;
        data.totalCoins += unit.price / 2;
        changed(i);
    }

    /// <summary>
    /// The player's team takes the new count for the kinds that Team counts, then the ranking,
    /// sound, save and the card are refreshed.
    /// </summary>
    void changed(int i)
    {
        Data data = DataManager.instance.data;
        Team team = data.teams[data.userIndex];
        int own = data.goldUnits[i].own;
        switch (i)
        {
            case 0: team.worker0 = own; break;
            case 5: team.loader5 = own; break;
            case 6: team.excavator6 = own; break;
            case 8: team.dumper8 = own; break;
            case 9: team.excavator2_9 = own; break;
            case 10: team.train10 = own; break;
            case 13: team.mine13 = own; break;
        }
        App.view.table.populate();
        SoundManager.instance.buy();
        DataManager.instance.Save();
        App.view.machine.refreshArmy(i);
    }
}
