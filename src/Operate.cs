/// <summary>
/// Destroys its own GameObject 7.5 seconds after the component awakes.
/// </summary>
[System.Serializable]
public class Operate : UnityEngine.MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public void Awake()
	{
		UnityEngine.Object.Destroy( this.gameObject, 7.5f );
	}
	
}
