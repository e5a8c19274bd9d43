/// <summary>
/// The tutorials in the order the player meets them. The server's guide schedule is the number of
/// the last one finished, so ETT_Non (0) on top means none is left.
/// </summary>
public enum ETeachType
{
	ETT_Non,
	ETT_Section1,
	ETT_EquipSlot,
	ETT_OneKey,
	ETT_Pve04Unlock,
	ETT_Pve05Unlock,
	ETT_Pve06Ready,
	ETT_Pve06Success,
	ETT_Pve07Unlock,
	ETT_Pve08Unlock,
	ETT_Pve08FailedOrSuccess,
	ETT_Pve09Ready,
	ETT_Pve09FailedOrSuccess,
	ETT_Pve10Unlock,
	ETT_Pve11Unlock,
	ETT_Pve11Success,
	ETT_Pve12Unlock,
	ETT_Pve13Unlock,
	ETT_Pve13Success,
	ETT_Pve14Unlock,
}
