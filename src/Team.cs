/*
 * A serializable ranking entry holding an emblem, counts of seven asset kinds, a rank and points.
 * calculatePoints turns the counts into points with odd weights from 1 to 13. CompareTo orders
 * teams ascending by points, then by counts from mine13 down to worker0, then by rank, so an
 * ascending sort puts the strongest team last.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Team:IComparable <Team>
{
	public int rank;
	public string emblem;
	public int worker0;
	public int loader5;
	public int excavator6;
	public int dumper8;
	public int excavator2_9;
	public int train10;
	public int mine13;
	public int points;

	public Team()
	{
		this.rank = 0;
		this.emblem = "star";
		this.worker0 = 0;
		this.loader5 = 0;
		this.excavator6 = 0;
		this.dumper8 = 0;
		this.excavator2_9 = 0;
		this.train10 = 0;
		this.mine13 = 0;
		this.points = 0;
	}

	public Team(string emblem, int worker0, int loader5, int excavator6, int dumper8, int excavator2_9, int train10, int mine13){
		this.rank = 0;
		this.emblem = emblem;
		this.worker0 = worker0;
		this.loader5 = loader5;
		this.excavator6 = excavator6;
		this.dumper8 = dumper8;
		this.excavator2_9 = excavator2_9;
		this.train10 = train10;
		this.mine13 = mine13;
		this.points = 0;
	
	}

	/// <summary>
	/// Leaves rank and points as they are; call calculatePoints afterwards to refresh points.
	/// </summary>
	public void setStaticData(string emblem, int worker0, int loader5, int excavator6, int dumper8, int excavator2_9, int train10, int mine13){
		this.emblem = emblem;
		this.worker0 = worker0;
		this.loader5 = loader5;
		this.excavator6 = excavator6;
		this.dumper8 = dumper8;
		this.excavator2_9 = excavator2_9;
		this.train10 = train10;
		this.mine13 = mine13;
	}

	public void calculatePoints(){
		// The weights are 1, 3, 5, 7, 9, 11 and 13 in field order. For example, 4 workers and 2
		// excavator6 give 4 + 10 = 14.
		int p = 0;
		p += this.worker0;
		p += this.loader5*3;
		p+= this.excavator6*5;
		p+= this.dumper8*7;
		p+= this.excavator2_9*9;
		p+= this.train10*11; 
		p+= this.mine13*13;

		// Negative counts can make the total negative. After reset, every count is -1, giving -49,
		// and this clamps it to 0.
		if (p < 0) {
			p = 0;
		}
		this.points = p;
	}

    public int CompareTo(Team other)
    {
        // Any team sorts after null.
        if (other == null)
        {
            return 1;
        }

        // Only the sign of the difference matters to sorting, so the raw subtraction is used.
        if(this.points != other.points)
            return this.points - other.points;

        if (this.mine13 != other.mine13)
            return this.mine13 - other.mine13;

        if (this.train10 != other.train10)
            return this.train10 - other.train10;

        if (this.excavator2_9 != other.excavator2_9)
            return this.excavator2_9 - other.excavator2_9;

        if (this.dumper8 != other.dumper8)
            return this.dumper8 - other.dumper8;

        if (this.excavator6 != other.excavator6)
            return this.excavator6 - other.excavator6;

        if (this.loader5 != other.loader5)
            return this.loader5 - other.loader5;

        if (this.worker0 != other.worker0)
            return this.worker0 - other.worker0;

        // With every count equal, the lower rank sorts first.
        return this.rank - other.rank;

    }

    /// <summary>
    /// Sets -1 in every numeric field and "star" as the emblem.
    /// </summary>
    public void reset()
    {
        rank = -1;
        emblem = "star";
        worker0 = -1;
        loader5 = -1;
        excavator6 = -1;
        dumper8 = -1;
        excavator2_9 = -1;
        train10 = -1;
        mine13 = -1;
        points = -1;
    }

}
