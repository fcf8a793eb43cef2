// The game's own wing states and request kinds, as WingManager/WingUnit/WingUpgradePage use them.
// WingInfo.status: 1 active (WingManager compares status == 1).
public static class WingConstConfig
{
	public enum WING_STATUS { ACTIVED = 1 }
}
public enum WingstateType { STATE_ACTIVED = 1 }

// WingActiveNewReq.active_type: 1 gold, 2 bind gold (WingUpgradePanel).
public enum ActiveType { kGold = 1 }

// WingPracticeReq.type: no value in src; declaration order.
public enum WingUpgradeType { eOnece, kRepeat }

public static class UiBGType
{
	// The openEx WingNewPanel opens with: no value in src; declaration order.
	public enum BGParamType { UPWhite }
}
