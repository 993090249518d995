// Stand-in for the branding (cross-promotion) service: there is none here, so it prints what it
// is asked.
using UnityEngine;

public class Brandings
{
    public static readonly Brandings instance = new Brandings();

    public void ShowInterstetial()
    {
        Debug.Log("Brandings: interstitial requested");
    }
}
