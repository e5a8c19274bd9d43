/// <summary>
/// The device side of the Sina account, as NSocialSina calls it.
/// </summary>
public interface NSocialSinaBase : NSocial
{
	void Init();
}
