using System.Runtime.CompilerServices;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using Steamworks;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace soloaibots
{
    public enum howhardthebotis
    {
        easy,
        normal,
        hard,
    }
}
