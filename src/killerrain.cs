/// <summary>
/// Removes terrain pieces that fall more than 210 units behind the player and keeps
/// TerrainSpawner.TerrainCount in step with them.
/// </summary>
[System.Serializable]
public class killerrain : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform player;
	
	public bool once = false;
	
	public bool Ready = false;
	
	public void Start()
	{
		Ready = false;
	}
	
	public void Update()
	{
		if( start.pos == 0 )
		{
			once = false;
		}
		if( !(this.transform.position.z + 210 >= player.transform.position.z ) )
		{
			// The piece at z exactly 0 is only hidden, once per run, because once is re-armed when
			// start.pos returns to 0.
			if( this.transform.position.z == 0 && !once )
			{
				TerrainSpawner.TerrainCount--;
				once = true;
				this.gameObject.active = false;
			}
		}
		
		if( start.pos == 0 || !( this.transform.position.z + 210 >= player.transform.position.z ) )
		{
			// Pieces at positive z, which are the spawned copies, are destroyed and uncounted when
			// passed or when a run ends.
			if(  !(this.transform.position.z <= 0 ) )
			{
				TerrainSpawner.TerrainCount--;
				UnityEngine.Object.Destroy( this.gameObject );
			}
		}
		
		if( start.pos == 0 )
		{
			if(  !(this.transform.position.z <= 0 ) )
			{
				// At a reset, the count is forced to 0 so the spawner starts again from its first
				// copy.
				TerrainSpawner.TerrainCount = 0;
				UnityEngine.Object.Destroy( this.gameObject );
			}
		}
		
	}
	
}
