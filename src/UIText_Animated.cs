/*
 * Sets a label's text and fires the "Start" and "Stop" triggers on its Animator, for a controller
 * that defines both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIText_Animated : MonoBehaviour 
{
    [SerializeField]
    private Animator Animator;

    [SerializeField]
    private Text UIText;


    public void SetText(string text)
    {
        UIText.text = text;
    }

    public void StartAnimation()
    {
        Animator.SetTrigger("Start");
    }

    public void Stop()
    {
        Animator.SetTrigger("Stop");
    }
}
