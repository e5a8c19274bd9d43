using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// Game-wide values: statics for tables and the last server data, and one instance for the
/// state carried between the level map and a game.
/// </summary>
public class NGlobal
{
	public static NGlobal instanse = new NGlobal();

	// Map position of the level last opened, all zero while unset.
	public Vector3 leveloffset;
	public int pvemoveSection;
	public GameMode playInMode;

	// Hearts one game costs.
	public const int DEFAULT_USEHEART_STRENGTHNUM = 1;

	// Resources path of the level map table.
	public static string LevelMapInfoPath = "Text/LevelMapInfo";

	public static int dayofYear;
	public static int pvelevelId;
	// Rainbow count and background of the level last opened, from its level map entry.
	public static int rainbow;
	public static string levelbg;

	// Ten preset colours in 0-255 units; NChangeColor walks them in a cycle.
	public static Vector3[] colors = new Vector3[]
	{
		new Vector3(255, 64, 64), new Vector3(255, 160, 64), new Vector3(255, 240, 64), new Vector3(160, 255, 64), new Vector3(64, 255, 96),
		new Vector3(64, 255, 224), new Vector3(64, 160, 255), new Vector3(96, 64, 255), new Vector3(192, 64, 255), new Vector3(255, 64, 192),
	};
	// calculate[i] added 29 times leads from colors[i] to the next preset.
	public static Vector3[] calculate;

	static NGlobal()
	{
		calculate = new Vector3[colors.Length];
		for (int i = 0; i < colors.Length; i++)
		{
			calculate[i] = (colors[(i + 1) % colors.Length] - colors[i]) / 29f;
		}
	}

	// Language keys of the server states 0 to 3: maintenance, smooth, busy, full.
	private static int[] _serverStatus = { 700, 701, 702, 703 };

	public static string GetServerStatus(int status)
	{
		if (status < 0 || status >= _serverStatus.Length)
		{
			return status.ToString();
		}
		return NLanguageManager.TextByKeyAndValue(_serverStatus[status]);
	}
}
