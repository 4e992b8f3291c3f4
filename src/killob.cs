/// <summary>
/// Moves forward at a random whole speed of 15 to 19 units per second. Destroys itself once it is
/// more than 30 units behind the player in z, or when start.pos is 0.
/// </summary>
[System.Serializable]
public class killob : UnityEngine.MonoBehaviour
{
	public int Speed;
	
	public UnityEngine.Transform player;
	
	public void Start()
	{
		Speed = UnityEngine.Random.Range( 15, 20 );
	}
	
	public void Update()
	{
		this.transform.Translate( UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * Speed );
		if( start.pos == 0 || !( this.transform.position.z + 30 >= player.transform.position.z ) )
		{
			UnityEngine.Object.Destroy( this.gameObject );
		}
		
		if( start.pos == 0 )
		{
			UnityEngine.Object.Destroy( this.gameObject );
		}
		
	}
	
}
