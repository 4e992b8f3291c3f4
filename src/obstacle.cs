/// <summary>
/// Spawns rows of obstacles across four lanes while start.pos is 1. Each row fills every lane
/// except one or two randomly chosen empty lanes, and each filled lane picks its own prefab and z
/// jitter. Rows start at sgap and are spaced ogap apart. This object's own z is compared with pgap
/// to detect a passed row, which frees a slot so that up to three rows stay ahead. While start.pos
/// is 0 the counters are reset.
/// </summary>
[System.Serializable]
public class obstacle : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Twelve prefabs, each chosen by one tenth of the 0..119 RollPick range and placed at its own
	/// fixed height below.
	/// </summary>
	public UnityEngine.Transform Obstacle1;
	
	public UnityEngine.Transform Obstacle2;
	
	public UnityEngine.Transform Obstacle3;
	
	public UnityEngine.Transform Obstacle4;
	
	public UnityEngine.Transform Obstacle5;
	
	public UnityEngine.Transform Obstacle6;
	
	public UnityEngine.Transform Obstacle7;
	
	public UnityEngine.Transform Obstacle8;
	
	public UnityEngine.Transform Obstacle9;
	
	public UnityEngine.Transform Obstacle10;
	
	public UnityEngine.Transform Obstacle11;
	
	public UnityEngine.Transform Obstacle12;
	
	/// <summary>
	/// Holds only the most recent instance; earlier obstacles in the same row overwrite it.
	/// </summary>
	public UnityEngine.Transform SpawnedObstacle;
	
	/// <summary>
	/// z of the obstacle being placed: the row's sgap plus a whole-number jitter from -30 to 29.
	/// </summary>
	public int gap = 0;
	
	/// <summary>
	/// x of the lane being filled: -9.5, -3.5, 3.5 or 9.5 for lanes 1 to 4.
	/// </summary>
	public float LaneX = 0;
	
	/// <summary>
	/// z of the next row to spawn; 250 after a reset, then it grows by ogap per row spawned.
	/// </summary>
	public int sgap;
	
	/// <summary>
	/// Spacing between successive rows, set to 60 at each reset.
	/// </summary>
	public int ogap;
	
	/// <summary>
	/// z of the oldest row still counted ahead. Once this object's z passes it, that row is
	/// released and pgap moves on by ogap.
	/// </summary>
	public int pgap;
	
	/// <summary>
	/// Rows counted as ahead. It is set only at a reset, so if start.pos reaches 1 without a frame
	/// at 0, the inspector values are used.
	/// </summary>
	public int ObstacleCount;
	
	/// <summary>
	/// Roll from 0 to 119 that selects the prefab for one lane.
	/// </summary>
	public int RollPick = 0;
	
	public void Start()
	{
	}
	
	public void Update()
	{
		// Runs every frame while start.pos is 0, so each run begins with rows at z 250, 310 and
		// 370.
		if( start.pos == 0 )
		{
			ObstacleCount = 0;
			sgap = 250;
			ogap = 60;
			pgap = 250;
		}
		
		if( start.pos == 1 )
		{
			// Example: after a reset, once this object's z exceeds 250, one row is released and
			// pgap becomes 310. At most one row is released per frame.
			if(  !(this.transform.position.z <= pgap ) )
			{
				ObstacleCount--;
				pgap += ogap;
			}
			
			// At most one row spawns per frame, so refilling from zero to three rows takes three
			// frames.
			if( ObstacleCount < 3 )
			{
				ObstacleCount++;
				// Integer Range excludes its upper bound, so both values are 1..4. If the two
				// draws match (one chance in four), one lane stays empty and three obstacles
				// spawn; otherwise two lanes stay empty and two spawn.
				int emptyLaneA = UnityEngine.Random.Range( 1, 5 );
				int emptyLaneB = UnityEngine.Random.Range( 1, 5 );
				if( emptyLaneA != 1 && emptyLaneB != 1 )
				{
					// Example: with sgap 250 this lies anywhere from 220 to 279, so the lanes of
					// one row are staggered, and the z ranges of rows 60 apart overlap.
					gap = sgap + UnityEngine.Random.Range( -30, 30 );
					// Each tenth of 0..119 maps to one prefab with equal chance, so the last
					// else-if always matches and one obstacle is placed.
					RollPick = UnityEngine.Random.Range( 0, 120 );
					LaneX = -9.5f;
					// Each branch uses a fixed y for its prefab and turns it 180 degrees about y.
					// The same table is repeated in all four lane blocks, so changing a prefab or
					// its height means editing it four times.
					if( RollPick < 10 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle1, new UnityEngine.Vector3( LaneX, 2.48871f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 20 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle2, new UnityEngine.Vector3( LaneX, 2.149608f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 30 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle3, new UnityEngine.Vector3( LaneX, 0.8225155f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 40 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle4, new UnityEngine.Vector3( LaneX, 0.7701304f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 50 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle5, new UnityEngine.Vector3( LaneX, 2.48871f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 60 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle6, new UnityEngine.Vector3( LaneX, 0.9f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 70 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle7, new UnityEngine.Vector3( LaneX, 0.8085376f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 80 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle8, new UnityEngine.Vector3( LaneX, 0.8167645f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 90 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle9, new UnityEngine.Vector3( LaneX, 0.9094851f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 100 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle10, new UnityEngine.Vector3( LaneX, 0.7310319f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 110 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle11, new UnityEngine.Vector3( LaneX, 0.7783511f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 120 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle12, new UnityEngine.Vector3( LaneX, 0.818944f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					
				}
				
				// Lane 2 at x = -3.5 repeats the lane 1 steps with a fresh jitter and roll.
				if( emptyLaneA != 2 && emptyLaneB != 2 )
				{
					gap = sgap + UnityEngine.Random.Range( -30, 30 );
					RollPick = UnityEngine.Random.Range( 0, 120 );
					LaneX = -3.5f;
					if( RollPick < 10 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle1, new UnityEngine.Vector3( LaneX, 2.48871f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 20 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle2, new UnityEngine.Vector3( LaneX, 2.149608f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 30 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle3, new UnityEngine.Vector3( LaneX, 0.8225155f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 40 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle4, new UnityEngine.Vector3( LaneX, 0.7701304f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 50 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle5, new UnityEngine.Vector3( LaneX, 2.48871f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 60 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle6, new UnityEngine.Vector3( LaneX, 0.9f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 70 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle7, new UnityEngine.Vector3( LaneX, 0.8085376f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 80 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle8, new UnityEngine.Vector3( LaneX, 0.8167645f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 90 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle9, new UnityEngine.Vector3( LaneX, 0.9094851f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 100 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle10, new UnityEngine.Vector3( LaneX, 0.7310319f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 110 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle11, new UnityEngine.Vector3( LaneX, 0.7783511f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 120 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle12, new UnityEngine.Vector3( LaneX, 0.818944f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					
				}
				
				// Lane 3 at x = 3.5, with its own jitter and roll.
				if( emptyLaneA != 3 && emptyLaneB != 3 )
				{
					gap = sgap + UnityEngine.Random.Range( -30, 30 );
					RollPick = UnityEngine.Random.Range( 0, 120 );
					LaneX = 3.5f;
					if( RollPick < 10 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle1, new UnityEngine.Vector3( LaneX, 2.48871f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 20 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle2, new UnityEngine.Vector3( LaneX, 2.149608f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 30 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle3, new UnityEngine.Vector3( LaneX, 0.8225155f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 40 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle4, new UnityEngine.Vector3( LaneX, 0.7701304f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 50 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle5, new UnityEngine.Vector3( LaneX, 2.48871f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 60 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle6, new UnityEngine.Vector3( LaneX, 0.9f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 70 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle7, new UnityEngine.Vector3( LaneX, 0.8085376f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 80 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle8, new UnityEngine.Vector3( LaneX, 0.8167645f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 90 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle9, new UnityEngine.Vector3( LaneX, 0.9094851f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 100 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle10, new UnityEngine.Vector3( LaneX, 0.7310319f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 110 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle11, new UnityEngine.Vector3( LaneX, 0.7783511f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 120 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle12, new UnityEngine.Vector3( LaneX, 0.818944f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					
				}
				
				// Lane 4 at x = 9.5, with its own jitter and roll.
				if( emptyLaneA != 4 && emptyLaneB != 4 )
				{
					gap = sgap + UnityEngine.Random.Range( -30, 30 );
					RollPick = UnityEngine.Random.Range( 0, 120 );
					LaneX = 9.5f;
					if( RollPick < 10 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle1, new UnityEngine.Vector3( LaneX, 2.48871f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 20 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle2, new UnityEngine.Vector3( LaneX, 2.149608f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 30 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle3, new UnityEngine.Vector3( LaneX, 0.8225155f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 40 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle4, new UnityEngine.Vector3( LaneX, 0.7701304f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 50 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle5, new UnityEngine.Vector3( LaneX, 2.48871f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 60 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle6, new UnityEngine.Vector3( LaneX, 0.9f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 70 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle7, new UnityEngine.Vector3( LaneX, 0.8085376f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 80 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle8, new UnityEngine.Vector3( LaneX, 0.8167645f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 90 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle9, new UnityEngine.Vector3( LaneX, 0.9094851f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 100 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle10, new UnityEngine.Vector3( LaneX, 0.7310319f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 110 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle11, new UnityEngine.Vector3( LaneX, 0.7783511f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					else if( RollPick < 120 )
					{
						SpawnedObstacle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate( Obstacle12, new UnityEngine.Vector3( LaneX, 0.818944f, gap ), UnityEngine.Quaternion.Euler( 0, 180, 0 ) )));
					}
					
				}
				
				// Moves to the next row's z, for example from 250 to 310. This happens once per
				// row, however many lanes were filled.
				sgap += ogap;
			}
			
		}
		
	}
	
}
