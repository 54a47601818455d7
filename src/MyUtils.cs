using System;
using System.Globalization;
using UnityEngine;

public static class MyUtils
{
    public static Color getColor(int r, int g, int b, int a)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    /// <summary>
    /// Whole coins under 1,000 ("80" for 80.5); from there one decimal and K, M or B ("1.5K").
    /// </summary>
    public static string toString(double value)
    {
        if (value < 1e3)
        {
            return Math.Truncate(value).ToString(CultureInfo.InvariantCulture);
        }
        double unit = value < 1e6 ? 1e3 : value < 1e9 ? 1e6 : 1e9;
        string suffix = value < 1e6 ? "K" : value < 1e9 ? "M" : "B";
        return (Math.Floor(value / (unit / 10)) / 10).ToString("0.0", CultureInfo.InvariantCulture) + suffix;
    }
}
