// Stand-in for the bought first-person-shooter kit (player, weapons, input): only the members
// that the game's scripts use. The kit's movement, shooting and automatic fire are not rebuilt.
using System;
using System.Collections;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
}

/// <summary>The input flags that the kit reads each frame.</summary>
public class InputControl : MonoBehaviour
{
    public bool fireHold, useHold, usePress, zoomHold, zoomPress, reloadPress, jumpHold, jumpPress, selectNextPress, sprintHold;
}

public class WeaponBehavior : MonoBehaviour
{
    public int ammo, bulletsLeft;
    public bool haveWeapon = true;

    /// <summary>The kit's automatic fire: here a coroutine that ends at once.</summary>
    public IEnumerator AutoShot()
    {
        yield break;
    }
}

public class PlayerWeapons : MonoBehaviour
{
    public static PlayerWeapons instance;
    public WeaponBehavior[] weapons;

    void Awake()
    {
        instance = this;
    }

    /// <summary>The first weapon that the player still has.</summary>
    public WeaponBehavior CurrentWeaponBehaviorComponent => Array.Find(weapons, w => w.haveWeapon);
}
