using com.norbelio.ilovemt.proto.client;

/// <summary>
/// One card of an NSelectMonsterView: the card, whether it is chosen, how bright it shows and what
/// a tap on it runs.
/// </summary>
public class SelectItemData
{
	public PlayerCard card;
	public bool isSelect;
	public float iconAphla = 1f;
	public Callback onClick;
}
