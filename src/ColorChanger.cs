/*
 * Menu changer that cycles a colour palette, tints every listed material and saves the chosen
 * index. Start restores the saved colour, clamped into range.
 */
using UnityEngine;

public class ColorChanger : MenuChanger
{
	public Color[] _colors;
	public StrMenu[] _colorsNames;
	public Material[] _materials;
	
	private int _i;
	
	void Start()
	{
		int savedIndex = SettingsMng.instance().getInt(IntValue.SelectedColor);
		savedIndex = Mathf.Clamp(savedIndex, 0,_colors.Length -1);
		_i = savedIndex;
		SetColorIndex (_i);
	}
	
	protected override void ChangeParams()
	{
		_i++;
		if(_i >= _colors.Length)
		_i = 0;
		SetColorIndex(_i);
	}
	
	private void SetColorIndex(int x )
	{
        if (_connector != null)
            _connector._value.text = Localizator.GetText(_colorsNames[x]);
        _parrent.val = _colorsNames[x];
		foreach(Material material in _materials)
		{
			// Only RGB comes from the palette; each material keeps its own alpha, so its
			// transparency is unchanged.
			material.color = new Color( _colors[x].r,_colors[x].g,_colors[x].b,material.color.a );
		}
		SettingsMng.instance().setInt(IntValue.SelectedColor, x);
	}
}
