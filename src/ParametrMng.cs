/*
 * Shows up to three text lines for one weather parameter plus an optional localized caption. The
 * icon is placed at local depth 0.1 when every line is empty and at -0.1 otherwise. The shorter
 * overloads fill the missing lines with empty strings.
 */
using UnityEngine;

public class ParametrMng : MonoBehaviour 
{
	public TextMesh line_1;
	public TextMesh line_2;
	public TextMesh line_3;
	public TextMesh line_desc;
	public Str desc;
	public GameObject icon;
	private void Start()
	{
		// With Str.NONE, the caption keeps whatever text the scene gives it.
		if(desc != Str.NONE)
		{
			line_desc.text = Localizator.GetText(desc);
		}
	}
	
	public void SetValue(string str1)
	{
		SetValue(str1,string.Empty);
	}
	
	public void SetValue(string str1, string str2)
	{
		SetValue(str1,str2,string.Empty);
	}
	
	public void SetValue(string str1, string str2, string str3)
	{
		// The check compares against string.Empty, so a null line counts as non-empty.
		if(str1 == string.Empty && str2 == string.Empty && str3 == string.Empty)
		{
			// Only the local z changes; x and y are kept.
			icon.transform.localPosition = new Vector3(icon.transform.localPosition.x,icon.transform.localPosition.y,0.1f);
		}else{
			icon.transform.localPosition = new Vector3(icon.transform.localPosition.x,icon.transform.localPosition.y,-0.1f);
		}
		line_1.text = str1;
		line_2.text = str2;
		line_3.text = str3;
	}
}
