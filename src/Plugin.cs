/*
 * Harmony patches hook the game's AI, combat, weapon and hazard classes and forward each event to
 * the single dabotmodsss.instance, so all bot behavior lives in that object. Postfixes on the
 * Start or Awake methods of bullets, thrown weapons, black holes, bombs, spikes, lasers and
 * killing floors report new threats as they appear. Several patches on AI.Update pass private AI
 * fields, read through Harmony's triple-underscore injection, for targeting, reaction timing, void
 * avoidance, dodging and hazard avoidance. Prefixes on weapon collisions, spear sticking and
 * Fighting.Attack can veto the original call. When instance is null, postfixes do nothing and
 * prefixes return true so the game runs unmodified.
 */
using HarmonyLib;
using UnityEngine;

namespace soloaibots
{
    [HarmonyPatch(typeof(HealthHandler), "Die")]
    public static class nosnitch
    {
        static void Postfix(HealthHandler __instance)
        {
            // GetComponent returns null when the dying object has no Controller, so somebodydied
            // can receive null.
            dabotmodsss.instance?.somebodydied(__instance.GetComponent<Controller>());
        }
    }

    [HarmonyPatch(typeof(AI), "Update")]
    public static class bottargets
    {
        static void Postfix(AI __instance, ref CharacterInformation ___targetInformation)
        {
            // The ref lets redodatarget overwrite the AI's private targetInformation after the
            // original Update has chosen its own target.
            dabotmodsss.instance?.redodatarget(__instance, ref ___targetInformation);
        }
    }

    [HarmonyPatch(typeof(AI), "SetStats")]
    public static class dastatsdebot
    {
        static void Postfix(AI __instance)
        {
            dabotmodsss.instance?.tunadabot(__instance);
        }
    }

    [HarmonyPatch(typeof(AI), "Update")]
    public static class botdoesreflex
    {
        static void Postfix(AI __instance, ref float ___reactionCounter)
        {
            // Only acts while a reaction delay is pending; a counter at zero or below is left
            // untouched.
            if (dabotmodsss.instance == null || ___reactionCounter <= 0f)
                return;
            float factor = dabotmodsss.instance.howgooditisatmath(__instance);
            // A factor of 1 is skipped because 1 - 1/1 is zero. With factor 2, an extra 0.5 *
            // deltaTime comes off the counter each frame, shortening the delay. With factor 0.5, 1
            // - 2 is -1, so one deltaTime is added back, lengthening it.
            if (factor != 1f)
                ___reactionCounter -= Time.deltaTime * (1f - 1f / factor);
        }
    }

    [HarmonyPatch(typeof(AI), "Update")]
    public static class daanxietyyofthevoidd
    {
        /// <summary>
        /// The velocity is received by value, so stayoffthevoidd can read the AI's field but not
        /// change it.
        /// </summary>
        static void Postfix(AI __instance, float ___velocity)
        {
            dabotmodsss.instance?.stayoffthevoidd(__instance, ___velocity);
        }
    }

    [HarmonyPatch(typeof(RayCastForward), "Start")]
    public static class seebulletss
    {
        static void Postfix(RayCastForward __instance)
        {
            dabotmodsss.instance?.ohnoabulletsss(__instance);
        }
    }

    [HarmonyPatch(typeof(WeaponPickUp), "Throw")]
    public static class seedathrown
    {
        static void Postfix(WeaponPickUp __instance, Controller d)
        {
            dabotmodsss.instance?.ohnoaweaponn(__instance, d);
        }
    }

    [HarmonyPatch(typeof(ThrownWeapon), "Start")]
    public static class seespearss
    {
        static void Postfix(ThrownWeapon __instance)
        {
            dabotmodsss.instance?.ohnoaspearr(__instance);
        }
    }

    [HarmonyPatch(typeof(WeaponPickUp), "OnCollisionEnter")]
    public static class nocatchcollide
    {

        static bool Prefix(WeaponPickUp __instance, Collision collision)
        {
            if (dabotmodsss.instance == null)
                return true;
            // A Harmony prefix returning false skips the original OnCollisionEnter, so when
            // catchtheweaponn reports true the game's own collision handling for this pickup does
            // not run.
            return !dabotmodsss.instance.catchtheweaponn(__instance, collision);
        }
    }

    [HarmonyPatch(typeof(ThrownWeapon), "Stick")]
    public static class nonononocatchforyou
    {
        static bool Prefix(ThrownWeapon __instance, RaycastHit hit)
        {
            if (dabotmodsss.instance == null)
                return true;
            // Returning false skips the original Stick, so a spear that catchthespearr claims is
            // not stuck where it hit.
            return !dabotmodsss.instance.catchthespearr(__instance, hit);
        }
    }

    [HarmonyPatch(typeof(AI), "Update")]
    public static class dodgeballthingy
    {
        static void Postfix(AI __instance)
        {
            dabotmodsss.instance?.dodgeorcatchh(__instance);
        }
    }

    [HarmonyPatch(typeof(AI), "Update")]
    public static class dasmartbeforenewai
    {
        static void Prefix(AI __instance)
        {
            // As a prefix, this runs before the original AI.Update and therefore before every
            // AI.Update postfix here.
            dabotmodsss.instance?.beforedabotthinkk(__instance);
        }
    }

    [HarmonyPatch(typeof(AI), "Update")]
    public static class smartafteraii
    {
        /// <summary>
        /// Priority.Last orders this postfix, together with dabrainpostfixx, after the other
        /// AI.Update postfixes, so it sees the state that targeting, reflex, void and dodge code
        /// already left.
        /// </summary>
        [HarmonyPriority(Priority.Last)]
        static void Postfix(AI __instance, Transform ___aimer, Transform ___head)
        {
            dabotmodsss.instance?.afterdabotthinkk(__instance, ___aimer, ___head);
        }
    }

    [HarmonyPatch(typeof(Fighting), "Attack")]
    public static class daaimguardd
    {
        static bool Prefix(Fighting __instance)
        {
            if (dabotmodsss.instance == null)
                return true;
            // A false result from mayifiree skips Attack entirely.
            return dabotmodsss.instance.mayifiree(__instance);
        }
    }

    [HarmonyPatch(typeof(AI), "Update")]
    public static class dabrainpostfixx
    {
        [HarmonyPriority(Priority.Last)]
        static void Postfix(AI __instance, float ___velocity)
        {
            dabotmodsss.instance?.stayawayfromhazardss(__instance, ___velocity);
        }
    }

    [HarmonyPatch(typeof(Fighting), "Attack")]
    public static class dachargeguardd
    {
        /// <summary>
        /// Priority.Last places this prefix after the one in daaimguardd, so both guards are
        /// consulted and either returning false skips Attack.
        /// </summary>
        [HarmonyPriority(Priority.Last)]
        static bool Prefix(Fighting __instance)
        {
            if (dabotmodsss.instance == null)
                return true;
            return dabotmodsss.instance.mayfirechargee(__instance);
        }
        static void Postfix()
        {
            // Harmony runs postfixes even when a prefix skipped the original, so justfiredd is
            // called after every Attack call, including blocked ones.
            dabotmodsss.instance?.justfiredd();
        }
    }

    [HarmonyPatch(typeof(BlackHole), "Start")]
    public static class seetheblackholee
    {
        static void Postfix(BlackHole __instance)
        {
            dabotmodsss.instance?.blackholesarenofun(__instance);
        }
    }

    [HarmonyPatch(typeof(BombSpawn), "Start")]
    public static class seethebombbb
    {
        static void Postfix(BombSpawn __instance)
        {
            dabotmodsss.instance?.ohnoabombbb(__instance);
        }
    }

    [HarmonyPatch(typeof(TriggerDamage), "Awake")]
    public static class broisthataspikeyspike
    {
        static void Postfix(TriggerDamage __instance)
        {
            dabotmodsss.instance?.ohnoaspikee(__instance);
        }
    }

    [HarmonyPatch(typeof(LaserRaycast), "Start")]
    public static class seedalaserss
    {
        static void Postfix(LaserRaycast __instance)
        {
            dabotmodsss.instance?.ohnoalaserr(__instance);
        }
    }

    [HarmonyPatch(typeof(KillingFloor), "Start")]
    public static class seedafloorssss
    {
        static void Postfix(KillingFloor __instance)
        {
            dabotmodsss.instance?.ohnothathurt(__instance);
        }
    }
}
