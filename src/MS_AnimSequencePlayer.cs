/// <summary>
/// Plays the anims clips by name on the attached legacy Animation component, one after another,
/// looping to the first after the last. Each clip must also exist on that component.
/// </summary>
[System.Serializable]
public class MS_AnimSequencePlayer : UnityEngine.MonoBehaviour
{
 public UnityEngine.AnimationClip[] anims;
	
	private float next = 0;
	
	private string animName;
	
	private float time;
	
	public void Start()
	{
		next = 0;
	}
	
	public void Update()
	{
		animName = anims[(int)next].name;
		time += UnityEngine.Time.deltaTime;
		if(  !(this.animation.IsPlaying( animName ) ) )
		{
			time = 0;
			this.animation.Play( animName );
		}
		
		if(  !(time <= anims[(int)next].length ) )
		{
			next += 1;
			if( next == anims.Length )
			{
				next = 0;
			}
			
		}
		
	}
	
}
