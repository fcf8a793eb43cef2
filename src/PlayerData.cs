/*
 * Copies fields from monster, player, NPC and pet network records into a shared PlayerAllInfo,
 * taking monster and pet names and the monster level from config managers. Also defines the
 * outlook slot numbers and entity types used across the client.
 */
using NetProtocol;

public class PlayerData
{
    public static void MapMonsterInfo(PlayerAllInfo playerInfo, MonInfo info)
    {
        playerInfo.id = info.id;
        playerInfo.run_speed = info.speed;
        playerInfo.hp = info.cur_hp;
        playerInfo.hp_lim = info.max_hp;

        Config.MonData monData = ManagerTemplate<MonsterManager>.instance.getMonsterData(info.monster_id);
        playerInfo.nick_name = monData.name;
        playerInfo.lv = (short)monData.lv;
    }

    public static void MapPlayerInfo(PlayerAllInfo playerInfo, PlayerInfo info)
    {
        playerInfo.id = info.id;
        playerInfo.lv = info.level;
        playerInfo.sex = (byte)info.sex;
        playerInfo.career = info.career;
        playerInfo.run_speed = info.speed;
        playerInfo.team_id = info.team_id;
        playerInfo.hp = info.hp;
        playerInfo.hp_lim = info.hp_lim;
        playerInfo.mp = info.mp;
        playerInfo.mp_lim = info.mp_lim;
        playerInfo.pk_value = info.pk_value;
        playerInfo.camp = info.camp;
        playerInfo.vip = info.vip;
        playerInfo.guild_name = info.guild_name;
        playerInfo.guild_id = info.guild_id;
        playerInfo.nick_name = info.name;
        playerInfo.outlook_property = info.outlook_property;
        playerInfo.server_no = info.server_no;
    }

    public static void MapNPCInfo(PlayerAllInfo playerInfo, NpcInfo info)
    {
        playerInfo.id = info.npc_id;
        playerInfo.nick_name = info.name;
        // The NPC mapping uses only the id and name from the record; level 60 and 9999 for HP and
        // its limit are fixed values.
        playerInfo.lv = 60;
        playerInfo.hp = 9999;
        playerInfo.hp_lim = 9999;
    }

    public static void MapPetInfo(PlayerAllInfo playerInfo, PetInfo info)
    {
        playerInfo.id = info.pet_id;
        playerInfo.run_speed = info.speed;
        playerInfo.hp = info.cur_hp;
        playerInfo.hp_lim = info.max_hp;

        Config.PetData petData = ManagerTemplate<PetManager>.instance.GetPetData(info.pet_doc_id);
        // The nickname joins the owner's name, a fixed separator character and the pet's config
        // name.
        playerInfo.nick_name = info.owner_name + "的" + petData.petName;
    }

    /// <summary>
    /// Slot numbers run from 45 to 52 with no gaps.
    /// </summary>
    public enum OutlookProperty
    {
        OUTLOOK_PROPERTY_MOUNT = 45,
        OUTLOOK_PROPERTY_WEAPON = 46,
        OUTLOOK_PROPERTY_CLOTHES = 47,
        OUTLOOK_PROPERTY_GUILD_TITLE = 48,
        OUTLOOK_PROPERTY_TITLE = 49,
        OUTLOOK_PROPERTY_WING = 50,
        OUTLOOK_PROPERTY_CARD = 51,
        OUTLOOK_PROPERTY_FASHION_CLOTHES = 52,
        // Other names the callers use: the body's base look is the clothes, applied even when 0;
        // the cloth over it is the fashion, applied only when set; the name-colour entry holds the titles.
        OUTLOOK_PROPERTY_BASE = OUTLOOK_PROPERTY_CLOTHES,
        OUTLOOK_PROPERTY_CLOTH = OUTLOOK_PROPERTY_FASHION_CLOTHES,
        OUTLOOK_PROPERTY_NAME_COLOR = OUTLOOK_PROPERTY_TITLE,
        OUTLOOK_PROPERTY_RIDE = OUTLOOK_PROPERTY_MOUNT,
        OUTLOOK_PROPERTY_WEAPONE = OUTLOOK_PROPERTY_WEAPON,
    }

    public enum PlayerType
    {
        /// <summary>
        /// useSkill in MyPetManager sends these values cast to byte as the skill use type, and the
        /// switch in OnPlayerAttack compares them.
        /// </summary>
        none = 0,
        Player = 1,
        Monster = 2,
        Pet = 3,
        NPC = 4,
        Hero = 5,
        SuperMonster = 6,
        /// <summary>
        /// PLAYER is an alias with the same value 1 as Player, so the two compare equal.
        /// </summary>
        PLAYER = Player,
        POSITION = 7, // a skill aimed at a tile: src/ gives no value; next in order
    }
}
