/*
 * Spawns a child copy of _snowflake every _timeT seconds, with a random size and an x position
 * between -10 and 4.
 */
using UnityEngine;

public class SnowMng : MonoBehaviour {
	public GameObject _snowflake;
	private float _elapsed;
	public float _timeT=0.1f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {			
		if(_timeT>0)
		{
			_elapsed+=Time.deltaTime;	
			// The loop catches up after a long frame, spawning one flake for each whole interval
			// that has elapsed.
			while(_elapsed>_timeT)
			{								
				GameObject flake =(GameObject)Instantiate(_snowflake,gameObject.transform.position,Quaternion.identity);
				float size = Random.Range(0.005f,0.020f);
			    flake.transform.Translate(-10 - flake.transform.position.x + 14 * Random.Range(0f, 1f), 0, 0);
				flake.transform.localScale=new Vector3(size,size);
				flake.transform.parent=gameObject.transform;
				
				_elapsed-=_timeT;
			}	
		}
	}
}
