/// <summary>
/// Chooses one of four terrain pieces when the shared start.pos becomes 1, and keeps a copy placed
/// further ahead in z. start.pos 0 re-arms the choice, 1 picks and spawns, and 2 shows the picked
/// piece again. TerrainCount is static and is also changed by killerrain. Whenever it is below 1
/// during phase 1, another copy is placed 200 units beyond the last.
/// </summary>
[System.Serializable]
public class TerrainSpawner : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static int TerrainCount = 0;
	
	public bool once = true;
	
	public int TerrainGap;
	
	public UnityEngine.Transform terrain;
	
	public UnityEngine.Transform Terrain1;
	
	public UnityEngine.Transform Terrain2;
	
	public UnityEngine.Transform Terrain3;
	
	public UnityEngine.Transform Terrain4;
	
	public void Start()
	{
		once = true;
	}
	
	public void Update()
	{
		if( start.pos == 2 )
		{
			terrain.gameObject.active = true;
		}
		
		if( start.pos == 1 && once )
		{
			TerrainGap = 200;
			TerrainCount = 0;
			terrain = null;
			Terrain1.gameObject.active = false;
			Terrain2.gameObject.active = false;
			Terrain3.gameObject.active = false;
			Terrain4.gameObject.active = false;
			once = false;
			// terrainPick below 10 gives Terrain1, 10..19 Terrain4, 20..29 Terrain3, and anything
			// else Terrain2.
			if( start.terrainPick < 10 )
			{
				terrain = Terrain1;
			}
			else if( start.terrainPick < 20 )
			{
				terrain = Terrain4;
			}
			else if( start.terrainPick < 30 )
			{
				terrain = Terrain3;
			}
			else
			{
				terrain = Terrain2;
			}
			
			terrain.gameObject.active = true;
		}
		
		if( start.pos == 0 )
		{
			once = true;
		}
		
		if( TerrainCount < 1 && start.pos == 1 )
		{
			// The first copy is at z = 200, the next at 400, and so on; x and y come from the
			// chosen piece.
			UnityEngine.Transform spawned = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( terrain, new UnityEngine.Vector3( terrain.transform.position.x, terrain.transform.position.y, TerrainGap ), UnityEngine.Quaternion.identity )));
			spawned.gameObject.active = true;
			TerrainGap += 200;
			TerrainCount++;
		}
		
	}
	
}
