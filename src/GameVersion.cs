/// <summary>
/// 세이브 파일 포맷 버전.
/// </summary>
public static class GameVersion
{
	public static int _nGameDataFileVersion = 1;
	public static int _nOptionDataFileVersion = 1;
	public static int _nPlayerDataFileVersion = 1;
}
