/*
 * Chooses a moon phase texture for today or a later day and tilts the moon by latitude.
 */
using UnityEngine;
using System;

public class MoonPhaseMng : MonoBehaviour {
	
	public Texture2D[] _phases;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//Calculate Phase
	public void SetMoon(int dayShift){
		DateTime d = DateTime.Now;
		// A negative shift is ignored and today is used.
		if(dayShift > 0){
			d = d.AddDays(dayShift);
		}
		int day = d.Day;
		int month = d.Month;
		int year = d.Year;
		// With fewer than 30 textures the current texture is kept.
		if(_phases.Length < 30){
			// wrong moon icons
			return;
		}
	    // For 10 March 2024: g = 29 % 19 + 1 = 11, and (121 - 14 + 10 + 3) % 30 = 0 picks texture
	    // 0.
	    int g = year-1995;
	    g = g % 19;
	    ++g;
	     
	    int epct = (( g*11)-14+day+month)%30;
	    if(epct < 0){
	    	epct += 30;
	    }
	    
	    gameObject.renderer.material.mainTexture = _phases[epct];
    }
    
    public void SetRotation(float latitude){
		// Keeps the x and y angles; latitude 50 gives a z angle of 40 degrees.
		transform.localRotation = Quaternion.Euler(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, 90f - latitude);
    
    }
    
}
