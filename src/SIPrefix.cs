using System;
using System.Globalization;

/// <summary>
/// SIPrefix - class that writes an amount with an SI prefix (k, M, G, ...) and at most two decimals
/// </summary>
public static class SIPrefix
{
    static readonly string[] prefixes = { "", "k", "M", "G", "T", "P", "E", "Z", "Y" };

    /// <summary>
    /// 1500 gives 1.5k; below 1000 the amount stays as it is, rounded to two decimals.
    /// </summary>
    public static SIPrefixInfo GetInfo(float amount)
    {
        int power = 0;
        double value = Math.Round((double)amount, 2, MidpointRounding.AwayFromZero);
        while (Math.Abs(value) >= 1000 && power < prefixes.Length - 1)
        {
            power++;
            value = Math.Round(amount / Math.Pow(1000, power), 2, MidpointRounding.AwayFromZero);
        }
        return new SIPrefixInfo(value, power, prefixes[power]);
    }
}

/// <summary>
/// An amount as it is shown: ToFloat gives back the amount that the text shows, so a price charged
/// is the price shown.
/// </summary>
public class SIPrefixInfo
{
    readonly double value;
    readonly int power;

    public string AmountWithPrefix { get; private set; }

    public SIPrefixInfo(double value, int power, string prefix)
    {
        this.value = value;
        this.power = power;
        AmountWithPrefix = value.ToString("0.##", CultureInfo.InvariantCulture) + prefix;
    }

    public float ToFloat()
    {
        return (float)(value * Math.Pow(1000, power));
    }
}
