// Stand-in for the interstitial ad service: shows no ad, only says when one would show.
using System;
using UnityEngine;

public class AdmobIntAds : MonoBehaviour
{
    public void GameOver()
    {
        Console.WriteLine("ad: the interstitial ad would show now");
    }
}
