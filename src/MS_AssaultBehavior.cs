/// <summary>
/// Drives a character through a random cycle of run, roll, jump, aim and two firing states, using
/// changeCD as a countdown that holds each state. Each frame the timer counts down and is clamped
/// at zero. When it is exactly zero, one transition runs, and justSwitched lets only one state
/// change through per Update. The current state's block then restarts the timer, cross-fades its
/// animation, and moves forward or fires.
/// </summary>
[System.Serializable]
public class MS_AssaultBehavior : UnityEngine.MonoBehaviour
{
	public int state = 0;
	
	public float changeCD = 0;
	
	public bool justSwitched = false;
	
	private float rnd;
	
	public void Start()
	{
	}
	
	public void Update()
	{
		if( changeCD > 0 )
		{
			changeCD -= UnityEngine.Time.deltaTime;
		}
		
		if( changeCD < 0 )
		{
			changeCD = 0;
		}
		
		// From run, rnd is a whole number 1..99: below 10 rolls, 11..19 jumps, 21..29 aims, above
		// 30 stays running. Exactly 10, 20 or 30 match no branch and state stays 0. Roll, jump and
		// both shots return to run.
		if( changeCD == 0 && !justSwitched )
		{
			rnd = UnityEngine.Random.Range( 1, 100 );
			if( state == 0 && !justSwitched )
			{
				if( rnd < 10 )
				{
					state = 1;
				}
				
				if( rnd > 10 && rnd < 20 )
				{
					state = 2;
				}
				
				if( rnd > 20 && rnd < 30 )
				{
					state = 3;
				}
				
				if( rnd > 30 )
				{
					state = 0;
				}
				
				justSwitched = true;
			}
			
			if( state == 1 && !justSwitched )
			{
				justSwitched = true;
				state = 0;
			}
			
			if( state == 2 && !justSwitched )
			{
				justSwitched = true;
				state = 0;
			}
			
			if( state == 3 && !justSwitched )
			{
				justSwitched = true;
				rnd = UnityEngine.Random.Range( 1, 100 );
				// Below 50 gives a single shot and 51..99 a multi shot; exactly 50 leaves the
				// state at aim for another cycle.
				if( rnd < 50 )
				{
					state = 4;
				}
				
				if( rnd > 50 && rnd < 100 )
				{
					state = 5;
				}
				
			}
			
			if( state == 4 && !justSwitched )
			{
				justSwitched = true;
				state = 0;
			}
			
			if( state == 5 && !justSwitched )
			{
				justSwitched = true;
				state = 0;
			}
			
		}
		
		// The transition above ran this same frame, so the timer is restarted here for the new
		// state. Run holds 0.6 s before the next choice.
		if( state == 0 )
		{
			if( changeCD == 0 )
			{
				changeCD = 0.6f;
			}
			
			if(  !(this.animation.IsPlaying( "run" ) ) )
			{
				this.animation.CrossFade( "run" );
			}
			
			// Moves 6 units per second along local z; a 0.1 s frame moves 0.6.
			this.transform.Translate( 0, 0, 6 * UnityEngine.Time.deltaTime );
		}
		
		if( state == 1 )
		{
			if( changeCD == 0 )
			{
				changeCD = 0.8666667f;
			}
			
			if(  !(this.animation.IsPlaying( "roll" ) ) )
			{
				this.animation.CrossFade( "roll" );
			}
			
			this.transform.Translate( 0, 0, 6 * UnityEngine.Time.deltaTime );
		}
		
		if( state == 2 )
		{
			if( changeCD == 0 )
			{
				changeCD = 0.93333334f;
			}
			
			if(  !(this.animation.IsPlaying( "jump" ) ) )
			{
				this.animation.CrossFade( "jump" );
			}
			
			this.transform.Translate( 0, 0, 6 * UnityEngine.Time.deltaTime );
		}
		
		if( state == 3 )
		{
			if( changeCD == 0 )
			{
				changeCD = 1;
			}
			
			if(  !(this.animation.IsPlaying( "aim" ) ) )
			{
				this.animation.CrossFade( "aim" );
			}
			
		}
		
		if( state == 4 )
		{
			if( changeCD == 0 )
			{
				changeCD = 0.33333334f;
				// The muzzle is found by a chain of child names and the effect is loaded from
				// Resources, once per timer restart, so one effect spawns per shot cycle at the
				// muzzle's pose.
				UnityEngine.Transform muzzle = this.transform.Find( "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/gunHolder/weapon/Muzzle" );
				UnityEngine.Object fireEffect = UnityEngine.Resources.Load( "SniperFire" );
				UnityEngine.Object.Instantiate( fireEffect, muzzle.position, muzzle.rotation );
			}
			
			if(  !(this.animation.IsPlaying( "singleShot" ) ) )
			{
				this.animation.CrossFade( "singleShot" );
			}
			
		}
		
		if( state == 5 )
		{
			if( changeCD == 0 )
			{
				changeCD = 0.4f;
				UnityEngine.Transform muzzle = this.transform.Find( "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/gunHolder/weapon/Muzzle" );
				UnityEngine.Object fireEffect = UnityEngine.Resources.Load( "TripleFire" );
				UnityEngine.Object.Instantiate( fireEffect, muzzle.position, muzzle.rotation );
			}
			
			if(  !(this.animation.IsPlaying( "multiShot" ) ) )
			{
				this.animation.CrossFade( "multiShot" );
			}
			
		}
		
		// Cleared every frame, so the guard only prevents a second transition within one Update.
		justSwitched = false;
	}
	
}
