/*
 * When the stored first launch time is still "0", stores the current local time in its place,
 * encoded with DateTime.ToBinary and written as a decimal number.
 */
using System;
using Core.Preferences;
using UnityEngine;

public class FirstLaunchTimeInitializer : MonoBehaviour
{
    public StringPreference FirstLaunchTime;
    
    /// <summary>
    /// The stored string must parse as a long, or Start throws before the check.
    /// </summary>
    private void Start()
    {
        DateTime currentTime = DateTime.Now;
        string firstLaunchTime = FirstLaunchTime.GetValue();
        DateTime.FromBinary(long.Parse(firstLaunchTime));
        
        if(firstLaunchTime == "0") 
            SaveFirstLaunchTime();
    }

    private DateTime SaveFirstLaunchTime()
    {
        DateTime currentTime = DateTime.Now;
        FirstLaunchTime.SetValue(currentTime.ToBinary().ToString());
        return currentTime;
    }    
}
