/*
 * On/off menu toggle for notifications: Start and Prepare reload the saved flag, and each change
 * flips it, relabels the item, saves it and passes it to Caller.SetNotify.
 */
using UnityEngine;

public class NotifyChanger : MenuChanger
{
    private bool val;
    private BoolValue valName = BoolValue.ShowNotify;

    void Start()
    {
        val = SettingsMng.instance().getBool(valName);
        _parrent.val = val ? StrMenu.on : StrMenu.off;
    }
    public override void Prepare()
    {
        val = SettingsMng.instance().getBool(valName);
        _parrent.val = val ? StrMenu.on : StrMenu.off;
    }
    protected override void ChangeParams()
    {
        val = !val;
        if (_connector != null)
            _connector._value.text = Localizator.GetText(val ? StrMenu.on : StrMenu.off);
        _parrent.val = val ? StrMenu.on : StrMenu.off;
		SettingsMng.instance().setBool(valName,val);
        Caller.SetNotify(val);
    }
}
