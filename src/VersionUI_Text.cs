/*
 * On Awake, shows the localized version label followed by a space and Application.version.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionUI_Text : MonoBehaviour
{
	public Text VersionText;

    #region MonoBehaviour

    public void Awake()
    {
        VersionText.text = I2.Loc.ScriptLocalization.Get("Interface/Panel_Version")+" "+Application.version;
    }

    #endregion
}
