using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace soloaibots
{
	public enum botdifficulty
	{
		easy = 0,
		normal = 1,
		hard = 2
	}
}
