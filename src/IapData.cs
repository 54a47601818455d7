/*
 * Saved purchase flag; when set, StubManager skips interstitial ads.
 */
using System;

[Serializable]
public class IapData
{
    public bool adsBought;
}
