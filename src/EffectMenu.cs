/// <summary>
/// Draws a box centred horizontally 20 pixels below the top of the screen with six buttons. Each
/// button clones one of the six assigned Transforms at the world origin with no rotation. Unity's
/// GUI.Button returns true only on the event that completes a click, so one click makes one clone
/// even though OnGUI can run several times a frame. Start and Update are empty, and the class keeps
/// no state between calls apart from the assigned references.
/// </summary>
[System.Serializable]
public class EffectMenu : UnityEngine.MonoBehaviour
{
	private int mainMenuWidth = 620;
	
	private int mainMenuHeight = 80;
	
	/// <summary>
	/// Only the width and height are read; each button builds its own rect for its position.
	/// </summary>
	private UnityEngine.Rect buttonRect = new UnityEngine.Rect( 0, 0, 80, 30 );
	
	private string infoText = "Select EffectName Button";
	
	public UnityEngine.Transform Type01;
	
	public UnityEngine.Transform Type02;
	
	public UnityEngine.Transform Type03;
	
	public UnityEngine.Transform Type04;
	
	public UnityEngine.Transform Type05;
	
	public UnityEngine.Transform Type06;
	
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public void OnGUI()
	{
		// Example: on a 1280-pixel-wide screen the group starts at x = 640 - 310 = 330 (integer
		// division). Every rect inside is relative to this group's corner.
		UnityEngine.GUI.BeginGroup( new UnityEngine.Rect( UnityEngine.Screen.width / 2 - mainMenuWidth / 2, 20, mainMenuWidth, mainMenuHeight ) );
		UnityEngine.GUI.Box( new UnityEngine.Rect( 0, 0, mainMenuWidth, mainMenuHeight ), infoText );
		// Buttons start at x = 20 and are spaced 100 apart, so the sixth at 520 ends at 600,
		// inside the 620-wide box.
		if( UnityEngine.GUI.Button( new UnityEngine.Rect( 20, 30, buttonRect.width, buttonRect.height ), "Type01" ) )
		{
			UnityEngine.Object.Instantiate( Type01, new UnityEngine.Vector3( 0, 0, 0 ), UnityEngine.Quaternion.identity );
		}
		
		if( UnityEngine.GUI.Button( new UnityEngine.Rect( 120, 30, buttonRect.width, buttonRect.height ), "Type02" ) )
		{
			UnityEngine.Object.Instantiate( Type02, new UnityEngine.Vector3( 0, 0, 0 ), UnityEngine.Quaternion.identity );
		}
		
		if( UnityEngine.GUI.Button( new UnityEngine.Rect( 220, 30, buttonRect.width, buttonRect.height ), "Type03" ) )
		{
			UnityEngine.Object.Instantiate( Type03, new UnityEngine.Vector3( 0, 0, 0 ), UnityEngine.Quaternion.identity );
		}
		
		if( UnityEngine.GUI.Button( new UnityEngine.Rect( 320, 30, buttonRect.width, buttonRect.height ), "Type04" ) )
		{
			UnityEngine.Object.Instantiate( Type04, new UnityEngine.Vector3( 0, 0, 0 ), UnityEngine.Quaternion.identity );
		}
		
		if( UnityEngine.GUI.Button( new UnityEngine.Rect( 420, 30, buttonRect.width, buttonRect.height ), "Type05" ) )
		{
			UnityEngine.Object.Instantiate( Type05, new UnityEngine.Vector3( 0, 0, 0 ), UnityEngine.Quaternion.identity );
		}
		
		if( UnityEngine.GUI.Button( new UnityEngine.Rect( 520, 30, buttonRect.width, buttonRect.height ), "Type06" ) )
		{
			UnityEngine.Object.Instantiate( Type06, new UnityEngine.Vector3( 0, 0, 0 ), UnityEngine.Quaternion.identity );
		}
		
		// Must pair with the BeginGroup above on every call, or the GUI clipping stack is left
		// unbalanced.
		UnityEngine.GUI.EndGroup();
	}
	
}
