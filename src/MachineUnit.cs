using System;

/// <summary>
/// One machine in the shop: capacity is the coins a second that each owned unit earns.
/// </summary>
[Serializable]
public class MachineUnit
{
    public string title;
    public double price;
    public double capacity;
    public int own;
    public bool locked;

    public MachineUnit(string title, double price, double capacity)
    {
        this.title = title;
        this.price = price;
        this.capacity = capacity;
        own = 0;
        locked = true;
    }
}
