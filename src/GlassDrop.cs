/*
 * Moves a single raindrop quad down the screen. When it passes below y = -4 or goes off screen, it
 * respawns at the top with a new random size and speed, but only while emission is on; otherwise
 * it stays where it stopped.
 */
using UnityEngine;

public class GlassDrop : MonoBehaviour {

	public WaterDropResize _resize;
	private Vector3 position;
	private Vector3 scale;
	private float speed;
	private float speedX;
	private float screenScale = 1;

	public Camera _camera;
	
	private bool isNeedToRestart;

	void Start () {
		position = this.transform.position;
		scale = this.transform.localScale;
		Restart ();
	}

	private void Restart() {
		// Reads the scale each time it respawns, so a screen resize affects only the next drop.
		screenScale = _resize.screenScale;
		position.y = 5 ;
		speed = screenScale * Random.Range (-10f, -20f);
		speedX = screenScale * Random.Range (-2f, 2f);
		position.x = screenScale * Random.Range (-6f, 6f);
		this.transform.position = position;
		scale.y =screenScale*  Random.Range (0.03f, 0.06f);
		scale.x = scale.y*1.5f;
		// Matches this drop's camera view to the drop's size: 4 times its height.
		_camera.orthographicSize = scale.y * 4;
		this.transform.localScale = scale;
	}

	void Update () {
		// Once below -4 the drop stays there until emission is turned on.
		if (position.y < -4) {
			if(isNeedToRestart)
				Restart ();
		}
		else {
			position.y += speed*Time.deltaTime;
			position.x += speedX*Time.deltaTime;
			this.transform.position = position;
		}
	}

	public void StartEmit()
	{
		isNeedToRestart = true;
	}

	public void StopEmit(){
		isNeedToRestart = false;
	}
	
	void OnBecameInvisible() {
		if (isNeedToRestart)
			Restart ();
	}
}
