// Stand-in for the rewarded video ad service: shows no video, says it was watched and gives the
// reward the game offers for it, five more balls.
using System;
using UnityEngine;

public class AdmobVideoAds : MonoBehaviour
{
    public void watchVideoNow()
    {
        Console.WriteLine("ad: the rewarded video was watched");
        FindObjectOfType<ControlCanvasValues>().addNewballsleftint();
    }
}
