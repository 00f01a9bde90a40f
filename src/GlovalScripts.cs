using UnityEngine;

/// <summary>
/// State shared by the scripts; being static it outlives scene loads.
/// </summary>
public class GlovalScripts : MonoBehaviour {
	public static int Gv_LevelNum;
	/// <summary>
	/// True until a menu turns the sound off.
	/// </summary>
	public static bool soundBool = true;
	public static bool Levelsuccesflag;
	public static bool LanddingSuccesFlag;
	public static bool landdingfindFlag;
	public static bool landingBoxFlag;
	public static bool enemyKilledFlag;
	public static bool brokenflag;
	public static bool timebombflag;
	public static bool inShowFlag;
	public static bool weelOpenflag;
	public static bool autoFalg;
	public static bool changGGFlag;
	public static bool weapOkLocked;
	public static bool focusShowflag;
	public static bool show_label_flag;
	public static bool gloval_levelTargetOk;
}
