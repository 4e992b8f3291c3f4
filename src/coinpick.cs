/// <summary>
/// When a collider named Bip001 enters the trigger, it plays the attached audio and hides the
/// renderer.
/// </summary>
[System.Serializable]
public class coinpick : UnityEngine.MonoBehaviour
{
	public void OnTriggerEnter( UnityEngine.Collider other  )
	{
		if( other.gameObject.name == "Bip001" )
		{
			base.audio.Play();
			this.gameObject.renderer.enabled = false;
		}
	}
	
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
}
