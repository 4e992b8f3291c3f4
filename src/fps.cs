/// <summary>
/// Shows the frame rate on a TextMesh, recomputed about every half second as frames counted divided
/// by seconds elapsed.
/// </summary>
[System.Serializable]
public class fps : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh FpsLabel;
	
	public int m_frameCounter = 0;
	
	public float m_timeCounter = 0;
	
	public float m_lastFramerate = 0;
	
	public float m_refreshTime;
	
	public string apiv;
	
	public void Start()
	{
		m_frameCounter = 0;
		m_timeCounter = 0;
		m_lastFramerate = 0;
		m_refreshTime = 0.5f;
	}
	
	public void Update()
	{
		if( m_timeCounter >= m_refreshTime )
		{
			// Example: 30 frames over 0.5 s gives 60. The frame that does this division is not
			// itself counted.
			m_lastFramerate = m_frameCounter / m_timeCounter;
			m_frameCounter = 0;
			m_timeCounter = 0;
		}
		else
		{
			m_timeCounter += UnityEngine.Time.deltaTime;
			m_frameCounter++;
		}
		
		FpsLabel.text = m_lastFramerate.ToString();
	}
	
}
