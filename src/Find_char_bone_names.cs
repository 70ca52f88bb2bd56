/*
 * Holds fixed slash-separated relative paths into a biped skeleton, as used for transform lookups,
 * that lead to bones and effect dummies. Every entry but the final bare name is rooted at
 * "Bip001".
 */
using UnityEngine;


public class Find_char_bone_names
{

    /// <summary>
    /// The fxdum_cannon_01 dummy is listed under both the right and the left forearm. Every
    /// fxdum_cannon_ name here also contains the substring that CannonDummyFinder searches for.
    /// </summary>
    public static string[] Bone_String =new string[]{
        "Bip001",
        "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 Head/Bip001 HeadNub",
        "Bip001/fxdum_steam_00",
        "Bip001/fxdum_steam_01",
        "Bip001/fxdum_steam_002",
        "Bip001/fxdum_steam_003",

        //r머신건 tibia_clash_02_01 //tibia_squeak_02_01 
        "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/fxdum_cannon_00",

        //r머신건 tibia_clash_02_01 //tibia_squeak_02_01 
        "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/fxdum_cannon_01",
        //l소 levia_blade_sword
        "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/fxdum_cannon_01",

        //lika_archer_hand2 ika_archer_bow03
        "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/fxdum_cannon_02",

        //l대  machinegun_gun machinegun_bullets
        "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/fxdum_cannon_03",

        //reaperdar-reaperdar_weapon_1
        "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Sakura_weapon002",
        
        
        "fxdum_hit_00"


    };
}
