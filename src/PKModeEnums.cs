// The values PKModeManager reads from PlayerModeListResp: its result and each mode's state.
// PlayerModeListResp.result: src/ gives no values; plain declaration order.
public enum ResultType
{
    RESULT_GET_FIRST,
    RESULT_GET_CHANGED,
}

// PlayerModes.state: 0 not open, 1 open (PKModeState); the current mode is the third state.
public enum eItemSelectState
{
    selected = 2,
}
