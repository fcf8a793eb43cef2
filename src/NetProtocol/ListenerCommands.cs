// [Cmd] bindings of the replies that listeners wait for by number (the listener and its cast give
// the code and the type) where no other [Cmd] class binds that code.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// Each class has an empty body and only carries its Cmd attribute, which pairs a reply code
	/// with the type that reply is read as. The classes have no access modifier, so they are
	/// internal, and each name must be unique in NetProtocol. Each pair was taken from a listener
	/// and its cast. When a listener's cast changes, the typeof in its binding must change with it
	/// so the two agree.
	/// </summary>
	[Cmd(11000, typeof(CrossFightStateResp))]
	class CrossFightStateRespCommand : Command { }
	/// <summary>
	/// Bindings are listed in ascending code order. The order has no effect on the program, but it
	/// makes a code easy to find and a duplicate easy to spot before a new one is added.
	/// </summary>
	[Cmd(11001, typeof(CorssFightRegisterCdResp))]
	class CorssFightRegisterCdRespCommand : Command { }
	[Cmd(11002, typeof(CrossFightRegisterResp))]
	class CrossFightRegisterRespCommand : Command { }
	[Cmd(11005, typeof(CrossFightSceneStateResp))]
	class CrossFightSceneStateRespCommand : Command { }
	[Cmd(11006, typeof(CrossFightSceneHonorResp))]
	class CrossFightSceneHonorRespCommand : Command { }
	[Cmd(11007, typeof(CrossFightMyInfoResp))]
	class CrossFightMyInfoRespCommand : Command { }
	[Cmd(11009, typeof(CrossFightResultResp))]
	class CrossFightResultRespCommand : Command { }
	/// <summary>
	/// The 12xxx codes from here to 12901 bind the Map, Pk and Boss reply types. None of them
	/// appears in the Account bindings (10000 to 10020) or the Mount and Activity bindings (26000
	/// to 26021), so each code is bound only once.
	/// </summary>
	[Cmd(12001, typeof(MapEnterResp))]
	class MapEnterRespCommand : Command { }
	[Cmd(12003, typeof(MapPlayerChangeSceneResp))]
	class MapPlayerChangeSceneRespCommand : Command { }
	[Cmd(12004, typeof(MapObjRegainHpResp))]
	class MapObjRegainHpRespCommand : Command { }
	[Cmd(12005, typeof(MapPlayerDieTipsResp))]
	class MapPlayerDieTipsRespCommand : Command { }
	[Cmd(12008, typeof(PkSceneStageResp))]
	class PkSceneStageRespCommand : Command { }
	[Cmd(12009, typeof(PkSceneRewardResp))]
	class PkSceneRewardRespCommand : Command { }
	[Cmd(12010, typeof(PkScenePlayerCountResp))]
	class PkScenePlayerCountRespCommand : Command { }
	[Cmd(12101, typeof(MapPlayerSynResp))]
	class MapPlayerSynRespCommand : Command { }
	[Cmd(12102, typeof(MapMonsterSynResp))]
	class MapMonsterSynRespCommand : Command { }
	[Cmd(12103, typeof(MapSurfaceBufferResp))]
	class MapSurfaceBufferRespCommand : Command { }
	[Cmd(12104, typeof(MapGoodSynResp))]
	class MapGoodSynRespCommand : Command { }
	[Cmd(12105, typeof(MapPickupGoodsResp))]
	class MapPickupGoodsRespCommand : Command { }
	[Cmd(12106, typeof(MapOutlookChangeResp))]
	class MapOutlookChangeRespCommand : Command { }
	[Cmd(12203, typeof(MapSurfaceBuffMissResp))]
	class MapSurfaceBuffMissRespCommand : Command { }
	/// <summary>
	/// Worked example of the one-to-one rule: the three walk types take the consecutive codes
	/// 12301, 12302 and 12303. Each type has one code here, and each code has one type.
	/// </summary>
	[Cmd(12301, typeof(MapPlayerWalkResp))]
	class MapPlayerWalkRespCommand : Command { }
	[Cmd(12302, typeof(MapMonsterWalkResp))]
	class MapMonsterWalkRespCommand : Command { }
	[Cmd(12303, typeof(MapPetWalkResp))]
	class MapPetWalkRespCommand : Command { }
	[Cmd(12403, typeof(MapSkillHurtResp))]
	class MapSkillHurtRespCommand : Command { }
	[Cmd(12404, typeof(MapRefreshObjResp))]
	class MapRefreshObjRespCommand : Command { }
	/// <summary>
	/// The numbers in the skill effect type names do not match their codes. MapSkillEffect12Resp is
	/// 12406 and MapSkillEffect3Resp is 12412, so a type's name cannot be used to find its code.
	/// </summary>
	[Cmd(12406, typeof(MapSkillEffect12Resp))]
	class MapSkillEffect12RespCommand : Command { }
	[Cmd(12407, typeof(MapSkillEffect13Resp))]
	class MapSkillEffect13RespCommand : Command { }
	[Cmd(12411, typeof(MapSkillTreatResp))]
	class MapSkillTreatRespCommand : Command { }
	[Cmd(12412, typeof(MapSkillEffect3Resp))]
	class MapSkillEffect3RespCommand : Command { }
	[Cmd(12414, typeof(MapSkillEffect19Resp))]
	class MapSkillEffect19RespCommand : Command { }
	[Cmd(12420, typeof(MapObjAddEffectResp))]
	class MapObjAddEffectRespCommand : Command { }
	[Cmd(12421, typeof(MapObjDelEffectResp))]
	class MapObjDelEffectRespCommand : Command { }
	[Cmd(12500, typeof(MapNpcUpdateResp))]
	class MapNpcUpdateRespCommand : Command { }
	[Cmd(12501, typeof(MapNpcSynResp))]
	class MapNpcSynRespCommand : Command { }
	[Cmd(12502, typeof(MapPetSynResp))]
	class MapPetSynRespCommand : Command { }
	[Cmd(12503, typeof(MapFlagSynResp))]
	class MapFlagSynRespCommand : Command { }
	[Cmd(12504, typeof(MapFlagUpdateResp))]
	class MapFlagUpdateRespCommand : Command { }
	[Cmd(12505, typeof(MapChestBoxSynResp))]
	class MapChestBoxSynRespCommand : Command { }
	[Cmd(12506, typeof(MapPlayerStoneChangeResp))]
	class MapPlayerStoneChangeRespCommand : Command { }
	[Cmd(12507, typeof(MapPlayerPkHonorChangeResp))]
	class MapPlayerPkHonorChangeRespCommand : Command { }
	[Cmd(12602, typeof(MapBossCountResp))]
	class MapBossCountRespCommand : Command { }
	[Cmd(12603, typeof(MapGetHonorResp))]
	class MapGetHonorRespCommand : Command { }
	[Cmd(12604, typeof(BossMapStateResp))]
	class BossMapStateRespCommand : Command { }
	[Cmd(12607, typeof(OutdoorMapBossCountResp))]
	class OutdoorMapBossCountRespCommand : Command { }
	[Cmd(12701, typeof(MapContendChestResp))]
	class MapContendChestRespCommand : Command { }
	[Cmd(12901, typeof(MapCollectResp))]
	class MapCollectRespCommand : Command { }
	/// <summary>
	/// 14002 is the only 14xxx binding in this list. The 15xxx run that follows binds the Goods,
	/// God, Equip and Gemstone reply types.
	/// </summary>
	[Cmd(14002, typeof(SkillRefreshResp))]
	class SkillRefreshRespCommand : Command { }
	[Cmd(15140, typeof(GoodsPlayerGoodsUpdateResp))]
	class GoodsPlayerGoodsUpdateRespCommand : Command { }
	[Cmd(15141, typeof(GoodsPlayerEquipUpdateResp))]
	class GoodsPlayerEquipUpdateRespCommand : Command { }
	[Cmd(15142, typeof(GoodsStoneOpenCellResp))]
	class GoodsStoneOpenCellRespCommand : Command { }
	[Cmd(15144, typeof(GoodsPlayerStoreUpdateResp))]
	class GoodsPlayerStoreUpdateRespCommand : Command { }
	/// <summary>
	/// GoodsMountEquipUpdateResp at 15145 stays here with the other 15xxx codes, apart from the
	/// mount bindings in the 26000 range.
	/// </summary>
	[Cmd(15145, typeof(GoodsMountEquipUpdateResp))]
	class GoodsMountEquipUpdateRespCommand : Command { }
	[Cmd(15200, typeof(GoodsBuyCellResp))]
	class GoodsBuyCellRespCommand : Command { }
	[Cmd(15510, typeof(GoodsPlayerGoodsResp))]
	class GoodsPlayerGoodsRespCommand : Command { }
	[Cmd(15511, typeof(GoodsOtherPlayerGoodsResp))]
	class GoodsOtherPlayerGoodsRespCommand : Command { }
	[Cmd(15521, typeof(GoodsSellGoodsResp))]
	class GoodsSellGoodsRespCommand : Command { }
	[Cmd(15550, typeof(GoodsUseGoodsResp))]
	class GoodsUseGoodsRespCommand : Command { }
	[Cmd(15553, typeof(GoodsUseLuckyOilResp))]
	class GoodsUseLuckyOilRespCommand : Command { }
	[Cmd(15554, typeof(GoodsStrengthenEquipResp))]
	class GoodsStrengthenEquipRespCommand : Command { }
	[Cmd(15555, typeof(GoodsBuyStrengthenNumResp))]
	class GoodsBuyStrengthenNumRespCommand : Command { }
	[Cmd(15557, typeof(GoodsComposeGoodsAutoResp))]
	class GoodsComposeGoodsAutoRespCommand : Command { }
	[Cmd(15558, typeof(GoodsComposeGoodsResp))]
	class GoodsComposeGoodsRespCommand : Command { }
	[Cmd(15561, typeof(GoodsActivityComposeGoodsResp))]
	class GoodsActivityComposeGoodsRespCommand : Command { }
	[Cmd(15562, typeof(GodArmorResp))]
	class GodArmorRespCommand : Command { }
	[Cmd(15564, typeof(GodWeaponInfoResp))]
	class GodWeaponInfoRespCommand : Command { }
	[Cmd(15569, typeof(GodWeaponPracInfoResp))]
	class GodWeaponPracInfoRespCommand : Command { }
	[Cmd(15570, typeof(EquipStrengthenExtendResp))]
	class EquipStrengthenExtendRespCommand : Command { }
	[Cmd(15571, typeof(GoodsPackageGiftResp))]
	class GoodsPackageGiftRespCommand : Command { }
	[Cmd(15573, typeof(EquipReplaceResp))]
	class EquipReplaceRespCommand : Command { }
	[Cmd(15574, typeof(EquipReplaceRenewResp))]
	class EquipReplaceRenewRespCommand : Command { }
	[Cmd(15575, typeof(EquipAttrExtendResp))]
	class EquipAttrExtendRespCommand : Command { }
	[Cmd(15700, typeof(GoodsGetGuildMedalResp))]
	class GoodsGetGuildMedalRespCommand : Command { }
	[Cmd(15701, typeof(GoodsMedalUpgradeResp))]
	class GoodsMedalUpgradeRespCommand : Command { }
	/// <summary>
	/// GoodsDecomposeResp is bound twice, to 15800 and to 15802, so both codes are read as the same
	/// type. The second class carries its code in its name because GoodsDecomposeRespCommand is
	/// already taken in this namespace.
	/// </summary>
	[Cmd(15800, typeof(GoodsDecomposeResp))]
	class GoodsDecomposeRespCommand : Command { }
	/// <summary>
	/// 15801 sits between those two codes but is read as a different type,
	/// GoodsDecomposeSelectResp.
	/// </summary>
	[Cmd(15801, typeof(GoodsDecomposeSelectResp))]
	class GoodsDecomposeSelectRespCommand : Command { }
	[Cmd(15802, typeof(GoodsDecomposeResp))]
	class GoodsDecomposeResp15802Command : Command { }
	[Cmd(15803, typeof(GoodsPlayerStoneUpdateResp))]
	class GoodsPlayerStoneUpdateRespCommand : Command { }
	[Cmd(15804, typeof(GoodsEvolutionGoodsResp))]
	class GoodsEvolutionGoodsRespCommand : Command { }
	[Cmd(15805, typeof(GoodsGradualeGoodsResp))]
	class GoodsGradualeGoodsRespCommand : Command { }
	/// <summary>
	/// 15806 and 15807 bind two separate types under two codes, so a listener for one does not
	/// receive the other.
	/// </summary>
	[Cmd(15806, typeof(GoodsInCdResp))]
	class GoodsInCdRespCommand : Command { }
	[Cmd(15807, typeof(GoodsUseCdUpdateResp))]
	class GoodsUseCdUpdateRespCommand : Command { }
	[Cmd(15810, typeof(GoodsDecomposeListUpdateResp))]
	class GoodsDecomposeListUpdateRespCommand : Command { }
	[Cmd(15811, typeof(GemstoneInfoResp))]
	class GemstoneInfoRespCommand : Command { }
	/// <summary>
	/// The 32xxx block binds the Dungeon, OutdoorLine and Adventure replies. 32020 and 32050 fall
	/// outside the Dungeon names but share the range.
	/// </summary>
	[Cmd(32001, typeof(DungeonEnterResp))]
	class DungeonEnterRespCommand : Command { }
	[Cmd(32002, typeof(DungeonLeaveResp))]
	class DungeonLeaveRespCommand : Command { }
	[Cmd(32004, typeof(DungeonInfoResp))]
	class DungeonInfoRespCommand : Command { }
	[Cmd(32005, typeof(DungeonMainLineAwardResp))]
	class DungeonMainLineAwardRespCommand : Command { }
	[Cmd(32011, typeof(DungeonChonglouStateResp))]
	class DungeonChonglouStateRespCommand : Command { }
	[Cmd(32014, typeof(DungeonBossTimesResp))]
	class DungeonBossTimesRespCommand : Command { }
	[Cmd(32015, typeof(DungeonMainLineOneKeyResp))]
	class DungeonMainLineOneKeyRespCommand : Command { }
	[Cmd(32016, typeof(DungeonChonglouBuffResp))]
	class DungeonChonglouBuffRespCommand : Command { }
	[Cmd(32019, typeof(DungeonFirstPassAwardResp))]
	class DungeonFirstPassAwardRespCommand : Command { }
	[Cmd(32020, typeof(OutdoorLineInfoResp))]
	class OutdoorLineInfoRespCommand : Command { }
	[Cmd(32050, typeof(AdventureQueryAllResp))]
	class AdventureQueryAllRespCommand : Command { }
	/// <summary>
	/// The 61xxx block binds the chat, tip, log and blacklist replies.
	/// </summary>
	[Cmd(61001, typeof(ChatResp))]
	class ChatRespCommand : Command { }
	[Cmd(61002, typeof(TipsResp))]
	class TipsRespCommand : Command { }
	[Cmd(61003, typeof(ChatRequestHistoryResp))]
	class ChatRequestHistoryRespCommand : Command { }
	[Cmd(61004, typeof(ChatRequestItemResp))]
	class ChatRequestItemRespCommand : Command { }
	[Cmd(61010, typeof(ChatRequestSoundResp))]
	class ChatRequestSoundRespCommand : Command { }
	[Cmd(61011, typeof(LogResp))]
	class LogRespCommand : Command { }
	/// <summary>
	/// 61013 is the highest code bound in this file, so a new code above it belongs at the end to
	/// keep the order.
	/// </summary>
	[Cmd(61013, typeof(BlackListResp))]
	class BlackListRespCommand : Command { }
}
